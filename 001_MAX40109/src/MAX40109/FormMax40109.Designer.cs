using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LookAndFeel;

namespace MAX40109
{
    partial class FormMax40109
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        // Each tab is a top-down flow of rows; a row is a label and its controls. Combo box items
        // are the indexes the code reads and writes.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new MenuStrip();
            this.selectPortToolStripMenuItem = new ToolStripMenuItem("Select Port");
            this.exitToolStripMenuItem = new ToolStripMenuItem("Exit");
            this.sendCommandToolStripMenuItem = new ToolStripMenuItem("Send Command");
            this.serialSettingsToolStripMenuItem = new ToolStripMenuItem("Serial Settings");
            this.vDDHV1WireSettingsToolStripMenuItem = new ToolStripMenuItem("VDDHV 1-Wire Settings");
            this.datasheetToolStripMenuItem = new ToolStripMenuItem("Datasheet");
            this.aboutToolStripMenuItem = new ToolStripMenuItem("About");
            this.maximStatusStrip = new MaximStyle.MaximStatusStrip();
            this.adcReadTimer = new Timer(this.components);
            this.spsTimer = new Timer(this.components);
            this.scopeRefreshTimer = new Timer(this.components);
            this.tabControl = new ADITabControl();
            this.registerSettingsTabPage = new TabPage("Register Settings");
            this.ramTabPage = new TabPage("RAM");
            this.mtpTabPage = new TabPage("MTP");
            this.mtpConfigTabPage = new TabPage("MTP Configuration");
            this.programMtpTabPage = new TabPage("Program MTP");
            this.AdcTabPage = new TabPage("ADC");
            this.swOwTabPage = new TabPage("VDDHV 1-Wire");
            // top bar and status log
            this.interfaceComboBox = Combo("1-Wire", "SPI", "I2C", "VDDHV 1-Wire");
            this.alertPinStatusIndicator = new ADIStatusIndicator();
            this.rtbStatusLog = new RichTextBox();
            this.chkbxEnLogging = Check("Enable logging", true);
            this.btnClearlog = Btn("Clear Log");
            this.btnSaveLog = Btn("Save Log");
            // register settings
            this.readAllRegisterButton = Btn("Read All");
            this.setAllRegisterButton = Btn("Set All");
            this.inputMuxLabel = new Label { Text = "Input mux", Width = 130 };
            this.inputMuxButton = Btn("0");
            this.pressPgaInput0 = new Label { Text = "+", AutoSize = true };
            this.pressPgaInput1 = new Label { Text = "-", AutoSize = true };
            this.alertModeComboBox = Combo(N(8));
            this.tempCurrentComboBox = Combo(N(4));
            this.shutdownToggleButton = Check("Active (not shut down)");
            this.shutdownToggleButton.Appearance = Appearance.Button;
            this.currSrcRefResComboBox = Combo(N(2));
            this.refInExtComboBox = Combo(N(2));
            this.digitalFilterComboBox = Combo(N(8));
            this.pressureCalBypassComboBox = Combo(N(2));
            this.tempCalBypassComboBox = Combo(N(2));
            this.mtpEnComboBox = Combo(N(2));
            this.pgaPressGainComboBox = Combo(N(8));
            this.bridgeDriveCurrentComboBox = Combo(N(8));
            this.sampleRateTempComboBox = Combo(N(2));
            this.sampleRatePressureComboBox = Combo(N(8));
            this.OvInpPlusCheckBox = Check("OV INP+");
            this.UvInpPlusCheckBox = Check("UV INP+");
            this.OvInpMinusCheckBox = Check("OV INP-");
            this.UvInpMinusCheckBox = Check("UV INP-");
            this.OvIntCheckBox = Check("OV INT");
            this.UvIntCheckBox = Check("UV INT");
            this.OvDrvCheckBox = Check("OV DRV");
            this.UvDrvCheckBox = Check("UV DRV");
            this.pressReadyCheckBox = Check("Pressure ready");
            this.tempReadyCheckBox = Check("Temperature ready");
            this.bridgeDriveModeComboBox = Combo("Off", "Voltage", "Current");
            this.bridgeDriveVoltageComboBox = Combo("Code 4", "Code 5", "Code 3", "Code 2");
            this.pgaTempGainComboBox = Combo(N(16));
            this.tempModeComboBox = Combo(N(8));
            this.voltageDividerComboBox = Combo(N(4));
            this.pgaModeComboBox = Combo(N(2));
            this.currentSourceComboBox = Combo(N(2));
            this.trimResistorComboBox = Combo(N(2));
            this.analogFilterBWComboBox = Combo(N(4));
            this.zeroPressureRamOverrideValueNumericUpDown = Num(-32768, 32767);
            this.zpoOverrideComboBox = Combo(N(2));
            this.AOSComboBox = Combo(N(15, 1));
            this.statusLabel = new Label { Text = "Status (0x02)", AutoSize = true };
            this.statusIndicatorPanel = new Panel();
            this.ovInpPositiveStatusIndicator = new ADIStatusIndicator();
            this.uvInpPositiveStatusIndicator = new ADIStatusIndicator();
            this.ovInpNegativeStatusIndicator = new ADIStatusIndicator();
            this.uvInpNegativeStatusIndicator = new ADIStatusIndicator();
            this.ovIntStatusIndicator = new ADIStatusIndicator();
            this.uvIntStatusIndicator = new ADIStatusIndicator();
            this.ovDrvStatusIndicator = new ADIStatusIndicator();
            this.uvDrvStatusIndicator = new ADIStatusIndicator();
            this.pressReadyStatusIndicator = new ADIStatusIndicator();
            this.tempReadyStatusIndicator = new ADIStatusIndicator();
            this.intFaultStatusIndicator = new ADIStatusIndicator();
            this.drvFaultStatusIndicator = new ADIStatusIndicator();
            // RAM and MTP grids
            this.RamTabDataGridView = Grid("Register", "Address", "Bits", "Access", "Value");
            this.RamReadButton = Btn("Read");
            this.RamWriteButton = Btn("Write");
            this.RamTabHexToDecButton = Btn("Hexadecimal");
            this.btnSelAllRamTab = Btn("Desel All");
            this.ramSaveToFileButton = Btn("Save to File");
            this.ramReadFromFileButton = Btn("Read from File");
            this.MtpTabDataGridView = Grid("Register", "Address", "Bits", "Access", "Value");
            this.MtpReadButton = Btn("Read");
            this.MtpWriteButton = Btn("Write");
            this.MtpBurnButton = Btn("Burn");
            this.MtpTabHexToDecButton = Btn("Hexadecimal");
            this.btnSelAllMtpTab = Btn("Desel All");
            this.MtpSaveToFileButton = Btn("Save to File");
            this.MtpReadFromFileButton = Btn("Read from File");
            // MTP configuration words
            this.MtpConfigReadButton = Btn("Read");
            this.MtpConfigWriteButton = Btn("Write");
            this.MtpConfigBurnButton = Btn("Burn");
            this.MtpLockCheckBox = Check("MTP lock");
            this.ZpoEnabledCheckBox = Check("ZPO enabled");
            this.sensorPolarityCheckBox = Check("Sensor polarity");
            this.analogOutputStageNumericUpDown = Num(0, 15);
            this.MtpMiscVoltageDividerComboBox = Combo(N(4));
            this.MtpMiscTempModeComboBox = Combo(N(8));
            this.MtpMiscBridgeDriveComboBox = Combo(N(8));
            this.MtpMiscAdcTempSampleRateComboBox = Combo(N(2));
            this.MtpMiscAdcPressSampleRateComboBox = Combo(N(8));
            this.MtpMiscBridgeDriveCurComboBox = Combo(N(8));
            this.MtpDiagEnableCheckBox = Check("Diagnostic enable");
            this.MtpDiagUpperBitsNumericUpDown = Num(0, 15);
            this.MtpDiagLowerBitsNumericUpDown = Num(0, 15);
            this.MtpClipThresholdEnableCheckBox = Check("Clipping enable");
            this.MtpClippingUpperBitsNumericUpDown = Num(0, 31);
            this.MtpClippingLowerBitsNumericUpDown = Num(0, 31);
            this.MtpPressPrimaryThresholdNumericUpDown = Num(0, 255);
            this.MtpPresshysteresisThresholdNumericUpDown = Num(0, 255);
            this.MtpDiagOverVoltDriveNumericUpDown = Num(0, 255);
            this.MtpDiagUnderVoltDriveNumericUpDown = Num(0, 255);
            this.MtpDiagOverVoltTempNumericUpDown = Num(0, 255);
            this.MtpDiagUnderVoltTempNumericUpDown = Num(0, 255);
            this.MtpDiagOverPressMinusNumericUpDown = Num(0, 255);
            this.MtpDiagUnderPressMinusNumericUpDown = Num(0, 255);
            this.MtpDiagOverPressPlusNumericUpDown = Num(0, 255);
            this.MtpDiagUnderPressPlusNumericUpDown = Num(0, 255);
            // program MTP (coefficients)
            this.MtpInitButton = Btn("MTP Init");
            this.calibrationWriteButton = Btn("Write");
            this.calibrationReadButton = Btn("Read");
            this.burnConfigButton = Btn("Burn");
            this.calibrationSaveToFileButton = Btn("Save to File");
            this.PMtpDeselButton = Btn("Desel All");
            this.pmtpAdcReadContCheckBox = Check("Continuous", true);
            this.pmtpAdcReadPeriodComboBox = Combo("100 ms", "250 ms", "500 ms", "1000 ms", "40 ms", "20 ms");
            this.pmtpAdcReadButton = Btn("Start");
            this.pmtpUcPressTextBox = Box();
            this.pmtpUcTempTextBox = Box();
            this.pmtpCPressTextBox = Box();
            this.pmtpCTempTextBox = Box();
            this.k0CoefTextBox = Box("0");
            this.k1CoefTextBox = Box("0");
            this.k2CoefTextBox = Box("0");
            this.k3CoefTextBox = Box("0");
            this.h0CoefTextBox = Box("0");
            this.h1CoefTextBox = Box("0");
            this.h2CoefTextBox = Box("0");
            this.h3CoefTextBox = Box("0");
            this.g0CoefTextBox = Box("0");
            this.g1CoefTextBox = Box("0");
            this.g2CoefTextBox = Box("0");
            this.g3CoefTextBox = Box("0");
            this.n0CoefTextBox = Box("0");
            this.n1CoefTextBox = Box("0");
            this.n2CoefTextBox = Box("0");
            this.n3CoefTextBox = Box("0");
            this.m0CoefTextBox = Box("0");
            this.m1CoefTextBox = Box("0");
            this.m2CoefTextBox = Box("0");
            this.m3CoefTextBox = Box("0");
            this.PMtpTabDataGridView = Grid("Address", "Value", "Description");
            this.equationRichTextBox = new RichTextBox { Dock = DockStyle.Right, Width = 420, ReadOnly = true };
            // ADC with scope
            this.adcGetButton = Btn("Get");
            this.adcSetButton = Btn("Set");
            this.AdcSampleRateTempComboBox = Combo(N(2));
            this.AdcSampleRatePressureComboBox = Combo(N(8));
            this.adcDigitalFilterComboBox = Combo(N(8));
            this.adcPowerMaximToggleButton = Check("ADC Power");
            this.adcPowerMaximToggleButton.Appearance = Appearance.Button;
            this.adcReadPeriodComboBox = Combo("100 ms", "250 ms", "500 ms", "1000 ms", "Fast");
            this.adcReadContCheckBox = Check("Continuous", true);
            this.adcContReadButton = Btn("Start");
            this.speedLabel = new Label { Text = "0 sps", AutoSize = true };
            this.ucPressCheckBox = Check("UC Pressure", true);
            this.ucTempCheckBox = Check("UC Temperature", true);
            this.cPressCheckBox = Check("C Pressure", true);
            this.cTempCheckBox = Check("C Temperature", true);
            this.ucPressTextBox = Box();
            this.ucTempTextBox = Box();
            this.cPressTextBox = Box();
            this.cTempTextBox = Box();
            this.refreshRateComboBox = Combo("Medium (default)", "High", "Very High");
            this.cbNumSamples = Combo("100", "250", "500", "1000", "2500", "5000", "10000");
            this.autoScale_Checkbox = Check("Auto scale", true);
            this.clearScopeButton = Btn("Clear");
            this.exportMaximButton = Btn("Export");
            this.exportRichTextBox = new RichTextBox { Width = 120, Height = 23, ReadOnly = true };
            this.demoPlotButton = Btn("Demo Plot");
            this.startStopButton = Btn("Start");
            this.channelsLabel = new Label { Text = "Channels: 0 C temp., 1 C press., 2 UC temp., 3 UC press.", AutoSize = true };
            this.scopeGroupBox = new GroupBox { Text = "Scope", Dock = DockStyle.Fill };
            this.scope_Scope = new Ixvotix.PlotLab.Scope { Dock = DockStyle.Fill };
            // software 1-Wire
            this.AosMsbNumericUpDown = Num(0, 255);
            this.AosLsbNumericUpDown = Num(0, 255);
            this.highTimeNumericUpDown = Num(0, 25500);
            this.lowTimeNumericUpDown = Num(0, 25500);
            this.highTimeNumericUpDown.Increment = this.lowTimeNumericUpDown.Increment = 100;
            this.initSequenceButton = Btn("Init Sequence");
            this.txPortComboBox = Combo(N(4));
            this.txPinComboBox = Combo(N(8));
            this.rxPortComboBox = Combo(N(4));
            this.rxPinComboBox = Combo(N(8));
            this.swOwSpeedComboBox = Combo("Standard", "Overdrive");
            this.initSwOwModuleButton = Btn("Init Module");
            this.SwOwReadAddrNumericUpDown = Num(0, 255);
            this.swOWReadDataButton = Btn("Read");
            this.SwOwReadDataTextBox = Box();
            this.SwOwWriteAddrNumericUpDown = Num(0, 255);
            this.SwOwWriteDataTextBox = Box("0");
            this.swOWWriteDataButton = Btn("Write");
            this.SuspendLayout();
            // 
            // initial selections, before the handlers are wired
            // 
            this.interfaceComboBox.SelectedIndex = 2;
            this.adcReadPeriodComboBox.SelectedIndex = 0;
            this.pmtpAdcReadPeriodComboBox.SelectedIndex = 0;
            this.refreshRateComboBox.SelectedIndex = 0;
            this.cbNumSamples.SelectedIndex = 0;
            this.SwOwReadAddrNumericUpDown.Hexadecimal = this.SwOwWriteAddrNumericUpDown.Hexadecimal = true;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("File", null, this.selectPortToolStripMenuItem, this.exitToolStripMenuItem),
                new ToolStripMenuItem("Tools", null, this.sendCommandToolStripMenuItem, this.serialSettingsToolStripMenuItem, this.vDDHV1WireSettingsToolStripMenuItem),
                new ToolStripMenuItem("Help", null, this.datasheetToolStripMenuItem, this.aboutToolStripMenuItem) });
            this.selectPortToolStripMenuItem.Click += new System.EventHandler(this.selectPortToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.sendCommandToolStripMenuItem.Click += new System.EventHandler(this.sendCommandToolStripMenuItem_Click);
            this.serialSettingsToolStripMenuItem.Click += new System.EventHandler(this.serialSettingsToolStripMenuItem_Click);
            this.vDDHV1WireSettingsToolStripMenuItem.Click += new System.EventHandler(this.vDDHV1WireSettingsToolStripMenuItem_Click);
            this.datasheetToolStripMenuItem.Click += new System.EventHandler(this.datasheetToolStripMenuItem_Click);
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.TabPages.AddRange(new TabPage[] { this.registerSettingsTabPage, this.ramTabPage, this.mtpTabPage, this.mtpConfigTabPage, this.programMtpTabPage, this.AdcTabPage, this.swOwTabPage });
            this.programMtpTabPage.Name = "programMtpTabPage";
            this.AdcTabPage.Name = "AdcTabPage";
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_TabIndexChanged);
            // 
            // registerSettingsTabPage
            // 
            FlowLayoutPanel flow = Flow(this.registerSettingsTabPage);
            Row(flow, null, this.readAllRegisterButton, this.setAllRegisterButton);
            Row(flow, "Configuration (0x00)");
            Row(flow, null, this.inputMuxLabel, this.inputMuxButton, this.pressPgaInput0, this.pressPgaInput1);
            Row(flow, "Alert mode", this.alertModeComboBox);
            Row(flow, "Temp. current", this.tempCurrentComboBox);
            Row(flow, null, this.shutdownToggleButton);
            Row(flow, "Cur. src ref. resistor", this.currSrcRefResComboBox);
            Row(flow, "External reference", this.refInExtComboBox);
            Row(flow, "Digital filter", this.digitalFilterComboBox);
            Row(flow, "Pressure cal. bypass", this.pressureCalBypassComboBox);
            Row(flow, "Temp. cal. bypass", this.tempCalBypassComboBox);
            Row(flow, "MTP enable", this.mtpEnComboBox);
            Row(flow, "PGA press. gain (0x04)", this.pgaPressGainComboBox);
            Row(flow, "Current source (0x05)", this.bridgeDriveCurrentComboBox);
            Row(flow, "Temp. sample rate (0x0A)", this.sampleRateTempComboBox);
            Row(flow, "Press. sample rate", this.sampleRatePressureComboBox);
            Row(flow, "Bridge drive (0x0D)", this.bridgeDriveModeComboBox);
            Row(flow, "Drive voltage", this.bridgeDriveVoltageComboBox);
            Row(flow, "PGA temp. gain (0x0E)", this.pgaTempGainComboBox);
            Row(flow, "Temp. mode (0x13)", this.tempModeComboBox);
            Row(flow, "Voltage divider", this.voltageDividerComboBox);
            Row(flow, "PGA mode (0x14)", this.pgaModeComboBox);
            Row(flow, "Current source", this.currentSourceComboBox);
            Row(flow, "Trim resistor", this.trimResistorComboBox);
            Row(flow, "Analog filter BW (0x15)", this.analogFilterBWComboBox);
            Row(flow, "ZPO override (0x1A)", this.zeroPressureRamOverrideValueNumericUpDown);
            Row(flow, "ZPO select (0x1C)", this.zpoOverrideComboBox);
            Row(flow, "Analog out stage (0x1E)", this.AOSComboBox);
            Row(flow, "Interrupt enable (0x0B)");
            flow.Controls.AddRange(new Control[] { this.OvInpPlusCheckBox, this.UvInpPlusCheckBox, this.OvInpMinusCheckBox, this.UvInpMinusCheckBox, this.OvIntCheckBox, this.UvIntCheckBox, this.OvDrvCheckBox, this.UvDrvCheckBox, this.pressReadyCheckBox, this.tempReadyCheckBox });
            flow.Controls.Add(this.statusLabel);
            FlowLayoutPanel lamps = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            this.statusIndicatorPanel.Size = new Size(200, 330);
            this.statusIndicatorPanel.Controls.Add(lamps);
            flow.Controls.Add(this.statusIndicatorPanel);
            Row(lamps, "OV INP+", this.ovInpPositiveStatusIndicator);
            Row(lamps, "UV INP+", this.uvInpPositiveStatusIndicator);
            Row(lamps, "OV INP-", this.ovInpNegativeStatusIndicator);
            Row(lamps, "UV INP-", this.uvInpNegativeStatusIndicator);
            Row(lamps, "OV INT", this.ovIntStatusIndicator);
            Row(lamps, "UV INT", this.uvIntStatusIndicator);
            Row(lamps, "OV DRV", this.ovDrvStatusIndicator);
            Row(lamps, "UV DRV", this.uvDrvStatusIndicator);
            Row(lamps, "Pressure ready", this.pressReadyStatusIndicator);
            Row(lamps, "Temperature ready", this.tempReadyStatusIndicator);
            Row(lamps, "INT fault", this.intFaultStatusIndicator);
            Row(lamps, "DRV fault", this.drvFaultStatusIndicator);
            this.registerSettingsTabPage.Click += new System.EventHandler(this.registerSettingsTabPage_Click);
            this.inputMuxLabel.Click += new System.EventHandler(this.inputMuxLabel_Click);
            this.statusLabel.Click += new System.EventHandler(this.statusLabel_Click);
            this.statusIndicatorPanel.Paint += new PaintEventHandler(this.statusIndicatorPanel_Paint);
            this.readAllRegisterButton.Click += new System.EventHandler(this.readAllRegisterButton_Click);
            this.setAllRegisterButton.Click += new System.EventHandler(this.setAllRegisterButton_Click);
            this.inputMuxButton.Click += new System.EventHandler(this.inputMuxButton_Click);
            this.shutdownToggleButton.CheckedChanged += new System.EventHandler(this.shutdownToggleButton_CheckedChanged);
            this.digitalFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.digitalFilterComboBox_SelectedIndexChanged);
            this.sampleRateTempComboBox.SelectedIndexChanged += new System.EventHandler(this.sampleRateTempComboBox_SelectedIndexChanged);
            this.sampleRatePressureComboBox.SelectedIndexChanged += new System.EventHandler(this.sampleRatePressureComboBox_SelectedIndexChanged);
            this.bridgeDriveModeComboBox.SelectedIndexChanged += new System.EventHandler(this.bridgeDriveModeComboBox_SelectedIndexChanged);
            // 
            // ramTabPage, mtpTabPage
            // 
            GridPage(this.ramTabPage, this.RamTabDataGridView, this.RamReadButton, this.RamWriteButton, this.RamTabHexToDecButton, this.btnSelAllRamTab, this.ramSaveToFileButton, this.ramReadFromFileButton);
            GridPage(this.mtpTabPage, this.MtpTabDataGridView, this.MtpReadButton, this.MtpWriteButton, this.MtpBurnButton, this.MtpTabHexToDecButton, this.btnSelAllMtpTab, this.MtpSaveToFileButton, this.MtpReadFromFileButton);
            this.RamReadButton.Click += new System.EventHandler(this.RamReadButton_Click);
            this.RamWriteButton.Click += new System.EventHandler(this.RamWriteButton_Click);
            this.RamTabHexToDecButton.Click += new System.EventHandler(this.RamTabHexToDecButton_Click);
            this.btnSelAllRamTab.Click += new System.EventHandler(this.btnSelAllRamTab_Click);
            this.ramSaveToFileButton.Click += new System.EventHandler(this.saveToFileButton_Click);
            this.ramReadFromFileButton.Click += new System.EventHandler(this.readFromFileButton_Click);
            this.MtpReadButton.Click += new System.EventHandler(this.MtpReadButton_Click);
            this.MtpWriteButton.Click += new System.EventHandler(this.MtpWriteButton_Click);
            this.MtpBurnButton.Click += new System.EventHandler(this.MtpBurnButton_Click);
            this.MtpTabHexToDecButton.Click += new System.EventHandler(this.MtpTabHexToDecButton_Click);
            this.btnSelAllMtpTab.Click += new System.EventHandler(this.btnSelAllMtpTab_Click);
            this.MtpSaveToFileButton.Click += new System.EventHandler(this.saveToFileButton_Click);
            this.MtpReadFromFileButton.Click += new System.EventHandler(this.readFromFileButton_Click);
            // 
            // mtpConfigTabPage
            // 
            flow = Flow(this.mtpConfigTabPage);
            Row(flow, null, this.MtpConfigReadButton, this.MtpConfigWriteButton, this.MtpConfigBurnButton);
            Row(flow, "CONFIG_MTP (0x44)", this.MtpLockCheckBox, this.ZpoEnabledCheckBox, this.sensorPolarityCheckBox);
            Row(flow, "Analog output stage", this.analogOutputStageNumericUpDown);
            Row(flow, "MISC (0x43) divider", this.MtpMiscVoltageDividerComboBox);
            Row(flow, "Temp. mode", this.MtpMiscTempModeComboBox);
            Row(flow, "Bridge drive", this.MtpMiscBridgeDriveComboBox);
            Row(flow, "Temp. sample rate", this.MtpMiscAdcTempSampleRateComboBox);
            Row(flow, "Press. sample rate", this.MtpMiscAdcPressSampleRateComboBox);
            Row(flow, "Bridge drive current", this.MtpMiscBridgeDriveCurComboBox);
            Row(flow, "DIAG_RANGE (0x40)", this.MtpDiagEnableCheckBox, this.MtpDiagUpperBitsNumericUpDown, this.MtpDiagLowerBitsNumericUpDown);
            Row(flow, "CLIPPING (0x3F)", this.MtpClipThresholdEnableCheckBox, this.MtpClippingUpperBitsNumericUpDown, this.MtpClippingLowerBitsNumericUpDown);
            Row(flow, "Press. threshold/hyst. (0x3C)", this.MtpPressPrimaryThresholdNumericUpDown, this.MtpPresshysteresisThresholdNumericUpDown);
            Row(flow, "Drive over/under (0x3B)", this.MtpDiagOverVoltDriveNumericUpDown, this.MtpDiagUnderVoltDriveNumericUpDown);
            Row(flow, "Temp. over/under (0x3A)", this.MtpDiagOverVoltTempNumericUpDown, this.MtpDiagUnderVoltTempNumericUpDown);
            Row(flow, "Press.- over/under (0x39)", this.MtpDiagOverPressMinusNumericUpDown, this.MtpDiagUnderPressMinusNumericUpDown);
            Row(flow, "Press.+ over/under (0x38)", this.MtpDiagOverPressPlusNumericUpDown, this.MtpDiagUnderPressPlusNumericUpDown);
            this.MtpConfigReadButton.Click += new System.EventHandler(this.MtpConfigReadButton_Click);
            this.MtpConfigWriteButton.Click += new System.EventHandler(this.MtpConfigWriteButton_Click);
            this.MtpConfigBurnButton.Click += new System.EventHandler(this.MtpConfigBurnButton_Click);
            // 
            // programMtpTabPage: the Coef boxes (float) and their Reg boxes (IEEE-754 bits), paired by name
            // 
            this.programMtpTabPage.Controls.Add(this.PMtpTabDataGridView);
            this.programMtpTabPage.Controls.Add(this.equationRichTextBox);
            FlowLayoutPanel coefficients = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 150, FlowDirection = FlowDirection.TopDown };
            this.programMtpTabPage.Controls.Add(coefficients);
            TextBox[] coef = { this.k0CoefTextBox, this.k1CoefTextBox, this.k2CoefTextBox, this.k3CoefTextBox, this.h0CoefTextBox, this.h1CoefTextBox, this.h2CoefTextBox, this.h3CoefTextBox,
                this.g0CoefTextBox, this.g1CoefTextBox, this.g2CoefTextBox, this.g3CoefTextBox, this.n0CoefTextBox, this.n1CoefTextBox, this.n2CoefTextBox, this.n3CoefTextBox,
                this.m0CoefTextBox, this.m1CoefTextBox, this.m2CoefTextBox, this.m3CoefTextBox };
            for (int i = 0; i < 20; i += 4)
            {
                Control[] boxes = new Control[8];
                for (int j = 0; j < 4; j++)
                {
                    TextBox c = coef[i + j];
                    c.Name = "khgnm"[i / 4] + j.ToString() + "CoefTextBox";
                    TextBox reg = Box("0x00000000");
                    reg.Name = c.Name.Replace("Coef", "Reg");
                    c.TextChanged += new System.EventHandler(this.mtpProgCoefTextBox_TextChanged);
                    reg.TextChanged += new System.EventHandler(this.mtpProgRegTextBox_TextChanged);
                    boxes[2 * j] = c;
                    boxes[2 * j + 1] = reg;
                }
                Row(coefficients, "khgnm"[i / 4] + "0.." + "khgnm"[i / 4] + "3 (float, hex)", boxes);
            }
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { this.MtpInitButton, this.calibrationWriteButton, this.calibrationReadButton, this.burnConfigButton, this.calibrationSaveToFileButton, this.PMtpDeselButton,
                this.pmtpAdcReadContCheckBox, this.pmtpAdcReadPeriodComboBox, this.pmtpAdcReadButton,
                Row(null, "UC press.", this.pmtpUcPressTextBox), Row(null, "UC temp.", this.pmtpUcTempTextBox), Row(null, "C press.", this.pmtpCPressTextBox), Row(null, "C temp.", this.pmtpCTempTextBox) });
            this.programMtpTabPage.Controls.Add(bar);
            this.MtpInitButton.Click += new System.EventHandler(this.MtpInitButton_Click);
            this.calibrationWriteButton.Click += new System.EventHandler(this.calibrationWriteButton_Click);
            this.calibrationReadButton.Click += new System.EventHandler(this.calibrationReadButton_Click);
            this.burnConfigButton.Click += new System.EventHandler(this.burnConfigButton_Click);
            this.calibrationSaveToFileButton.Click += new System.EventHandler(this.calibrationSaveToFileButton_Click);
            this.PMtpDeselButton.Click += new System.EventHandler(this.PMtpDeselButton_Click);
            this.pmtpAdcReadContCheckBox.CheckedChanged += new System.EventHandler(this.pmtpAdcReadContCheckBox_CheckedChanged);
            this.pmtpAdcReadButton.Click += new System.EventHandler(this.pmtpAdcReadButton_Click);
            this.PMtpTabDataGridView.CellClick += new DataGridViewCellEventHandler(this.PMtpTabDataGridView_CellClick);
            this.PMtpTabDataGridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.PMtpTabDataGridView_CellBeginEdit);
            // 
            // AdcTabPage
            // 
            this.scopeGroupBox.Controls.Add(this.scope_Scope);
            this.AdcTabPage.Controls.Add(this.scopeGroupBox);
            flow = Flow(this.AdcTabPage);
            flow.Dock = DockStyle.Left;
            flow.Width = 330;
            flow.WrapContents = false;
            Row(flow, null, this.adcGetButton, this.adcSetButton, this.adcPowerMaximToggleButton);
            Row(flow, "Temp. sample rate", this.AdcSampleRateTempComboBox);
            Row(flow, "Press. sample rate", this.AdcSampleRatePressureComboBox);
            Row(flow, "Digital filter", this.adcDigitalFilterComboBox);
            Row(flow, "Read period", this.adcReadPeriodComboBox);
            Row(flow, null, this.adcReadContCheckBox, this.adcContReadButton, this.speedLabel);
            Row(flow, null, this.ucPressCheckBox, this.ucPressTextBox);
            Row(flow, null, this.ucTempCheckBox, this.ucTempTextBox);
            Row(flow, null, this.cPressCheckBox, this.cPressTextBox);
            Row(flow, null, this.cTempCheckBox, this.cTempTextBox);
            Row(flow, "Refresh rate", this.refreshRateComboBox);
            Row(flow, "Samples shown", this.cbNumSamples);
            Row(flow, null, this.autoScale_Checkbox, this.clearScopeButton);
            Row(flow, null, this.exportMaximButton, this.exportRichTextBox);
            Row(flow, null, this.demoPlotButton, this.startStopButton);
            flow.Controls.Add(this.channelsLabel);
            this.adcGetButton.Click += new System.EventHandler(this.adcGetButton_Click);
            this.adcSetButton.Click += new System.EventHandler(this.adcSetButton_Click);
            this.adcPowerMaximToggleButton.CheckedChanged += new System.EventHandler(this.adcPowerMaximToggleButton_CheckedChanged);
            this.AdcSampleRateTempComboBox.SelectedIndexChanged += new System.EventHandler(this.AdcSampleRateTempComboBox_SelectedIndexChanged);
            this.AdcSampleRatePressureComboBox.SelectedIndexChanged += new System.EventHandler(this.AdcSampleRatePressureComboBox_SelectedIndexChanged);
            this.adcDigitalFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.adcDigitalFilterComboBox_SelectedIndexChanged);
            this.adcReadPeriodComboBox.SelectedIndexChanged += new System.EventHandler(this.adcReadPeriodComboBox_SelectedIndexChanged);
            this.adcReadContCheckBox.CheckedChanged += new System.EventHandler(this.adcReadContCheckBox_CheckedChanged);
            this.adcContReadButton.Click += new System.EventHandler(this.adcContReadButton_Click);
            this.ucPressCheckBox.CheckedChanged += new System.EventHandler(this.adcReadCheckBox_CheckedChanged);
            this.ucTempCheckBox.CheckedChanged += new System.EventHandler(this.adcReadCheckBox_CheckedChanged);
            this.cPressCheckBox.CheckedChanged += new System.EventHandler(this.adcReadCheckBox_CheckedChanged);
            this.cTempCheckBox.CheckedChanged += new System.EventHandler(this.adcReadCheckBox_CheckedChanged);
            this.refreshRateComboBox.SelectedIndexChanged += new System.EventHandler(this.refreshRateComboBox_SelectedIndexChanged);
            this.cbNumSamples.SelectedIndexChanged += new System.EventHandler(this.cbNumSamples_SelectedIndexChanged);
            this.autoScale_Checkbox.CheckedChanged += new System.EventHandler(this.autoScale_Checkbox_CheckedChanged);
            this.clearScopeButton.Click += new System.EventHandler(this.clearScopeButton_Click);
            this.exportMaximButton.Click += new System.EventHandler(this.exportMaximButton_Click);
            this.demoPlotButton.Click += new System.EventHandler(this.demoPlotButton_Click);
            this.startStopButton.Click += new System.EventHandler(this.startStopButton_Click);
            this.channelsLabel.Click += new System.EventHandler(this.channelsLabel_Click);
            this.scopeGroupBox.Enter += new System.EventHandler(this.scopeGroupBox_Enter);
            // 
            // swOwTabPage
            // 
            flow = Flow(this.swOwTabPage);
            Row(flow, "AOS MSB / LSB", this.AosMsbNumericUpDown, this.AosLsbNumericUpDown);
            Row(flow, "High / low time", this.highTimeNumericUpDown, this.lowTimeNumericUpDown);
            Row(flow, null, this.initSequenceButton);
            Row(flow, "TX port / pin", this.txPortComboBox, this.txPinComboBox);
            Row(flow, "RX port / pin", this.rxPortComboBox, this.rxPinComboBox);
            Row(flow, "Speed", this.swOwSpeedComboBox, this.initSwOwModuleButton);
            Row(flow, "Read address", this.SwOwReadAddrNumericUpDown, this.swOWReadDataButton, this.SwOwReadDataTextBox);
            Row(flow, "Write address, data", this.SwOwWriteAddrNumericUpDown, this.SwOwWriteDataTextBox, this.swOWWriteDataButton);
            this.initSequenceButton.Click += new System.EventHandler(this.initSequenceButton_Click);
            this.initSwOwModuleButton.Click += new System.EventHandler(this.initSwOwModuleButton_Click);
            this.swOWReadDataButton.Click += new System.EventHandler(this.swOWReadDataButton_Click);
            this.swOWWriteDataButton.Click += new System.EventHandler(this.swOWWriteDataButton_Click);
            // 
            // status log, top bar, timers
            // 
            Panel log = new Panel { Dock = DockStyle.Bottom, Height = 160 };
            this.rtbStatusLog.Dock = DockStyle.Fill;
            this.rtbStatusLog.ReadOnly = true;
            log.Controls.Add(this.rtbStatusLog);
            bar = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 130, FlowDirection = FlowDirection.TopDown };
            bar.Controls.AddRange(new Control[] { this.chkbxEnLogging, this.btnClearlog, this.btnSaveLog });
            log.Controls.Add(bar);
            FlowLayoutPanel top = Row(null, "Interface", this.interfaceComboBox, new Label { Text = "ALERT pin", AutoSize = true, Padding = new Padding(20, 5, 0, 0) }, this.alertPinStatusIndicator);
            top.Dock = DockStyle.Top;
            this.chkbxEnLogging.CheckedChanged += new System.EventHandler(this.chkbxEnLogging_CheckedChanged);
            this.btnClearlog.Click += new System.EventHandler(this.btnClearlog_Click);
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            this.interfaceComboBox.SelectedIndexChanged += new System.EventHandler(this.interfaceComboBox_SelectedIndexChanged);
            this.adcReadTimer.Tick += new System.EventHandler(this.adcReadTimer_Tick);
            this.spsTimer.Tick += new System.EventHandler(this.spsTimer_Tick);
            this.scopeRefreshTimer.Tick += new System.EventHandler(this.scopeRefreshTimer_Tick);
            // 
            // FormMax40109
            // 
            this.ClientSize = new Size(1280, 900);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(top);
            this.Controls.Add(log);
            this.Controls.Add(this.maximStatusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMax40109";
            this.Text = "MAX40109 Evaluation Kit " + BuildInfo.Version;
            this.FormClosing += new FormClosingEventHandler(this.FormMax40109_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

            ComboBox Combo(params object[] items)
            {
                ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                combo.Items.AddRange(items);
                return combo;
            }
            object[] N(int count, int first = 0) => Enumerable.Range(first, count).Select(i => (object)i.ToString()).ToArray();
            ADIButton Btn(string text) => new ADIButton { Text = text, AutoSize = true, UseVisualStyleBackColor = true };
            ADICheckBox Check(string text, bool isChecked = false) => new ADICheckBox { Text = text, AutoSize = true, Checked = isChecked };
            NumericUpDown Num(int min, int max) => new NumericUpDown { Minimum = min, Maximum = max, Width = 80 };
            TextBox Box(string text = "") => new TextBox { Text = text, Width = 90 };
            DataGridView Grid(params string[] headers)
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
                foreach (string header in headers) grid.Columns.Add(header, header);
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Select" });
                return grid;
            }
            void GridPage(TabPage page, DataGridView grid, params Control[] buttons)
            {
                page.Controls.Add(grid);
                FlowLayoutPanel buttonBar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
                buttonBar.Controls.AddRange(buttons);
                page.Controls.Add(buttonBar);
            }
            FlowLayoutPanel Flow(TabPage page)
            {
                FlowLayoutPanel pageFlow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
                page.Controls.Add(pageFlow);
                return pageFlow;
            }
            FlowLayoutPanel Row(Control parent, string text, params Control[] controls)
            {
                FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
                if (text != null) row.Controls.Add(new Label { Text = text, Width = parent == null ? 70 : 170, Height = 24, TextAlign = ContentAlignment.MiddleLeft });
                row.Controls.AddRange(controls);
                parent?.Controls.Add(row);
                return row;
            }
        }

        #endregion

        private MenuStrip menuStrip;
        private ToolStripMenuItem selectPortToolStripMenuItem, exitToolStripMenuItem, sendCommandToolStripMenuItem, serialSettingsToolStripMenuItem,
            vDDHV1WireSettingsToolStripMenuItem, datasheetToolStripMenuItem, aboutToolStripMenuItem;
        private MaximStyle.MaximStatusStrip maximStatusStrip;
        private Timer adcReadTimer, spsTimer, scopeRefreshTimer;
        private ADITabControl tabControl;
        private TabPage registerSettingsTabPage, ramTabPage, mtpTabPage, mtpConfigTabPage, programMtpTabPage, AdcTabPage, swOwTabPage;
        private RichTextBox rtbStatusLog, equationRichTextBox, exportRichTextBox;
        private Label inputMuxLabel, statusLabel, channelsLabel, pressPgaInput0, pressPgaInput1, speedLabel;
        private Panel statusIndicatorPanel;
        private GroupBox scopeGroupBox;
        private Ixvotix.PlotLab.Scope scope_Scope;
        private DataGridView RamTabDataGridView, MtpTabDataGridView, PMtpTabDataGridView;
        private ADIButton btnClearlog, btnSaveLog, readAllRegisterButton, setAllRegisterButton, inputMuxButton,
            RamReadButton, RamWriteButton, RamTabHexToDecButton, btnSelAllRamTab, ramSaveToFileButton, ramReadFromFileButton,
            MtpReadButton, MtpWriteButton, MtpBurnButton, MtpTabHexToDecButton, btnSelAllMtpTab, MtpSaveToFileButton, MtpReadFromFileButton,
            MtpConfigReadButton, MtpConfigWriteButton, MtpConfigBurnButton, MtpInitButton, calibrationWriteButton, calibrationReadButton,
            burnConfigButton, calibrationSaveToFileButton, PMtpDeselButton, pmtpAdcReadButton, adcGetButton, adcSetButton, adcContReadButton,
            clearScopeButton, exportMaximButton, demoPlotButton, startStopButton, initSequenceButton, initSwOwModuleButton, swOWReadDataButton, swOWWriteDataButton;
        private ADICheckBox chkbxEnLogging, shutdownToggleButton, OvInpPlusCheckBox, UvInpPlusCheckBox, OvInpMinusCheckBox, UvInpMinusCheckBox,
            OvIntCheckBox, UvIntCheckBox, OvDrvCheckBox, UvDrvCheckBox, pressReadyCheckBox, tempReadyCheckBox,
            MtpLockCheckBox, ZpoEnabledCheckBox, sensorPolarityCheckBox, MtpDiagEnableCheckBox, MtpClipThresholdEnableCheckBox,
            pmtpAdcReadContCheckBox, adcPowerMaximToggleButton, adcReadContCheckBox, ucPressCheckBox, ucTempCheckBox, cPressCheckBox, cTempCheckBox, autoScale_Checkbox;
        private ComboBox interfaceComboBox, alertModeComboBox, tempCurrentComboBox, currSrcRefResComboBox, refInExtComboBox, digitalFilterComboBox,
            pressureCalBypassComboBox, tempCalBypassComboBox, mtpEnComboBox, pgaPressGainComboBox, bridgeDriveCurrentComboBox, sampleRateTempComboBox,
            sampleRatePressureComboBox, bridgeDriveModeComboBox, bridgeDriveVoltageComboBox, pgaTempGainComboBox, tempModeComboBox, voltageDividerComboBox,
            pgaModeComboBox, currentSourceComboBox, trimResistorComboBox, analogFilterBWComboBox, zpoOverrideComboBox, AOSComboBox,
            MtpMiscVoltageDividerComboBox, MtpMiscTempModeComboBox, MtpMiscBridgeDriveComboBox, MtpMiscAdcTempSampleRateComboBox,
            MtpMiscAdcPressSampleRateComboBox, MtpMiscBridgeDriveCurComboBox, pmtpAdcReadPeriodComboBox, AdcSampleRateTempComboBox,
            AdcSampleRatePressureComboBox, adcDigitalFilterComboBox, adcReadPeriodComboBox, refreshRateComboBox, cbNumSamples,
            txPortComboBox, txPinComboBox, rxPortComboBox, rxPinComboBox, swOwSpeedComboBox;
        private NumericUpDown zeroPressureRamOverrideValueNumericUpDown, analogOutputStageNumericUpDown, MtpDiagUpperBitsNumericUpDown,
            MtpDiagLowerBitsNumericUpDown, MtpClippingUpperBitsNumericUpDown, MtpClippingLowerBitsNumericUpDown, MtpPressPrimaryThresholdNumericUpDown,
            MtpPresshysteresisThresholdNumericUpDown, MtpDiagOverVoltDriveNumericUpDown, MtpDiagUnderVoltDriveNumericUpDown,
            MtpDiagOverVoltTempNumericUpDown, MtpDiagUnderVoltTempNumericUpDown, MtpDiagOverPressMinusNumericUpDown,
            MtpDiagUnderPressMinusNumericUpDown, MtpDiagOverPressPlusNumericUpDown, MtpDiagUnderPressPlusNumericUpDown,
            AosMsbNumericUpDown, AosLsbNumericUpDown, highTimeNumericUpDown, lowTimeNumericUpDown, SwOwReadAddrNumericUpDown, SwOwWriteAddrNumericUpDown;
        private TextBox pmtpUcPressTextBox, pmtpUcTempTextBox, pmtpCPressTextBox, pmtpCTempTextBox, ucPressTextBox, ucTempTextBox, cPressTextBox, cTempTextBox,
            SwOwReadDataTextBox, SwOwWriteDataTextBox,
            k0CoefTextBox, k1CoefTextBox, k2CoefTextBox, k3CoefTextBox, h0CoefTextBox, h1CoefTextBox, h2CoefTextBox, h3CoefTextBox,
            g0CoefTextBox, g1CoefTextBox, g2CoefTextBox, g3CoefTextBox, n0CoefTextBox, n1CoefTextBox, n2CoefTextBox, n3CoefTextBox,
            m0CoefTextBox, m1CoefTextBox, m2CoefTextBox, m3CoefTextBox;
        private LookAndFeel.ADIStatusIndicator alertPinStatusIndicator, ovInpPositiveStatusIndicator, uvInpPositiveStatusIndicator, ovInpNegativeStatusIndicator,
            uvInpNegativeStatusIndicator, ovIntStatusIndicator, uvIntStatusIndicator, ovDrvStatusIndicator, uvDrvStatusIndicator,
            pressReadyStatusIndicator, tempReadyStatusIndicator, intFaultStatusIndicator, drvFaultStatusIndicator;
    }
}
