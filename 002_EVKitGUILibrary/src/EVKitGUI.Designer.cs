namespace EVKitGUILibrary
{
    partial class EVKitGUI
    {
        private System.Windows.Forms.ToolStripMenuItem viewHelpToolStripMenuItem;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.welrevexStatusStrip1 = new WelrevexStyle.WelrevexStatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.filieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCtrl = new System.Windows.Forms.ToolStripMenuItem();
            this.saveCtrlAndTest = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRevisionHistoryFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.writeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.readRevIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readDevIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupWriteModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.interfaceSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.audioInterface3AdvancedUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.audioInterface4AdvancedUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsDevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertBFTableToRegMapFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateBitFieldTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateMaskInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internalLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jIRAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boardTrackerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eVKitHardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panelTab = new System.Windows.Forms.Panel();
            this.buttonConnect = new WelrevexStyle.WelrevexButton();
            this.buttonReadAll = new WelrevexStyle.WelrevexButton();
            this.buttonWriteAll = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonReset = new WelrevexStyle.WelrevexButton();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSWEN0 = new WelrevexStyle.WelrevexButton();
            this.buttonSWEN1 = new WelrevexStyle.WelrevexButton();
            this.pictureEN = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxActiveDeviceAddress = new WelrevexStyle.WelrevexComboBox();
            this.labelGroupConfig = new System.Windows.Forms.Label();
            this.labelGroupAddressEnabled = new System.Windows.Forms.Label();
            this.labelDemo = new System.Windows.Forms.Label();
            this.labelDevTestModeStatus = new System.Windows.Forms.Label();
            this.pictureBoxDevTestModeState = new System.Windows.Forms.PictureBox();
            this.welrevexButtonEnterTestMode = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonExitTestMode = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonHideTest = new WelrevexStyle.WelrevexButton();
            this.buttonReadTemp = new WelrevexStyle.WelrevexButton();
            this.textBoxTemp = new System.Windows.Forms.TextBox();
            this.welrevexGroupBoxAudioMode = new WelrevexStyle.WelrevexGroupBox();
            this.labelAIMODE = new System.Windows.Forms.Label();
            this.welrevexRadioButtonSoundwire = new WelrevexStyle.WelrevexRadioButton();
            this.welrevexRadioButtonPDM = new WelrevexStyle.WelrevexRadioButton();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.welrevexTabControlMain = new WelrevexStyle.WelrevexTabControl();
            this.tabPageBlockDiagram = new System.Windows.Forms.TabPage();
            this.splitContainerDiagramTab = new System.Windows.Forms.SplitContainer();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxRegAddr = new System.Windows.Forms.TextBox();
            this.welrevexButtonRead = new WelrevexStyle.WelrevexButton();
            this.welrevexButtonClearCommLog = new WelrevexStyle.WelrevexButton();
            this.menuStrip1.SuspendLayout();
            this.welrevexStatusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panelTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevTestModeState)).BeginInit();
            this.welrevexGroupBoxAudioMode.SuspendLayout();
            this.panelTabs.SuspendLayout();
            this.welrevexTabControlMain.SuspendLayout();
            this.tabPageBlockDiagram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDiagramTab)).BeginInit();
            this.splitContainerDiagramTab.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filieToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(954, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // filieToolStripMenuItem
            // 
            this.filieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadSettingsToolStripMenuItem,
            this.saveCtrl,
            this.saveCtrlAndTest,
            this.exportToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
            this.filieToolStripMenuItem.Name = "filieToolStripMenuItem";
            this.filieToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.filieToolStripMenuItem.Text = "&File";
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.loadSettingsToolStripMenuItem.Text = "&Load Configuration...";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // saveCtrl
            // 
            this.saveCtrl.Name = "saveCtrl";
            this.saveCtrl.Size = new System.Drawing.Size(252, 22);
            this.saveCtrl.Text = "&Save Configuration...";
            this.saveCtrl.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // saveCtrlAndTest
            // 
            this.saveCtrlAndTest.Name = "saveCtrlAndTest";
            this.saveCtrlAndTest.Size = new System.Drawing.Size(252, 22);
            this.saveCtrlAndTest.Text = "Save Configuration (Control && Test)...";
            this.saveCtrlAndTest.Visible = false;
            this.saveCtrlAndTest.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem,
            this.exportRevisionHistoryFileToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Visible = false;
            // 
            // exportIPXACTXMLToRegMapFileToolStripMenuItem
            // 
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Name = "exportIPXACTXMLToRegMapFileToolStripMenuItem";
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Text = "Export IPXACT XML to RegMap File";
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Visible = false;
            this.exportIPXACTXMLToRegMapFileToolStripMenuItem.Click += new System.EventHandler(this.exportIPXACTXMLToRegMapFileToolStripMenuItem_Click);
            // 
            // exportRevisionHistoryFileToolStripMenuItem
            // 
            this.exportRevisionHistoryFileToolStripMenuItem.Name = "exportRevisionHistoryFileToolStripMenuItem";
            this.exportRevisionHistoryFileToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.exportRevisionHistoryFileToolStripMenuItem.Text = "Export Revision History File";
            this.exportRevisionHistoryFileToolStripMenuItem.Visible = false;
            this.exportRevisionHistoryFileToolStripMenuItem.Click += new System.EventHandler(this.exportRevisionHistoryFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(249, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripMenuItem4,
            this.resetToolStripMenuItem,
            this.readAllToolStripMenuItem,
            this.writeAllToolStripMenuItem,
            this.toolStripMenuItem5,
            this.readRevIDToolStripMenuItem,
            this.readDevIDToolStripMenuItem,
            this.groupWriteModeToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.deviceToolStripMenuItem.Text = "&Device";
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(249, 6);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.resetToolStripMenuItem.Text = "&Reset";
            this.resetToolStripMenuItem.Visible = false;
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // readAllToolStripMenuItem
            // 
            this.readAllToolStripMenuItem.Name = "readAllToolStripMenuItem";
            this.readAllToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.readAllToolStripMenuItem.Text = "Read &All";
            this.readAllToolStripMenuItem.Click += new System.EventHandler(this.readAllToolStripMenuItem_Click);
            // 
            // writeAllToolStripMenuItem
            // 
            this.writeAllToolStripMenuItem.Name = "writeAllToolStripMenuItem";
            this.writeAllToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.writeAllToolStripMenuItem.Text = "&Write All";
            this.writeAllToolStripMenuItem.Click += new System.EventHandler(this.writeAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(249, 6);
            // 
            // readRevIDToolStripMenuItem
            // 
            this.readRevIDToolStripMenuItem.Name = "readRevIDToolStripMenuItem";
            this.readRevIDToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.readRevIDToolStripMenuItem.Text = "Read RE&VID";
            this.readRevIDToolStripMenuItem.Click += new System.EventHandler(this.readRevIDToolStripMenuItem_Click);
            // 
            // readDevIDToolStripMenuItem
            // 
            this.readDevIDToolStripMenuItem.Name = "readDevIDToolStripMenuItem";
            this.readDevIDToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.readDevIDToolStripMenuItem.Text = "Read D&EVID";
            this.readDevIDToolStripMenuItem.Visible = false;
            this.readDevIDToolStripMenuItem.Click += new System.EventHandler(this.readDevIDToolStripMenuItem_Click);
            // 
            // groupWriteModeToolStripMenuItem
            // 
            this.groupWriteModeToolStripMenuItem.Name = "groupWriteModeToolStripMenuItem";
            this.groupWriteModeToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.groupWriteModeToolStripMenuItem.Text = "&Group Write Mode";
            this.groupWriteModeToolStripMenuItem.Click += new System.EventHandler(this.groupWriteModeModeToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.interfaceSelectionToolStripMenuItem,
            this.audioInterface3AdvancedUsersToolStripMenuItem,
            this.audioInterface4AdvancedUsersToolStripMenuItem,
            this.toolsDevToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // interfaceSelectionToolStripMenuItem
            // 
            this.interfaceSelectionToolStripMenuItem.Name = "interfaceSelectionToolStripMenuItem";
            this.interfaceSelectionToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.interfaceSelectionToolStripMenuItem.Text = "&Interface Selection";
            // 
            // audioInterface3AdvancedUsersToolStripMenuItem
            // 
            this.audioInterface3AdvancedUsersToolStripMenuItem.Name = "audioInterface3AdvancedUsersToolStripMenuItem";
            this.audioInterface3AdvancedUsersToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.audioInterface3AdvancedUsersToolStripMenuItem.Text = "AUDINT3 (Advanced Users)";
            this.audioInterface3AdvancedUsersToolStripMenuItem.Visible = false;
            this.audioInterface3AdvancedUsersToolStripMenuItem.Click += new System.EventHandler(this.audioInterface3AdvancedUsersToolStripMenuItem_Click);
            // 
            // audioInterface4AdvancedUsersToolStripMenuItem
            // 
            this.audioInterface4AdvancedUsersToolStripMenuItem.Name = "audioInterface4AdvancedUsersToolStripMenuItem";
            this.audioInterface4AdvancedUsersToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.audioInterface4AdvancedUsersToolStripMenuItem.Text = "AUDINT4 (Advanced Users)";
            this.audioInterface4AdvancedUsersToolStripMenuItem.Visible = false;
            this.audioInterface4AdvancedUsersToolStripMenuItem.Click += new System.EventHandler(this.audioInterface4AdvancedUsersToolStripMenuItem_Click);
            // 
            // toolsDevToolStripMenuItem
            // 
            this.toolsDevToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertBFTableToRegMapFileToolStripMenuItem,
            this.generateBitFieldTableToolStripMenuItem,
            this.generateMaskInfoToolStripMenuItem});
            this.toolsDevToolStripMenuItem.Name = "toolsDevToolStripMenuItem";
            this.toolsDevToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.toolsDevToolStripMenuItem.Text = "&Dev Tools";
            this.toolsDevToolStripMenuItem.Visible = false;
            // 
            // convertBFTableToRegMapFileToolStripMenuItem
            // 
            this.convertBFTableToRegMapFileToolStripMenuItem.Name = "convertBFTableToRegMapFileToolStripMenuItem";
            this.convertBFTableToRegMapFileToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.convertBFTableToRegMapFileToolStripMenuItem.Text = "Convert Bit Field Table to RegMap File...";
            this.convertBFTableToRegMapFileToolStripMenuItem.Click += new System.EventHandler(this.convertBFTableToRegMapFileToolStripMenuItem_Click);
            // 
            // generateBitFieldTableToolStripMenuItem
            // 
            this.generateBitFieldTableToolStripMenuItem.Name = "generateBitFieldTableToolStripMenuItem";
            this.generateBitFieldTableToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.generateBitFieldTableToolStripMenuItem.Text = "Generate Bit Field Table...";
            this.generateBitFieldTableToolStripMenuItem.Click += new System.EventHandler(this.generateBFTableToolStripMenuItem_Click);
            // 
            // generateMaskInfoToolStripMenuItem
            // 
            this.generateMaskInfoToolStripMenuItem.Name = "generateMaskInfoToolStripMenuItem";
            this.generateMaskInfoToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.generateMaskInfoToolStripMenuItem.Text = "Generate Mask Info...";
            this.generateMaskInfoToolStripMenuItem.Click += new System.EventHandler(this.generateRegMapTableToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationLogToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // communicationLogToolStripMenuItem
            // 
            this.communicationLogToolStripMenuItem.Name = "communicationLogToolStripMenuItem";
            this.communicationLogToolStripMenuItem.Checked = true;
            this.communicationLogToolStripMenuItem.CheckOnClick = true;
            this.communicationLogToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.communicationLogToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.communicationLogToolStripMenuItem.Text = "&Communication Log";
            this.communicationLogToolStripMenuItem.Click += new System.EventHandler(this.communicationLogToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewHelpToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.internalLinksToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // viewHelpToolStripMenuItem
            // 
            this.viewHelpToolStripMenuItem.Name = "viewHelpToolStripMenuItem";
            this.viewHelpToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.viewHelpToolStripMenuItem.Text = "View &Help";
            this.viewHelpToolStripMenuItem.Click += new System.EventHandler(this.viewHelpToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.releaseNotesToolStripMenuItem.Text = "&Release Notes";
            this.releaseNotesToolStripMenuItem.Visible = false;
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.revisionHistoryToolStripMenuItem_Click);
            // 
            // internalLinksToolStripMenuItem
            // 
            this.internalLinksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.jIRAToolStripMenuItem,
            this.boardTrackerToolStripMenuItem,
            this.registerMapToolStripMenuItem,
            this.eVKitHardwareToolStripMenuItem});
            this.internalLinksToolStripMenuItem.Name = "internalLinksToolStripMenuItem";
            this.internalLinksToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.internalLinksToolStripMenuItem.Text = "Internal &Links";
            this.internalLinksToolStripMenuItem.Visible = false;
            // 
            // jIRAToolStripMenuItem
            // 
            this.jIRAToolStripMenuItem.Name = "jIRAToolStripMenuItem";
            this.jIRAToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.jIRAToolStripMenuItem.Text = "&JIRA";
            this.jIRAToolStripMenuItem.Click += new System.EventHandler(this.jIRAToolStripMenuItem_Click);
            // 
            // boardTrackerToolStripMenuItem
            // 
            this.boardTrackerToolStripMenuItem.Name = "boardTrackerToolStripMenuItem";
            this.boardTrackerToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.boardTrackerToolStripMenuItem.Text = "&Board Tracker";
            this.boardTrackerToolStripMenuItem.Click += new System.EventHandler(this.boardTrackerToolStripMenuItem_Click);
            // 
            // registerMapToolStripMenuItem
            // 
            this.registerMapToolStripMenuItem.Name = "registerMapToolStripMenuItem";
            this.registerMapToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.registerMapToolStripMenuItem.Text = "&Register Map";
            this.registerMapToolStripMenuItem.Click += new System.EventHandler(this.regmapToolStripMenuItem_Click);
            // 
            // eVKitHardwareToolStripMenuItem
            // 
            this.eVKitHardwareToolStripMenuItem.Name = "eVKitHardwareToolStripMenuItem";
            this.eVKitHardwareToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.eVKitHardwareToolStripMenuItem.Text = "&EVKit Hardware";
            this.eVKitHardwareToolStripMenuItem.Click += new System.EventHandler(this.eVKitHardwareToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(252, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // welrevexStatusStrip1
            // 
            this.welrevexStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel});
            this.welrevexStatusStrip1.Location = new System.Drawing.Point(0, 674);
            this.welrevexStatusStrip1.Name = "welrevexStatusStrip1";
            this.welrevexStatusStrip1.Size = new System.Drawing.Size(954, 26);
            this.welrevexStatusStrip1.TabIndex = 2;
            this.welrevexStatusStrip1.Text = "welrevexStatusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(120, 20);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 21);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.panelTab);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.panelTabs);
            this.splitContainerMain.Size = new System.Drawing.Size(954, 650);
            this.splitContainerMain.SplitterDistance = 60;
            this.splitContainerMain.TabIndex = 1;
            // 
            // panelTab
            // 
            this.panelTab.BackColor = System.Drawing.Color.White;
            this.panelTab.Controls.Add(this.buttonConnect);
            this.panelTab.Controls.Add(this.buttonReadAll);
            this.panelTab.Controls.Add(this.buttonWriteAll);
            this.panelTab.Controls.Add(this.welrevexButtonReset);
            this.panelTab.Controls.Add(this.label1);
            this.panelTab.Controls.Add(this.buttonSWEN0);
            this.panelTab.Controls.Add(this.buttonSWEN1);
            this.panelTab.Controls.Add(this.pictureEN);
            this.panelTab.Controls.Add(this.label2);
            this.panelTab.Controls.Add(this.comboBoxActiveDeviceAddress);
            this.panelTab.Controls.Add(this.labelGroupConfig);
            this.panelTab.Controls.Add(this.labelGroupAddressEnabled);
            this.panelTab.Controls.Add(this.labelDemo);
            this.panelTab.Controls.Add(this.labelDevTestModeStatus);
            this.panelTab.Controls.Add(this.pictureBoxDevTestModeState);
            this.panelTab.Controls.Add(this.welrevexButtonEnterTestMode);
            this.panelTab.Controls.Add(this.welrevexButtonExitTestMode);
            this.panelTab.Controls.Add(this.welrevexButtonHideTest);
            this.panelTab.Controls.Add(this.buttonReadTemp);
            this.panelTab.Controls.Add(this.textBoxTemp);
            this.panelTab.Controls.Add(this.welrevexGroupBoxAudioMode);
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTab.Location = new System.Drawing.Point(0, 0);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(954, 60);
            this.panelTab.TabIndex = 0;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(8, 3);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(90, 26);
            this.buttonConnect.TabIndex = 0;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonReadAll
            // 
            this.buttonReadAll.Location = new System.Drawing.Point(104, 3);
            this.buttonReadAll.Name = "buttonReadAll";
            this.buttonReadAll.Size = new System.Drawing.Size(90, 26);
            this.buttonReadAll.TabIndex = 1;
            this.buttonReadAll.Text = "Read All";
            this.buttonReadAll.UseVisualStyleBackColor = true;
            this.buttonReadAll.Click += new System.EventHandler(this.buttonReadAll_Click);
            // 
            // buttonWriteAll
            // 
            this.buttonWriteAll.Location = new System.Drawing.Point(200, 3);
            this.buttonWriteAll.Name = "buttonWriteAll";
            this.buttonWriteAll.Size = new System.Drawing.Size(90, 26);
            this.buttonWriteAll.TabIndex = 2;
            this.buttonWriteAll.Text = "Write All";
            this.buttonWriteAll.UseVisualStyleBackColor = true;
            this.buttonWriteAll.Click += new System.EventHandler(this.buttonWriteAll_Click);
            // 
            // welrevexButtonReset
            // 
            this.welrevexButtonReset.Location = new System.Drawing.Point(296, 3);
            this.welrevexButtonReset.Name = "welrevexButtonReset";
            this.welrevexButtonReset.Size = new System.Drawing.Size(70, 26);
            this.welrevexButtonReset.TabIndex = 3;
            this.welrevexButtonReset.Text = "Reset";
            this.welrevexButtonReset.UseVisualStyleBackColor = true;
            this.welrevexButtonReset.Visible = false;
            this.welrevexButtonReset.Click += new System.EventHandler(this.welrevexButtonReset_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(378, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "EN:";
            // 
            // buttonSWEN0
            // 
            this.buttonSWEN0.Enabled = false;
            this.buttonSWEN0.Location = new System.Drawing.Point(410, 3);
            this.buttonSWEN0.Name = "buttonSWEN0";
            this.buttonSWEN0.Size = new System.Drawing.Size(70, 26);
            this.buttonSWEN0.TabIndex = 5;
            this.buttonSWEN0.Text = "EN = 0";
            this.buttonSWEN0.UseVisualStyleBackColor = true;
            this.buttonSWEN0.Click += new System.EventHandler(this.buttonSWEN0_Click);
            // 
            // buttonSWEN1
            // 
            this.buttonSWEN1.Enabled = false;
            this.buttonSWEN1.Location = new System.Drawing.Point(486, 3);
            this.buttonSWEN1.Name = "buttonSWEN1";
            this.buttonSWEN1.Size = new System.Drawing.Size(70, 26);
            this.buttonSWEN1.TabIndex = 6;
            this.buttonSWEN1.Text = "EN = 1";
            this.buttonSWEN1.UseVisualStyleBackColor = true;
            this.buttonSWEN1.Click += new System.EventHandler(this.buttonSWEN1_Click);
            // 
            // pictureEN
            // 
            this.pictureEN.Image = global::EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            this.pictureEN.Location = new System.Drawing.Point(562, 8);
            this.pictureEN.Name = "pictureEN";
            this.pictureEN.Size = new System.Drawing.Size(15, 15);
            this.pictureEN.TabIndex = 7;
            this.pictureEN.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(592, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 16);
            this.label2.TabIndex = 8;
            this.label2.Text = "Device:";
            // 
            // comboBoxActiveDeviceAddress
            // 
            this.comboBoxActiveDeviceAddress.BackColor = System.Drawing.Color.White;
            this.comboBoxActiveDeviceAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxActiveDeviceAddress.Location = new System.Drawing.Point(648, 4);
            this.comboBoxActiveDeviceAddress.Name = "comboBoxActiveDeviceAddress";
            this.comboBoxActiveDeviceAddress.Size = new System.Drawing.Size(80, 24);
            this.comboBoxActiveDeviceAddress.TabIndex = 9;
            this.comboBoxActiveDeviceAddress.SelectedIndexChanged += new System.EventHandler(this.comboBoxActiveDeviceAddress_SelectedIndexChanged);
            // 
            // labelGroupConfig
            // 
            this.labelGroupConfig.AutoSize = true;
            this.labelGroupConfig.ForeColor = System.Drawing.Color.DarkOrange;
            this.labelGroupConfig.Location = new System.Drawing.Point(736, 8);
            this.labelGroupConfig.Name = "labelGroupConfig";
            this.labelGroupConfig.Size = new System.Drawing.Size(90, 16);
            this.labelGroupConfig.TabIndex = 10;
            this.labelGroupConfig.Text = "Group Write";
            this.labelGroupConfig.Visible = false;
            // 
            // labelGroupAddressEnabled
            // 
            this.labelGroupAddressEnabled.AutoSize = true;
            this.labelGroupAddressEnabled.ForeColor = System.Drawing.Color.DarkOrange;
            this.labelGroupAddressEnabled.Location = new System.Drawing.Point(736, 8);
            this.labelGroupAddressEnabled.Name = "labelGroupAddressEnabled";
            this.labelGroupAddressEnabled.Size = new System.Drawing.Size(110, 16);
            this.labelGroupAddressEnabled.TabIndex = 11;
            this.labelGroupAddressEnabled.Text = "Group Address";
            this.labelGroupAddressEnabled.Visible = false;
            // 
            // labelDemo
            // 
            this.labelDemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDemo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDemo.ForeColor = System.Drawing.Color.Firebrick;
            this.labelDemo.Location = new System.Drawing.Point(852, 4);
            this.labelDemo.Name = "labelDemo";
            this.labelDemo.Size = new System.Drawing.Size(92, 24);
            this.labelDemo.TabIndex = 12;
            this.labelDemo.Text = "DEMO MODE";
            this.labelDemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDevTestModeStatus
            // 
            this.labelDevTestModeStatus.AutoSize = true;
            this.labelDevTestModeStatus.Location = new System.Drawing.Point(8, 38);
            this.labelDevTestModeStatus.Name = "labelDevTestModeStatus";
            this.labelDevTestModeStatus.Size = new System.Drawing.Size(112, 16);
            this.labelDevTestModeStatus.TabIndex = 13;
            this.labelDevTestModeStatus.Text = "Device Test Mode:";
            this.labelDevTestModeStatus.Visible = false;
            // 
            // pictureBoxDevTestModeState
            // 
            this.pictureBoxDevTestModeState.Image = global::EVKitGUILibrary.Properties.Resources.GreyStatus_15px;
            this.pictureBoxDevTestModeState.Location = new System.Drawing.Point(128, 38);
            this.pictureBoxDevTestModeState.Name = "pictureBoxDevTestModeState";
            this.pictureBoxDevTestModeState.Size = new System.Drawing.Size(15, 15);
            this.pictureBoxDevTestModeState.TabIndex = 14;
            this.pictureBoxDevTestModeState.TabStop = false;
            this.pictureBoxDevTestModeState.Visible = false;
            // 
            // welrevexButtonEnterTestMode
            // 
            this.welrevexButtonEnterTestMode.Location = new System.Drawing.Point(150, 32);
            this.welrevexButtonEnterTestMode.Name = "welrevexButtonEnterTestMode";
            this.welrevexButtonEnterTestMode.Size = new System.Drawing.Size(110, 26);
            this.welrevexButtonEnterTestMode.TabIndex = 15;
            this.welrevexButtonEnterTestMode.Text = "Enter Test Mode";
            this.welrevexButtonEnterTestMode.UseVisualStyleBackColor = true;
            this.welrevexButtonEnterTestMode.Visible = false;
            this.welrevexButtonEnterTestMode.Click += new System.EventHandler(this.welrevexButtonEnterTestMode_Click);
            // 
            // welrevexButtonExitTestMode
            // 
            this.welrevexButtonExitTestMode.Location = new System.Drawing.Point(266, 32);
            this.welrevexButtonExitTestMode.Name = "welrevexButtonExitTestMode";
            this.welrevexButtonExitTestMode.Size = new System.Drawing.Size(110, 26);
            this.welrevexButtonExitTestMode.TabIndex = 16;
            this.welrevexButtonExitTestMode.Text = "Exit Test Mode";
            this.welrevexButtonExitTestMode.UseVisualStyleBackColor = true;
            this.welrevexButtonExitTestMode.Visible = false;
            this.welrevexButtonExitTestMode.Click += new System.EventHandler(this.welrevexButtonExitTestMode_Click);
            // 
            // welrevexButtonHideTest
            // 
            this.welrevexButtonHideTest.Location = new System.Drawing.Point(382, 32);
            this.welrevexButtonHideTest.Name = "welrevexButtonHideTest";
            this.welrevexButtonHideTest.Size = new System.Drawing.Size(90, 26);
            this.welrevexButtonHideTest.TabIndex = 17;
            this.welrevexButtonHideTest.Text = "Hide Test";
            this.welrevexButtonHideTest.UseVisualStyleBackColor = true;
            this.welrevexButtonHideTest.Visible = false;
            this.welrevexButtonHideTest.Click += new System.EventHandler(this.welrevexButtonHideTest_Click);
            // 
            // buttonReadTemp
            // 
            this.buttonReadTemp.Location = new System.Drawing.Point(478, 32);
            this.buttonReadTemp.Name = "buttonReadTemp";
            this.buttonReadTemp.Size = new System.Drawing.Size(90, 26);
            this.buttonReadTemp.TabIndex = 18;
            this.buttonReadTemp.Text = "Read Temp";
            this.buttonReadTemp.UseVisualStyleBackColor = true;
            this.buttonReadTemp.Visible = false;
            this.buttonReadTemp.Click += new System.EventHandler(this.buttonReadTemp_Click);
            // 
            // textBoxTemp
            // 
            this.textBoxTemp.Location = new System.Drawing.Point(574, 34);
            this.textBoxTemp.Name = "textBoxTemp";
            this.textBoxTemp.ReadOnly = true;
            this.textBoxTemp.Size = new System.Drawing.Size(70, 22);
            this.textBoxTemp.TabIndex = 19;
            this.textBoxTemp.Visible = false;
            // 
            // welrevexGroupBoxAudioMode
            // 
            this.welrevexGroupBoxAudioMode.BackgroundColor = System.Drawing.Color.White;
            this.welrevexGroupBoxAudioMode.Controls.Add(this.labelAIMODE);
            this.welrevexGroupBoxAudioMode.Controls.Add(this.welrevexRadioButtonSoundwire);
            this.welrevexGroupBoxAudioMode.Controls.Add(this.welrevexRadioButtonPDM);
            this.welrevexGroupBoxAudioMode.Location = new System.Drawing.Point(650, 28);
            this.welrevexGroupBoxAudioMode.Name = "welrevexGroupBoxAudioMode";
            this.welrevexGroupBoxAudioMode.Size = new System.Drawing.Size(250, 31);
            this.welrevexGroupBoxAudioMode.TabIndex = 20;
            this.welrevexGroupBoxAudioMode.TabStop = false;
            this.welrevexGroupBoxAudioMode.Visible = false;
            // 
            // labelAIMODE
            // 
            this.labelAIMODE.AutoSize = true;
            this.labelAIMODE.Location = new System.Drawing.Point(6, 9);
            this.labelAIMODE.Name = "labelAIMODE";
            this.labelAIMODE.Size = new System.Drawing.Size(44, 16);
            this.labelAIMODE.TabIndex = 0;
            this.labelAIMODE.Text = "Audio:";
            // 
            // welrevexRadioButtonSoundwire
            // 
            this.welrevexRadioButtonSoundwire.AutoSize = true;
            this.welrevexRadioButtonSoundwire.Checked = true;
            this.welrevexRadioButtonSoundwire.Location = new System.Drawing.Point(56, 7);
            this.welrevexRadioButtonSoundwire.Name = "welrevexRadioButtonSoundwire";
            this.welrevexRadioButtonSoundwire.Size = new System.Drawing.Size(90, 20);
            this.welrevexRadioButtonSoundwire.TabIndex = 1;
            this.welrevexRadioButtonSoundwire.TabStop = true;
            this.welrevexRadioButtonSoundwire.Text = "SoundWire";
            this.welrevexRadioButtonSoundwire.UseVisualStyleBackColor = true;
            this.welrevexRadioButtonSoundwire.CheckedChanged += new System.EventHandler(this.welrevexRadioButtonAudioMode_CheckedChanged);
            // 
            // welrevexRadioButtonPDM
            // 
            this.welrevexRadioButtonPDM.AutoSize = true;
            this.welrevexRadioButtonPDM.Location = new System.Drawing.Point(160, 7);
            this.welrevexRadioButtonPDM.Name = "welrevexRadioButtonPDM";
            this.welrevexRadioButtonPDM.Size = new System.Drawing.Size(56, 20);
            this.welrevexRadioButtonPDM.TabIndex = 2;
            this.welrevexRadioButtonPDM.Text = "PDM";
            this.welrevexRadioButtonPDM.UseVisualStyleBackColor = true;
            this.welrevexRadioButtonPDM.CheckedChanged += new System.EventHandler(this.welrevexRadioButtonAudioMode_CheckedChanged);
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.welrevexTabControlMain);
            this.panelTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabs.Location = new System.Drawing.Point(0, 0);
            this.panelTabs.Name = "panelTabs";
            this.panelTabs.Size = new System.Drawing.Size(954, 586);
            this.panelTabs.TabIndex = 0;
            // 
            // welrevexTabControlMain
            // 
            this.welrevexTabControlMain.Controls.Add(this.tabPageBlockDiagram);
            this.welrevexTabControlMain.Controls.Add(this.tabPageLog);
            this.welrevexTabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.welrevexTabControlMain.ItemSize = new System.Drawing.Size(140, 25);
            this.welrevexTabControlMain.Location = new System.Drawing.Point(0, 0);
            this.welrevexTabControlMain.Name = "welrevexTabControlMain";
            this.welrevexTabControlMain.SelectedIndex = 0;
            this.welrevexTabControlMain.Size = new System.Drawing.Size(954, 586);
            this.welrevexTabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.welrevexTabControlMain.TabIndex = 0;
            // 
            // tabPageBlockDiagram
            // 
            this.tabPageBlockDiagram.Controls.Add(this.splitContainerDiagramTab);
            this.tabPageBlockDiagram.Location = new System.Drawing.Point(4, 29);
            this.tabPageBlockDiagram.Name = "tabPageBlockDiagram";
            this.tabPageBlockDiagram.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBlockDiagram.Size = new System.Drawing.Size(946, 553);
            this.tabPageBlockDiagram.TabIndex = 0;
            this.tabPageBlockDiagram.Text = "Block Diagram";
            this.tabPageBlockDiagram.UseVisualStyleBackColor = true;
            // 
            // splitContainerDiagramTab
            // 
            this.splitContainerDiagramTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDiagramTab.Location = new System.Drawing.Point(3, 3);
            this.splitContainerDiagramTab.Name = "splitContainerDiagramTab";
            this.splitContainerDiagramTab.Size = new System.Drawing.Size(940, 547);
            this.splitContainerDiagramTab.SplitterDistance = 600;
            this.splitContainerDiagramTab.TabIndex = 0;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.richTextBoxLog);
            this.tabPageLog.Controls.Add(this.panel2);
            this.tabPageLog.Location = new System.Drawing.Point(4, 29);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(946, 553);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Tag = "1000";
            this.tabPageLog.Text = "Communication Log";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.BackColor = System.Drawing.Color.White;
            this.richTextBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxLog.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxLog.Location = new System.Drawing.Point(3, 39);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Size = new System.Drawing.Size(940, 511);
            this.richTextBoxLog.TabIndex = 1;
            this.richTextBoxLog.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxRegAddr);
            this.panel2.Controls.Add(this.welrevexButtonRead);
            this.panel2.Controls.Add(this.welrevexButtonClearCommLog);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(940, 36);
            this.panel2.TabIndex = 0;
            // 
            // textBoxRegAddr
            // 
            this.textBoxRegAddr.Location = new System.Drawing.Point(4, 7);
            this.textBoxRegAddr.MaxLength = 6;
            this.textBoxRegAddr.Name = "textBoxRegAddr";
            this.textBoxRegAddr.Size = new System.Drawing.Size(70, 22);
            this.textBoxRegAddr.TabIndex = 0;
            this.textBoxRegAddr.Text = "0x";
            this.textBoxRegAddr.Enter += new System.EventHandler(this.textBoxRegAddr_Enter);
            // 
            // welrevexButtonRead
            // 
            this.welrevexButtonRead.Location = new System.Drawing.Point(80, 5);
            this.welrevexButtonRead.Name = "welrevexButtonRead";
            this.welrevexButtonRead.Size = new System.Drawing.Size(90, 26);
            this.welrevexButtonRead.TabIndex = 1;
            this.welrevexButtonRead.Text = "Read";
            this.welrevexButtonRead.UseVisualStyleBackColor = true;
            this.welrevexButtonRead.Click += new System.EventHandler(this.welrevexButtonRead_Click);
            // 
            // welrevexButtonClearCommLog
            // 
            this.welrevexButtonClearCommLog.Location = new System.Drawing.Point(176, 5);
            this.welrevexButtonClearCommLog.Name = "welrevexButtonClearCommLog";
            this.welrevexButtonClearCommLog.Size = new System.Drawing.Size(90, 26);
            this.welrevexButtonClearCommLog.TabIndex = 2;
            this.welrevexButtonClearCommLog.Text = "Clear Log";
            this.welrevexButtonClearCommLog.UseVisualStyleBackColor = true;
            this.welrevexButtonClearCommLog.Click += new System.EventHandler(this.welrevexButtonClearCommLog_Click);
            // 
            // EVKitGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(954, 700);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.welrevexStatusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "EVKitGUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EVKit Software";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.welrevexStatusStrip1.ResumeLayout(false);
            this.welrevexStatusStrip1.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panelTab.ResumeLayout(false);
            this.panelTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDevTestModeState)).EndInit();
            this.welrevexGroupBoxAudioMode.ResumeLayout(false);
            this.welrevexGroupBoxAudioMode.PerformLayout();
            this.panelTabs.ResumeLayout(false);
            this.welrevexTabControlMain.ResumeLayout(false);
            this.tabPageBlockDiagram.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDiagramTab)).EndInit();
            this.splitContainerDiagramTab.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
