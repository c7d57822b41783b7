/*
 * Runs the main window of a desktop controller for a laser with five TEC channels. User edits go
 * out through event handlers that call a set or command method on the laser object, and most
 * follow it with a get call. Replies come back through LaserUpdatedEvent into UpdateGui, which
 * switches on the reply's CommandId and refreshes only the controls tied to that reply. Connect
 * and Disconnect open and close the link and build or close the tool windows, and
 * SetAuthorizedState shows the service-only controls after login. Most handlers use laser
 * directly, so they rely on Disconnect having disabled their controls until Connect succeeds.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Reflection;
using SelraTo.Laser;
using SelraTo.Gui;
using BelbeNo.Properties;

namespace BelbeNo.Gui
{
    /// <summary>
    /// Holds the whole window state: designer controls, LED images and blink flags, the laser link
    /// and the tool windows that share it. It sends the commands and also paints the replies, so
    /// all device traffic of this window passes through this class.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Has the same signature as UpdateGui, so UpdateGui can re-post itself to the UI thread
        /// through BeginInvoke.
        /// </summary>
        public delegate void UpdateSerialData(object objSender, LaserUpdatedEvent dataReceivedEventArgs);        
        /// <summary>
        /// Has the same signature as SerialPortClosed, so that handler can also re-post itself onto
        /// the UI thread.
        /// </summary>
        public delegate void SerialPortClosedCallback(object objSender, SerialPortClosedEvent e);

        /// <summary>
        /// Device operating modes. Each value is also the index of the matching row in
        /// lbAutostartState: Off, Wait for Temp, Wait for Input, Warming Up, Completed, Fault,
        /// Aborted. mode_count, 7, is the first invalid value. UpdateGui selects a row only for
        /// modes 0 through 6, so a reported mode of 7 or more leaves the list as it was.
        /// </summary>
        public enum OperatingMode
        {
            mode_off = 0,
            /// <summary>
            /// Shown as row 1, which the ReadAllSetPoints case renames to "Waiting for Temp" while
            /// autostart is on.
            /// </summary>
            mode_wait_tec,
            /// <summary>
            /// Row 2 names what the device waits for: the key, the 5V input, or "---". The
            /// ReadAllSetPoints case sets it.
            /// </summary>
            mode_wait_key,
            mode_warm_up,
            mode_final,
            mode_fault,
            mode_aborted,
            mode_count,
        };

        /// <summary>
        /// TEC fault codes as reported per channel. Each value indexes _strTecFault, and
        /// fault_count, 9, bounds the codes UpdateGui looks up. A negative code or one of 9 or more
        /// is shown as "Unknown" in red.
        /// </summary>
        public enum TecFaults
        {
            /// <summary>
            /// Zero, so it drops out of the fault OR in UpdateGui. It is the only TEC code painted
            /// green.
            /// </summary>
            fault_none = 0,
            fault_upper_rail,
            fault_lower_rail,
            fault_no_conv,
            fault_NTC_bad_conn,
            fault_NTC_short,
            fault_driver_overcurr,
            fault_driver_undervolt,
            fault_driver_overtemp,
            fault_count,
        };

        /// <summary>
        /// Laser fault codes. Each value indexes _strLaserFault, and a code outside 0 to 4 is shown
        /// as "Unknown" in red.
        /// </summary>
        public enum LaserFaults
        {
            fault_none = 0,
            fault_no_conv_warm_up,
            /// <summary>
            /// Shown as "Unstable" by the text table, not by a name built from the member.
            /// </summary>
            fault_no_completion,
            fault_interlock,
            /// <summary>
            /// Painted green like fault_none. In the ReadAll case it does not by itself enable
            /// buttonClearFault.
            /// </summary>
            fault_current_clamp,
            fault_count,
        };

        //Field declarations
        IContainer components;
        StatusStrip statusStrip1;
        /// <summary>
        /// Shows SerialPortName. UpdateStatusBar writes it together with tsBaudRate.
        /// </summary>
        ToolStripStatusLabel tsPort;
        ToolStripStatusLabel tsBaudRate;
        ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Filled from the GetSerialNumber reply and reads "n/a" until that reply arrives.
        /// </summary>
        ToolStripStatusLabel tsSerNo;
        ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Filled from the GetFirmwareVersion reply.
        /// </summary>
        ToolStripStatusLabel tsFwVer;
        ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Operating hours from the device. SetAuthorizedState shows it only while a user is logged
        /// in and a link is open, and Disconnect hides it.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabelHours;
        /// <summary>
        /// Calibration warning. Its text and visibility are decided by the GetCalibrateLdCurr and
        /// GetTecLdThreshold replies.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabelCalibrated;
        /// <summary>
        /// Shared by the five temperature boxes and the status strip. Each SetToolTip call replaces
        /// that control's earlier text.
        /// </summary>
        ToolTip toolTip1;
        /// <summary>
        /// Sits beside the "Error" caption and shows either the red image or gray.
        /// </summary>
        PictureBox pbLed4;
        Label label25;
        /// <summary>
        /// Sits beside the "Laser Lock" caption and shows either orange or gray.
        /// </summary>
        PictureBox pbLed3;
        Label label26;
        /// <summary>
        /// Sits beside the "Laser On" caption and shows either orange or gray.
        /// </summary>
        PictureBox pbLed2;
        Label label27;
        /// <summary>
        /// Sits beside the "Power On" caption and shows either green or gray.
        /// </summary>
        PictureBox pbLed1;
        Label label24;
        GroupBox groupBox4;
        /// <summary>
        /// Connect enables it and Disconnect disables it. In between, the ReadAll case enables it
        /// again whenever a laser fault other than current clamp is reported.
        /// </summary>
        Button buttonClearFault;
        /// <summary>
        /// Captioned "Refresh". It requests all set points, and the answer is painted by the
        /// ReadAllSetPoints case.
        /// </summary>
        Button btnSetpoints;
        Button buttonCmdFile;
        Button buttonSaveCmd;
        /// <summary>
        /// Shows the name carried by the GetCmdName reply. It is enabled only for a logged-in user.
        /// </summary>
        TextBox tbLastCmdFile;
        GroupBox groupBox5;
        ToolStripMenuItem fileToolStripMenuItem;
        ToolStripMenuItem connectToolStripMenuItem;
        ToolStripMenuItem disconnectToolStripMenuItem;
        ToolStripMenuItem loginToolStripMenuItem;
        ToolStripMenuItem logoutToolStripMenuItem;
        ToolStripMenuItem exitToolStripMenuItem;
        ToolStripMenuItem editToolStripMenuItem;
        ToolStripMenuItem communicationsLogToolStripMenuItem;
        ToolStripMenuItem optionsToolStripMenuItem;
        ToolStripMenuItem pIDMonitorToolStripMenuItem;
        ToolStripMenuItem iPLoggingCurveToolStripMenuItem;
        ToolStripMenuItem parameterLoggingToolStripMenuItem;
        ToolStripMenuItem nEMonitorToolStripMenuItem;
        ToolStripMenuItem helpToolStripMenuItem;
        ToolStripMenuItem aboutSelraToToolStripMenuItem;
        MenuStrip menuStrip1;
        /// <summary>
        /// Measured current. In constant current mode its color tells how close the reading is to
        /// the set point.
        /// </summary>
        TextBox tbCurrent;
        Label label13;
        /// <summary>
        /// The typed value is sent only on Enter, and the device's value is then read back into
        /// this box.
        /// </summary>
        TextBox tbSetCurrent;
        TextBox tbSetPower;
        Label label11;
        TextBox tbPower;
        /// <summary>
        /// Entry for power calibration at the nominal level. It is cleared after every Enter and
        /// shown only to a logged-in user.
        /// </summary>
        TextBox tbCalibratePower100;
        /// <summary>
        /// Shown only while logged in and connected, like tbRmsVoltage.
        /// </summary>
        TextBox tbRmsPercent;
        TextBox tbRmsVoltage;
        Label labelRmsPercent;
        Label labelRmsVoltage;
        Label label18;
        TextBox tbLaserDiodeVoltage;
        TextBox tbPhotoDiodeVoltage;
        Label label19;
        TextBox tbSetWarmUpCurrent;
        TextBox tbSetWarmUpTime;
        /// <summary>
        /// Text and color come from the laser fault code in the ReadAll case.
        /// </summary>
        Label lbLaserFault;
        Label label14;
        Label label20;
        Label label21;
        Button buttonLaserOff;
        /// <summary>
        /// One of the four mode radio buttons in groupBox2. Because they share that container,
        /// WinForms keeps only one of them checked.
        /// </summary>
        RadioButton rbSetPower;
        RadioButton rbSetCurrent;
        Button buttonLaserOn;
        Label label12;
        Label label22;
        Label lblPowNominalLevelUnit;
        Label label15;
        Label label23;
        Label label30;
        Label label31;
        Label label32;
        Label label33;
        Label lblPowerCal;
        GroupBox groupBox2;
        GroupBox groupBox3;
        Label lblMode;
        /// <summary>
        /// Enabled only in autostart, with the key switch off, and for a logged-in user.
        /// </summary>
        CheckBox cbDirectInput;
        /// <summary>
        /// Enabled only in autostart and for a logged-in user. Its Click handler turns the key
        /// switch start on or off.
        /// </summary>
        CheckBox cbCdrh;
        Button buttonRestart;
        Button buttonAbort;
        /// <summary>
        /// Display only. Its selection follows the device mode, and any click is reverted by
        /// lbAutostartState_SelectedIndexChanged.
        /// </summary>
        ListBox lbAutostartState;
        CheckBox cbAutostartEnable;
        GroupBox groupBox1;
        Label label2;
        Label label3;
        Label label4;
        Label label5;
        Label label6;
        Label label1;
        CheckBox cbTec1Ena;
        CheckBox cbTec2Ena;
        CheckBox cbTec3Ena;
        CheckBox cbTec4Ena;
        TextBox tbTec1Drive;
        TextBox tbTec2Drive;
        TextBox tbTec3Drive;
        TextBox tbTec4Drive;
        TextBox tbTec1Temp;
        TextBox tbTec2Temp;
        TextBox tbTec3Temp;
        TextBox tbTec4Temp;
        Label label7;
        Label label8;
        Label label9;
        Label lbTecLd;
        Label label28;
        CheckBox cbTec1Running;
        CheckBox cbTec2Running;
        CheckBox cbTec3Running;
        CheckBox cbTec4Running;
        Label lbTec1Fault;
        Label lbTec2Fault;
        Label lbTec3Fault;
        Label lbTec4Fault;
        /// <summary>
        /// Allows 10 to 160 in steps of 0.05. Edits reach the device through the ValueChanged
        /// handler or, for wheel changes, through the debounce timer.
        /// </summary>
        NumericUpDown nudTec1SetTemp;
        NumericUpDown nudTec2SetTemp;
        NumericUpDown nudTec3SetTemp;
        NumericUpDown nudTec4SetTemp;
        PictureBox pictureBox1;
        NumericUpDown nudTec5SetTemp;
        Label lbTec5Fault;
        CheckBox cbTec5Running;
        Label label16;
        TextBox tbTec5Temp;
        TextBox tbTec5Drive;
        CheckBox cbTec5Ena;
        Label lblRepRateCal;
        Label lblRepRateNominalLevelUnit;
        TextBox tbRepRateCal100;
        Label label10;
        TextBox tbSetRepRate;
        RadioButton rbSetRepRate;
        RadioButton rbSetBurstMode;
        Label lblBurstModeOnTime;
        Label lblBurstModeOnTime2;
        TextBox tbBurstModeOnTime;
        Label lblBurstModeOffTime;
        Label lblBurstModeOffTime2;
        TextBox tbBurstModeOffTime;
        Label lblBurstModeILow;
        Label lblBurstModeILow2;
        TextBox tbBurstModeILow;
        Label lblBurstModeIHigh;
        Label lblBurstModeIHigh2;
        TextBox tbBurstModeIHigh;
        ToolStripMenuItem setWavelengthToolStripMenuItem;
        Label label36;
        /// <summary>
        /// Measured repetition rate. In rate mode it gets the same 3% color check as power.
        /// </summary>
        TextBox tbRepRate;
        Label lblPowLowLevel;
        Label lblPowNominalLevel;
        Label lblPowLowLevelUnit;
        /// <summary>
        /// Entry for power calibration at the low level. It is cleared after every Enter.
        /// </summary>
        TextBox tbCalibratePower10;
        Label lblRepRateLowLevel;
        Label lblRepRateNominalLevel;
        Label lblRepRateLowLevelUnit;
        /// <summary>
        /// Entry for repetition rate calibration at the low level. It is cleared after every Enter.
        /// </summary>
        TextBox tbRepRateCal10;
        Label label37;

        /// <summary>
        /// Gray image used as the off state of all four LEDs.
        /// </summary>
        Image _ledGray;
        Image _ledGreen;
        Image _ledOrange;
        Image _ledRed;
        /// <summary>
        /// On images of the LEDs: 1 is green, 2 and 3 are orange, 4 is red, as assigned in the
        /// constructor. All four Off fields point at the gray image, so changing one changes how
        /// that LED looks when dark without touching ParseLedBits.
        /// </summary>
        Image _led1;
        Image _led1Off;
        Image _led2;
        Image _led2Off;
        Image _led3;
        Image _led3Off;
        Image _led4;
        Image _led4Off;
        /// <summary>
        /// ParseLedBits sets these when an LED's code is 2. While one is set, the ReadAll case
        /// alternates that LED between its on and off image.
        /// </summary>
        bool _led1Blinks = false;
        bool _led2Blinks = false;
        bool _led3Blinks = false;
        bool _led4Blinks = false;
        /// <summary>
        /// Counts ReadAll replies, and only bit 1 is read. In the default unchecked context it
        /// wraps after int.MaxValue, and bit 1 keeps changing every two counts across the wrap.
        /// </summary>
        int _blinkTimer = 0;
        /// <summary>
        /// Backing field for SerialPortName. The constructor loads it from Settings, and the
        /// options dialog writes it back.
        /// </summary>
        string serialPortName;
        int serialBaudRate;
        /// <summary>
        /// Display text indexed by TecFaults value. The constructor writes the same strings again
        /// by enum index, so a new code needs an enum member and a text at the same position.
        /// </summary>
        string[] _strTecFault = new string[] { "None", "Upper rail", "Lower rail", "No convergence", "NTC bad conn", "NTC shorted", "Over-current", "Under-voltage", "Over-temp" };
        /// <summary>
        /// Display text indexed by LaserFaults value. Position 2 reads "Unstable".
        /// </summary>
        string[] _strLaserFault = new string[] { "None", "No convergence", "Unstable", "Interlock open", "Current Clamp" };
        /// <summary>
        /// One-shot debounce for mouse-wheel changes to the set temperatures. The wheel handler
        /// starts it and its own tick stops it.
        /// </summary>
        System.Windows.Forms.Timer setTecTempTimer;
        /// <summary>
        /// Quiet time after the last wheel notch before the tick sends set points. It is also the
        /// value reloaded when a notch arrives while the timer runs.
        /// </summary>
        int setTecInterval = 1000; //ms

        /// <summary>
        /// Probes the port for the laser type. It also holds the login flag that SetAuthorizedState
        /// writes and UpdateGui reads.
        /// </summary>
        SelraTo.Laser.SelraTo selraTo;
        /// <summary>
        /// The laser in use. It is null until a probe first reports Gen5b. Every command goes out
        /// through it and every value UpdateGui paints is read from it.
        /// </summary>
        LaserCommon laser;
        /// <summary>
        /// Tool windows built on each successful Connect, all sharing the laser object. Disconnect
        /// closes the ones that are visible.
        /// </summary>
        LogTerm _log;
        PIDMonitor _PidMon;
        IPLog2 _ipLog;
        ParLog _parLog;
        NEMon _neMon;
        SetWavelength _SetWavelength;

        /// <summary>
        /// Disposes the designer container, which owns toolTip1. The controls themselves are
        /// disposed by the base Form through its child collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBaudRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsSerNo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsFwVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHours = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCalibrated = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pbLed4 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.pbLed3 = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.pbLed2 = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this.pbLed1 = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonClearFault = new System.Windows.Forms.Button();
            this.btnSetpoints = new System.Windows.Forms.Button();
            this.buttonCmdFile = new System.Windows.Forms.Button();
            this.buttonSaveCmd = new System.Windows.Forms.Button();
            this.tbLastCmdFile = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationsLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pIDMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iPLoggingCurveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parameterLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nEMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setWavelengthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutSelraToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tbCurrent = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSetCurrent = new System.Windows.Forms.TextBox();
            this.tbSetPower = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbPower = new System.Windows.Forms.TextBox();
            this.tbCalibratePower100 = new System.Windows.Forms.TextBox();
            this.tbRmsPercent = new System.Windows.Forms.TextBox();
            this.tbRmsVoltage = new System.Windows.Forms.TextBox();
            this.labelRmsPercent = new System.Windows.Forms.Label();
            this.labelRmsVoltage = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tbLaserDiodeVoltage = new System.Windows.Forms.TextBox();
            this.tbPhotoDiodeVoltage = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbSetWarmUpCurrent = new System.Windows.Forms.TextBox();
            this.tbSetWarmUpTime = new System.Windows.Forms.TextBox();
            this.lbLaserFault = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.buttonLaserOff = new System.Windows.Forms.Button();
            this.rbSetPower = new System.Windows.Forms.RadioButton();
            this.rbSetCurrent = new System.Windows.Forms.RadioButton();
            this.buttonLaserOn = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblPowNominalLevelUnit = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblPowerCal = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.lblRepRateLowLevel = new System.Windows.Forms.Label();
            this.lblRepRateNominalLevel = new System.Windows.Forms.Label();
            this.lblRepRateLowLevelUnit = new System.Windows.Forms.Label();
            this.tbRepRateCal10 = new System.Windows.Forms.TextBox();
            this.lblPowLowLevel = new System.Windows.Forms.Label();
            this.lblPowNominalLevel = new System.Windows.Forms.Label();
            this.lblPowLowLevelUnit = new System.Windows.Forms.Label();
            this.tbCalibratePower10 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbRepRate = new System.Windows.Forms.TextBox();
            this.lblBurstModeOnTime = new System.Windows.Forms.Label();
            this.lblBurstModeOnTime2 = new System.Windows.Forms.Label();
            this.tbBurstModeOnTime = new System.Windows.Forms.TextBox();
            this.lblBurstModeOffTime = new System.Windows.Forms.Label();
            this.lblBurstModeOffTime2 = new System.Windows.Forms.Label();
            this.tbBurstModeOffTime = new System.Windows.Forms.TextBox();
            this.lblBurstModeILow = new System.Windows.Forms.Label();
            this.lblBurstModeILow2 = new System.Windows.Forms.Label();
            this.tbBurstModeILow = new System.Windows.Forms.TextBox();
            this.lblBurstModeIHigh = new System.Windows.Forms.Label();
            this.lblBurstModeIHigh2 = new System.Windows.Forms.Label();
            this.tbBurstModeIHigh = new System.Windows.Forms.TextBox();
            this.lblRepRateCal = new System.Windows.Forms.Label();
            this.lblRepRateNominalLevelUnit = new System.Windows.Forms.Label();
            this.tbRepRateCal100 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbSetRepRate = new System.Windows.Forms.TextBox();
            this.rbSetRepRate = new System.Windows.Forms.RadioButton();
            this.rbSetBurstMode = new System.Windows.Forms.RadioButton();
            this.cbAutostartEnable = new System.Windows.Forms.CheckBox();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.cbCdrh = new System.Windows.Forms.CheckBox();
            this.cbDirectInput = new System.Windows.Forms.CheckBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTec1Ena = new System.Windows.Forms.CheckBox();
            this.cbTec2Ena = new System.Windows.Forms.CheckBox();
            this.cbTec3Ena = new System.Windows.Forms.CheckBox();
            this.cbTec4Ena = new System.Windows.Forms.CheckBox();
            this.tbTec1Drive = new System.Windows.Forms.TextBox();
            this.tbTec2Drive = new System.Windows.Forms.TextBox();
            this.tbTec3Drive = new System.Windows.Forms.TextBox();
            this.tbTec4Drive = new System.Windows.Forms.TextBox();
            this.tbTec1Temp = new System.Windows.Forms.TextBox();
            this.tbTec2Temp = new System.Windows.Forms.TextBox();
            this.tbTec3Temp = new System.Windows.Forms.TextBox();
            this.tbTec4Temp = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbTecLd = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.cbTec1Running = new System.Windows.Forms.CheckBox();
            this.cbTec2Running = new System.Windows.Forms.CheckBox();
            this.cbTec3Running = new System.Windows.Forms.CheckBox();
            this.cbTec4Running = new System.Windows.Forms.CheckBox();
            this.lbTec1Fault = new System.Windows.Forms.Label();
            this.lbTec2Fault = new System.Windows.Forms.Label();
            this.lbTec3Fault = new System.Windows.Forms.Label();
            this.lbTec4Fault = new System.Windows.Forms.Label();
            this.nudTec1SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec2SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec3SetTemp = new System.Windows.Forms.NumericUpDown();
            this.nudTec4SetTemp = new System.Windows.Forms.NumericUpDown();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudTec5SetTemp = new System.Windows.Forms.NumericUpDown();
            this.lbTec5Fault = new System.Windows.Forms.Label();
            this.cbTec5Running = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbTec5Temp = new System.Windows.Forms.TextBox();
            this.tbTec5Drive = new System.Windows.Forms.TextBox();
            this.cbTec5Ena = new System.Windows.Forms.CheckBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec1SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec2SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec3SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec4SetTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec5SetTemp)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPort,
            this.tsBaudRate,
            this.toolStripStatusLabel1,
            this.tsSerNo,
            this.toolStripStatusLabel2,
            this.tsFwVer,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabelHours,
            this.toolStripStatusLabelCalibrated});
            this.statusStrip1.Location = new System.Drawing.Point(0, 610);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsPort
            // 
            this.tsPort.Name = "tsPort";
            this.tsPort.Size = new System.Drawing.Size(0, 17);
            // 
            // tsBaudRate
            // 
            this.tsBaudRate.Name = "tsBaudRate";
            this.tsBaudRate.Size = new System.Drawing.Size(43, 17);
            this.tsBaudRate.Text = "115200";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(81, 17);
            this.toolStripStatusLabel1.Text = "       Serial No: ";
            // 
            // tsSerNo
            // 
            this.tsSerNo.Name = "tsSerNo";
            this.tsSerNo.Size = new System.Drawing.Size(25, 17);
            this.tsSerNo.Text = "n/a";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(60, 17);
            this.toolStripStatusLabel2.Text = "     Fw Ver:";
            // 
            // tsFwVer
            // 
            this.tsFwVer.Name = "tsFwVer";
            this.tsFwVer.Size = new System.Drawing.Size(25, 17);
            this.tsFwVer.Text = "n/a";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel3.Text = "   Operating Hours:";
            // 
            // toolStripStatusLabelHours
            // 
            this.toolStripStatusLabelHours.Name = "toolStripStatusLabelHours";
            this.toolStripStatusLabelHours.Size = new System.Drawing.Size(25, 17);
            this.toolStripStatusLabelHours.Text = "n/a";
            // 
            // toolStripStatusLabelCalibrated
            // 
            this.toolStripStatusLabelCalibrated.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabelCalibrated.Name = "toolStripStatusLabelCalibrated";
            this.toolStripStatusLabelCalibrated.Size = new System.Drawing.Size(91, 17);
            this.toolStripStatusLabelCalibrated.Text = "Calibrate Driver!";
            this.toolStripStatusLabelCalibrated.Visible = false;
            // 
            // pbLed4
            // 
            this.pbLed4.Location = new System.Drawing.Point(70, 64);
            this.pbLed4.Name = "pbLed4";
            this.pbLed4.Size = new System.Drawing.Size(8, 8);
            this.pbLed4.TabIndex = 56;
            this.pbLed4.TabStop = false;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(13, 32);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(42, 12);
            this.label25.TabIndex = 58;
            this.label25.Text = "Laser On";
            // 
            // pbLed3
            // 
            this.pbLed3.Location = new System.Drawing.Point(70, 50);
            this.pbLed3.Name = "pbLed3";
            this.pbLed3.Size = new System.Drawing.Size(8, 8);
            this.pbLed3.TabIndex = 55;
            this.pbLed3.TabStop = false;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(13, 46);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(50, 12);
            this.label26.TabIndex = 59;
            this.label26.Text = "Laser Lock";
            // 
            // pbLed2
            // 
            this.pbLed2.Location = new System.Drawing.Point(70, 36);
            this.pbLed2.Name = "pbLed2";
            this.pbLed2.Size = new System.Drawing.Size(8, 8);
            this.pbLed2.TabIndex = 54;
            this.pbLed2.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(13, 60);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(25, 12);
            this.label27.TabIndex = 60;
            this.label27.Text = "Error";
            // 
            // pbLed1
            // 
            this.pbLed1.Location = new System.Drawing.Point(70, 22);
            this.pbLed1.Name = "pbLed1";
            this.pbLed1.Size = new System.Drawing.Size(8, 8);
            this.pbLed1.TabIndex = 0;
            this.pbLed1.TabStop = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(13, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(46, 12);
            this.label24.TabIndex = 57;
            this.label24.Text = "Power On";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.pbLed1);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.pbLed2);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.pbLed3);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.pbLed4);
            this.groupBox4.Location = new System.Drawing.Point(331, 522);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(100, 86);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LEDs";
            // 
            // buttonClearFault
            // 
            this.buttonClearFault.Location = new System.Drawing.Point(228, 19);
            this.buttonClearFault.Name = "buttonClearFault";
            this.buttonClearFault.Size = new System.Drawing.Size(75, 23);
            this.buttonClearFault.TabIndex = 51;
            this.buttonClearFault.Text = "Clear Fault";
            this.buttonClearFault.UseVisualStyleBackColor = true;
            this.buttonClearFault.Click += new System.EventHandler(this.buttonClearFault_Click);
            // 
            // btnSetpoints
            // 
            this.btnSetpoints.Location = new System.Drawing.Point(124, 19);
            this.btnSetpoints.Name = "btnSetpoints";
            this.btnSetpoints.Size = new System.Drawing.Size(75, 23);
            this.btnSetpoints.TabIndex = 53;
            this.btnSetpoints.Text = "Refresh";
            this.btnSetpoints.UseVisualStyleBackColor = true;
            this.btnSetpoints.Click += new System.EventHandler(this.btnSetpoints_Click);
            // 
            // buttonCmdFile
            // 
            this.buttonCmdFile.Location = new System.Drawing.Point(18, 51);
            this.buttonCmdFile.Name = "buttonCmdFile";
            this.buttonCmdFile.Size = new System.Drawing.Size(75, 23);
            this.buttonCmdFile.TabIndex = 5;
            this.buttonCmdFile.Text = "Cmd File";
            this.buttonCmdFile.UseVisualStyleBackColor = true;
            this.buttonCmdFile.Click += new System.EventHandler(this.buttonCmdFile_Click);
            // 
            // buttonSaveCmd
            // 
            this.buttonSaveCmd.Location = new System.Drawing.Point(18, 19);
            this.buttonSaveCmd.Name = "buttonSaveCmd";
            this.buttonSaveCmd.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveCmd.TabIndex = 54;
            this.buttonSaveCmd.Text = "Save Cmd";
            this.buttonSaveCmd.UseVisualStyleBackColor = true;
            this.buttonSaveCmd.Click += new System.EventHandler(this.buttonSaveCmd_Click);
            // 
            // tbLastCmdFile
            // 
            this.tbLastCmdFile.Enabled = false;
            this.tbLastCmdFile.Location = new System.Drawing.Point(99, 53);
            this.tbLastCmdFile.Name = "tbLastCmdFile";
            this.tbLastCmdFile.Size = new System.Drawing.Size(204, 20);
            this.tbLastCmdFile.TabIndex = 55;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbLastCmdFile);
            this.groupBox5.Controls.Add(this.buttonSaveCmd);
            this.groupBox5.Controls.Add(this.buttonCmdFile);
            this.groupBox5.Controls.Add(this.btnSetpoints);
            this.groupBox5.Controls.Add(this.buttonClearFault);
            this.groupBox5.Location = new System.Drawing.Point(12, 522);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(313, 86);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "General";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.loginToolStripMenuItem.Text = "Login";
            this.loginToolStripMenuItem.Click += new System.EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Enabled = false;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationsLogToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.pIDMonitorToolStripMenuItem,
            this.iPLoggingCurveToolStripMenuItem,
            this.parameterLoggingToolStripMenuItem,
            this.nEMonitorToolStripMenuItem,
            this.setWavelengthToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.editToolStripMenuItem.Text = "Tools";
            // 
            // communicationsLogToolStripMenuItem
            // 
            this.communicationsLogToolStripMenuItem.Name = "communicationsLogToolStripMenuItem";
            this.communicationsLogToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.communicationsLogToolStripMenuItem.Text = "Communications Log...";
            this.communicationsLogToolStripMenuItem.Click += new System.EventHandler(this.communicationsLogToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // pIDMonitorToolStripMenuItem
            // 
            this.pIDMonitorToolStripMenuItem.Name = "pIDMonitorToolStripMenuItem";
            this.pIDMonitorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.pIDMonitorToolStripMenuItem.Text = "PID Monitor...";
            this.pIDMonitorToolStripMenuItem.Click += new System.EventHandler(this.pIDMonitorToolStripMenuItem_Click);
            // 
            // iPLoggingCurveToolStripMenuItem
            // 
            this.iPLoggingCurveToolStripMenuItem.Name = "iPLoggingCurveToolStripMenuItem";
            this.iPLoggingCurveToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.iPLoggingCurveToolStripMenuItem.Text = "I-P Logging Curve...";
            this.iPLoggingCurveToolStripMenuItem.Click += new System.EventHandler(this.iPLoggingCurveToolStripMenuItem_Click);
            // 
            // parameterLoggingToolStripMenuItem
            // 
            this.parameterLoggingToolStripMenuItem.Name = "parameterLoggingToolStripMenuItem";
            this.parameterLoggingToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.parameterLoggingToolStripMenuItem.Text = "Parameter Logging...";
            this.parameterLoggingToolStripMenuItem.Click += new System.EventHandler(this.parameterLoggingToolStripMenuItem_Click);
            // 
            // nEMonitorToolStripMenuItem
            // 
            this.nEMonitorToolStripMenuItem.Name = "nEMonitorToolStripMenuItem";
            this.nEMonitorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.nEMonitorToolStripMenuItem.Text = "NE Monitor";
            this.nEMonitorToolStripMenuItem.Click += new System.EventHandler(this.nEMonitorToolStripMenuItem_Click);
            // 
            // setWavelengthToolStripMenuItem
            // 
            this.setWavelengthToolStripMenuItem.Name = "setWavelengthToolStripMenuItem";
            this.setWavelengthToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.setWavelengthToolStripMenuItem.Text = "Set wavelength";
            this.setWavelengthToolStripMenuItem.Click += new System.EventHandler(this.setWavelengthToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutSelraToToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutSelraToToolStripMenuItem
            // 
            this.aboutSelraToToolStripMenuItem.Name = "aboutSelraToToolStripMenuItem";
            this.aboutSelraToToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.aboutSelraToToolStripMenuItem.Text = "About SelraTo";
            this.aboutSelraToToolStripMenuItem.Click += new System.EventHandler(this.aboutSelraToToolStripMenuItem_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(592, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tbCurrent
            // 
            this.tbCurrent.BackColor = System.Drawing.Color.Black;
            this.tbCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrent.ForeColor = System.Drawing.Color.Yellow;
            this.tbCurrent.Location = new System.Drawing.Point(261, 44);
            this.tbCurrent.Name = "tbCurrent";
            this.tbCurrent.ReadOnly = true;
            this.tbCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbCurrent.TabIndex = 5;
            this.tbCurrent.Text = "0.00";
            this.tbCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(218, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "Current";
            // 
            // tbSetCurrent
            // 
            this.tbSetCurrent.Location = new System.Drawing.Point(123, 44);
            this.tbSetCurrent.Name = "tbSetCurrent";
            this.tbSetCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbSetCurrent.TabIndex = 2;
            this.tbSetCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetCurrent_KeyPress);
            // 
            // tbSetPower
            // 
            this.tbSetPower.Location = new System.Drawing.Point(123, 18);
            this.tbSetPower.Name = "tbSetPower";
            this.tbSetPower.Size = new System.Drawing.Size(46, 20);
            this.tbSetPower.TabIndex = 3;
            this.tbSetPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetPower_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(218, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Power";
            // 
            // tbPower
            // 
            this.tbPower.BackColor = System.Drawing.Color.Black;
            this.tbPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPower.ForeColor = System.Drawing.Color.Yellow;
            this.tbPower.Location = new System.Drawing.Point(261, 18);
            this.tbPower.Name = "tbPower";
            this.tbPower.ReadOnly = true;
            this.tbPower.Size = new System.Drawing.Size(46, 20);
            this.tbPower.TabIndex = 6;
            this.tbPower.Text = "0.00";
            this.tbPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbCalibratePower100
            // 
            this.tbCalibratePower100.Location = new System.Drawing.Point(190, 70);
            this.tbCalibratePower100.Name = "tbCalibratePower100";
            this.tbCalibratePower100.Size = new System.Drawing.Size(46, 20);
            this.tbCalibratePower100.TabIndex = 33;
            this.tbCalibratePower100.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCalibratePower100.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCalibratePower100_KeyPress);
            // 
            // tbRmsPercent
            // 
            this.tbRmsPercent.BackColor = System.Drawing.Color.Black;
            this.tbRmsPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmsPercent.ForeColor = System.Drawing.Color.Yellow;
            this.tbRmsPercent.Location = new System.Drawing.Point(69, 195);
            this.tbRmsPercent.Name = "tbRmsPercent";
            this.tbRmsPercent.ReadOnly = true;
            this.tbRmsPercent.Size = new System.Drawing.Size(50, 20);
            this.tbRmsPercent.TabIndex = 35;
            this.tbRmsPercent.Text = "0.00";
            this.tbRmsPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbRmsVoltage
            // 
            this.tbRmsVoltage.BackColor = System.Drawing.Color.Black;
            this.tbRmsVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRmsVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbRmsVoltage.Location = new System.Drawing.Point(202, 195);
            this.tbRmsVoltage.Name = "tbRmsVoltage";
            this.tbRmsVoltage.ReadOnly = true;
            this.tbRmsVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbRmsVoltage.TabIndex = 36;
            this.tbRmsVoltage.Text = "0.000";
            this.tbRmsVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRmsPercent
            // 
            this.labelRmsPercent.AutoSize = true;
            this.labelRmsPercent.Location = new System.Drawing.Point(15, 198);
            this.labelRmsPercent.Name = "labelRmsPercent";
            this.labelRmsPercent.Size = new System.Drawing.Size(48, 13);
            this.labelRmsPercent.TabIndex = 37;
            this.labelRmsPercent.Text = "RMS (%)";
            // 
            // labelRmsVoltage
            // 
            this.labelRmsVoltage.AutoSize = true;
            this.labelRmsVoltage.Location = new System.Drawing.Point(144, 198);
            this.labelRmsVoltage.Name = "labelRmsVoltage";
            this.labelRmsVoltage.Size = new System.Drawing.Size(52, 13);
            this.labelRmsVoltage.TabIndex = 38;
            this.labelRmsVoltage.Text = "RMS Volt";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 231);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 13);
            this.label18.TabIndex = 39;
            this.label18.Text = "Laser diode voltage";
            // 
            // tbLaserDiodeVoltage
            // 
            this.tbLaserDiodeVoltage.BackColor = System.Drawing.Color.Black;
            this.tbLaserDiodeVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLaserDiodeVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbLaserDiodeVoltage.Location = new System.Drawing.Point(124, 228);
            this.tbLaserDiodeVoltage.Name = "tbLaserDiodeVoltage";
            this.tbLaserDiodeVoltage.ReadOnly = true;
            this.tbLaserDiodeVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbLaserDiodeVoltage.TabIndex = 40;
            this.tbLaserDiodeVoltage.Text = "0.00";
            this.tbLaserDiodeVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPhotoDiodeVoltage
            // 
            this.tbPhotoDiodeVoltage.BackColor = System.Drawing.Color.Black;
            this.tbPhotoDiodeVoltage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPhotoDiodeVoltage.ForeColor = System.Drawing.Color.Yellow;
            this.tbPhotoDiodeVoltage.Location = new System.Drawing.Point(123, 254);
            this.tbPhotoDiodeVoltage.Name = "tbPhotoDiodeVoltage";
            this.tbPhotoDiodeVoltage.ReadOnly = true;
            this.tbPhotoDiodeVoltage.Size = new System.Drawing.Size(50, 20);
            this.tbPhotoDiodeVoltage.TabIndex = 41;
            this.tbPhotoDiodeVoltage.Text = "0.00";
            this.tbPhotoDiodeVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 257);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(102, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "Photo diode voltage";
            // 
            // tbSetWarmUpCurrent
            // 
            this.tbSetWarmUpCurrent.Location = new System.Drawing.Point(336, 228);
            this.tbSetWarmUpCurrent.Name = "tbSetWarmUpCurrent";
            this.tbSetWarmUpCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbSetWarmUpCurrent.TabIndex = 43;
            this.tbSetWarmUpCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetWarmUpCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetWarmUpCurrent_KeyPress);
            // 
            // tbSetWarmUpTime
            // 
            this.tbSetWarmUpTime.Location = new System.Drawing.Point(336, 254);
            this.tbSetWarmUpTime.Name = "tbSetWarmUpTime";
            this.tbSetWarmUpTime.Size = new System.Drawing.Size(46, 20);
            this.tbSetWarmUpTime.TabIndex = 44;
            this.tbSetWarmUpTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetWarmUpTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetWarmUpTime_KeyPress);
            // 
            // lbLaserFault
            // 
            this.lbLaserFault.AutoSize = true;
            this.lbLaserFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserFault.ForeColor = System.Drawing.Color.Green;
            this.lbLaserFault.Location = new System.Drawing.Point(54, 282);
            this.lbLaserFault.Name = "lbLaserFault";
            this.lbLaserFault.Size = new System.Drawing.Size(33, 13);
            this.lbLaserFault.TabIndex = 10;
            this.lbLaserFault.Text = "None";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(15, 282);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Fault:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(228, 231);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(102, 13);
            this.label20.TabIndex = 45;
            this.label20.Text = "Set warm up current";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(242, 257);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(88, 13);
            this.label21.TabIndex = 46;
            this.label21.Text = "Set warm up time";
            // 
            // buttonLaserOff
            // 
            this.buttonLaserOff.Location = new System.Drawing.Point(334, 47);
            this.buttonLaserOff.Name = "buttonLaserOff";
            this.buttonLaserOff.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOff.TabIndex = 52;
            this.buttonLaserOff.Text = "Laser Off";
            this.buttonLaserOff.UseVisualStyleBackColor = true;
            this.buttonLaserOff.Click += new System.EventHandler(this.buttonLaserOff_Click);
            // 
            // rbSetPower
            // 
            this.rbSetPower.AutoSize = true;
            this.rbSetPower.Location = new System.Drawing.Point(18, 17);
            this.rbSetPower.Name = "rbSetPower";
            this.rbSetPower.Size = new System.Drawing.Size(74, 17);
            this.rbSetPower.TabIndex = 61;
            this.rbSetPower.Text = "Set Power";
            this.rbSetPower.UseVisualStyleBackColor = true;
            this.rbSetPower.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetPower_MouseClick);
            // 
            // rbSetCurrent
            // 
            this.rbSetCurrent.AutoSize = true;
            this.rbSetCurrent.Checked = true;
            this.rbSetCurrent.Location = new System.Drawing.Point(18, 44);
            this.rbSetCurrent.Name = "rbSetCurrent";
            this.rbSetCurrent.Size = new System.Drawing.Size(78, 17);
            this.rbSetCurrent.TabIndex = 62;
            this.rbSetCurrent.TabStop = true;
            this.rbSetCurrent.Text = "Set Current";
            this.rbSetCurrent.UseVisualStyleBackColor = true;
            this.rbSetCurrent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetCurrent_MouseClick);
            // 
            // buttonLaserOn
            // 
            this.buttonLaserOn.Location = new System.Drawing.Point(334, 16);
            this.buttonLaserOn.Name = "buttonLaserOn";
            this.buttonLaserOn.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOn.TabIndex = 63;
            this.buttonLaserOn.Text = "Laser On";
            this.buttonLaserOn.UseVisualStyleBackColor = true;
            this.buttonLaserOn.Click += new System.EventHandler(this.buttonLaserOn_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(308, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 13);
            this.label12.TabIndex = 64;
            this.label12.Text = "mW";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label22.Location = new System.Drawing.Point(175, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 13);
            this.label22.TabIndex = 64;
            this.label22.Text = "mW";
            // 
            // lblPowNominalLevelUnit
            // 
            this.lblPowNominalLevelUnit.AutoSize = true;
            this.lblPowNominalLevelUnit.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblPowNominalLevelUnit.Location = new System.Drawing.Point(242, 73);
            this.lblPowNominalLevelUnit.Name = "lblPowNominalLevelUnit";
            this.lblPowNominalLevelUnit.Size = new System.Drawing.Size(26, 13);
            this.lblPowNominalLevelUnit.TabIndex = 64;
            this.lblPowNominalLevelUnit.Text = "mW";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(308, 47);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "A";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label23.Location = new System.Drawing.Point(175, 46);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(14, 13);
            this.label23.TabIndex = 65;
            this.label23.Text = "A";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label30.Location = new System.Drawing.Point(388, 231);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(14, 13);
            this.label30.TabIndex = 65;
            this.label30.Text = "A";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label31.Location = new System.Drawing.Point(388, 257);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 13);
            this.label31.TabIndex = 65;
            this.label31.Text = "s";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label32.Location = new System.Drawing.Point(179, 231);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(14, 13);
            this.label32.TabIndex = 65;
            this.label32.Text = "V";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label33.Location = new System.Drawing.Point(179, 257);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(14, 13);
            this.label33.TabIndex = 65;
            this.label33.Text = "V";
            // 
            // lblPowerCal
            // 
            this.lblPowerCal.AutoSize = true;
            this.lblPowerCal.Location = new System.Drawing.Point(37, 73);
            this.lblPowerCal.Name = "lblPowerCal";
            this.lblPowerCal.Size = new System.Drawing.Size(55, 13);
            this.lblPowerCal.TabIndex = 66;
            this.lblPowerCal.Text = "Power Cal";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.lblRepRateLowLevel);
            this.groupBox2.Controls.Add(this.lblRepRateNominalLevel);
            this.groupBox2.Controls.Add(this.lblRepRateLowLevelUnit);
            this.groupBox2.Controls.Add(this.tbRepRateCal10);
            this.groupBox2.Controls.Add(this.lblPowLowLevel);
            this.groupBox2.Controls.Add(this.lblPowNominalLevel);
            this.groupBox2.Controls.Add(this.lblPowLowLevelUnit);
            this.groupBox2.Controls.Add(this.tbCalibratePower10);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.tbRepRate);
            this.groupBox2.Controls.Add(this.lblBurstModeOnTime);
            this.groupBox2.Controls.Add(this.lblBurstModeOnTime2);
            this.groupBox2.Controls.Add(this.tbBurstModeOnTime);
            this.groupBox2.Controls.Add(this.lblBurstModeOffTime);
            this.groupBox2.Controls.Add(this.lblBurstModeOffTime2);
            this.groupBox2.Controls.Add(this.tbBurstModeOffTime);
            this.groupBox2.Controls.Add(this.lblBurstModeILow);
            this.groupBox2.Controls.Add(this.lblBurstModeILow2);
            this.groupBox2.Controls.Add(this.tbBurstModeILow);
            this.groupBox2.Controls.Add(this.lblBurstModeIHigh);
            this.groupBox2.Controls.Add(this.lblBurstModeIHigh2);
            this.groupBox2.Controls.Add(this.tbBurstModeIHigh);
            this.groupBox2.Controls.Add(this.lblRepRateCal);
            this.groupBox2.Controls.Add(this.lblRepRateNominalLevelUnit);
            this.groupBox2.Controls.Add(this.tbRepRateCal100);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.tbSetRepRate);
            this.groupBox2.Controls.Add(this.rbSetRepRate);
            this.groupBox2.Controls.Add(this.rbSetBurstMode);
            this.groupBox2.Controls.Add(this.lblPowerCal);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.lblPowNominalLevelUnit);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.buttonLaserOn);
            this.groupBox2.Controls.Add(this.rbSetCurrent);
            this.groupBox2.Controls.Add(this.rbSetPower);
            this.groupBox2.Controls.Add(this.buttonLaserOff);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.lbLaserFault);
            this.groupBox2.Controls.Add(this.tbSetWarmUpTime);
            this.groupBox2.Controls.Add(this.tbSetWarmUpCurrent);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.tbPhotoDiodeVoltage);
            this.groupBox2.Controls.Add(this.tbLaserDiodeVoltage);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.labelRmsVoltage);
            this.groupBox2.Controls.Add(this.labelRmsPercent);
            this.groupBox2.Controls.Add(this.tbRmsVoltage);
            this.groupBox2.Controls.Add(this.tbRmsPercent);
            this.groupBox2.Controls.Add(this.tbCalibratePower100);
            this.groupBox2.Controls.Add(this.tbPower);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbSetPower);
            this.groupBox2.Controls.Add(this.tbSetCurrent);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.tbCurrent);
            this.groupBox2.Location = new System.Drawing.Point(12, 214);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(421, 302);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Laser Diode Settings";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(218, 96);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(56, 13);
            this.label37.TabIndex = 104;
            this.label37.Text = "Rep. Rate";
            // 
            // lblRepRateLowLevel
            // 
            this.lblRepRateLowLevel.AutoSize = true;
            this.lblRepRateLowLevel.Location = new System.Drawing.Point(274, 122);
            this.lblRepRateLowLevel.Name = "lblRepRateLowLevel";
            this.lblRepRateLowLevel.Size = new System.Drawing.Size(52, 13);
            this.lblRepRateLowLevel.TabIndex = 103;
            this.lblRepRateLowLevel.Text = "Low level";
            // 
            // lblRepRateNominalLevel
            // 
            this.lblRepRateNominalLevel.AutoSize = true;
            this.lblRepRateNominalLevel.Location = new System.Drawing.Point(120, 122);
            this.lblRepRateNominalLevel.Name = "lblRepRateNominalLevel";
            this.lblRepRateNominalLevel.Size = new System.Drawing.Size(70, 13);
            this.lblRepRateNominalLevel.TabIndex = 102;
            this.lblRepRateNominalLevel.Text = "Nominal level";
            // 
            // lblRepRateLowLevelUnit
            // 
            this.lblRepRateLowLevelUnit.AutoSize = true;
            this.lblRepRateLowLevelUnit.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblRepRateLowLevelUnit.Location = new System.Drawing.Point(380, 122);
            this.lblRepRateLowLevelUnit.Name = "lblRepRateLowLevelUnit";
            this.lblRepRateLowLevelUnit.Size = new System.Drawing.Size(26, 13);
            this.lblRepRateLowLevelUnit.TabIndex = 101;
            this.lblRepRateLowLevelUnit.Text = "kHz";
            // 
            // tbRepRateCal10
            // 
            this.tbRepRateCal10.Location = new System.Drawing.Point(328, 119);
            this.tbRepRateCal10.Name = "tbRepRateCal10";
            this.tbRepRateCal10.Size = new System.Drawing.Size(46, 20);
            this.tbRepRateCal10.TabIndex = 100;
            this.tbRepRateCal10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRepRateCal10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRepRateCal10_KeyPress);
            // 
            // lblPowLowLevel
            // 
            this.lblPowLowLevel.AutoSize = true;
            this.lblPowLowLevel.Location = new System.Drawing.Point(274, 73);
            this.lblPowLowLevel.Name = "lblPowLowLevel";
            this.lblPowLowLevel.Size = new System.Drawing.Size(52, 13);
            this.lblPowLowLevel.TabIndex = 99;
            this.lblPowLowLevel.Text = "Low level";
            // 
            // lblPowNominalLevel
            // 
            this.lblPowNominalLevel.AutoSize = true;
            this.lblPowNominalLevel.Location = new System.Drawing.Point(118, 73);
            this.lblPowNominalLevel.Name = "lblPowNominalLevel";
            this.lblPowNominalLevel.Size = new System.Drawing.Size(70, 13);
            this.lblPowNominalLevel.TabIndex = 98;
            this.lblPowNominalLevel.Text = "Nominal level";
            // 
            // lblPowLowLevelUnit
            // 
            this.lblPowLowLevelUnit.AutoSize = true;
            this.lblPowLowLevelUnit.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblPowLowLevelUnit.Location = new System.Drawing.Point(380, 73);
            this.lblPowLowLevelUnit.Name = "lblPowLowLevelUnit";
            this.lblPowLowLevelUnit.Size = new System.Drawing.Size(26, 13);
            this.lblPowLowLevelUnit.TabIndex = 97;
            this.lblPowLowLevelUnit.Text = "mW";
            // 
            // tbCalibratePower10
            // 
            this.tbCalibratePower10.Location = new System.Drawing.Point(328, 70);
            this.tbCalibratePower10.Name = "tbCalibratePower10";
            this.tbCalibratePower10.Size = new System.Drawing.Size(46, 20);
            this.tbCalibratePower10.TabIndex = 96;
            this.tbCalibratePower10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCalibratePower10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCalibratePower10_KeyPress);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label36.Location = new System.Drawing.Point(327, 96);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(26, 13);
            this.label36.TabIndex = 89;
            this.label36.Text = "kHz";
            // 
            // tbRepRate
            // 
            this.tbRepRate.BackColor = System.Drawing.Color.Black;
            this.tbRepRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRepRate.ForeColor = System.Drawing.Color.Yellow;
            this.tbRepRate.Location = new System.Drawing.Point(280, 94);
            this.tbRepRate.Name = "tbRepRate";
            this.tbRepRate.ReadOnly = true;
            this.tbRepRate.Size = new System.Drawing.Size(47, 20);
            this.tbRepRate.TabIndex = 87;
            this.tbRepRate.Text = "0.00";
            this.tbRepRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBurstModeOnTime
            // 
            this.lblBurstModeOnTime.AutoSize = true;
            this.lblBurstModeOnTime.Location = new System.Drawing.Point(153, 146);
            this.lblBurstModeOnTime.Name = "lblBurstModeOnTime";
            this.lblBurstModeOnTime.Size = new System.Drawing.Size(47, 13);
            this.lblBurstModeOnTime.TabIndex = 86;
            this.lblBurstModeOnTime.Text = "On Time";
            // 
            // lblBurstModeOnTime2
            // 
            this.lblBurstModeOnTime2.AutoSize = true;
            this.lblBurstModeOnTime2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblBurstModeOnTime2.Location = new System.Drawing.Point(255, 144);
            this.lblBurstModeOnTime2.Name = "lblBurstModeOnTime2";
            this.lblBurstModeOnTime2.Size = new System.Drawing.Size(20, 13);
            this.lblBurstModeOnTime2.TabIndex = 85;
            this.lblBurstModeOnTime2.Text = "ms";
            // 
            // tbBurstModeOnTime
            // 
            this.tbBurstModeOnTime.Location = new System.Drawing.Point(203, 142);
            this.tbBurstModeOnTime.Name = "tbBurstModeOnTime";
            this.tbBurstModeOnTime.Size = new System.Drawing.Size(46, 20);
            this.tbBurstModeOnTime.TabIndex = 84;
            this.tbBurstModeOnTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbBurstModeOnTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBurstModeOnTime_KeyPress);
            // 
            // lblBurstModeOffTime
            // 
            this.lblBurstModeOffTime.AutoSize = true;
            this.lblBurstModeOffTime.Location = new System.Drawing.Point(287, 144);
            this.lblBurstModeOffTime.Name = "lblBurstModeOffTime";
            this.lblBurstModeOffTime.Size = new System.Drawing.Size(47, 13);
            this.lblBurstModeOffTime.TabIndex = 83;
            this.lblBurstModeOffTime.Text = "Off Time";
            // 
            // lblBurstModeOffTime2
            // 
            this.lblBurstModeOffTime2.AutoSize = true;
            this.lblBurstModeOffTime2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblBurstModeOffTime2.Location = new System.Drawing.Point(397, 144);
            this.lblBurstModeOffTime2.Name = "lblBurstModeOffTime2";
            this.lblBurstModeOffTime2.Size = new System.Drawing.Size(20, 13);
            this.lblBurstModeOffTime2.TabIndex = 82;
            this.lblBurstModeOffTime2.Text = "ms";
            // 
            // tbBurstModeOffTime
            // 
            this.tbBurstModeOffTime.Location = new System.Drawing.Point(345, 144);
            this.tbBurstModeOffTime.Name = "tbBurstModeOffTime";
            this.tbBurstModeOffTime.Size = new System.Drawing.Size(46, 20);
            this.tbBurstModeOffTime.TabIndex = 81;
            this.tbBurstModeOffTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbBurstModeOffTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBurstModeOffTime_KeyPress);
            // 
            // lblBurstModeILow
            // 
            this.lblBurstModeILow.AutoSize = true;
            this.lblBurstModeILow.Location = new System.Drawing.Point(287, 171);
            this.lblBurstModeILow.Name = "lblBurstModeILow";
            this.lblBurstModeILow.Size = new System.Drawing.Size(33, 13);
            this.lblBurstModeILow.TabIndex = 80;
            this.lblBurstModeILow.Text = "I-Low";
            // 
            // lblBurstModeILow2
            // 
            this.lblBurstModeILow2.AutoSize = true;
            this.lblBurstModeILow2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblBurstModeILow2.Location = new System.Drawing.Point(397, 171);
            this.lblBurstModeILow2.Name = "lblBurstModeILow2";
            this.lblBurstModeILow2.Size = new System.Drawing.Size(14, 13);
            this.lblBurstModeILow2.TabIndex = 79;
            this.lblBurstModeILow2.Text = "A";
            // 
            // tbBurstModeILow
            // 
            this.tbBurstModeILow.Location = new System.Drawing.Point(345, 168);
            this.tbBurstModeILow.Name = "tbBurstModeILow";
            this.tbBurstModeILow.Size = new System.Drawing.Size(46, 20);
            this.tbBurstModeILow.TabIndex = 78;
            this.tbBurstModeILow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbBurstModeILow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBurstModeILow_KeyPress);
            // 
            // lblBurstModeIHigh
            // 
            this.lblBurstModeIHigh.AutoSize = true;
            this.lblBurstModeIHigh.Location = new System.Drawing.Point(153, 171);
            this.lblBurstModeIHigh.Name = "lblBurstModeIHigh";
            this.lblBurstModeIHigh.Size = new System.Drawing.Size(35, 13);
            this.lblBurstModeIHigh.TabIndex = 77;
            this.lblBurstModeIHigh.Text = "I-High";
            // 
            // lblBurstModeIHigh2
            // 
            this.lblBurstModeIHigh2.AutoSize = true;
            this.lblBurstModeIHigh2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblBurstModeIHigh2.Location = new System.Drawing.Point(258, 171);
            this.lblBurstModeIHigh2.Name = "lblBurstModeIHigh2";
            this.lblBurstModeIHigh2.Size = new System.Drawing.Size(14, 13);
            this.lblBurstModeIHigh2.TabIndex = 76;
            this.lblBurstModeIHigh2.Text = "A";
            // 
            // tbBurstModeIHigh
            // 
            this.tbBurstModeIHigh.Location = new System.Drawing.Point(203, 167);
            this.tbBurstModeIHigh.Name = "tbBurstModeIHigh";
            this.tbBurstModeIHigh.Size = new System.Drawing.Size(46, 20);
            this.tbBurstModeIHigh.TabIndex = 75;
            this.tbBurstModeIHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbBurstModeIHigh.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbBurstModeIHigh_KeyPress);
            // 
            // lblRepRateCal
            // 
            this.lblRepRateCal.AutoSize = true;
            this.lblRepRateCal.Location = new System.Drawing.Point(37, 121);
            this.lblRepRateCal.Name = "lblRepRateCal";
            this.lblRepRateCal.Size = new System.Drawing.Size(74, 13);
            this.lblRepRateCal.TabIndex = 74;
            this.lblRepRateCal.Text = "Rep. Rate Cal";
            // 
            // lblRepRateNominalLevelUnit
            // 
            this.lblRepRateNominalLevelUnit.AutoSize = true;
            this.lblRepRateNominalLevelUnit.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblRepRateNominalLevelUnit.Location = new System.Drawing.Point(242, 122);
            this.lblRepRateNominalLevelUnit.Name = "lblRepRateNominalLevelUnit";
            this.lblRepRateNominalLevelUnit.Size = new System.Drawing.Size(26, 13);
            this.lblRepRateNominalLevelUnit.TabIndex = 73;
            this.lblRepRateNominalLevelUnit.Text = "kHz";
            // 
            // tbRepRateCal100
            // 
            this.tbRepRateCal100.Location = new System.Drawing.Point(190, 119);
            this.tbRepRateCal100.Name = "tbRepRateCal100";
            this.tbRepRateCal100.Size = new System.Drawing.Size(46, 20);
            this.tbRepRateCal100.TabIndex = 72;
            this.tbRepRateCal100.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRepRateCal100.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRepRateCal100_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label10.Location = new System.Drawing.Point(175, 96);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 71;
            this.label10.Text = "kHz";
            // 
            // tbSetRepRate
            // 
            this.tbSetRepRate.Location = new System.Drawing.Point(123, 93);
            this.tbSetRepRate.Name = "tbSetRepRate";
            this.tbSetRepRate.Size = new System.Drawing.Size(46, 20);
            this.tbSetRepRate.TabIndex = 70;
            this.tbSetRepRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetRepRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetRepRate_KeyPress);
            // 
            // rbSetRepRate
            // 
            this.rbSetRepRate.AutoSize = true;
            this.rbSetRepRate.Checked = true;
            this.rbSetRepRate.Location = new System.Drawing.Point(19, 96);
            this.rbSetRepRate.Name = "rbSetRepRate";
            this.rbSetRepRate.Size = new System.Drawing.Size(93, 17);
            this.rbSetRepRate.TabIndex = 69;
            this.rbSetRepRate.TabStop = true;
            this.rbSetRepRate.Text = "Set Rep. Rate";
            this.rbSetRepRate.UseVisualStyleBackColor = true;
            this.rbSetRepRate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetRepRate_MouseClick);
            // 
            // rbSetBurstMode
            // 
            this.rbSetBurstMode.AutoSize = true;
            this.rbSetBurstMode.Checked = true;
            this.rbSetBurstMode.Location = new System.Drawing.Point(19, 142);
            this.rbSetBurstMode.Name = "rbSetBurstMode";
            this.rbSetBurstMode.Size = new System.Drawing.Size(98, 17);
            this.rbSetBurstMode.TabIndex = 67;
            this.rbSetBurstMode.TabStop = true;
            this.rbSetBurstMode.Text = "Set Burst Mode";
            this.rbSetBurstMode.UseVisualStyleBackColor = true;
            this.rbSetBurstMode.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetBurstMode_MouseClick);
            // 
            // cbAutostartEnable
            // 
            this.cbAutostartEnable.AutoSize = true;
            this.cbAutostartEnable.Location = new System.Drawing.Point(15, 23);
            this.cbAutostartEnable.Name = "cbAutostartEnable";
            this.cbAutostartEnable.Size = new System.Drawing.Size(65, 17);
            this.cbAutostartEnable.TabIndex = 0;
            this.cbAutostartEnable.Text = "Enabled";
            this.cbAutostartEnable.UseVisualStyleBackColor = true;
            this.cbAutostartEnable.Click += new System.EventHandler(this.cbAutostartEnable_Click);
            // 
            // lbAutostartState
            // 
            this.lbAutostartState.BackColor = System.Drawing.Color.Black;
            this.lbAutostartState.ForeColor = System.Drawing.Color.Yellow;
            this.lbAutostartState.FormattingEnabled = true;
            this.lbAutostartState.Items.AddRange(new object[] {
            "Off",
            "Wait for Temp",
            "Wait for Input",
            "Warming Up",
            "Completed",
            "Fault",
            "Aborted"});
            this.lbAutostartState.Location = new System.Drawing.Point(14, 228);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(112, 95);
            this.lbAutostartState.TabIndex = 2;
            this.lbAutostartState.SelectedIndexChanged += new System.EventHandler(this.lbAutostartState_SelectedIndexChanged);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(34, 336);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 3;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(34, 368);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(75, 23);
            this.buttonRestart.TabIndex = 4;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // cbCdrh
            // 
            this.cbCdrh.AutoSize = true;
            this.cbCdrh.Location = new System.Drawing.Point(15, 46);
            this.cbCdrh.Name = "cbCdrh";
            this.cbCdrh.Size = new System.Drawing.Size(119, 17);
            this.cbCdrh.TabIndex = 5;
            this.cbCdrh.Text = "CDRH (Key Switch)";
            this.cbCdrh.UseVisualStyleBackColor = true;
            this.cbCdrh.Click += new System.EventHandler(this.cbCdrh_Click);
            // 
            // cbDirectInput
            // 
            this.cbDirectInput.AutoSize = true;
            this.cbDirectInput.Location = new System.Drawing.Point(15, 69);
            this.cbDirectInput.Name = "cbDirectInput";
            this.cbDirectInput.Size = new System.Drawing.Size(97, 17);
            this.cbDirectInput.TabIndex = 6;
            this.cbDirectInput.Text = "Direct Input 5V";
            this.cbDirectInput.UseVisualStyleBackColor = true;
            this.cbDirectInput.CheckStateChanged += new System.EventHandler(this.cbDirectInput_CheckedChanged);
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMode.Location = new System.Drawing.Point(12, 195);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(88, 24);
            this.lblMode.TabIndex = 7;
            this.lblMode.Text = "---- Mode";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblMode);
            this.groupBox3.Controls.Add(this.cbDirectInput);
            this.groupBox3.Controls.Add(this.cbCdrh);
            this.groupBox3.Controls.Add(this.buttonRestart);
            this.groupBox3.Controls.Add(this.buttonAbort);
            this.groupBox3.Controls.Add(this.lbAutostartState);
            this.groupBox3.Controls.Add(this.cbAutostartEnable);
            this.groupBox3.Location = new System.Drawing.Point(441, 214);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(141, 394);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Autostart";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(63, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Enabled";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(175, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Drive %";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Set temp";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(308, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Temp [C]";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(376, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(30, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Fault";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "TEC #";
            // 
            // cbTec1Ena
            // 
            this.cbTec1Ena.AutoSize = true;
            this.cbTec1Ena.Location = new System.Drawing.Point(76, 59);
            this.cbTec1Ena.Name = "cbTec1Ena";
            this.cbTec1Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec1Ena.TabIndex = 7;
            this.cbTec1Ena.UseVisualStyleBackColor = true;
            this.cbTec1Ena.Click += new System.EventHandler(this.cbTec1Ena_Click);
            // 
            // cbTec2Ena
            // 
            this.cbTec2Ena.AutoSize = true;
            this.cbTec2Ena.Location = new System.Drawing.Point(76, 85);
            this.cbTec2Ena.Name = "cbTec2Ena";
            this.cbTec2Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec2Ena.TabIndex = 8;
            this.cbTec2Ena.UseVisualStyleBackColor = true;
            this.cbTec2Ena.Click += new System.EventHandler(this.cbTec2Ena_Click);
            // 
            // cbTec3Ena
            // 
            this.cbTec3Ena.AutoSize = true;
            this.cbTec3Ena.Location = new System.Drawing.Point(76, 111);
            this.cbTec3Ena.Name = "cbTec3Ena";
            this.cbTec3Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec3Ena.TabIndex = 9;
            this.cbTec3Ena.UseVisualStyleBackColor = true;
            this.cbTec3Ena.Click += new System.EventHandler(this.cbTec3Ena_Click);
            // 
            // cbTec4Ena
            // 
            this.cbTec4Ena.AutoSize = true;
            this.cbTec4Ena.Location = new System.Drawing.Point(76, 137);
            this.cbTec4Ena.Name = "cbTec4Ena";
            this.cbTec4Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec4Ena.TabIndex = 10;
            this.cbTec4Ena.UseVisualStyleBackColor = true;
            this.cbTec4Ena.Click += new System.EventHandler(this.cbTec4Ena_Click);
            // 
            // tbTec1Drive
            // 
            this.tbTec1Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec1Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec1Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec1Drive.Location = new System.Drawing.Point(177, 56);
            this.tbTec1Drive.Name = "tbTec1Drive";
            this.tbTec1Drive.ReadOnly = true;
            this.tbTec1Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec1Drive.TabIndex = 11;
            this.tbTec1Drive.Text = "0.00";
            this.tbTec1Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec2Drive
            // 
            this.tbTec2Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec2Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec2Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec2Drive.Location = new System.Drawing.Point(177, 82);
            this.tbTec2Drive.Name = "tbTec2Drive";
            this.tbTec2Drive.ReadOnly = true;
            this.tbTec2Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec2Drive.TabIndex = 12;
            this.tbTec2Drive.Text = "0.00";
            this.tbTec2Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec3Drive
            // 
            this.tbTec3Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec3Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec3Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec3Drive.Location = new System.Drawing.Point(177, 108);
            this.tbTec3Drive.Name = "tbTec3Drive";
            this.tbTec3Drive.ReadOnly = true;
            this.tbTec3Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec3Drive.TabIndex = 13;
            this.tbTec3Drive.Text = "0.00";
            this.tbTec3Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec4Drive
            // 
            this.tbTec4Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec4Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec4Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec4Drive.Location = new System.Drawing.Point(177, 134);
            this.tbTec4Drive.Name = "tbTec4Drive";
            this.tbTec4Drive.ReadOnly = true;
            this.tbTec4Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec4Drive.TabIndex = 14;
            this.tbTec4Drive.Text = "0.00";
            this.tbTec4Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec1Temp
            // 
            this.tbTec1Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec1Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec1Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec1Temp.Location = new System.Drawing.Point(310, 56);
            this.tbTec1Temp.Name = "tbTec1Temp";
            this.tbTec1Temp.ReadOnly = true;
            this.tbTec1Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec1Temp.TabIndex = 19;
            this.tbTec1Temp.Text = "0.00";
            this.tbTec1Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec2Temp
            // 
            this.tbTec2Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec2Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec2Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec2Temp.Location = new System.Drawing.Point(310, 82);
            this.tbTec2Temp.Name = "tbTec2Temp";
            this.tbTec2Temp.ReadOnly = true;
            this.tbTec2Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec2Temp.TabIndex = 20;
            this.tbTec2Temp.Text = "0.00";
            this.tbTec2Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec3Temp
            // 
            this.tbTec3Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec3Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec3Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec3Temp.Location = new System.Drawing.Point(310, 108);
            this.tbTec3Temp.Name = "tbTec3Temp";
            this.tbTec3Temp.ReadOnly = true;
            this.tbTec3Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec3Temp.TabIndex = 21;
            this.tbTec3Temp.Text = "0.00";
            this.tbTec3Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTec4Temp
            // 
            this.tbTec4Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec4Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec4Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec4Temp.Location = new System.Drawing.Point(310, 134);
            this.tbTec4Temp.Name = "tbTec4Temp";
            this.tbTec4Temp.ReadOnly = true;
            this.tbTec4Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec4Temp.TabIndex = 22;
            this.tbTec4Temp.Text = "0.00";
            this.tbTec4Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(26, 59);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 23;
            this.label7.Text = "1";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 111);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 13);
            this.label9.TabIndex = 25;
            this.label9.Text = "3";
            // 
            // lbTecLd
            // 
            this.lbTecLd.AutoSize = true;
            this.lbTecLd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbTecLd.Location = new System.Drawing.Point(26, 137);
            this.lbTecLd.Name = "lbTecLd";
            this.lbTecLd.Size = new System.Drawing.Size(21, 13);
            this.lbTecLd.TabIndex = 26;
            this.lbTecLd.Text = "LD";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(118, 27);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(47, 13);
            this.label28.TabIndex = 15;
            this.label28.Text = "Running";
            // 
            // cbTec1Running
            // 
            this.cbTec1Running.AutoSize = true;
            this.cbTec1Running.Location = new System.Drawing.Point(134, 59);
            this.cbTec1Running.Name = "cbTec1Running";
            this.cbTec1Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec1Running.TabIndex = 15;
            this.cbTec1Running.UseVisualStyleBackColor = true;
            this.cbTec1Running.Click += new System.EventHandler(this.cbTec1Running_Click);
            // 
            // cbTec2Running
            // 
            this.cbTec2Running.AutoSize = true;
            this.cbTec2Running.Location = new System.Drawing.Point(134, 85);
            this.cbTec2Running.Name = "cbTec2Running";
            this.cbTec2Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec2Running.TabIndex = 31;
            this.cbTec2Running.UseVisualStyleBackColor = true;
            this.cbTec2Running.Click += new System.EventHandler(this.cbTec2Running_Click);
            // 
            // cbTec3Running
            // 
            this.cbTec3Running.AutoSize = true;
            this.cbTec3Running.Location = new System.Drawing.Point(134, 111);
            this.cbTec3Running.Name = "cbTec3Running";
            this.cbTec3Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec3Running.TabIndex = 32;
            this.cbTec3Running.UseVisualStyleBackColor = true;
            this.cbTec3Running.Click += new System.EventHandler(this.cbTec3Running_Click);
            // 
            // cbTec4Running
            // 
            this.cbTec4Running.AutoSize = true;
            this.cbTec4Running.Location = new System.Drawing.Point(134, 137);
            this.cbTec4Running.Name = "cbTec4Running";
            this.cbTec4Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec4Running.TabIndex = 33;
            this.cbTec4Running.UseVisualStyleBackColor = true;
            this.cbTec4Running.Click += new System.EventHandler(this.cbTec4Running_Click);
            // 
            // lbTec1Fault
            // 
            this.lbTec1Fault.AutoSize = true;
            this.lbTec1Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec1Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec1Fault.Location = new System.Drawing.Point(375, 59);
            this.lbTec1Fault.Name = "lbTec1Fault";
            this.lbTec1Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec1Fault.TabIndex = 34;
            this.lbTec1Fault.Text = "None";
            // 
            // lbTec2Fault
            // 
            this.lbTec2Fault.AutoSize = true;
            this.lbTec2Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec2Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec2Fault.Location = new System.Drawing.Point(375, 85);
            this.lbTec2Fault.Name = "lbTec2Fault";
            this.lbTec2Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec2Fault.TabIndex = 35;
            this.lbTec2Fault.Text = "None";
            // 
            // lbTec3Fault
            // 
            this.lbTec3Fault.AutoSize = true;
            this.lbTec3Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec3Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec3Fault.Location = new System.Drawing.Point(375, 111);
            this.lbTec3Fault.Name = "lbTec3Fault";
            this.lbTec3Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec3Fault.TabIndex = 36;
            this.lbTec3Fault.Text = "None";
            // 
            // lbTec4Fault
            // 
            this.lbTec4Fault.AutoSize = true;
            this.lbTec4Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec4Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec4Fault.Location = new System.Drawing.Point(375, 137);
            this.lbTec4Fault.Name = "lbTec4Fault";
            this.lbTec4Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec4Fault.TabIndex = 37;
            this.lbTec4Fault.Text = "None";
            // 
            // nudTec1SetTemp
            // 
            this.nudTec1SetTemp.DecimalPlaces = 2;
            this.nudTec1SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec1SetTemp.Location = new System.Drawing.Point(247, 57);
            this.nudTec1SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec1SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec1SetTemp.Name = "nudTec1SetTemp";
            this.nudTec1SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec1SetTemp.TabIndex = 38;
            this.nudTec1SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec1SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec1SetTemp.ValueChanged += new System.EventHandler(this.nudTec1SetTemp_ValueChanged);
            // 
            // nudTec2SetTemp
            // 
            this.nudTec2SetTemp.DecimalPlaces = 2;
            this.nudTec2SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec2SetTemp.Location = new System.Drawing.Point(247, 83);
            this.nudTec2SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec2SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec2SetTemp.Name = "nudTec2SetTemp";
            this.nudTec2SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec2SetTemp.TabIndex = 39;
            this.nudTec2SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec2SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec2SetTemp.ValueChanged += new System.EventHandler(this.nudTec2SetTemp_ValueChanged);
            // 
            // nudTec3SetTemp
            // 
            this.nudTec3SetTemp.DecimalPlaces = 2;
            this.nudTec3SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec3SetTemp.Location = new System.Drawing.Point(247, 109);
            this.nudTec3SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec3SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec3SetTemp.Name = "nudTec3SetTemp";
            this.nudTec3SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec3SetTemp.TabIndex = 40;
            this.nudTec3SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec3SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec3SetTemp.ValueChanged += new System.EventHandler(this.nudTec3SetTemp_ValueChanged);
            // 
            // nudTec4SetTemp
            // 
            this.nudTec4SetTemp.DecimalPlaces = 2;
            this.nudTec4SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec4SetTemp.Location = new System.Drawing.Point(247, 135);
            this.nudTec4SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec4SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec4SetTemp.Name = "nudTec4SetTemp";
            this.nudTec4SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec4SetTemp.TabIndex = 41;
            this.nudTec4SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec4SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec4SetTemp.ValueChanged += new System.EventHandler(this.nudTec4SetTemp_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelbeNo.Properties.Resources.logo_tr;
            this.pictureBox1.Location = new System.Drawing.Point(414, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.nudTec5SetTemp);
            this.groupBox1.Controls.Add(this.lbTec5Fault);
            this.groupBox1.Controls.Add(this.cbTec5Running);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.tbTec5Temp);
            this.groupBox1.Controls.Add(this.tbTec5Drive);
            this.groupBox1.Controls.Add(this.cbTec5Ena);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.nudTec4SetTemp);
            this.groupBox1.Controls.Add(this.nudTec3SetTemp);
            this.groupBox1.Controls.Add(this.nudTec2SetTemp);
            this.groupBox1.Controls.Add(this.nudTec1SetTemp);
            this.groupBox1.Controls.Add(this.lbTec4Fault);
            this.groupBox1.Controls.Add(this.lbTec3Fault);
            this.groupBox1.Controls.Add(this.lbTec2Fault);
            this.groupBox1.Controls.Add(this.lbTec1Fault);
            this.groupBox1.Controls.Add(this.cbTec4Running);
            this.groupBox1.Controls.Add(this.cbTec3Running);
            this.groupBox1.Controls.Add(this.cbTec2Running);
            this.groupBox1.Controls.Add(this.cbTec1Running);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.lbTecLd);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.tbTec4Temp);
            this.groupBox1.Controls.Add(this.tbTec3Temp);
            this.groupBox1.Controls.Add(this.tbTec2Temp);
            this.groupBox1.Controls.Add(this.tbTec1Temp);
            this.groupBox1.Controls.Add(this.tbTec4Drive);
            this.groupBox1.Controls.Add(this.tbTec3Drive);
            this.groupBox1.Controls.Add(this.tbTec2Drive);
            this.groupBox1.Controls.Add(this.tbTec1Drive);
            this.groupBox1.Controls.Add(this.cbTec4Ena);
            this.groupBox1.Controls.Add(this.cbTec3Ena);
            this.groupBox1.Controls.Add(this.cbTec2Ena);
            this.groupBox1.Controls.Add(this.cbTec1Ena);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 188);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TEC Settings";
            // 
            // nudTec5SetTemp
            //
            this.nudTec5SetTemp.DecimalPlaces = 2;
            this.nudTec5SetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTec5SetTemp.Location = new System.Drawing.Point(247, 161);
            this.nudTec5SetTemp.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudTec5SetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec5SetTemp.Name = "nudTec5SetTemp";
            this.nudTec5SetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTec5SetTemp.TabIndex = 56;
            this.nudTec5SetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTec5SetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTec5SetTemp.ValueChanged += new System.EventHandler(this.nudTec5SetTemp_ValueChanged);
            //
            // lbTec5Fault
            //
            this.lbTec5Fault.AutoSize = true;
            this.lbTec5Fault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTec5Fault.ForeColor = System.Drawing.Color.Green;
            this.lbTec5Fault.Location = new System.Drawing.Point(375, 163);
            this.lbTec5Fault.Name = "lbTec5Fault";
            this.lbTec5Fault.Size = new System.Drawing.Size(33, 13);
            this.lbTec5Fault.TabIndex = 55;
            this.lbTec5Fault.Text = "None";
            //
            // cbTec5Running
            //
            this.cbTec5Running.AutoSize = true;
            this.cbTec5Running.Location = new System.Drawing.Point(134, 163);
            this.cbTec5Running.Name = "cbTec5Running";
            this.cbTec5Running.Size = new System.Drawing.Size(15, 14);
            this.cbTec5Running.TabIndex = 54;
            this.cbTec5Running.UseVisualStyleBackColor = true;
            this.cbTec5Running.Click += new System.EventHandler(this.cbTec5Running_Click);
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(26, 163);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(13, 13);
            this.label16.TabIndex = 53;
            this.label16.Text = "5";
            //
            // tbTec5Temp
            //
            this.tbTec5Temp.BackColor = System.Drawing.Color.Black;
            this.tbTec5Temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec5Temp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec5Temp.Location = new System.Drawing.Point(310, 160);
            this.tbTec5Temp.Name = "tbTec5Temp";
            this.tbTec5Temp.ReadOnly = true;
            this.tbTec5Temp.Size = new System.Drawing.Size(51, 20);
            this.tbTec5Temp.TabIndex = 52;
            this.tbTec5Temp.Text = "0.00";
            this.tbTec5Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tbTec5Drive
            //
            this.tbTec5Drive.BackColor = System.Drawing.Color.Black;
            this.tbTec5Drive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTec5Drive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTec5Drive.Location = new System.Drawing.Point(177, 160);
            this.tbTec5Drive.Name = "tbTec5Drive";
            this.tbTec5Drive.ReadOnly = true;
            this.tbTec5Drive.Size = new System.Drawing.Size(50, 20);
            this.tbTec5Drive.TabIndex = 51;
            this.tbTec5Drive.Text = "0.00";
            this.tbTec5Drive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // cbTec5Ena
            //
            this.cbTec5Ena.AutoSize = true;
            this.cbTec5Ena.Location = new System.Drawing.Point(76, 163);
            this.cbTec5Ena.Name = "cbTec5Ena";
            this.cbTec5Ena.Size = new System.Drawing.Size(15, 14);
            this.cbTec5Ena.TabIndex = 50;
            this.cbTec5Ena.UseVisualStyleBackColor = true;
            this.cbTec5Ena.Click += new System.EventHandler(this.cbTec5Ena_Click);

            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 632);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "SelraTo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec1SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec2SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec3SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec4SetTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTec5SetTemp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Port passed to both the probe and laser.Connect. A change takes effect on the next
        /// Connect.
        /// </summary>
        public string SerialPortName
        {
            get { return serialPortName; }
            set { serialPortName = value; }
        }

        /// <summary>
        /// Baud rate passed together with the port. It is also shown in tsBaudRate.
        /// </summary>
        public int SerialBaudRate
        {
            get { return serialBaudRate; }
            set { serialBaudRate = value; }
        }

        /// <summary>
        /// Builds the window in a disconnected state: controls, LED images, saved port settings,
        /// fault tables, wheel hooks and the debounce timer. No connection is attempted here.
        /// </summary>
        public MainForm()
        {
            // Sets both cultures of the UI thread to en-US. Culture-less parsing and formatting,
            // such as int.TryParse in the warm-up and burst handlers and SerialBaudRate.ToString,
            // then use '.' as the decimal separator, like the explicit en-US calls do.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture= new System.Globalization.CultureInfo("en-US");

            // Must run before any control field is used below, because it creates the controls.
            InitializeComponent();

            // Created before Disconnect runs, since Disconnect reads selraTo.LoggedIn.
            selraTo = new SelraTo.Laser.SelraTo();

            // Each image is decoded from an embedded bitmap. LEDs 2 and 3 share one orange Image
            // instance.
            _ledGray = Image.FromStream(GetEmbeddedFile("BelbeNo.Resources.LedGray.bmp"));
            _led1 = _ledGreen = Image.FromStream(GetEmbeddedFile("BelbeNo.Resources.LedGreen.bmp"));
            _led2 = _led3 = _ledOrange = Image.FromStream(GetEmbeddedFile("BelbeNo.Resources.LedOrange.bmp"));
            _led4 = _ledRed = Image.FromStream(GetEmbeddedFile("BelbeNo.Resources.LedRed.bmp"));
            _led1Off = _ledGray;
            _led2Off = _ledGray;
            _led3Off = _ledGray;
            _led4Off = _ledGray;
            // All LEDs start dark until a ReadAll reply decodes their codes.
            pbLed1.Image = _led1Off;
            pbLed2.Image = _led2Off;
            pbLed3.Image = _led3Off;
            pbLed4.Image = _led4Off;

            // laser is still null here, so this only disables the device controls and hides the
            // service-only ones.
            Disconnect();

            // Loaded after Disconnect so the status bar shows the saved port and baud rate.
            SerialBaudRate = Settings.Default.SerialBaudRate;
            SerialPortName = Settings.Default.SerialPortName;
            UpdateStatusBar();
            
            // Writes the same strings as the field initializers, this time keyed by enum value.
            _strTecFault[(int)TecFaults.fault_none] = "None";
            _strTecFault[(int)TecFaults.fault_upper_rail] = "Upper rail";
            _strTecFault[(int)TecFaults.fault_lower_rail] = "Lower rail";
            _strTecFault[(int)TecFaults.fault_no_conv] = "No convergence";
            _strTecFault[(int)TecFaults.fault_NTC_bad_conn] = "NTC bad conn";
            _strTecFault[(int)TecFaults.fault_NTC_short] = "NTC shorted";
            _strTecFault[(int)TecFaults.fault_driver_overcurr] = "Over-current";
            _strTecFault[(int)TecFaults.fault_driver_undervolt] = "Under-voltage";
            _strTecFault[(int)TecFaults.fault_driver_overtemp] = "Over-temp";

            _strLaserFault[(int)LaserFaults.fault_none] = "None";
            _strLaserFault[(int)LaserFaults.fault_no_conv_warm_up] = "No convergence";
            _strLaserFault[(int)LaserFaults.fault_no_completion] = "Unstable";
            _strLaserFault[(int)LaserFaults.fault_interlock] = "Interlock open";
            _strLaserFault[(int)LaserFaults.fault_current_clamp] = "Current Clamp";

            // All five boxes send wheel moves to one handler, which steps the value itself and
            // debounces the send.
            nudTec1SetTemp.MouseWheel += new MouseEventHandler(nudTecSetTemp_MouseWheel);
            nudTec2SetTemp.MouseWheel += new MouseEventHandler(nudTecSetTemp_MouseWheel);
            nudTec3SetTemp.MouseWheel += new MouseEventHandler(nudTecSetTemp_MouseWheel);
            nudTec4SetTemp.MouseWheel += new MouseEventHandler(nudTecSetTemp_MouseWheel);
            nudTec5SetTemp.MouseWheel += new MouseEventHandler(nudTecSetTemp_MouseWheel);

            // A Forms timer, so Tick runs on the UI thread and can read the boxes and call laser
            // directly.
            setTecTempTimer = new System.Windows.Forms.Timer();
            setTecTempTimer.Enabled = false;
            setTecTempTimer.Interval = setTecInterval;
            setTecTempTimer.Tick += new EventHandler(setTecTemp_Tick);
        }

        /// <summary>
        /// Closes the laser link before the window goes away. Handlers stay attached, since the
        /// process is closing.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (laser != null)
            {
                laser.Disconnect();
            }
        }

        /// <summary>
        /// Appends " - " and Application.ProductVersion to the caption set in InitializeComponent.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text += " - " + Application.ProductVersion;
        }


        /// <summary>
        /// Runs once for each reply the laser reports. Off the UI thread it re-posts itself and
        /// returns, so the reply is painted later, and the laser properties read then may already
        /// hold newer data. On the UI thread it switches on CommandId. Most cases refresh one
        /// control. ReadAll repaints every live reading, the LEDs and the faults. ReadAllSetPoints
        /// refreshes all set points and the autostart layout.
        /// </summary>
        private void UpdateGui(object sender, LaserUpdatedEvent e)
        {
            if (this.InvokeRequired)
            {
                UpdateSerialData d = new UpdateSerialData(UpdateGui);
                // BeginInvoke does not wait, so the thread raising the event never blocks on the
                // UI.
                this.BeginInvoke(d, new object[] { sender, e });
            }
            else
            {
                // Indexes 0 to 4 match TEC rows 1 to 5, and the cases below use all five entries.
                Tec[] tecs = laser.GetTecs();
                // Any reply lights the first LED green. ParseLedBits in the ReadAll case may then
                // set it to another state.
                pbLed1.Image = _led1;
                switch (e.CommandResponse.CommandId)
                {
                    // The on and off buttons change only when the device's reply arrives, not when
                    // they are clicked.
                    case CommandId.LaserDiodeEnable:
                        buttonLaserOn.Enabled = false;
                        buttonLaserOff.Enabled = true;
                        break;
                    case CommandId.LaserDisable:
                    case CommandId.Abort:
                        buttonLaserOn.Enabled = true;
                        buttonLaserOff.Enabled = false;
                        break;
                    // In autostart the device controls laser on and off, so both manual buttons
                    // are disabled. The key switch box also needs a logged-in user.
                    case CommandId.GetAutostartState:
                        cbAutostartEnable.Checked = laser.AutoStart;
                        buttonLaserOn.Enabled = !laser.AutoStart;
                        buttonLaserOff.Enabled = !laser.AutoStart;
                        cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                        buttonAbort.Enabled = laser.AutoStart;
                        buttonRestart.Enabled = laser.AutoStart;
                        break;
                    case CommandId.GetAutostartWarmUpCurrent:
                        // Three decimals in en-US, for example a current of 1.5 shows as "1.500".
                        tbSetWarmUpCurrent.Text = laser.WarmUpCurrent.ToString("0.000",  new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.GetWarmUpDelay:
                        tbSetWarmUpTime.Text = laser.WarmUpTime.ToString("0", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.GetLaserCurrent:
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadLaserCurrent:
                        tbCurrent.Text = laser.LaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        break;
                    // Each temperature reply also refreshes that box's tooltip and its lock color.
                    case CommandId.ReadTec1Temperature:
                        tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec1Temp, 0, tecs);
                        break;
                    case CommandId.ReadTec2Temperature:
                        tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec2Temp, 1, tecs);
                        break;
                    case CommandId.ReadTec3Temperature:
                        tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec3Temp, 2, tecs);
                        break;
                    case CommandId.ReadTec4Temperature:
                        tbTec4Temp.Text = tecs[3].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec4Temp, 3, tecs);
                        break;
                    case CommandId.ReadTec5Temperature:
                        tbTec5Temp.Text = tecs[4].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec5Temp, 4, tecs);
                        break;
                    case CommandId.GetTec1EnabledState:
                        cbTec1Ena.Checked = tecs[0].Enabled;
                        break;
                    case CommandId.GetTec2EnabledState:
                        cbTec2Ena.Checked = tecs[1].Enabled;
                        break;
                    case CommandId.GetTec3EnabledState:
                        cbTec3Ena.Checked = tecs[2].Enabled;
                        break;
                    case CommandId.GetTec4EnabledState:
                        cbTec4Ena.Checked = tecs[3].Enabled;
                        break;
                    case CommandId.GetTec5EnabledState:
                        cbTec5Ena.Checked = tecs[4].Enabled;
                        break;
                    case CommandId.ReadTec1Drive:
                        tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadTec2Drive:
                        tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadTec3Drive:
                        tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadTec4Drive:
                        tbTec4Drive.Text = tecs[3].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadTec5Drive:
                        tbTec5Drive.Text = tecs[4].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    // The power set point keeps one decimal, for example 12.34 shows as "12.3".
                    case CommandId.GetLaserPower:
                        tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                        break;
                    // Full status reply. Its readings overwrite whatever the single-value cases
                    // painted before.
                    case CommandId.ReadAll:
                        tbTec1Temp.Text = tecs[0].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec2Temp.Text = tecs[1].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec3Temp.Text = tecs[2].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec4Temp.Text = tecs[3].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec5Temp.Text = tecs[4].Temp.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        SetReadTempToolTip(tbTec1Temp, 0, tecs);
                        SetReadTempToolTip(tbTec2Temp, 1, tecs);
                        SetReadTempToolTip(tbTec3Temp, 2, tecs);
                        SetReadTempToolTip(tbTec4Temp, 3, tecs);
                        SetReadTempToolTip(tbTec5Temp, 4, tecs);

                        tbTec1Drive.Text = tecs[0].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec2Drive.Text = tecs[1].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec3Drive.Text = tecs[2].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec4Drive.Text = tecs[3].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbTec5Drive.Text = tecs[4].Drive.ToString("0.00", new System.Globalization.CultureInfo("en-US"));

                        tbCurrent.Text = laser.LaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbPower.Text = laser.LaserPower.ToString("0.0", new System.Globalization.CultureInfo("en-US"));

                        tbLaserDiodeVoltage.Text = laser.LaserDiodeVoltage.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbRmsVoltage.Text = laser.RmsVoltage.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbRmsPercent.Text = laser.RmsPercent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbPhotoDiodeVoltage.Text = laser.PhotoDiodeVoltage.ToString("0.000", new System.Globalization.CultureInfo("en-US"));

                        tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new System.Globalization.CultureInfo("en-US"));

                        // Yellow is the neutral color: the laser is off (buttonLaserOn enabled) or
                        // current mode is not selected. Otherwise the reading is tested against an
                        // absolute window of 0.003 A. Example: set 1.500 and read 1.498 differ by
                        // 0.002, so the box turns green; read 1.495 differs by 0.005, so it turns
                        // pink.
                        if ((rbSetCurrent.Checked == false) || buttonLaserOn.Enabled)
                        {
                            tbCurrent.ForeColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            if (Math.Abs(laser.LaserCurrentSetPoint - laser.LaserCurrent) <= 0.003f)
                            {
                                tbCurrent.ForeColor = System.Drawing.Color.LightGreen;
                            }
                            else
                            {
                                tbCurrent.ForeColor = System.Drawing.Color.HotPink;
                            }
                        }

                        // Power uses a window relative to the set point, 3%. Example: set 100 mW
                        // and read 98 gives 0.02, green; read 96 gives 0.04, pink.
                        if ((rbSetPower.Checked == false) || buttonLaserOn.Enabled)
                        {
                            tbPower.ForeColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            if (Math.Abs(laser.LaserPowerSetPoint - laser.LaserPower)/laser.LaserPowerSetPoint <= 0.03f)
                            {
                                tbPower.ForeColor = System.Drawing.Color.LightGreen;
                            }
                            else
                            {
                                tbPower.ForeColor = System.Drawing.Color.HotPink;
                            }
                        }

                        // Repetition rate uses the same 3% relative window. Example: set 50 kHz
                        // and read 49 gives 0.02, green; read 48 gives 0.04, pink.
                        if ((rbSetRepRate.Checked == false) || buttonLaserOn.Enabled)
                        {
                            tbRepRate.ForeColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            if (Math.Abs(laser.LaserRepetitionRateSetPoint - laser.LaserRepetitionRate) / laser.LaserRepetitionRateSetPoint <= 0.03f)
                            {
                                tbRepRate.ForeColor = System.Drawing.Color.LightGreen;
                            }
                            else
                            {
                                tbRepRate.ForeColor = System.Drawing.Color.HotPink;
                            }
                        }

                        // LED codes are decoded only in this case, so the LEDs change only with
                        // ReadAll replies.
                        ParseLedBits(laser.LedBits);
                        // The range check keeps SelectedIndex from pointing at a row that does not
                        // exist.
                        if (laser.OperatingMode >= 0 && laser.OperatingMode < (int)OperatingMode.mode_count)
                        {
                            ShowOpMode();
                            // In warm-up and final mode only Off is offered. In every other mode,
                            // On is offered unless autostart controls the laser.
                            if (laser.OperatingMode == (int)OperatingMode.mode_final || laser.OperatingMode == (int)OperatingMode.mode_warm_up)
                            {
                                buttonLaserOff.Enabled = true;
                                buttonLaserOn.Enabled = false;
                            }
                            else
                            {
                                buttonLaserOff.Enabled = false;
                                buttonLaserOn.Enabled = !laser.AutoStart;
                            }
                        }
                        // The device flags are checked in a fixed order: current first, then
                        // power, then repetition rate, then burst. If none is set, the radio
                        // buttons keep their state.
                        if (laser.ConstantCurrent)
                        {
                            rbSetCurrent.Checked = true;
                        }
                        else if (laser.ConstantPower)
                        {
                            rbSetPower.Checked = true;
                        }
                        else if (laser.ConstantRepetitionRate)
                        {
                            rbSetRepRate.Checked = true;
                        }
                        else if (laser.BurstMode)
                        {
                            rbSetBurstMode.Checked = true;
                        }
                        // Every TEC fault goes through the same test. Code 0 shows "None" in
                        // green, 1 to 8 show their text in red, and anything else shows "Unknown"
                        // in red.
                        if (tecs[0].Fault >= 0 && tecs[0].Fault < (int)TecFaults.fault_count)
                        {
                            lbTec1Fault.Text = GetTecFault(tecs[0].Fault);
                            lbTec1Fault.ForeColor = (tecs[0].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbTec1Fault.Text = "Unknown";
                            lbTec1Fault.ForeColor = Color.Red;
                        }
                        if (tecs[1].Fault >= 0 && tecs[1].Fault < (int)TecFaults.fault_count)
                        {
                            lbTec2Fault.Text = GetTecFault(tecs[1].Fault);
                            lbTec2Fault.ForeColor = (tecs[1].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbTec2Fault.Text = "Unknown";
                            lbTec2Fault.ForeColor = Color.Red;
                        }
                        if (tecs[2].Fault >= 0 && tecs[2].Fault < (int)TecFaults.fault_count)
                        {
                            lbTec3Fault.Text = GetTecFault(tecs[2].Fault);
                            lbTec3Fault.ForeColor = (tecs[2].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbTec3Fault.Text = "Unknown";
                            lbTec3Fault.ForeColor = Color.Red;
                        }
                        if (tecs[3].Fault >= 0 && tecs[3].Fault < (int)TecFaults.fault_count)
                        {
                            lbTec4Fault.Text = GetTecFault(tecs[3].Fault);
                            lbTec4Fault.ForeColor = (tecs[3].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbTec4Fault.Text = "Unknown";
                            lbTec4Fault.ForeColor = Color.Red;
                        }
                        if (tecs[4].Fault >= 0 && tecs[4].Fault < (int)TecFaults.fault_count)
                        {
                            lbTec5Fault.Text = GetTecFault(tecs[4].Fault);
                            lbTec5Fault.ForeColor = (tecs[4].Fault == (int)TecFaults.fault_none ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbTec5Fault.Text = "Unknown";
                            lbTec5Fault.ForeColor = Color.Red;
                        }
                        // Unlike the TEC rows, current clamp is also painted green here.
                        if (laser.LaserFault >= 0 && laser.LaserFault < (int)LaserFaults.fault_count)
                        {
                            lbLaserFault.Text = GetLaserFault(laser.LaserFault);
                            lbLaserFault.ForeColor = (laser.LaserFault == (int)LaserFaults.fault_none || laser.LaserFault == (int)LaserFaults.fault_current_clamp ? Color.Green : Color.Red);
                        }
                        else
                        {
                            lbLaserFault.Text = "Unknown";
                            lbLaserFault.ForeColor = Color.Red;
                        }
                        // Both none values are 0, so the OR is nonzero whenever any channel or the
                        // laser reports any code. It merges the codes; it does not keep them
                        // apart. Example: TEC codes 0, 0, 2, 0, 0 and laser code 0 give 2.
                        int faultBits = tecs[0].Fault | tecs[1].Fault | tecs[2].Fault | tecs[3].Fault | tecs[4].Fault | laser.LaserFault;
                        // The button is updated only for a laser fault other than current clamp.
                        // In this branch the laser code alone makes faultBits nonzero, so the
                        // button is enabled. For any other reply it keeps its earlier state.
                        if (laser.LaserFault > (int)LaserFaults.fault_none && laser.LaserFault != (int)LaserFaults.fault_current_clamp)
                        {
                            buttonClearFault.Enabled = (faultBits != ((int)TecFaults.fault_none | (int)LaserFaults.fault_none));
                        }
                        // The running boxes follow the device. Their handlers listen to Click, so
                        // setting Checked here sends nothing.
                        cbTec1Running.Checked = tecs[0].Running;
                        cbTec2Running.Checked = tecs[1].Running;
                        cbTec3Running.Checked = tecs[2].Running;
                        cbTec4Running.Checked = tecs[3].Running;
                        cbTec5Running.Checked = tecs[4].Running;

                        // The LED blink phase comes from bit 1 of a counter that advances once per
                        // ReadAll response. Counts 0 and 1 show the off image, counts 2 and
                        // 3 show the on image, and count 4 starts over. A blinking LED therefore
                        // completes one cycle every four status replies, not at a fixed time
                        // interval.
                        if ((_blinkTimer++ & 2) == 2)
                        {
                            if (_led1Blinks)
                            {
                                pbLed1.Image = _led1;
                            }
                            if (_led2Blinks)
                            {
                                pbLed2.Image = _led2;
                            }
                            if (_led3Blinks)
                            {
                                pbLed3.Image = _led3;
                            }
                            if (_led4Blinks)
                            {
                                pbLed4.Image = _led4;
                            }
                        }
                        else
                        {
                            if (_led1Blinks)
                            {
                                pbLed1.Image = _led1Off;
                            }
                            if (_led2Blinks)
                            {
                                pbLed2.Image = _led2Off;
                            }
                            if (_led3Blinks)
                            {
                                pbLed3.Image = _led3Off;
                            }
                            if (_led4Blinks)
                            {
                                pbLed4.Image = _led4Off;
                            }
                        }
                        break;
                    case CommandId.ReadAllSetPoints:
                        // setTecTemp_Tick converts the set point to decimal the same way, so an
                        // unchanged value compares equal there. NumericUpDown.Value throws if the
                        // device reports a value outside the 10..160 range set on the controls.
                        nudTec1SetTemp.Value = (decimal)tecs[0].SetPoint;
                        nudTec2SetTemp.Value = (decimal)tecs[1].SetPoint;
                        nudTec3SetTemp.Value = (decimal)tecs[2].SetPoint;
                        nudTec4SetTemp.Value = (decimal)tecs[3].SetPoint;
                        nudTec5SetTemp.Value = (decimal)tecs[4].SetPoint;
                        // Setting Checked does not raise Click, so the TEC enable handlers do not
                        // echo these values back.
                        cbTec1Ena.Checked = tecs[0].Enabled;
                        cbTec2Ena.Checked = tecs[1].Enabled;
                        cbTec3Ena.Checked = tecs[2].Enabled;
                        cbTec4Ena.Checked = tecs[3].Enabled;
                        cbTec5Ena.Checked = tecs[4].Enabled;
                        // cbAutostartEnable also listens to Click, so this update is not sent back
                        // either.
                        cbAutostartEnable.Checked = laser.AutoStart;
                        if (laser.AutoStart)
                        {
                            buttonLaserOn.Enabled = false;
                            buttonLaserOff.Enabled = false;
                        }
                        buttonAbort.Enabled = laser.AutoStart;
                        buttonRestart.Enabled = laser.AutoStart;
                        cbCdrh.Enabled = laser.AutoStart && selraTo.LoggedIn;
                        // cbCdrh reacts only to Click, so this assignment sends no key switch
                        // command.
                        cbCdrh.Checked = laser.Cdrh;
                        // Reads cbCdrh.Checked after the line above has set it, so these two lines
                        // must stay in this order.
                        cbDirectInput.Enabled = laser.AutoStart && !cbCdrh.Checked && selraTo.LoggedIn;
                        cbDirectInput.Checked = laser.DirectInput;
                        // Rows 1 to 3 of the state list are renamed to match the current start
                        // method, and the other rows keep their designer text. With autostart off,
                        // all three rows read "---".
                        if (laser.AutoStart)
                        {
                            lbAutostartState.Items[1] = "Waiting for Temp";
                            if (cbCdrh.Checked)
                            {
                                lbAutostartState.Items[2] = "Waiting for Key";
                            }
                            else if (cbDirectInput.Checked)
                            {
                                lbAutostartState.Items[2] = "Waiting for 5V Input";
                            }
                            else
                            {
                                lbAutostartState.Items[2] = "---";
                            }
                            lbAutostartState.Items[3] = "Warming Up";
                        }
                        else
                        {
                            lbAutostartState.Items[1] = "---";
                            lbAutostartState.Items[2] = "---";
                            lbAutostartState.Items[3] = "---";
                        }
                        // Example: autostart on with the key switch gives "CDRH Mode", autostart
                        // on without it gives "OEM Mode", and autostart off gives "Manual Mode".
                        lblMode.Text = laser.AutoStart ? (cbCdrh.Checked ? "CDRH Mode" : "OEM Mode") : "Manual Mode";
                        // These assignments override SetAuthorizedState, which enables the boxes
                        // on login and then requests set points. In autostart the boxes therefore
                        // end up disabled even for a logged-in user.
                        cbTec1Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec2Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec3Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec4Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec5Ena.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec1Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec2Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec3Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec4Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        cbTec5Running.Enabled = selraTo.LoggedIn && !laser.AutoStart;
                        tbSetCurrent.Text = laser.LaserCurrentSetPoint.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbSetPower.Text = laser.LaserPowerSetPoint.ToString("0.0", new System.Globalization.CultureInfo("en-US"));
                        tbSetWarmUpCurrent.Text = laser.WarmUpCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbSetWarmUpTime.Text = laser.WarmUpTime.ToString("0", new System.Globalization.CultureInfo("en-US"));
                        tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        tbBurstModeOnTime.Text = laser.NumberOfTicksLaserOn.ToString("0", new System.Globalization.CultureInfo("en-US"));
                        tbBurstModeOffTime.Text = laser.NumberOfTicksLaserOff.ToString("0", new System.Globalization.CultureInfo("en-US"));
                        tbBurstModeILow.Text = laser.LowLaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        tbBurstModeIHigh.Text = laser.HighLaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.GetSerialNumber:
                        tsSerNo.Text = laser.SerialNumber;
                        break;
                    case CommandId.GetOperatingHours:
                        toolStripStatusLabelHours.Text = laser.OperatingHours;
                        break;
                    case CommandId.GetLaserPid:
                        break;
                    case CommandId.GetLaserModel:
                        break;
                    case CommandId.GetFirmwareVersion:
                        tsFwVer.Text = laser.FirmwareVersion;
                        break;
                    case CommandId.GetFirmwareBuildDate:
                        // Both firmware dates go into the status strip tooltip, on separate lines.
                        toolTip1.SetToolTip(statusStrip1, "Firmware Date: " + laser.FirmwareDate + "\nFirmware Build Date: " + laser.FirmwareBuildDate);
                        break;
                    // The warning text follows a precedence. This case sets the laser driver text
                    // when that driver is uncalibrated. The next case sets the TEC-LD text only
                    // when the laser driver is calibrated. The label is shown while either is
                    // uncalibrated. Example: laser driver calibrated, TEC-LD not: text "Calibrate
                    // TEC-LD Driver", visible.
                    case CommandId.GetCalibrateLdCurr:
                        if (!laser.LdCalibrated)
                        {
                            toolStripStatusLabelCalibrated.Text = "Calibrate Laser Driver";
                        }
                        if (!laser.LdCalibrated || !laser.TecLdCalibrated)
                        {
                            toolStripStatusLabelCalibrated.Visible = true;
                        }
                        else
                        {
                            toolStripStatusLabelCalibrated.Visible = false;
                        }
                        break;
                    // Applies the same visibility rule as the case above, so whichever reply comes
                    // last decides visibility using both flags.
                    case CommandId.GetTecLdThreshold:
                        if (!laser.TecLdCalibrated && laser.LdCalibrated)
                        {
                            toolStripStatusLabelCalibrated.Text = "Calibrate TEC-LD Driver";
                        }
                        if (!laser.LdCalibrated || !laser.TecLdCalibrated)
                        {
                            toolStripStatusLabelCalibrated.Visible = true;
                        }
                        else
                        {
                            toolStripStatusLabelCalibrated.Visible = false;
                        }
                        break;
                    case CommandId.GetCmdName:
                        tbLastCmdFile.Text = laser.CmdName;
                        break;
                    case CommandId.GetLaserRepetitionRate:
                        tbSetRepRate.Text = laser.LaserRepetitionRateSetPoint.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.ReadLaserRepetitionRate:
                        tbRepRate.Text = laser.LaserRepetitionRate.ToString("0.00", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.GetNumberOfTicksLaserOn:
                        tbBurstModeOnTime.Text = laser.NumberOfTicksLaserOn.ToString();
                        break;
                    case CommandId.GetNumberOfTicksLaserOff:
                        tbBurstModeOffTime.Text = laser.NumberOfTicksLaserOff.ToString();
                        break;
                    case CommandId.GetLowLaserCurrent:
                        tbBurstModeILow.Text = laser.LowLaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        break;
                    case CommandId.GetHighLaserCurrent:
                        tbBurstModeIHigh.Text = laser.HighLaserCurrent.ToString("0.000", new System.Globalization.CultureInfo("en-US"));
                        break;
                    // Replies without their own case change nothing here, and neither do the empty
                    // GetLaserPid and GetLaserModel cases.
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Decodes four 2-bit LED codes, with LED 1 in the lowest bits. Code 0 sets the LED off, 1
        /// sets it on, 2 starts blinking, and 3 leaves that LED unchanged. The ReadAll case calls
        /// this before painting blinking LEDs. Example: bits 0x19, binary 00011001, give LED 1 on,
        /// LED 2 blinking, LED 3 on, LED 4 off.
        /// </summary>
        void ParseLedBits(int bits)
        {
            int led = bits & 3;
            switch (led)
            {
                case 0:
                    _led1Blinks = false;
                    pbLed1.Image = _led1Off;
                    break;
                case 1:
                    _led1Blinks = false;
                    pbLed1.Image = _led1;
                    break;
                case 2:
                    _led1Blinks = true;
                    break;
                default:
                    break;
            }

            // Shifts the next LED's code into the low two bits.
            bits = bits >> 2;
            led = bits & 3;
             switch (led)
            {
                case 0:
                    _led2Blinks = false;
                    pbLed2.Image = _led2Off;
                    break;
                case 1:
                    _led2Blinks = false;
                    pbLed2.Image = _led2;
                    break;
                case 2:
                    _led2Blinks = true;
                    break;
                default:
                    break;
            }

            bits = bits >> 2;
            led = bits & 3;
            switch (led)
            {
                case 0:
                    _led3Blinks = false;
                    pbLed3.Image = _led3Off;
                    break;
                case 1:
                    _led3Blinks = false;
                    pbLed3.Image = _led3;
                    break;
                case 2:
                    _led3Blinks = true;
                    break;
                default:
                    break;
            }

            bits = bits >> 2;
            led = bits & 3;
            switch (led)
            {
                case 0:
                    _led4Blinks = false;
                    pbLed4.Image = _led4Off;
                    break;
                case 1:
                    _led4Blinks = false;
                    pbLed4.Image = _led4;
                    break;
                case 2:
                    _led4Blinks = true;
                    break;
                default:
                    break;
            }

            bits = bits >> 2;
        }

        /// <summary>
        /// The tooltip shows the TEC number counted from 1, followed by the diff and delta texts
        /// the laser keeps for that channel, on lines split by carriage returns. The box turns
        /// light green when the channel reports lock and pink otherwise, replacing the designer
        /// yellow.
        /// </summary>
        void SetReadTempToolTip(TextBox tb, int idx, Tec[] tecs)
        {
            toolTip1.SetToolTip(tb, "Actual TEC" + (idx + 1) + " temperature\rDiff: " + tecs[idx].StrDiff + "\rDelta: " + tecs[idx].StrDelta);
            if (tecs[idx].Locked)
            {
                tb.ForeColor = Color.LightGreen;
            }
            else
            {
                tb.ForeColor = Color.HotPink;
            }
        }

        /// <summary>
        /// Callers check the range first. Setting SelectedIndex raises
        /// lbAutostartState_SelectedIndexChanged, which assigns the same index and stops there.
        /// </summary>
        void ShowOpMode()
        {
            lbAutostartState.SelectedIndex = laser.OperatingMode;
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        /// <summary>
        /// The entry must equal the saved service password exactly, using an ordinal,
        /// case-sensitive comparison. Cancelling the dialog changes nothing. A wrong entry shows a
        /// message and logs the user out.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogInDlg dlg = new LogInDlg();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (dlg.InputString.Equals(Settings.Default.ServicePassword))
                {
                    SetAuthorizedState(true);
                }
                else
                {
                    MessageBox.Show("Incorrect password");
                    SetAuthorizedState(false);
                    selraTo.LoggedIn = false; 
                }
            }
        }

        /// <summary>
        /// Hides the service controls and closes the login-only windows through SetAuthorizedState.
        /// </summary>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAuthorizedState(false);
        }

        /// <summary>
        /// Modal, so the main window waits until the dialog is closed.
        /// </summary>
        private void aboutSelraToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.ShowDialog(this);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// _log exists only after a successful Connect, which is also when this menu item is
        /// enabled.
        /// </summary>
        private void communicationsLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_log.Visible == false)
            {
                _log.Show();
            }
            _log.BringToFront();
        }

        /// <summary>
        /// Copies the current port settings into the dialog and takes them back only on OK.
        /// Settings are saved either way, so on Cancel the unchanged values are written again. The
        /// new port is used on the next Connect, and an open link is left as it is.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDlg opDlg = new OptionsDlg();
            opDlg.SerialBaudRate = SerialBaudRate;
            opDlg.SerialPortName = SerialPortName;
            if (opDlg.ShowDialog(this) == DialogResult.OK)
            {
                SerialPortName = opDlg.SerialPortName;
                SerialBaudRate = opDlg.SerialBaudRate;
                UpdateStatusBar();
            }
            Settings.Default.SerialBaudRate = SerialBaudRate;
            Settings.Default.SerialPortName = SerialPortName;
            Settings.Default.Save();
        }

        /// <summary>
        /// A new laser object is created only when the probe reports Gen5b. Otherwise any laser
        /// object from an earlier connection is reused. The tool windows and event handlers are set
        /// up only after Connect succeeds.
        /// </summary>
        private void Connect()
        {
            // The probe's result only decides whether a new laser object is built. Both the probe
            // and laser.Connect use the same port and baud rate.
            LaserType laserType = selraTo.ConnectLaser5b(SerialPortName, SerialBaudRate);
            if (laserType == LaserType.Gen5b)
            {
                laser = new Gen5bLaser();          
            }
            if (laser != null)
            {
                // New tool window objects are built on each successful Connect, after the link is
                // open.
                if (laser.Connect(SerialPortName, SerialBaudRate) == true)
                {
                    _ipLog = new IPLog2(laser, false);
                    _PidMon = new PIDMonitor(laser);
                    _parLog = new ParLog(laser);
                    _log = new LogTerm(laser);
                    _neMon = new NEMon(laser);
                    _SetWavelength = new SetWavelength(laser);
                    // UpdateGui and SerialPortClosed are added on every successful Connect and
                    // removed by Disconnect. A reused laser therefore holds one subscription of
                    // each as long as Connect and Disconnect alternate.
                    laser.LaserUpdatedEvent += UpdateGui;
                    laser.SerialPortClosedEvent += new EventHandler<SerialPortClosedEvent>(SerialPortClosed);
                    selraTo.LoggedInEvent += _log.LoggedIn_Received;

                    // Re-enables what Disconnect disabled. Login-only controls are left to
                    // SetAuthorizedState below.
                    buttonClearFault.Enabled = true;
                    btnSetpoints.Enabled = true;
                    setWavelengthToolStripMenuItem.Enabled = true;
                    communicationsLogToolStripMenuItem.Enabled = true;
                    connectToolStripMenuItem.Enabled = false;
                    disconnectToolStripMenuItem.Enabled = true;
                    // Tells the log window the link state.
                    _log.Connected = laser.IsConnected();
                    tbBurstModeIHigh.Enabled = true;
                    tbBurstModeILow.Enabled = true;
                    tbBurstModeOffTime.Enabled = true;
                    tbBurstModeOnTime.Enabled = true;
                    rbSetBurstMode.Enabled = true;
                    rbSetRepRate.Enabled = true;
                    tbSetRepRate.Enabled = true;
                    rbSetCurrent.Enabled = true;
                    tbSetCurrent.Enabled = true;
                    rbSetPower.Enabled = true;
                    tbSetPower.Enabled = true;
                    tbRepRateCal100.Enabled = true;
                    tbRepRateCal10.Enabled = true;
                    tbCalibratePower100.Enabled = true;
                    tbCalibratePower10.Enabled = true;
                }
                // Runs whether or not laser.Connect succeeded. With the link closed it only
                // updates the login menu items.
                SetAuthorizedState(selraTo.LoggedIn);
            }
            else
            {
                // Shown only when no laser object exists. A failed laser.Connect on an existing
                // object shows no message here.
                MessageBox.Show("Could not connect with laser");
            }
        }

        /// <summary>
        /// Closes the link, detaches the handlers, closes visible tool windows and disables every
        /// device control. The laser object itself is kept. The constructor and SerialPortClosed
        /// also call this.
        /// </summary>
        private void Disconnect()
        {
            if (laser != null)
            {
                laser.Disconnect();
                // Tells the log window the new link state.
                _log.Connected = laser.IsConnected();
                // A laser kept for the next Connect gets its handlers again there.
                laser.LaserUpdatedEvent -= UpdateGui;
                // A new delegate over the same method and target equals the one added in Connect,
                // so -= removes that subscription.
                laser.SerialPortClosedEvent -= new EventHandler<SerialPortClosedEvent>(SerialPortClosed);
                selraTo.LoggedInEvent -= _log.LoggedIn_Received;
            }
            // A window opened with Show is disposed when closed. Connect builds fresh windows the
            // next time.
            if (_PidMon != null)
            {
                if (_PidMon.Visible == true)
                {
                    _PidMon.Close();
                }
            }
            if (_ipLog != null)
            {
                if (_ipLog.Visible == true)
                {
                    _ipLog.Close();
                }
            }
            if (_SetWavelength != null)
            {
                if (_SetWavelength.Visible == true)
                {
                    _SetWavelength.Close();
                }
            }
            if (_neMon != null)
            {
                if (_neMon.Visible == true)
                {
                    _neMon.Close();
                }
            }
            if (_parLog != null)
            {
                if (_parLog.Visible == true)
                {
                    _parLog.Close();
                }
            }
            if (_log != null)
            {
                if (_log.Visible == true)
                {
                    _log.Close();
                }
            }
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            communicationsLogToolStripMenuItem.Enabled = false;
            connectToolStripMenuItem.Enabled = true;
            disconnectToolStripMenuItem.Enabled = false;
            pIDMonitorToolStripMenuItem.Enabled = false;
            iPLoggingCurveToolStripMenuItem.Enabled = false;
            parameterLoggingToolStripMenuItem.Enabled = false;
            nEMonitorToolStripMenuItem.Enabled = false;
            setWavelengthToolStripMenuItem.Enabled = false;
            btnSetpoints.Enabled = false;
            buttonRestart.Enabled = false;
            buttonAbort.Enabled = false;
            buttonClearFault.Enabled = false;
            buttonLaserOff.Enabled = false;
            buttonLaserOn.Enabled = false;
            cbTec1Ena.Enabled = false;
            cbTec2Ena.Enabled = false;
            cbTec3Ena.Enabled = false;
            cbTec4Ena.Enabled = false;
            cbTec5Ena.Enabled = false;
            cbTec1Running.Enabled = false;
            cbTec2Running.Enabled = false;
            cbTec3Running.Enabled = false;
            cbTec4Running.Enabled = false;
            cbTec5Running.Enabled = false;
            nudTec1SetTemp.Enabled = false;
            nudTec2SetTemp.Enabled = false;
            nudTec3SetTemp.Enabled = false;
            nudTec4SetTemp.Enabled = false;
            nudTec5SetTemp.Enabled = false;
            buttonSaveCmd.Enabled = false;
            buttonCmdFile.Enabled = false;
            tbLastCmdFile.Enabled = false;
            labelRmsPercent.Visible = false;
            tbRmsPercent.Visible = false;
            labelRmsVoltage.Visible = false;
            tbRmsVoltage.Visible = false;
            tbBurstModeIHigh.Enabled = false;
            tbBurstModeILow.Enabled = false;
            tbBurstModeOffTime.Enabled = false;
            tbBurstModeOnTime.Enabled = false;
            rbSetBurstMode.Enabled = false;
            rbSetPower.Enabled = false;
            tbSetPower.Enabled = false;
            rbSetRepRate.Enabled = false;
            tbSetRepRate.Enabled = false;
            rbSetCurrent.Enabled = false;
            tbSetCurrent.Enabled = false;
            tbSetWarmUpCurrent.Enabled = false;
            tbSetWarmUpTime.Enabled = false;
            cbAutostartEnable.Enabled = false;
            cbCdrh.Enabled = false;
            cbDirectInput.Enabled = false;
            labelRmsPercent.Visible = false;
            tbRmsPercent.Visible = false;
            labelRmsVoltage.Visible = false;
            tbRmsVoltage.Visible = false;
            // When logged out, the calibration rows are hidden. When logged in, they stay visible
            // but disabled, and Connect enables them again.
            if (selraTo.LoggedIn == false)
            {
                lblRepRateCal.Visible = false;
                lblRepRateNominalLevel.Visible = false;
                lblRepRateLowLevel.Visible = false;
                lblRepRateNominalLevelUnit.Visible = false;
                lblRepRateLowLevelUnit.Visible = false;
                tbRepRateCal100.Visible = false;
                tbRepRateCal10.Visible = false;
                lblPowerCal.Visible = false;
                lblPowNominalLevel.Visible = false;
                lblPowLowLevel.Visible = false;
                lblPowNominalLevelUnit.Visible = false;
                lblPowLowLevelUnit.Visible = false;
                tbCalibratePower100.Visible = false;
                tbCalibratePower10.Visible = false;
            }
            else
            {
                tbRepRateCal100.Enabled = false;
                tbRepRateCal10.Enabled = false;
                tbCalibratePower100.Enabled = false;
                tbCalibratePower10.Enabled = false;
            }
            // The operating-hours label and its value are shown again only by SetAuthorizedState.
            toolStripStatusLabel3.Visible = false;
            toolStripStatusLabelHours.Visible = false;
        }

        /// <summary>
        /// Records the login in selraTo first, so the flag is kept even when no link is open and
        /// the method returns early. With a link open it shows or enables every service control,
        /// and on logout it closes the login-only windows. It ends by requesting set points, and
        /// the ReadAllSetPoints reply then applies the autostart rules on top of these settings.
        /// </summary>
        private void SetAuthorizedState(bool enabled)
        {
            selraTo.LoggedIn = enabled;
            loginToolStripMenuItem.Enabled = !enabled;
            logoutToolStripMenuItem.Enabled = enabled;
            if (laser == null)
            {
                return;
            }
            if (!laser.IsConnected())
            {
                return;
            }
            // Menu items for the login-only tool windows. The communications log is not limited by
            // login.
            pIDMonitorToolStripMenuItem.Enabled = enabled;
            iPLoggingCurveToolStripMenuItem.Enabled = enabled;
            parameterLoggingToolStripMenuItem.Enabled = enabled;
            nEMonitorToolStripMenuItem.Enabled = enabled;
            cbTec1Ena.Enabled = enabled;
            cbTec2Ena.Enabled = enabled;
            cbTec3Ena.Enabled = enabled;
            cbTec4Ena.Enabled = enabled;
            cbTec5Ena.Enabled = enabled;
            cbTec1Running.Enabled = enabled;
            cbTec2Running.Enabled = enabled;
            cbTec3Running.Enabled = enabled;
            cbTec4Running.Enabled = enabled;
            cbTec5Running.Enabled = enabled;
            nudTec1SetTemp.Enabled = enabled;
            nudTec2SetTemp.Enabled = enabled;
            nudTec3SetTemp.Enabled = enabled;
            nudTec4SetTemp.Enabled = enabled;
            nudTec5SetTemp.Enabled = enabled;
            buttonSaveCmd.Enabled = enabled;
            buttonCmdFile.Enabled = enabled;
            tbLastCmdFile.Enabled = enabled;
            labelRmsPercent.Visible = enabled;
            tbRmsPercent.Visible = enabled;
            labelRmsVoltage.Visible = enabled;
            tbRmsVoltage.Visible = enabled;
            lblRepRateCal.Visible = enabled;
            lblRepRateNominalLevel.Visible = enabled;
            lblRepRateLowLevel.Visible = enabled;
            lblRepRateNominalLevelUnit.Visible = enabled;
            lblRepRateLowLevelUnit.Visible = enabled;
            tbRepRateCal100.Visible = enabled;
            tbRepRateCal10.Visible = enabled;
            lblPowerCal.Visible = enabled;
            lblPowNominalLevel.Visible = enabled;
            lblPowLowLevel.Visible = enabled;
            lblPowNominalLevelUnit.Visible = enabled;
            lblPowLowLevelUnit.Visible = enabled;
            tbCalibratePower100.Visible = enabled;
            tbCalibratePower10.Visible = enabled;
            tbSetWarmUpCurrent.Enabled = enabled;
            tbSetWarmUpTime.Enabled = enabled;
            cbAutostartEnable.Enabled = enabled;
            cbCdrh.Enabled = enabled;
            cbDirectInput.Enabled = enabled;
            toolStripStatusLabel3.Visible = enabled;
            toolStripStatusLabelHours.Visible = enabled;
            // On logout, the PID monitor, I-P log and wavelength windows are closed if they are
            // open.
            if (!enabled)
            {
                if (_PidMon != null)
                {
                    if (_PidMon.Visible == true)
                    {
                        _PidMon.Close();
                    }
                }
                if (_ipLog != null)
                {
                    if (_ipLog.Visible == true)
                    {
                        _ipLog.Close();
                    }
                }
                if (_SetWavelength != null)
                {
                    if (_SetWavelength.Visible == true)
                    {
                        _SetWavelength.Close();
                    }
                }
            }
            // A visible log window is notified through AuthChg.
            if (_log != null)
            {
                if (_log.Visible == true)
                {
                    _log.AuthChg();
                }
            }
            // The reply to this request is painted in the ReadAllSetPoints case of UpdateGui.
            if (laser != null)
            {
                laser.GetSetPoints();
            }
        }       

        /// <summary>
        /// Called after the constructor loads the settings and after the options dialog returns OK.
        /// </summary>
        private void UpdateStatusBar()
        {
            tsPort.Text = SerialPortName;
            tsBaudRate.Text = SerialBaudRate.ToString();
        }

        /// <summary>
        /// Looks up a resource in this assembly by its full manifest name, for example
        /// "BelbeNo.Resources.LedRed.bmp".
        /// </summary>
        public Stream GetEmbeddedFile(string Name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream(Name);
        }

        /// <summary>
        /// Click fires after Checked has flipped, so Checked is the requested state. The enabled
        /// state is then read back, and its reply sets the box to what the device reports.
        /// </summary>
        private void cbTec1Ena_Click(object sender, EventArgs e)
        {
            if (cbTec1Ena.Checked)
            {
                laser.EnableTec1();
            }
            else
            {
                laser.DisableTec1();
            }
            laser.GetTec1EnabledState();
        }

        /// <summary>
        /// Same pattern as TEC 1, for channel 2.
        /// </summary>
        private void cbTec2Ena_Click(object sender, EventArgs e)
        {
            if (cbTec2Ena.Checked)
            {
                laser.EnableTec2();
            }
            else
            {
                laser.DisableTec2();
            }
            laser.GetTec2EnabledState();
        }

        /// <summary>
        /// Same pattern as TEC 1, for channel 3.
        /// </summary>
        private void cbTec3Ena_Click(object sender, EventArgs e)
        {
            if (cbTec3Ena.Checked)
            {
                laser.EnableTec3();
            }
            else
            {
                laser.DisableTec3();
            }
            laser.GetTec3EnabledState();
        }

        /// <summary>
        /// Same pattern as TEC 1, for channel 4.
        /// </summary>
        private void cbTec4Ena_Click(object sender, EventArgs e)
        {
            if (cbTec4Ena.Checked)
            {
                laser.EnableTec4();
            }
            else
            {
                laser.DisableTec4();
            }
            laser.GetTec4EnabledState();
        }

        /// <summary>
        /// Same pattern as TEC 1, for channel 5.
        /// </summary>
        private void cbTec5Ena_Click(object sender, EventArgs e)
        {
            if (cbTec5Ena.Checked)
            {
                laser.EnableTec5();
            }
            else
            {
                laser.DisableTec5();
            }
            laser.GetTec5EnabledState();
        }

        /// <summary>
        /// Sends run or stop from the new Checked state. There is no read-back here, so the box is
        /// corrected by the next ReadAll reply.
        /// </summary>
        private void cbTec1Running_Click(object sender, EventArgs e)
        {
            if (cbTec1Running.Checked)
            {
                laser.RunTec1();
            }
            else
            {
                laser.StopTec1();
            }
        }

        /// <summary>
        /// Same pattern as TEC 1 running, for channel 2.
        /// </summary>
        private void cbTec2Running_Click(object sender, EventArgs e)
        {
            if (cbTec2Running.Checked)
            {
                laser.RunTec2();
            }
            else
            {
                laser.StopTec2();
            }
        }

        /// <summary>
        /// Same pattern as TEC 1 running, for channel 3.
        /// </summary>
        private void cbTec3Running_Click(object sender, EventArgs e)
        {
            if (cbTec3Running.Checked)
            {
                laser.RunTec3();
            }
            else
            {
                laser.StopTec3();
            }
        }

        /// <summary>
        /// Same pattern as TEC 1 running, for channel 4.
        /// </summary>
        private void cbTec4Running_Click(object sender, EventArgs e)
        {
            if (cbTec4Running.Checked)
            {
                laser.RunTec4();
            }
            else
            {
                laser.StopTec4();
            }
        }

        /// <summary>
        /// Same pattern as TEC 1 running, for channel 5.
        /// </summary>
        private void cbTec5Running_Click(object sender, EventArgs e)
        {
            if (cbTec5Running.Checked)
            {
                laser.RunTec5();
            }
            else
            {
                laser.StopTec5();
            }
        }

        /// <summary>
        /// Steps the value by one Increment per wheel event, clamped to the box's range. With
        /// Increment 0.05, 25.00 goes to 25.05 up or to 24.95 down, and 160.00 stays at 160.00.
        /// Each event then starts or restarts setTecTempTimer.
        /// </summary>
        private void nudTecSetTemp_MouseWheel(object sender, MouseEventArgs e)
        {
            HandledMouseEventArgs hme = e as HandledMouseEventArgs;
            if (hme != null)
            {
                hme.Handled = true;  //Block windows from sending the scoll event to the control below
            }
            // A zero delta leaves the value alone but still restarts the timer.
            if (e.Delta > 0)
            {
                (sender as NumericUpDown).Value = Math.Min((sender as NumericUpDown).Value + (sender as NumericUpDown).Increment, (sender as NumericUpDown).Maximum);
            }
            else if (e.Delta < 0)
            {
                (sender as NumericUpDown).Value = Math.Max((sender as NumericUpDown).Value - (sender as NumericUpDown).Increment, (sender as NumericUpDown).Minimum);
            }

            //Implements asynchronos setting of set temp
            if (setTecTempTimer.Enabled)
            {
                // Assigning Interval on a running Forms timer restarts its countdown. The tick
                // therefore fires setTecInterval ms after the last notch.
                setTecTempTimer.Interval = setTecInterval;
            }
            else
            {
                // On the first notch the value was set above while the timer was still off. If the
                // box has focus, that step was already sent through ValueChanged. Later notches
                // are held for the tick.
                setTecTempTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Two guards stop this handler from sending anything. First, while the wheel debounce
        /// timer is pending, the tick sends the final value instead of one command per step.
        /// Second, when the control lacks focus the change came from code, for example the
        /// ReadAllSetPoints case filling in the device value, and must not be echoed back to the
        /// laser.
        /// </summary>
        private void nudTec1SetTemp_ValueChanged(object sender, EventArgs e)
        {
            //Pause for Timer trigger
            if (setTecTempTimer.Enabled)
            {
                return;
            }
            if (nudTec1SetTemp.Focused == false)
            {
                return;
            }
            // The decimal is sent as en-US text, for example 25.05 is sent as "25.05".
            laser.SetTec1Temp((sender as NumericUpDown).Value.ToString(new System.Globalization.CultureInfo("en-US")));
            // Reads the temperature back once the set command is sent. The reply arrives in
            // UpdateGui.
            laser.GetTec1Temp();
        }

        /// <summary>
        /// Same guards as TEC 1, for channel 2.
        /// </summary>
        private void nudTec2SetTemp_ValueChanged(object sender, EventArgs e)
        {
            //Pause for Timer trigger
            if (setTecTempTimer.Enabled)
            {
                return;
            }
            if (nudTec2SetTemp.Focused == false)
            {
                return;
            }
            laser.SetTec2Temp((sender as NumericUpDown).Value.ToString(new System.Globalization.CultureInfo("en-US")));
            laser.GetTec2Temp();
        }

        /// <summary>
        /// Same guards as TEC 1, for channel 3.
        /// </summary>
        private void nudTec3SetTemp_ValueChanged(object sender, EventArgs e)
        {
            //Pause for Timer trigger
            if (setTecTempTimer.Enabled)
            {
                return;
            }
            if (nudTec3SetTemp.Focused == false)
            {
                return;
            }
            laser.SetTec3Temp((sender as NumericUpDown).Value.ToString(new System.Globalization.CultureInfo("en-US")));
            laser.GetTec3Temp();
        }

        /// <summary>
        /// Same guards as TEC 1, for channel 4.
        /// </summary>
        private void nudTec4SetTemp_ValueChanged(object sender, EventArgs e)
        {
            //Pause for Timer trigger
            if (setTecTempTimer.Enabled)
            {
                return;
            }
            if (nudTec4SetTemp.Focused == false)
            {
                return;
            }
            laser.SetTec4Temp((sender as NumericUpDown).Value.ToString(new System.Globalization.CultureInfo("en-US")));
            laser.GetTec4Temp();
        }

        /// <summary>
        /// Same guards as TEC 1, for channel 5.
        /// </summary>
        private void nudTec5SetTemp_ValueChanged(object sender, EventArgs e)
        {
            //Pause for Timer trigger
            if (setTecTempTimer.Enabled)
            {
                return;
            }
            if (nudTec5SetTemp.Focused == false)
            {
                return;
            }
            laser.SetTec5Temp((sender as NumericUpDown).Value.ToString(new System.Globalization.CultureInfo("en-US")));
            laser.GetTec5Temp();
        }

        /// <summary>
        /// Acts only on Enter. The text is parsed as an en-US float. A bad number, or a value the
        /// laser rejects, shows a message; a rejection also lists the allowed range. Either way the
        /// set point is read back, so the box ends up showing the device's value. Marking the key
        /// handled keeps the Enter character from reaching the TextBox.
        /// </summary>
        private void tbSetPower_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (laser == null)
            {
                return;
            }
            float power;
            string text = tbSetPower.Text;
            if (e.KeyChar == '\r')
            {
                // NumberStyles.Float allows a sign, a decimal point and an exponent, but no
                // thousands separator. So "12.5" and "1.25e1" parse, and "1,250" does not.
                if (float.TryParse(text, System.Globalization.NumberStyles.Float,  new System.Globalization.CultureInfo("en-US"), out power))
                {
                    if (!laser.SetPower(power))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser power should be between " + laser.MinLaserPower + " and " + laser.MaxLaserPower + " mW", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetPower();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the power entry, checked against the current limits, with GetCurrent as the
        /// read-back.
        /// </summary>
        private void tbSetCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            float current;
            string text = tbSetCurrent.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float,  new System.Globalization.CultureInfo("en-US"), out current))
                {
                    if (!laser.SetCurrent(current))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " A", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the current entry. The warm-up current shares the laser current limits in
        /// the message.
        /// </summary>
        private void tbSetWarmUpCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbSetWarmUpCurrent.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetWarmUpCurrent(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Warm up current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " A", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetWarmUpCurrent(); //update gui
                e.Handled = true;
            }
        }

        /// <summary>
        /// Whole seconds only. int.TryParse uses the thread culture, which the constructor set to
        /// en-US, so "5" parses and "5.5" does not.
        /// </summary>
        private void tbSetWarmUpTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num;
            string text = tbSetWarmUpTime.Text;
            if (e.KeyChar == '\r')
            {
                if (int.TryParse(text, out num))
                {
                    if (!laser.SetWarmUpDelay(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Warm up time must be greater than or equal to 0.", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid integer number.", "Bad number format");
                }
                laser.GetWarmUpDelay(); //update gui
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sends the measured power at the nominal level. There is no read-back, and the box is
        /// cleared after every Enter, so it never shows a stored calibration.
        /// </summary>
        private void tbCalibratePower100_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbCalibratePower100.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetCalibrateHighPower(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser power calibration should be between " + laser.MinLaserPower + " and " + laser.MaxLaserCalibrationPower + " mW", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                    tbCalibratePower100.Text = "";
                }
                tbCalibratePower100.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the nominal level, sending the low-level power measurement.
        /// </summary>
        private void tbCalibratePower10_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbCalibratePower10.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetCalibrateLowPower(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser power calibration should be between " + laser.MinLaserPower + " and " + laser.MaxLaserCalibrationPower + " mW", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                    tbCalibratePower10.Text = "";
                }
                tbCalibratePower10.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the power entry, checked against the repetition rate limits, with the rate
        /// set point read back.
        /// </summary>
        private void tbSetRepRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbSetRepRate.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetLaserRepetitionRate(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Repetition rate should be between " + laser.LaserRepetitionRateMin + " and " + laser.LaserRepetitionRateMax + " kHz", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid repetition rate.", "Bad number format");
                }
                laser.GetLaserRepetitionRate(); //update gui
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sends the measured repetition rate at the nominal level. The box is cleared afterwards,
        /// and nothing is read back.
        /// </summary>
        private void tbRepRateCal100_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbRepRateCal100.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetCalibrateHighRepetitionRate(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Repetition rate calibration should be between " + laser.LaserRepetitionRateMin + " and " + laser.LaserRepetitionRateMax + " kHz", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                    tbRepRateCal100.Text = "";
                }
                tbRepRateCal100.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the nominal level, sending the low-level rate measurement.
        /// </summary>
        private void tbRepRateCal10_KeyPress(object sender, KeyPressEventArgs e)
        {
            float num;
            string text = tbRepRateCal10.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out num))
                {
                    if (!laser.SetCalibrateLowRepetitionRate(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Repetition rate calibration should be between " + laser.LaserRepetitionRateMin + " and " + laser.LaserRepetitionRateMax + " kHz", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                    tbRepRateCal10.Text = "";
                }
                tbRepRateCal10.Text = "";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Whole numbers only, parsed with the thread culture. After Enter the on time is read back
        /// into the box.
        /// </summary>
        private void tbBurstModeOnTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num;
            string text = tbBurstModeOnTime.Text;
            if (e.KeyChar == '\r')
            {
                if (int.TryParse(text, out num))
                {
                    if (!laser.SetNumberOfTicksLaserOn(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Burst mode on time should be between " + laser.NumberOfTicksLaserOnMin + " and " + laser.NumberOfTicksLaserOnMax + " ms", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid integer number.", "Bad number format");
                }
                laser.GetNumberOfTicksLaserOn(); //update gui
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the on time, with GetNumberOfTicksLaserOff as the read-back.
        /// </summary>
        private void tbBurstModeOffTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num;
            string text = tbBurstModeOffTime.Text;
            if (e.KeyChar == '\r')
            {
                if (int.TryParse(text, out num))
                {
                    if (!laser.SetNumberOfTicksLaserOff(num))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Burst mode off time should be between " + laser.NumberOfTicksLaserOnMin + " and " + laser.NumberOfTicksLaserOnMax + " ms", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid integer number.", "Bad number format");
                }
                laser.GetNumberOfTicksLaserOff(); //update gui
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the current entry, for the low current of burst mode.
        /// </summary>
        private void tbBurstModeILow_KeyPress(object sender, KeyPressEventArgs e)
        {
            float current;
            string text = tbBurstModeILow.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out current))
                {
                    if (!laser.SetLowLaserCurrent(current))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " A", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetLowLaserCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same flow as the current entry, for the high current of burst mode.
        /// </summary>
        private void tbBurstModeIHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            float current;
            string text = tbBurstModeIHigh.Text;
            if (e.KeyChar == '\r')
            {
                if (float.TryParse(text, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out current))
                {
                    if (!laser.SetHighLaserCurrent(current))
                    {
                        MessageBox.Show("'" + text + "' is not a valid set-point value." + Environment.NewLine +
                            "Laser current should be between " + laser.MinLaserCurrent + " and " + laser.MaxLaserCurrent + " A", "Value out of bounds");
                    }
                }
                else
                {
                    MessageBox.Show("'" + text + "' is not a valid floating point number.", "Bad number format");
                }
                laser.GetHighLaserCurrent();
                e.Handled = true;
            }
        }

        /// <summary>
        /// MouseClick fires only for mouse clicks, so choosing a radio button with the keyboard
        /// sends no mode command. The checked button is later set from the device flags in the
        /// ReadAll case.
        /// </summary>
        private void rbSetPower_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterCpMode();
            }
        }

        /// <summary>
        /// Requests constant current mode. The checked button is corrected by the next ReadAll
        /// reply.
        /// </summary>
        private void rbSetCurrent_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterCcMode();
            }
        }

        /// <summary>
        /// Requests constant repetition rate mode.
        /// </summary>
        private void rbSetRepRate_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterConstantRepetitionRate();
            }
        }

        /// <summary>
        /// Requests burst mode.
        /// </summary>
        private void rbSetBurstMode_MouseClick(object sender, MouseEventArgs e)
        {
            if (laser != null)
            {
                laser.EnterBurstMode();
            }
        }

        /// <summary>
        /// Keeps the list read-only by replacing any selection with the device mode. Assigning
        /// SelectedIndex raises this handler once more, and that second run assigns the same index,
        /// which raises nothing further.
        /// </summary>
        private void lbAutostartState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (laser == null)
                return;

            lbAutostartState.SelectedIndex = laser.OperatingMode;
        }

        /// <summary>
        /// Shows the PID window built in Connect, or brings it forward if already open.
        /// </summary>
        private void pIDMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_PidMon.Visible == false)
            {
                _PidMon.Show();
            }
            _PidMon.BringToFront();
        }

        /// <summary>
        /// Warns when the laser is off but opens the window anyway. A closed window is disposed, so
        /// a new IPLog2 is built before Show.
        /// </summary>
        private void iPLoggingCurveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_ipLog.Visible == false)
            {
                if (!laser.LaserEnabled)
                    MessageBox.Show("Laser needs to be on to get a ip log", "SelraTo");

                if (_ipLog.IsDisposed)
                {
                    _ipLog = new IPLog2(laser, false);
                }
                _ipLog.Show();
            }
            _ipLog.BringToFront();
        }

        /// <summary>
        /// Shows the parameter log built in Connect, or brings it forward.
        /// </summary>
        private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_parLog.Visible == false)
            {
                _parLog.Show();
            }
            _parLog.BringToFront();
        }

        /// <summary>
        /// Shows the NE monitor built in Connect, or brings it forward.
        /// </summary>
        private void nEMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_neMon.Visible == false)
            {
                _neMon.Show();
            }
            _neMon.BringToFront();
        }

        /// <summary>
        /// Shows the wavelength window built in Connect, or brings it forward.
        /// </summary>
        private void setWavelengthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_SetWavelength.Visible == false)
            {
                _SetWavelength.Show();
            }
            _SetWavelength.BringToFront();
        }

        /// <summary>
        /// Sends abort. The Abort reply then re-enables Laser On in UpdateGui.
        /// </summary>
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            laser.Abort();
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            laser.Restart();
        }

        /// <summary>
        /// The laser writes the command file and returns an error text on failure, which is shown
        /// in a message.
        /// </summary>
        private void buttonSaveCmd_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string err = String.Empty;
                if (!laser.SaveCommand(dlg.FileName, out err))
                {
                    MessageBox.Show(err, "Error saving file");
                }
            }
        }

        /// <summary>
        /// A file that no longer exists is skipped without a message. Loader errors are shown from
        /// the returned text, and exceptions from the file check or the loader are caught and
        /// shown.
        /// </summary>
        private void buttonCmdFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Text Only (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.FilterIndex = 0;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string err = String.Empty;
                    if (File.Exists(dlg.FileName) == true)
                    {
                        if (!laser.LoadCommand(dlg.FileName, out err))
                        {
                            MessageBox.Show(err, "Script File Error");
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Exception loading command file");
                }
            }

        }

        /// <summary>
        /// Requests every set point. The controls refresh when the reply reaches the
        /// ReadAllSetPoints case.
        /// </summary>
        private void btnSetpoints_Click(object sender, EventArgs e)
        {
            laser.GetSetPoints();
        }

        /// <summary>
        /// Sends only. The buttons change state when UpdateGui processes the reply.
        /// </summary>
        private void buttonLaserOn_Click(object sender, EventArgs e)
        {
            laser.SetLaserOn();
        }

        /// <summary>
        /// Sends only. The buttons change state when UpdateGui processes the reply.
        /// </summary>
        private void buttonLaserOff_Click(object sender, EventArgs e)
        {
            laser.SetLaserOff();
        }

        /// <summary>
        /// Sends only. The fault labels update on the next ReadAll reply.
        /// </summary>
        private void buttonClearFault_Click(object sender, EventArgs e)
        {
            laser.ClearFault();
        }

        /// <summary>
        /// Click fires after Checked flips, so Checked is the requested autostart state. The rest
        /// of the window follows when a GetAutostartState or ReadAllSetPoints reply arrives.
        /// </summary>
        private void cbAutostartEnable_Click(object sender, EventArgs e)
        {
            if (cbAutostartEnable.Checked)
            {
                laser.EnableAutoStart();
            }
            else
            {
                laser.DisableAutoStart();
            }
        }

        /// <summary>
        /// Same pattern for the key switch. The mode label and state rows change with the next
        /// ReadAllSetPoints reply.
        /// </summary>
        private void cbCdrh_Click(object sender, EventArgs e)
        {
            if (cbCdrh.Checked)
            {
                laser.EnableKeySwitch();
            }
            else
            {
                laser.DisableKeySwitch();
            }
        }

        /// <summary>
        /// This handler is wired to CheckStateChanged, so it also runs when UpdateGui sets
        /// Checked in code, and the matching command is then sent to the device again.
        /// </summary>
        private void cbDirectInput_CheckedChanged(object sender, EventArgs e)
        {
            if (cbDirectInput.Checked)
            {
                laser.Enable5VDirectInputStart();
            }
            else
            {
                laser.Disable5VDirectInputStart();
            }
        }

        /// <summary>
        /// Indexes the table directly. UpdateGui passes only 0 to 4, after its range check.
        /// </summary>
        public string GetLaserFault(int fault)
        {
            return _strLaserFault[fault];
        }

        /// <summary>
        /// Indexes the table directly. UpdateGui passes only 0 to 8, after its range check.
        /// </summary>
        public string GetTecFault(int fault)
        {
            return _strTecFault[fault];
        }

        /// <summary>
        /// Raised when the link drops. It returns if the form is already disposed, re-posts itself
        /// to the UI thread, and then disconnects. If the system still lists the port name, the
        /// device is reported as not responding; otherwise the connection is reported lost. Any
        /// exception in this path falls back to a plain lost-connection message.
        /// </summary>
        void SerialPortClosed(object objSender, SerialPortClosedEvent e)
        {
            if (IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                SerialPortClosedCallback d = new SerialPortClosedCallback(SerialPortClosed);
                this.BeginInvoke(d, new object[] { objSender, e });
                return;
            }
            try
            {
                Disconnect();
                // Lists the serial ports present at this moment. It is compared with the saved
                // port name, including case.
                string[] ports = SerialPort.GetPortNames();
                foreach (string port in ports)
                {
                    if (port.Equals(SerialPortName))
                    {
                        MessageBox.Show("Laser " + laser.SerialNumber + " did not respond");
                        return;
                    }
                }
                MessageBox.Show("Lost connection with laser " + laser.SerialNumber);
            }
            catch
            {
                MessageBox.Show("Lost connection with laser");
            }
        }

        /// <summary>
        /// The tick is a one-shot, so it disables the timer first. It then writes only those
        /// channels whose value in the box differs from the laser's cached set point. The
        /// decimal conversion must match the one in UpdateGui's ReadAllSetPoints case, or
        /// unchanged values would compare unequal and be sent again.
        /// </summary>
        private void setTecTemp_Tick(object sender, EventArgs e)
        {
            setTecTempTimer.Enabled = false;
            // Compares each box with the laser's cached set point and skips the ones that match.
            // For example, cached 25.00 and box 25.00 send nothing, while box 25.05 sends "25.05".
            Tec[] tecs = laser.GetTecs();
            if ((decimal)tecs[0].SetPoint != nudTec1SetTemp.Value)
            {
                laser.SetTec1Temp(nudTec1SetTemp.Value.ToString(new System.Globalization.CultureInfo("en-US")));
                laser.GetTec1Temp();
            }
            if ((decimal)tecs[1].SetPoint != nudTec2SetTemp.Value)
            {
                laser.SetTec2Temp(nudTec2SetTemp.Value.ToString(new System.Globalization.CultureInfo("en-US")));
                laser.GetTec2Temp();
            }
            if ((decimal)tecs[2].SetPoint != nudTec3SetTemp.Value)
            {
                laser.SetTec3Temp(nudTec3SetTemp.Value.ToString(new System.Globalization.CultureInfo("en-US")));
                laser.GetTec3Temp();
            }
            if ((decimal)tecs[3].SetPoint != nudTec4SetTemp.Value)
            {
                laser.SetTec4Temp(nudTec4SetTemp.Value.ToString(new System.Globalization.CultureInfo("en-US")));
                laser.GetTec4Temp();
            }
            if ((decimal)tecs[4].SetPoint != nudTec5SetTemp.Value)
            {
                laser.SetTec5Temp(nudTec5SetTemp.Value.ToString(new System.Globalization.CultureInfo("en-US")));
                laser.GetTec5Temp();
            }
        }

    }
}
