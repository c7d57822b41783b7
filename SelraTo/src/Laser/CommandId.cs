/*
 * Gives each laser controller command a fixed integer from 0 to 341, one value per member with no
 * gaps or repeats, so a command can be held or compared as a plain number and cast back to its
 * name. The section comments group the members by area, but the numbering just runs on in
 * declaration order across the groups. Because every value is written out, moving lines changes
 * nothing, while changing a number changes the meaning of any value already stored or exchanged.
 */
namespace SelraTo.Laser
{
    // Command list
    public enum CommandId
    {
        /// <summary>
        /// UnknownCommand is 0, so it is default(CommandId) and the value of any CommandId field
        /// never assigned. Any int, even one outside 0 to 341, casts to CommandId without error, so
        /// Enum.IsDefined is needed to reject such values.
        /// </summary>
        UnknownCommand = 0,
        AreYouThere = 1,

        // LASER
        LaserDisable = 2,
        /// <summary>
        /// The numeric suffix makes a separate code, not an alias: LaserDisable, LaserDisable2 and
        /// LaserDisable3 are 2, 3 and 4, so a switch must list each one to treat them alike.
        /// </summary>
        LaserDisable2 = 3,
        LaserDisable3 = 4,
        LaserEnable = 5,

        // LASER DIODE
        LaserDiodeEnable = 6,
        LaserDiodeEnable2 = 7,

        /// <summary>
        /// These members have no section comment, but they continue the same one-step sequence
        /// straight on from the diode group at 8.
        /// </summary>
        DisableAutostart = 8,
        EnableAutostart = 9,
        ForcedAutostart = 10,
        SetAutostartState = 11,
        GetAutostartState = 12,
        GetAutostartState2 = 13,
        SetWarmUpDelay = 14,
        GetWarmUpDelay = 15,
        Disable5VDirectInputStart = 16,
        Enable5VDirectInputStart = 17,
        EnableDisableDirectInput = 18,
        GetDirectInputEnableState = 19,
        GetDirectInputEnableState2 = 20,
        SetAutostartWarmUpCurrent = 21,
        GetAutostartWarmUpCurrent = 22,
        SetAutostartFinalCurrent = 23,
        GetAutostartFinalCurrent = 24,
        GetKeySwitchState = 25,
        GetKeySwitchState2 = 26,
        DisableKeySwitch = 27,
        EnableKeySwitch = 28,
        SetKeySwitchEnableState = 29,
        GetKeySwitchEnableState = 30,
        GetKeySwitchEnableState2 = 31,
        SetAutostartMode = 32,
        GetAutostartMode = 33,
        SetAutostartPower = 34,
        GetAutostartPower = 35,
        GetOperatingMode = 36,
        GetAutostartProgramState = 37,
        ClearFault = 38,
        EnterCcMode = 39,
        EnterCcMode2 = 40,
        EnterCpMode = 41,
        EnterCpMode2 = 42,
        GetOperatingFault = 43,
        GetErrorStatus = 44,
        GetOperatingHours = 45,
        GetOperatingHours2 = 46,
        GetOperatingSeconds = 47,
        ClearOperatingHours = 48,

        // LASER CURRENT
        SetLaserCurrent = 49,
        GetLaserCurrent = 50,
        ReadLaserCurrent = 51,
        ReadLaserCurrent2 = 52,

        ReadInterlockState = 53,
        ReadInterlockStateInv = 54,
        GetLaserEnableState = 55,
        GetLaserEnableState2 = 56,
        GetLedStatus = 57,
        GetLedStatus2 = 58,
        SetMaxLaserCurrent = 59,
        GetMaxLaserCurrent = 60,

        // LASER POWER
        SetMaxLaserPower = 61,
        GetMaxLaserPower = 62,

        /// <summary>
        /// Per-channel runs list channels 1 to 5 in order, then the ld member directly after.
        /// Channel n is the channel-1 value plus (n minus 1), and ld is the channel-1 value plus 5.
        /// For example GetPidForTec1 is 63, so GetPidForTec4 is 63 + 3 = 66 and GetPidForTecld is
        /// 63 + 5 = 68.
        /// </summary>
        GetPidForTec1 = 63,
        GetPidForTec2 = 64,
        GetPidForTec3 = 65,
        GetPidForTec4 = 66,
        GetPidForTec5 = 67,

        GetPidForTecld = 68,

        SetPidForTec1 = 69,
        SetPidForTec2 = 70,
        SetPidForTec3 = 71,
        SetPidForTec4 = 72,
        SetPidForTec5 = 73,

        SetPidForTecld = 74,

        SetTec1Temperature = 75,
        SetTec2Temperature = 76,
        SetTec3Temperature = 77,
        SetTec4Temperature = 78,
        SetTec5Temperature = 79,
        SetTecldTemperature = 80,

        GetTec1Temperature = 81,
        GetTec2Temperature = 82,
        GetTec3Temperature = 83,
        GetTec4Temperature = 84,
        GetTec5Temperature = 85,

        GetTecldTemperature = 86,

        ReadTec1Temperature = 87,
        ReadTec2Temperature = 88,
        ReadTec3Temperature = 89,
        ReadTec4Temperature = 90,
        ReadTec5Temperature = 91,

        ReadTecldTemperature = 92,

        SetLaserPower = 93,
        GetLaserPower = 94,
        ReadLaserPower = 95,
        SetLaserPowerW = 96,
        SetLaserPowerW2 = 97,
        GetLaserPowerW = 98,
        GetLaserPowerW2 = 99,
        ReadLaserPowerW = 100,
        GetSerialNumber = 101,
        GetSerialNumber2 = 102,
        GetSerialNumber3 = 103,
        SetSerialNumber = 104,

        DisableTec1 = 105,
        DisableTec2 = 106,
        DisableTec3 = 107,
        DisableTec4 = 108,
        DisableTec5 = 109,

        DisableTecld = 110,

        EnableTec1 = 111,
        EnableTec2 = 112,
        EnableTec3 = 113,
        EnableTec4 = 114,
        EnableTec5 = 115,

        EnableTecld = 116,

        GetTec1EnabledState = 117,
        GetTec2EnabledState = 118,
        GetTec3EnabledState = 119,
        GetTec4EnabledState = 120,
        GetTec5EnabledState = 121,

        GetTecldEnabledState = 122,

        RunTec1 = 123,
        RunTec2 = 124,
        RunTec3 = 125,
        RunTec4 = 126,
        RunTec5 = 127,

        RunTecld = 128,

        StopTec1 = 129,
        StopTec2 = 130,
        StopTec3 = 131,
        StopTec4 = 132,
        StopTec5 = 133,

        StopTecld = 134,

        /// <summary>
        /// This run is declared in channel order 4, 2, 3, so RunStopTec4 is 135 and RunStopTec2 is
        /// 136. It has no channel 1, 5 or ld member, and the per-channel offset arithmetic does not
        /// apply to it.
        /// </summary>
        RunStopTec4 = 135,
        RunStopTec2 = 136,
        RunStopTec3 = 137,

        GetTec1RunState = 138,
        GetTec2RunState = 139,
        GetTec3RunState = 140,
        GetTec4RunState = 141,
        GetTec5RunState = 142,

        GetTecldRunState = 143,

        ReadTec1Drive = 144,
        ReadTec2Drive = 145,
        ReadTec3Drive = 146,
        ReadTec4Drive = 147,
        ReadTec5Drive = 148,

        ReadTecldDrive = 149,

        ReadLaserDiodeVoltage = 150,
        ReadPhotoDiodeVoltage = 151,
        GetFirmwareVersion = 152,
        GetFirmwareVersion2 = 153,
        GetFirmwareDate = 154,
        GetFirmwareBuildDate = 155,
        /// <summary>
        /// Each calibration trio runs set point, get point, calibrate: 156 to 158 for watts per
        /// volt and 159 to 161 for amps per volt.
        /// </summary>
        SetCalPointWattVolt = 156,
        GetCalPointWattVolt = 157,
        CalibrateWattsPerVolt = 158,
        SetCalPointAmpsVolt = 159,
        GetCalPointAmpsVolt = 160,
        CalibrateAmpsPerVolt = 161,

        SetTec1MaxDrive = 162,
        SetTec2MaxDrive = 163,
        SetTec3MaxDrive = 164,
        SetTec4MaxDrive = 165,
        SetTec5MaxDrive = 166,

        SetTecldMaxDrive = 167,

        GetTec1MaxDrive = 168,
        GetTec2MaxDrive = 169,
        GetTec3MaxDrive = 170,
        GetTec4MaxDrive = 171,
        GetTec5MaxDrive = 172,

        GetTecldMaxDrive = 173,

        SetTecTimeout = 174,
        GetTecTimeout = 175,
        /// <summary>
        /// Get comes before Set here (176, 177), the reverse of the SetTecTimeout/GetTecTimeout
        /// pair just above, so a Get value cannot be found by adding one to its Set value.
        /// </summary>
        GetTecDeltaTemp = 176,
        SetTecDeltaTemp = 177,
        ReadRmsVoltage = 178,
        ReadRmsPercent = 179,
        ReadNeVolt = 180,
        EnableS3 = 181,
        DisableS3 = 182,
        GetS3 = 183,
        ReadAll = 184,
        ReadAllSetPoints = 185,
        SetIpLogCurrent = 186,
        ReadIpLogCurr1 = 187,
        ReadIpLogCurr2 = 188,
        Abort = 189,
        Restart = 190,
        SetLaserPid = 191,
        GetLaserPid = 192,
        SysRes = 193,
        EnableDebugMessages = 194,
        TestCmd = 195,
        GetIo = 196,
        CalibrateLdCurr = 197,
        EnableCalibrateLdCurr = 198,
        GetCalibrateLdCurr = 199,
        SetCmdName = 200,
        GetCmdName = 201,
        SetAdChannels = 202,
        GetAdChannels = 203,
        EnableTeclLdThresholdCalibration = 204,
        ReadTecLdThreshold = 205,
        SetTecLdThreshold = 206,
        GetTecLdThreshold = 207,
        GetTecLdDefaultThreshold = 208,
        WriteFactoryDefaultLaserInfo = 209,
        /// <summary>
        /// The Ntc, Curr, Ctrl and ENA runs each cover only channels 1, 2, 3 and ld, four values
        /// per run. ReadTec1Ntc is 210 and ReadTecldNtc is 213, so here ld is channel 1 plus 3, not
        /// plus 5 as in the earlier runs.
        /// </summary>
        ReadTec1Ntc = 210,
        ReadTec2Ntc = 211,
        ReadTec3Ntc = 212,
        ReadTecldNtc = 213,
        ReadTec1Curr = 214,
        ReadTec2Curr = 215,
        ReadTec3Curr = 216,
        ReadTecldCurr = 217,
        WriteTec1Ctrl = 218,
        WriteTec2Ctrl = 219,
        WriteTec3Ctrl = 220,
        WriteTecldCtrl = 221,
        WriteTEC1ENA = 222,
        WriteTEC2ENA = 223,
        WriteTEC3ENA = 224,
        WriteTECldENA = 225,
        ReadBoardTemp = 226,
        ReadBasePlateTemp = 227,
        SetModulationEnabledState = 228,
        GetModulationEnabledState = 229,
        SetDigitalModulationEnabledState = 230,
        GetDigitalModulationEnabledState = 231,
        SetAnalogModulationEnabledState = 232,
        GetAnalogModulationEnabledState = 233,
        SetAnalogLowImpedanceState = 234,
        GetAnalogLowImpedanceState = 235,
        GetRemoteOnDetect = 236,
        ReadSpare = 237,
        Set10VCtr = 238,
        Get10VCtr = 239,
        Set10VEna = 240,
        Get10VEna = 241,
        Set2ChDrv = 242,
        Get2ChDrv = 243,
        GetCcLim1 = 244,
        GetCcLim2 = 245,
        SetAcLevAmod1 = 246,
        GetAcLevAmod1 = 247,
        SetAcLevAmod2 = 248,
        GetAcLevAmod2 = 249,
        GetAcLevDmod = 250,
        GetDac = 251,
        SetPhotoDiodeDarkVal = 252,
        GetPhotoDiodeDarkVal = 253,
        EnterTestMode = 254,
        ExitTestMode = 255,
        /// <summary>
        /// ReadDCSEN is 256, the first value above 255, so from here on values no longer fit in one
        /// byte. An unchecked cast to byte wraps 256 to 0, which is UnknownCommand, and a checked
        /// cast throws.
        /// </summary>
        ReadDCSEN = 256,
        ReadPWRMON = 257,
        ReadHFDET = 258,
        ReadREMON = 259,
        ReadBTMP = 260,
        Read5VIN = 261,
        ReadKEYINT = 262,
        ReadNTCTE = 263,
        ReadNTCSP = 264,
        ReadNTCBP = 265,
        ReadLDREM = 266,
        ReadTECFAULT = 267,
        Write10VENA = 268,
        WriteTECENA = 269,
        WriteAMODDIS = 270,
        WriteAMOD50R = 271,
        WriteACLEV = 272,
        WriteCCLIM = 273,
        WriteBIAS = 274,
        Write10VCTR = 275,
        WriteTECCTRL = 276,
        WriteSPARE = 277,

        /// <summary>
        /// These channel-less members (278 to 291) are separate values from the numbered
        /// per-channel ones above, so code that matches the per-channel members does not catch
        /// these.
        /// </summary>
        GetPidForTec = 278,
        SetPidForTec = 279,
        SetTecTemperature = 280,
        GetTecTemperature = 281,
        ReadTecTemperature = 282,
        DisableTec = 283,
        EnableTec = 284,
        GetTecEnabledState = 285,
        RunTec = 286,
        StopTec = 287,
        GetTecRunState = 288,
        ReadTecDrive = 289,
        GetTecMaxDrive = 290,
        SetTecMaxDrive = 291,

        SetLaserModPower = 292,
        GetLaserModPower = 293,
        EnterModMode = 294,
        EnterOnOffMode = 295,
        ExitOnOffMode = 296,
        GetLaserModel = 297,
        SetLaserModel = 298,
        GetDriverNumber = 299,
        SetDriverNumber = 300,
        /// <summary>
        /// Offset members exist only for channels 1, 2, 3 and ld (301 to 304). This one is spelled
        /// TecLd, not Tecld as in the earlier runs, and Enum.Parse is case-sensitive by default, so
        /// a name lookup must use the exact spelling.
        /// </summary>
        SetTec1Offset = 301,
        SetTec2Offset = 302,
        SetTec3Offset = 303,
        SetTecLdOffset = 304,
        /// <summary>
        /// The JSON variants are distinct codes from ReadAll (184) and ReadAllSetPoints (185).
        /// </summary>
        ReadAllJSON = 305,
        ReadAllSetPointsJSON = 306,
        SetBaud = 307,
        FirmwareUpdate = 308,


        /// <summary>
        /// The numbering stays contiguous across the blank lines, going from FirmwareUpdate at 308
        /// straight to 309.
        /// </summary>
        SetMaxLaserRepetitionRate = 309,
        GetMaxLaserRepetitionRate = 310,
        SetLaserRepetitionRate = 311,
        GetLaserRepetitionRate = 312,
        ReadLaserRepetitionRate = 313,
        EnterConstantRepetitionRate = 314,
        EnterConstantRepetitionRate2 = 315,
        SetCalibrationPointHzPerVolt = 316,
        GetCalibrationPointHzPerVolt = 317,
        CalibrateHighRepetitionRate = 318,
        CalibrateLowRepetitionRate = 319,
        EnterBurstMode = 320,
        EnterBurstMode2 = 321,
        SetNumberOfTicksLaserOn = 322,
        GetNumberOfTicksLaserOn = 323,
        SetNumberOfTicksLaserOff = 324,
        GetNumberOfTicksLaserOff = 325,
        SetLowLaserCurrent = 326,
        GetLowLaserCurrent = 327,
        SetHighLaserCurrent = 328,
        GetHighLaserCurrent = 329,
        EnterSingleShot = 330,
        SetCurrentBaseLevel = 331,
        GetCurrentBaseLevel = 332,
        SetPulseCurrent = 333,
        GetPulseCurrent = 334,
        SetWavelength = 335,
        GetWavelength = 336,
        CalibrateHighPower = 337,
        CalibrateLowPower = 338,
        SetLaserRepetitionRatePid = 339,
        GetLaserRepetitionRatePid = 340,
        /// <summary>
        /// SpecialCommand is the highest value at 341. A new member needs 342 or above, because
        /// reusing a number would make two names share one value, and ToString would return only
        /// one of them.
        /// </summary>
        SpecialCommand = 341
    }
}
