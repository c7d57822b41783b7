namespace RenriRex.Gui
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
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
            this.parameterLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutSelraToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.nudTecSetTemp = new System.Windows.Forms.NumericUpDown();
            this.lbTecFault = new System.Windows.Forms.Label();
            this.cbTecRunning = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tbTecTemp = new System.Windows.Forms.TextBox();
            this.tbTecDrive = new System.Windows.Forms.TextBox();
            this.cbTecEna = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbOnOffMod = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbModPower = new System.Windows.Forms.TextBox();
            this.rbModulation = new System.Windows.Forms.RadioButton();
            this.label34 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonLaserOn = new System.Windows.Forms.Button();
            this.rbSetCurrent = new System.Windows.Forms.RadioButton();
            this.rbSetPower = new System.Windows.Forms.RadioButton();
            this.buttonLaserOff = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.lbLaserFault = new System.Windows.Forms.Label();
            this.tbCalibratePower = new System.Windows.Forms.TextBox();
            this.tbPower = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbSetPower = new System.Windows.Forms.TextBox();
            this.tbSetCurrent = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbCurrent = new System.Windows.Forms.TextBox();
            this.btnSetpoints = new System.Windows.Forms.Button();
            this.buttonClearFault = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.cbAutostartEnable = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.cbCdrh = new System.Windows.Forms.CheckBox();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.lbAutostartState = new System.Windows.Forms.ListBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pbLed1 = new System.Windows.Forms.PictureBox();
            this.pbLed2 = new System.Windows.Forms.PictureBox();
            this.pbLed4 = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbLastCmdFile = new System.Windows.Forms.TextBox();
            this.buttonSaveCmd = new System.Windows.Forms.Button();
            this.buttonCmdFile = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.rbDigitalAndAnalog = new System.Windows.Forms.RadioButton();
            this.rbAnalog = new System.Windows.Forms.RadioButton();
            this.rbDigital = new System.Windows.Forms.RadioButton();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tcTemps = new System.Windows.Forms.TabControl();
            this.tpBasePlate = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.lbBasePlateTemp = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tpTec = new System.Windows.Forms.TabPage();
            this.tpBoard = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.lbBoardTemp = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb1kOhm = new System.Windows.Forms.RadioButton();
            this.rb50ohm = new System.Windows.Forms.RadioButton();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTecSetTemp)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tcTemps.SuspendLayout();
            this.tpBasePlate.SuspendLayout();
            this.tpTec.SuspendLayout();
            this.tpBoard.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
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
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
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
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationsLogToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.pIDMonitorToolStripMenuItem,
            this.parameterLoggingToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.editToolStripMenuItem.Text = "&Tools";
            // 
            // communicationsLogToolStripMenuItem
            // 
            this.communicationsLogToolStripMenuItem.Name = "communicationsLogToolStripMenuItem";
            this.communicationsLogToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.communicationsLogToolStripMenuItem.Text = "Communications &Log...";
            this.communicationsLogToolStripMenuItem.Click += new System.EventHandler(this.communicationsLogToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // pIDMonitorToolStripMenuItem
            // 
            this.pIDMonitorToolStripMenuItem.Name = "pIDMonitorToolStripMenuItem";
            this.pIDMonitorToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.pIDMonitorToolStripMenuItem.Text = "PID Monitor...";
            this.pIDMonitorToolStripMenuItem.Click += new System.EventHandler(this.pIDMonitorToolStripMenuItem_Click);
            // 
            // parameterLoggingToolStripMenuItem
            // 
            this.parameterLoggingToolStripMenuItem.Name = "parameterLoggingToolStripMenuItem";
            this.parameterLoggingToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.parameterLoggingToolStripMenuItem.Text = "Parameter Logging...";
            this.parameterLoggingToolStripMenuItem.Click += new System.EventHandler(this.parameterLoggingToolStripMenuItem_Click);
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
            this.statusStrip1.Location = new System.Drawing.Point(0, 567);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsPort
            // 
            this.tsPort.Name = "tsPort";
            this.tsPort.Size = new System.Drawing.Size(41, 17);
            this.tsPort.Text = global::RenriRex.Properties.Settings.Default.SerialPortName;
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
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(51, 17);
            this.toolStripStatusLabel1.Text = "       S/N:";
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
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RenriRex.Properties.Resources.logo_tr;
            this.pictureBox1.Location = new System.Drawing.Point(361, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(203, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 42;
            this.pictureBox1.TabStop = false;
            // 
            // nudTecSetTemp
            // 
            this.nudTecSetTemp.DecimalPlaces = 2;
            this.nudTecSetTemp.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudTecSetTemp.Location = new System.Drawing.Point(193, 43);
            this.nudTecSetTemp.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.nudTecSetTemp.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTecSetTemp.Name = "nudTecSetTemp";
            this.nudTecSetTemp.Size = new System.Drawing.Size(57, 20);
            this.nudTecSetTemp.TabIndex = 38;
            this.nudTecSetTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudTecSetTemp.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudTecSetTemp.ValueChanged += new System.EventHandler(this.nudTecSetTemp_ValueChanged);
            // 
            // lbTecFault
            // 
            this.lbTecFault.AutoSize = true;
            this.lbTecFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTecFault.ForeColor = System.Drawing.Color.Green;
            this.lbTecFault.Location = new System.Drawing.Point(70, 145);
            this.lbTecFault.Name = "lbTecFault";
            this.lbTecFault.Size = new System.Drawing.Size(33, 13);
            this.lbTecFault.TabIndex = 34;
            this.lbTecFault.Text = "None";
            // 
            // cbTecRunning
            // 
            this.cbTecRunning.AutoSize = true;
            this.cbTecRunning.Location = new System.Drawing.Point(80, 45);
            this.cbTecRunning.Name = "cbTecRunning";
            this.cbTecRunning.Size = new System.Drawing.Size(15, 14);
            this.cbTecRunning.TabIndex = 15;
            this.cbTecRunning.UseVisualStyleBackColor = true;
            this.cbTecRunning.Click += new System.EventHandler(this.cbTecRunning_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(64, 13);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(47, 13);
            this.label28.TabIndex = 15;
            this.label28.Text = "Running";
            // 
            // tbTecTemp
            // 
            this.tbTecTemp.BackColor = System.Drawing.Color.Black;
            this.tbTecTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTecTemp.ForeColor = System.Drawing.Color.Yellow;
            this.tbTecTemp.Location = new System.Drawing.Point(256, 42);
            this.tbTecTemp.Name = "tbTecTemp";
            this.tbTecTemp.ReadOnly = true;
            this.tbTecTemp.Size = new System.Drawing.Size(51, 20);
            this.tbTecTemp.TabIndex = 19;
            this.tbTecTemp.Text = "0.00";
            this.tbTecTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTecDrive
            // 
            this.tbTecDrive.BackColor = System.Drawing.Color.Black;
            this.tbTecDrive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTecDrive.ForeColor = System.Drawing.Color.Yellow;
            this.tbTecDrive.Location = new System.Drawing.Point(123, 42);
            this.tbTecDrive.Name = "tbTecDrive";
            this.tbTecDrive.ReadOnly = true;
            this.tbTecDrive.Size = new System.Drawing.Size(50, 20);
            this.tbTecDrive.TabIndex = 11;
            this.tbTecDrive.Text = "0.00";
            this.tbTecDrive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cbTecEna
            // 
            this.cbTecEna.AutoSize = true;
            this.cbTecEna.Location = new System.Drawing.Point(22, 45);
            this.cbTecEna.Name = "cbTecEna";
            this.cbTecEna.Size = new System.Drawing.Size(15, 14);
            this.cbTecEna.TabIndex = 7;
            this.cbTecEna.UseVisualStyleBackColor = true;
            this.cbTecEna.Click += new System.EventHandler(this.cbTecEna_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Fault:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(254, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Temp [C]";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(191, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Set temp";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(121, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Drive %";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Enabled";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbOnOffMod);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbModPower);
            this.groupBox2.Controls.Add(this.rbModulation);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.buttonLaserOn);
            this.groupBox2.Controls.Add(this.rbSetCurrent);
            this.groupBox2.Controls.Add(this.rbSetPower);
            this.groupBox2.Controls.Add(this.buttonLaserOff);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.lbLaserFault);
            this.groupBox2.Controls.Add(this.tbCalibratePower);
            this.groupBox2.Controls.Add(this.tbPower);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbSetPower);
            this.groupBox2.Controls.Add(this.tbSetCurrent);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.tbCurrent);
            this.groupBox2.Location = new System.Drawing.Point(12, 311);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(423, 150);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Operation";
            // 
            // cbOnOffMod
            // 
            this.cbOnOffMod.AutoSize = true;
            this.cbOnOffMod.Location = new System.Drawing.Point(240, 18);
            this.cbOnOffMod.Name = "cbOnOffMod";
            this.cbOnOffMod.Size = new System.Drawing.Size(114, 17);
            this.cbOnOffMod.TabIndex = 71;
            this.cbOnOffMod.Text = "On/Off Modulation";
            this.cbOnOffMod.UseVisualStyleBackColor = true;
            this.cbOnOffMod.Click += new System.EventHandler(this.cbOnOffMod_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label8.Location = new System.Drawing.Point(194, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 13);
            this.label8.TabIndex = 70;
            this.label8.Text = "mW";
            // 
            // tbModPower
            // 
            this.tbModPower.Location = new System.Drawing.Point(142, 18);
            this.tbModPower.Name = "tbModPower";
            this.tbModPower.Size = new System.Drawing.Size(46, 20);
            this.tbModPower.TabIndex = 69;
            this.tbModPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbModPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbModPower_KeyPress);
            // 
            // rbModulation
            // 
            this.rbModulation.AutoSize = true;
            this.rbModulation.Location = new System.Drawing.Point(14, 19);
            this.rbModulation.Name = "rbModulation";
            this.rbModulation.Size = new System.Drawing.Size(107, 17);
            this.rbModulation.TabIndex = 68;
            this.rbModulation.Text = "Modulation Mode";
            this.rbModulation.UseVisualStyleBackColor = true;
            this.rbModulation.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbModulation_MouseClick);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(78, 101);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(55, 13);
            this.label34.TabIndex = 66;
            this.label34.Text = "Power Cal";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label23.Location = new System.Drawing.Point(194, 74);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(22, 13);
            this.label23.TabIndex = 65;
            this.label23.Text = "mA";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(327, 75);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(22, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "mA";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label29.Location = new System.Drawing.Point(194, 101);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(26, 13);
            this.label29.TabIndex = 64;
            this.label29.Text = "mW";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label22.Location = new System.Drawing.Point(194, 49);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 13);
            this.label22.TabIndex = 64;
            this.label22.Text = "mW";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(327, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 13);
            this.label12.TabIndex = 64;
            this.label12.Text = "mW";
            // 
            // buttonLaserOn
            // 
            this.buttonLaserOn.Location = new System.Drawing.Point(240, 96);
            this.buttonLaserOn.Name = "buttonLaserOn";
            this.buttonLaserOn.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOn.TabIndex = 63;
            this.buttonLaserOn.Text = "Laser On";
            this.buttonLaserOn.UseVisualStyleBackColor = true;
            this.buttonLaserOn.Click += new System.EventHandler(this.buttonLaserOn_Click);
            // 
            // rbSetCurrent
            // 
            this.rbSetCurrent.AutoSize = true;
            this.rbSetCurrent.Checked = true;
            this.rbSetCurrent.Location = new System.Drawing.Point(14, 74);
            this.rbSetCurrent.Name = "rbSetCurrent";
            this.rbSetCurrent.Size = new System.Drawing.Size(123, 17);
            this.rbSetCurrent.TabIndex = 62;
            this.rbSetCurrent.TabStop = true;
            this.rbSetCurrent.Text = "Set Constant Current";
            this.rbSetCurrent.UseVisualStyleBackColor = true;
            this.rbSetCurrent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetCurrent_MouseClick);
            // 
            // rbSetPower
            // 
            this.rbSetPower.AutoSize = true;
            this.rbSetPower.Location = new System.Drawing.Point(14, 47);
            this.rbSetPower.Name = "rbSetPower";
            this.rbSetPower.Size = new System.Drawing.Size(119, 17);
            this.rbSetPower.TabIndex = 61;
            this.rbSetPower.Text = "Set Constant Power";
            this.rbSetPower.UseVisualStyleBackColor = true;
            this.rbSetPower.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbSetPower_MouseClick);
            // 
            // buttonLaserOff
            // 
            this.buttonLaserOff.Location = new System.Drawing.Point(321, 96);
            this.buttonLaserOff.Name = "buttonLaserOff";
            this.buttonLaserOff.Size = new System.Drawing.Size(75, 23);
            this.buttonLaserOff.TabIndex = 52;
            this.buttonLaserOff.Text = "Laser Off";
            this.buttonLaserOff.UseVisualStyleBackColor = true;
            this.buttonLaserOff.Click += new System.EventHandler(this.buttonLaserOff_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(27, 125);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(33, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Fault:";
            // 
            // lbLaserFault
            // 
            this.lbLaserFault.AutoSize = true;
            this.lbLaserFault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLaserFault.ForeColor = System.Drawing.Color.Green;
            this.lbLaserFault.Location = new System.Drawing.Point(66, 125);
            this.lbLaserFault.Name = "lbLaserFault";
            this.lbLaserFault.Size = new System.Drawing.Size(33, 13);
            this.lbLaserFault.TabIndex = 10;
            this.lbLaserFault.Text = "None";
            // 
            // tbCalibratePower
            // 
            this.tbCalibratePower.Location = new System.Drawing.Point(142, 98);
            this.tbCalibratePower.Name = "tbCalibratePower";
            this.tbCalibratePower.Size = new System.Drawing.Size(46, 20);
            this.tbCalibratePower.TabIndex = 33;
            this.tbCalibratePower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCalibratePower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCalibratePower_KeyPress);
            // 
            // tbPower
            // 
            this.tbPower.BackColor = System.Drawing.Color.Black;
            this.tbPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPower.ForeColor = System.Drawing.Color.Yellow;
            this.tbPower.Location = new System.Drawing.Point(280, 46);
            this.tbPower.Name = "tbPower";
            this.tbPower.ReadOnly = true;
            this.tbPower.Size = new System.Drawing.Size(46, 20);
            this.tbPower.TabIndex = 6;
            this.tbPower.Text = "0.00";
            this.tbPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(237, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Power";
            // 
            // tbSetPower
            // 
            this.tbSetPower.Location = new System.Drawing.Point(142, 46);
            this.tbSetPower.Name = "tbSetPower";
            this.tbSetPower.Size = new System.Drawing.Size(46, 20);
            this.tbSetPower.TabIndex = 3;
            this.tbSetPower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetPower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetPower_KeyPress);
            // 
            // tbSetCurrent
            // 
            this.tbSetCurrent.Location = new System.Drawing.Point(142, 72);
            this.tbSetCurrent.Name = "tbSetCurrent";
            this.tbSetCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbSetCurrent.TabIndex = 2;
            this.tbSetCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbSetCurrent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSetCurrent_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(237, 74);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 13);
            this.label13.TabIndex = 8;
            this.label13.Text = "Current";
            // 
            // tbCurrent
            // 
            this.tbCurrent.BackColor = System.Drawing.Color.Black;
            this.tbCurrent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCurrent.ForeColor = System.Drawing.Color.Yellow;
            this.tbCurrent.Location = new System.Drawing.Point(280, 71);
            this.tbCurrent.Name = "tbCurrent";
            this.tbCurrent.ReadOnly = true;
            this.tbCurrent.Size = new System.Drawing.Size(46, 20);
            this.tbCurrent.TabIndex = 5;
            this.tbCurrent.Text = "0.0";
            this.tbCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label27.Location = new System.Drawing.Point(13, 68);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 13);
            this.label27.TabIndex = 60;
            this.label27.Text = "Error";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label25.Location = new System.Drawing.Point(13, 45);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(50, 13);
            this.label25.TabIndex = 58;
            this.label25.Text = "Laser On";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label24.Location = new System.Drawing.Point(13, 22);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(54, 13);
            this.label24.TabIndex = 57;
            this.label24.Text = "Power On";
            // 
            // cbAutostartEnable
            // 
            this.cbAutostartEnable.AutoSize = true;
            this.cbAutostartEnable.Location = new System.Drawing.Point(15, 21);
            this.cbAutostartEnable.Name = "cbAutostartEnable";
            this.cbAutostartEnable.Size = new System.Drawing.Size(65, 17);
            this.cbAutostartEnable.TabIndex = 0;
            this.cbAutostartEnable.Text = "Enabled";
            this.cbAutostartEnable.UseVisualStyleBackColor = true;
            this.cbAutostartEnable.Click += new System.EventHandler(this.cbAutostartEnable_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblMode);
            this.groupBox3.Controls.Add(this.cbCdrh);
            this.groupBox3.Controls.Add(this.buttonRestart);
            this.groupBox3.Controls.Add(this.buttonAbort);
            this.groupBox3.Controls.Add(this.lbAutostartState);
            this.groupBox3.Controls.Add(this.cbAutostartEnable);
            this.groupBox3.Location = new System.Drawing.Point(441, 208);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(141, 346);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Autostart";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMode.Location = new System.Drawing.Point(13, 73);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(88, 24);
            this.lblMode.TabIndex = 7;
            this.lblMode.Text = "---- Mode";
            // 
            // cbCdrh
            // 
            this.cbCdrh.AutoSize = true;
            this.cbCdrh.Location = new System.Drawing.Point(15, 44);
            this.cbCdrh.Name = "cbCdrh";
            this.cbCdrh.Size = new System.Drawing.Size(119, 17);
            this.cbCdrh.TabIndex = 5;
            this.cbCdrh.Text = "CDRH (Key Switch)";
            this.cbCdrh.UseVisualStyleBackColor = true;
            this.cbCdrh.Click += new System.EventHandler(this.cbCdrh_Click);
            // 
            // buttonRestart
            // 
            this.buttonRestart.Location = new System.Drawing.Point(35, 259);
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.Size = new System.Drawing.Size(75, 23);
            this.buttonRestart.TabIndex = 4;
            this.buttonRestart.Text = "Restart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(35, 227);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 3;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // lbAutostartState
            // 
            this.lbAutostartState.BackColor = System.Drawing.Color.Black;
            this.lbAutostartState.ForeColor = System.Drawing.Color.Yellow;
            this.lbAutostartState.FormattingEnabled = true;
            this.lbAutostartState.Items.AddRange(new object[] {
            "Off",
            "Wait for Key",
            "Continuous",
            "On/Off Modulation",
            "Modulation",
            "Fault",
            "Aborted"});
            this.lbAutostartState.Location = new System.Drawing.Point(15, 106);
            this.lbAutostartState.Name = "lbAutostartState";
            this.lbAutostartState.Size = new System.Drawing.Size(112, 95);
            this.lbAutostartState.TabIndex = 2;
            this.lbAutostartState.SelectedIndexChanged += new System.EventHandler(this.lbAutostartState_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.pbLed1);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.pbLed2);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.pbLed4);
            this.groupBox4.Location = new System.Drawing.Point(335, 208);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(100, 97);
            this.groupBox4.TabIndex = 16;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "LEDs";
            // 
            // pbLed1
            // 
            this.pbLed1.Location = new System.Drawing.Point(70, 26);
            this.pbLed1.Name = "pbLed1";
            this.pbLed1.Size = new System.Drawing.Size(8, 8);
            this.pbLed1.TabIndex = 0;
            this.pbLed1.TabStop = false;
            // 
            // pbLed2
            // 
            this.pbLed2.Location = new System.Drawing.Point(70, 49);
            this.pbLed2.Name = "pbLed2";
            this.pbLed2.Size = new System.Drawing.Size(8, 8);
            this.pbLed2.TabIndex = 54;
            this.pbLed2.TabStop = false;
            // 
            // pbLed4
            // 
            this.pbLed4.Location = new System.Drawing.Point(70, 72);
            this.pbLed4.Name = "pbLed4";
            this.pbLed4.Size = new System.Drawing.Size(8, 8);
            this.pbLed4.TabIndex = 56;
            this.pbLed4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbLastCmdFile);
            this.groupBox5.Controls.Add(this.buttonSaveCmd);
            this.groupBox5.Controls.Add(this.buttonCmdFile);
            this.groupBox5.Controls.Add(this.btnSetpoints);
            this.groupBox5.Controls.Add(this.buttonClearFault);
            this.groupBox5.Location = new System.Drawing.Point(12, 467);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(423, 87);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "General";
            // 
            // tbLastCmdFile
            // 
            this.tbLastCmdFile.Enabled = false;
            this.tbLastCmdFile.Location = new System.Drawing.Point(99, 53);
            this.tbLastCmdFile.Name = "tbLastCmdFile";
            this.tbLastCmdFile.Size = new System.Drawing.Size(302, 20);
            this.tbLastCmdFile.TabIndex = 55;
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
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbDigitalAndAnalog);
            this.groupBox7.Controls.Add(this.rbAnalog);
            this.groupBox7.Controls.Add(this.rbDigital);
            this.groupBox7.Location = new System.Drawing.Point(12, 208);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(192, 97);
            this.groupBox7.TabIndex = 19;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Modulation Type";
            // 
            // rbDigitalAndAnalog
            // 
            this.rbDigitalAndAnalog.AutoSize = true;
            this.rbDigitalAndAnalog.Location = new System.Drawing.Point(14, 66);
            this.rbDigitalAndAnalog.Name = "rbDigitalAndAnalog";
            this.rbDigitalAndAnalog.Size = new System.Drawing.Size(99, 17);
            this.rbDigitalAndAnalog.TabIndex = 6;
            this.rbDigitalAndAnalog.TabStop = true;
            this.rbDigitalAndAnalog.Text = "Digital + Analog";
            this.rbDigitalAndAnalog.UseVisualStyleBackColor = true;
            this.rbDigitalAndAnalog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbDigitalAndAnalog_MouseClick);
            // 
            // rbAnalog
            // 
            this.rbAnalog.AutoSize = true;
            this.rbAnalog.Location = new System.Drawing.Point(14, 43);
            this.rbAnalog.Name = "rbAnalog";
            this.rbAnalog.Size = new System.Drawing.Size(58, 17);
            this.rbAnalog.TabIndex = 5;
            this.rbAnalog.TabStop = true;
            this.rbAnalog.Text = "Analog";
            this.rbAnalog.UseVisualStyleBackColor = true;
            this.rbAnalog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbAnalog_MouseClick);
            // 
            // rbDigital
            // 
            this.rbDigital.AutoSize = true;
            this.rbDigital.Location = new System.Drawing.Point(14, 20);
            this.rbDigital.Name = "rbDigital";
            this.rbDigital.Size = new System.Drawing.Size(54, 17);
            this.rbDigital.TabIndex = 4;
            this.rbDigital.TabStop = true;
            this.rbDigital.Text = "Digital";
            this.rbDigital.UseVisualStyleBackColor = true;
            this.rbDigital.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rbDigital_MouseClick);
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox8.Controls.Add(this.tcTemps);
            this.groupBox8.Controls.Add(this.pictureBox1);
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.lbTecFault);
            this.groupBox8.Location = new System.Drawing.Point(12, 27);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(570, 175);
            this.groupBox8.TabIndex = 20;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Temperatures";
            // 
            // tcTemps
            // 
            this.tcTemps.Controls.Add(this.tpBasePlate);
            this.tcTemps.Controls.Add(this.tpTec);
            this.tcTemps.Controls.Add(this.tpBoard);
            this.tcTemps.Location = new System.Drawing.Point(16, 25);
            this.tcTemps.Margin = new System.Windows.Forms.Padding(0);
            this.tcTemps.Name = "tcTemps";
            this.tcTemps.Padding = new System.Drawing.Point(0, 0);
            this.tcTemps.SelectedIndex = 0;
            this.tcTemps.Size = new System.Drawing.Size(341, 106);
            this.tcTemps.TabIndex = 0;
            this.tcTemps.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tcTemps_DrawItem);
            // 
            // tpBasePlate
            // 
            this.tpBasePlate.BackColor = System.Drawing.Color.Black;
            this.tpBasePlate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpBasePlate.Controls.Add(this.label9);
            this.tpBasePlate.Controls.Add(this.lbBasePlateTemp);
            this.tpBasePlate.Controls.Add(this.label1);
            this.tpBasePlate.Location = new System.Drawing.Point(4, 22);
            this.tpBasePlate.Margin = new System.Windows.Forms.Padding(0);
            this.tpBasePlate.Name = "tpBasePlate";
            this.tpBasePlate.Size = new System.Drawing.Size(333, 80);
            this.tpBasePlate.TabIndex = 0;
            this.tpBasePlate.Text = "Base Plate";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(19, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.TabIndex = 22;
            this.label9.Text = "Temperature";
            // 
            // lbBasePlateTemp
            // 
            this.lbBasePlateTemp.AutoSize = true;
            this.lbBasePlateTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBasePlateTemp.ForeColor = System.Drawing.Color.Yellow;
            this.lbBasePlateTemp.Location = new System.Drawing.Point(141, 15);
            this.lbBasePlateTemp.Name = "lbBasePlateTemp";
            this.lbBasePlateTemp.Size = new System.Drawing.Size(180, 44);
            this.lbBasePlateTemp.TabIndex = 21;
            this.lbBasePlateTemp.Text = "-60.00 °C";
            this.lbBasePlateTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(18, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 20;
            this.label1.Text = "Baseplate";
            // 
            // tpTec
            // 
            this.tpTec.BackColor = System.Drawing.SystemColors.Control;
            this.tpTec.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpTec.Controls.Add(this.label3);
            this.tpTec.Controls.Add(this.nudTecSetTemp);
            this.tpTec.Controls.Add(this.label2);
            this.tpTec.Controls.Add(this.label4);
            this.tpTec.Controls.Add(this.cbTecRunning);
            this.tpTec.Controls.Add(this.label5);
            this.tpTec.Controls.Add(this.label28);
            this.tpTec.Controls.Add(this.tbTecTemp);
            this.tpTec.Controls.Add(this.cbTecEna);
            this.tpTec.Controls.Add(this.tbTecDrive);
            this.tpTec.Location = new System.Drawing.Point(4, 22);
            this.tpTec.Name = "tpTec";
            this.tpTec.Padding = new System.Windows.Forms.Padding(3);
            this.tpTec.Size = new System.Drawing.Size(333, 80);
            this.tpTec.TabIndex = 1;
            this.tpTec.Text = "TEC";
            // 
            // tpBoard
            // 
            this.tpBoard.BackColor = System.Drawing.Color.Black;
            this.tpBoard.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tpBoard.Controls.Add(this.label7);
            this.tpBoard.Controls.Add(this.lbBoardTemp);
            this.tpBoard.Controls.Add(this.label10);
            this.tpBoard.Location = new System.Drawing.Point(4, 22);
            this.tpBoard.Name = "tpBoard";
            this.tpBoard.Size = new System.Drawing.Size(333, 80);
            this.tpBoard.TabIndex = 2;
            this.tpBoard.Text = "Board";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(19, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.TabIndex = 25;
            this.label7.Text = "Temperature";
            // 
            // lbBoardTemp
            // 
            this.lbBoardTemp.AutoSize = true;
            this.lbBoardTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBoardTemp.ForeColor = System.Drawing.Color.Yellow;
            this.lbBoardTemp.Location = new System.Drawing.Point(141, 15);
            this.lbBoardTemp.Name = "lbBoardTemp";
            this.lbBoardTemp.Size = new System.Drawing.Size(180, 44);
            this.lbBoardTemp.TabIndex = 24;
            this.lbBoardTemp.Text = "-60.00 °C";
            this.lbBoardTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(18, 15);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 20);
            this.label10.TabIndex = 23;
            this.label10.Text = "Board";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb1kOhm);
            this.groupBox1.Controls.Add(this.rb50ohm);
            this.groupBox1.Location = new System.Drawing.Point(210, 208);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(119, 97);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analog Impedance";
            // 
            // rb1kOhm
            // 
            this.rb1kOhm.AutoSize = true;
            this.rb1kOhm.Location = new System.Drawing.Point(15, 43);
            this.rb1kOhm.Name = "rb1kOhm";
            this.rb1kOhm.Size = new System.Drawing.Size(62, 17);
            this.rb1kOhm.TabIndex = 1;
            this.rb1kOhm.TabStop = true;
            this.rb1kOhm.Text = "1 kOhm";
            this.rb1kOhm.UseVisualStyleBackColor = true;
            this.rb1kOhm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb1kOhm_MouseClick);
            // 
            // rb50ohm
            // 
            this.rb50ohm.AutoSize = true;
            this.rb50ohm.Location = new System.Drawing.Point(15, 20);
            this.rb50ohm.Name = "rb50ohm";
            this.rb50ohm.Size = new System.Drawing.Size(62, 17);
            this.rb50ohm.TabIndex = 0;
            this.rb50ohm.TabStop = true;
            this.rb50ohm.Text = "50 Ohm";
            this.rb50ohm.UseVisualStyleBackColor = true;
            this.rb50ohm.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rb50ohm_MouseClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 589);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Synotia Monitor for MLD";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTecSetTemp)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLed4)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tcTemps.ResumeLayout(false);
            this.tpBasePlate.ResumeLayout(false);
            this.tpBasePlate.PerformLayout();
            this.tpTec.ResumeLayout(false);
            this.tpTec.PerformLayout();
            this.tpBoard.ResumeLayout(false);
            this.tpBoard.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutSelraToToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsPort;
        private System.Windows.Forms.ToolStripStatusLabel tsBaudRate;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsLogToolStripMenuItem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTecDrive;
        private System.Windows.Forms.TextBox tbTecTemp;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbSetPower;
        private System.Windows.Forms.TextBox tbSetCurrent;
        private System.Windows.Forms.TextBox tbCurrent;
        private System.Windows.Forms.TextBox tbPower;
        private System.Windows.Forms.Label lbLaserFault;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbCalibratePower;
        private System.Windows.Forms.CheckBox cbAutostartEnable;
        private System.Windows.Forms.Button buttonLaserOff;
        private System.Windows.Forms.Button buttonClearFault;
        private System.Windows.Forms.ToolStripMenuItem pIDMonitorToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSetpoints;
        private System.Windows.Forms.PictureBox pbLed1;
        private System.Windows.Forms.PictureBox pbLed4;
        private System.Windows.Forms.PictureBox pbLed2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.RadioButton rbSetCurrent;
        private System.Windows.Forms.RadioButton rbSetPower;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox lbAutostartState;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbTecFault;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonLaserOn;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button buttonCmdFile;
        private System.Windows.Forms.CheckBox cbCdrh;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ToolStripStatusLabel tsSerNo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem parameterLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tsFwVer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHours;
        private System.Windows.Forms.Button buttonSaveCmd;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCalibrated;
        private System.Windows.Forms.NumericUpDown nudTecSetTemp;
        private System.Windows.Forms.TextBox tbLastCmdFile;
        private System.Windows.Forms.ToolStripMenuItem loginToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox cbTecRunning;
        private System.Windows.Forms.CheckBox cbTecEna;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TabControl tcTemps;
        private System.Windows.Forms.TabPage tpBasePlate;
        private System.Windows.Forms.TabPage tpTec;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbAnalog;
        private System.Windows.Forms.RadioButton rbDigital;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbBasePlateTemp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rb1kOhm;
        private System.Windows.Forms.RadioButton rb50ohm;
        private System.Windows.Forms.RadioButton rbDigitalAndAnalog;
        private System.Windows.Forms.TabPage tpBoard;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbBoardTemp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rbModulation;
        private System.Windows.Forms.CheckBox cbOnOffMod;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbModPower;
    }
}
