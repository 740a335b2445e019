using CommManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RegisterMapTypes;
using EVKitGUILibrary.Properties;
using System.Reflection;
using static WelrevexStyle.WelrevexGroupBox;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Deployment.Application;

namespace EVKitGUILibrary
{
    public partial class EVKitGUI : Form
    {
        private BlockDiagramForm blockDiagramForm;
        private StatusForm interruptStatusForm;
        private AUDINT003Interface.MainForm AI3GUI;
        private AUDINT4Interface.MainForm AI4GUI;

        private bool _supportsSoundWire;

        public string JiraWebLink;
        public string BoardTrackerWebLink;
        public string RegmapWebLink;
        public string EvkitHardwareWebLink;
        public string ReleaseNotesFileName;
        public string ReleaseNotesInternalFileName;

        private bool deviceFound;
        private bool _groupAddressMode;

        private readonly CommManager.CommManager commManager = new CommManager.CommManager();
        private readonly Logger logger = new Logger();

        private byte ActiveCommAddress = 255;
        private bool demoMode = true;
        private List<byte> DUTAddressesOnBus = new List<byte>();
        private readonly Dictionary<byte, byte> dict_I2C_ADDR_TO_REVID = new Dictionary<byte, byte>();
        private Dictionary<byte, List<byte>> dict_I2C_ADDR_TO_DEVID = new Dictionary<byte, List<byte>>();
        private byte displayedREVID = 255;
        private List<int> userTwoByteInputSequence_List = new List<int>(2);

        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem filieToolStripMenuItem;
        private ToolStripMenuItem loadSettingsToolStripMenuItem;
        private ToolStripMenuItem saveCtrl;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem readRevIDToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem readAllToolStripMenuItem;
        private ToolStripMenuItem writeAllToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Label label1;
        private Label label2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem disconnectToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private WelrevexStyle.WelrevexButton buttonConnect;
        private WelrevexStyle.WelrevexButton buttonReadAll;
        private WelrevexStyle.WelrevexButton buttonWriteAll;
        private WelrevexStyle.WelrevexButton welrevexButtonReset;
        private Panel panelTabs;
        public SplitContainer splitContainerMain;
        private ToolStripMenuItem viewToolStripMenuItem;
        public WelrevexStyle.WelrevexButton buttonSWEN0;
        public WelrevexStyle.WelrevexButton buttonSWEN1;
        public PictureBox pictureEN;
        public MenuStrip menuStrip1;
        private ToolStripMenuItem saveCtrlAndTest;
        private ToolStripMenuItem interfaceSelectionToolStripMenuItem;
        public WelrevexStyle.WelrevexButton welrevexButtonEnterTestMode;
        public WelrevexStyle.WelrevexButton welrevexButtonExitTestMode;
        public WelrevexStyle.WelrevexButton welrevexButtonHideTest;
        private ToolStripMenuItem exportIPXACTXMLToRegMapFileToolStripMenuItem;
        private Panel panelTab;
        private Label labelDemo;
        public ToolStripMenuItem readDevIDToolStripMenuItem;
        public ToolStripMenuItem deviceToolStripMenuItem;
        private ToolStripMenuItem groupWriteModeToolStripMenuItem;
        public WelrevexStyle.WelrevexStatusStrip welrevexStatusStrip1;
        public WelrevexStyle.WelrevexComboBox comboBoxActiveDeviceAddress;
        public Label labelGroupConfig;
        private ToolStripMenuItem connectToolStripMenuItem;
        public Label labelDevTestModeStatus;
        public ToolStripMenuItem internalLinksToolStripMenuItem;
        public ToolStripMenuItem jIRAToolStripMenuItem;
        public PictureBox pictureBoxDevTestModeState;
        private ToolStripMenuItem releaseNotesToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripMenuItem exportToolStripMenuItem;
        public WelrevexStyle.WelrevexGroupBox welrevexGroupBoxAudioMode;
        public Label labelAIMODE;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonSoundwire;
        private WelrevexStyle.WelrevexRadioButton welrevexRadioButtonPDM;
        private ToolStripMenuItem exportRevisionHistoryFileToolStripMenuItem;
        private ToolStripMenuItem toolsDevToolStripMenuItem;
        private ToolStripMenuItem convertBFTableToRegMapFileToolStripMenuItem;
        private ToolStripMenuItem communicationLogToolStripMenuItem;
        public WelrevexStyle.WelrevexButton buttonReadTemp;
        public TextBox textBoxTemp;
        private ToolStripMenuItem generateMaskInfoToolStripMenuItem;
        private ToolStripMenuItem generateBitFieldTableToolStripMenuItem;
        private ToolStripMenuItem audioInterface3AdvancedUsersToolStripMenuItem;
        public Label labelGroupAddressEnabled;
        private ToolStripMenuItem boardTrackerToolStripMenuItem;
        private ToolStripMenuItem registerMapToolStripMenuItem;
        private ToolStripMenuItem eVKitHardwareToolStripMenuItem;
        private WelrevexStyle.WelrevexTabControl welrevexTabControlMain;
        private TabPage tabPageBlockDiagram;
        public SplitContainer splitContainerDiagramTab;
        private TabPage tabPageLog;
        private RichTextBox richTextBoxLog;
        private Panel panel2;
        private TextBox textBoxRegAddr;
        private WelrevexStyle.WelrevexButton welrevexButtonClearCommLog;
        private WelrevexStyle.WelrevexButton welrevexButtonRead;
        private ToolStripMenuItem audioInterface4AdvancedUsersToolStripMenuItem;

        public EVKitGUI()
        {
            InitializeComponent();
            RegisterEvents();
            SetupSplashScreen();
            SetupLoadForm();
            HideBlockDiagramTab();
        }

        private void RegisterEvents()
        {
            groupWriteModeForm.GroupModeStatusChanged += groupWriteForm_GroupModeStatusChanged;
            logger.LogUpdated += (o, e) =>
            {
                richTextBoxLog.AppendText(logger.Log);
                richTextBoxLog.ScrollToCaret();
            };
            commManager.BoardsChanged += commManager_BoardsChanged;
        }

        #region Comm Map Setup
        /// <summary>
        /// 7MSB's of the I2C address.
        /// Set to GC_ADDR_SHFT_7B + R/W bit to address all devices on I2C bus - set to 254 by default
        /// Don't care for SoundWire.
        /// </summary>
        public byte GroupCommAddress = 0xFE; 
        /// <summary>
        /// Valid I2C addresses of the DUT.
        /// </summary>
        public byte[] ValidDUTAddresses = new byte[] { };

        private bool _supportsI2C = true;
        /// <summary>
        /// Comm Protocols this EVKit GUI is setup for.
        /// </summary>
        public bool SupportsI2C
        {
            get { return _supportsI2C; }
            // Setting this re-runs InitializeCommManager, which subscribes ActiveMCLKChanged again
            // each time, so repeated assignments add duplicate handlers.
            set
            {
                _supportsI2C = value;
                InitializeCommManager();
                // Must follow the assignment to _supportsI2C, because the ActiveCommProtocol
                // setter throws unless SupportsI2C is already true.
                if (value) { ActiveCommProtocol = Protocol.I2C; }
            }
        }

        public bool SupportsSoundWire
        {
            get { return _supportsSoundWire; }
            set {
                // Stored first so the ActiveCommProtocol check below sees SoundWire as supported.
                _supportsSoundWire = value;
                // Dictionary.Add throws if the key already exists, so this property can only be
                // set once per instance; the entries are added even when value is false.
                _RegMaps.Add(RegisterSpace.AUDINT, commManager.ActiveAUDINTRegMap);
                _RegMaps.Add(RegisterSpace.SWMaster, commManager.ActiveSWMasterRegMap); 
                if (value) { ActiveCommProtocol = Protocol.SoundWire; }
            }
        }

        private Protocol _activeProtocol;
        /// <summary>
        /// Set the active comm protocol for communication with the DUT.
        /// </summary>
        public Protocol ActiveCommProtocol
        {
            get { return _activeProtocol; }
            set
            {
                // Only I2C and SoundWire are checked; any other Protocol value passes straight
                // through to the comm manager.
                switch (value)
                {
                    case Protocol.I2C:
                        if (!SupportsI2C)
                        { throw new InvalidDataException("This EVKit GUI does not support I2C."); }
                        break;
                    case Protocol.SoundWire:
                        if (!SupportsSoundWire)
                        { throw new InvalidDataException("This EVKit GUI does not support SoundWire."); }
                        break;
                }
                
                _activeProtocol = value;
                // Keeps the current interface type and serial number and only swaps the protocol,
                // so the same board stays selected.
                commManager.SelectActiveInterface(commManager.ActiveInterfaceType, commManager.ActiveInterfaceSerialNumber, _activeProtocol);
            }
        }
        #endregion


        #region DUT Version Information
        /// <summary>
        /// Register that holds the Revision ID of the part.
        /// </summary>
        public int RevIDAddress = -1;

        /// <summary>
        /// Registers that hold the ID of the part.
        /// </summary>
        public int[] DevIDAddresses = new int[] { };

        public enum RevIDMismatchAction { Allow = 0, Ask = 1, Block = 2};
        /// <summary>
        /// What action should be taken when the DUT's REVID is different than the GUI's REVID
        /// </summary>
        public RevIDMismatchAction RevIDMismatchOnConfigLoad = RevIDMismatchAction.
            Allow;
        #endregion


        #region Reset/Enable Methods
        /// <summary>
        /// The name of the "EN" bit field. Must point to a valid bit field in the DUT PDP file.
        /// If not set, then the "SWRSTn/ENn" row will be hidden.
        /// </summary>
        public string ENBitName
        {
            get {
                return GlobalEnableName;
            }
            set
            {
                buttonSWEN0.Enabled = true;
                buttonSWEN1.Enabled = true;
                GlobalEnableName = value;
            }
        }

        public static string _GlobalEnableName;
        public static string GlobalEnableName {
            get { return _GlobalEnableName; }
            set { 
                // Any assignment, including null, marks the enable bit field as present, which
                // makes UpdateGUIENState look it up by name.
                hasEnableBitField = true;
                _GlobalEnableName = value; 
                // Adds a write condition on every DUT register requiring the enable field to be 0
                // before a write; skipped when no DUT map has been loaded yet. AddPDPXMLFile later
                // removes conditions on this field for the DUT space.
                DUTRegMap?.WriteRegisterConditions.Add(
                    new List<CommAccessCondition>() { new CommAccessCondition(_GlobalEnableName, 0, 1) },
                    DUTRegMap.Registers.Keys);
            }
        }

        private bool hasResetBitField = false;
        private string _rstBitName;
        private int RSTAddress = -1;
        /// <summary>
        /// Name of the reset bit field in the DUT.
        /// If not set, then the "Reset" button will be hidden.
        /// </summary>
        public string RSTBitName { 
            get {
                // Reading before the setter has run throws rather than returning null.
                if (hasResetBitField)
                { return _rstBitName; }
                else { throw new MemberAccessException("The Reset Bit has not been initialized."); }
            }
            // Requires DUTRegMap to be loaded first; the lookup result is cast without a check, so
            // an unknown name fails here.
            set {
                hasResetBitField = true;
                welrevexButtonReset.Visible = true;
                resetToolStripMenuItem.Visible = true;
                _rstBitName = value;

                IBitField reset;
                DUTRegMap.BitFields.TryGetValue(_rstBitName, out reset);
                // Caches the register address of the reset field so the reset register can be
                // addressed without a name lookup.
                RSTAddress = ((BitField)reset).RegisterAddress;
            } 
        }
        #endregion


        #region Testmode PDP Files
        /// <summary>
        /// Register holding the "User Test Mode" code. Set to -1 if not used.
        /// </summary>
        public int TestModeRegister;

        /// <summary>
        /// Value(s) that needs to be written to TestModeRegister to enter test mode.
        /// 
        /// Code is written in "address,data" format where address is the I2C address of the register.
        /// As a result, the length of the TestModeCode register must always be even.
        /// </summary>
        public int[] TestModeCode = new int[] { 84, 77 };
        /// <summary>
        /// Holds the list of registers that are only visible in Test Mode. 
        /// Visibility applies to Register Tables and Bit Field Tables.
        /// </summary>
        public List<int> TestRegisters = new List<int>();

        private readonly List<TabPage> testModeTabPages = new List<TabPage>();
        /// <summary>
        /// Holds the list of registers that are OTP Remapped registers.
        /// </summary>
        public List<int> OTPRemapRegisters;
        /// <summary>
        /// Holds the list of registers that are OTP registers.
        /// </summary>
        public List<int> OTPRegisters = new List<int>();

        internal static bool GUITestMode { get; private set; }

        /// <summary>
        /// Custom sequence that finishes the Enter Test Mode sequence on a DUT.
        /// 
        /// Useful for setting up the specifics of  how the system works in Enter Test Mode.
        /// 
        /// NOTE: Should only be used in specific situations. All TestMode registers 
        /// can also be handled via the XML test file.
        /// </summary>
        public event CustomTestModeSequenceHandler CustomEnterTestModeSequence;
        /// <summary>
        /// Custom sequence that finishes the Exit Test Mode sequence on a DUT.
        /// 
        /// Useful for setting up the specifics of  how the system works in Exit Test Mode.
        /// 
        /// NOTE: Should only be used in specific situations. All TestMode registers 
        /// can also be handled via the XML test file.
        /// </summary>
        public event CustomTestModeSequenceHandler CustomExitTestModeSequence;
       
        public event CheckDeviceTestModeActiveHandler CheckDeviceTestModeActive;
        public event OTPRemapWriteSequenceHandler OTPRemapWrite;
        public event OTPRemapReadSequenceHandler OTPRemapRead;
        #endregion


        #region Other Properties

        /// <summary>
        /// When true, displayed register/bitfield names will use the customer-facing names instead of the internal names.
        /// The default value is true.
        /// </summary>
        public bool UseCustomerFacingNames = true;

        /// <summary>
        /// Gets and Sets the Supply Limit values for the DUT's supply voltages for the AI3 internal closed loop protection.
        /// </summary>
        public AUDINT003Comms.SupplyLimits AI3SupplyLimits { get; set; } = new AUDINT003Comms.SupplyLimits();
        /// <summary>
        /// Gets and Sets the Supply Limit values for the DUT's supply voltages for the AI4 internal closed loop protection.
        /// </summary>
        public AUDINT4Comms.SupplyLimits AI4SupplyLimits { get; set; } = new AUDINT4Comms.SupplyLimits();

        /// <summary>
        /// Holds the list of register spaces and their register maps for the EVKITGUI.
        /// </summary>
        public static IReadOnlyDictionary<RegisterSpace, RegMap> RegMaps => _RegMaps;

        /// <summary>
        /// Accesses the RegMap for the DUT. Returns null if no DUT RegMap exists.
        /// </summary>
        public static RegMap DUTRegMap {
            // Returns null instead of throwing when no DUT map has been added, so callers can test
            // for a DUT map before use.
            get { if (RegMaps.ContainsKey(RegisterSpace.DUT)) { return RegMaps[RegisterSpace.DUT]; } return null;}
            // Indexer assignment adds or replaces the DUT entry.
            private set { _RegMaps[RegisterSpace.DUT] = value; }
        }

        private bool groupAddressModeEnabled
        {
            get { return _groupAddressMode; }
            set
            {
                _groupAddressMode = value;
                // Enabling group address mode relabels the menu item and enables it; disabling
                // only restores the label and leaves Enabled as it was.
                if (value)
                {
                    groupWriteModeToolStripMenuItem.Text = "Activate Group Write Address";
                    groupWriteModeToolStripMenuItem.Enabled = true;
                }
                else
                {
                    groupWriteModeToolStripMenuItem.Text = "Group Write Mode";
                }
            }
        }
        #endregion
        

        #region Forms Setup
        /// <summary>
        /// Hides the block diagram. Do not call outside of constructor.
        /// </summary>
        private void HideBlockDiagramTab()
        {
            // The tab is removed at construction and added back through MakeTabPageVisible only
            // once SetupBlockDiagram is called.
            welrevexTabControlMain.Controls.Remove(this.tabPageBlockDiagram);
        }

        private readonly SplashScreenForm splashScreen = new SplashScreenForm(); 
        private readonly GroupWriteModeForm groupWriteModeForm = new GroupWriteModeForm();
        private readonly LoadConfigForm loadForm = new LoadConfigForm();
        private readonly List<RegisterMapForm> registerMapForms = new List<RegisterMapForm>();

        #endregion


        #region Family Usage Methods
        /// <summary>
        /// Method to handle the Individual GUI loading a DUT PDP file the same way the EVKit GUI would.
        ///
        /// The event associated with this delegate should return the content of the DUT PDP file.
        /// </summary>
        public delegate List<string> DUTPDPFileNeededDelegate(byte activeRevID);

        /// <summary>
        /// Event associated with this delegate should return the content of the DUT PDP file.
        /// </summary>
        public event DUTPDPFileNeededDelegate DUTPDPFileNeeded;

        private List<string> RaiseDUTPDPFileNeeded(byte activeRevID)
        {
            // A handler is mandatory; redrawing the DUT map cannot proceed without the PDP
            // contents for the displayed REVID.
            if (DUTPDPFileNeeded == null)
            { throw new InvalidOperationException("DUTPDPFileNeeded event must have a handler."); }

            return DUTPDPFileNeeded(activeRevID);
        }

        public delegate bool RevIDValidationDelegate(byte activeRevID, byte revIDForCompare);
        /// <summary>
        /// This event is called when the GUI reads a REVID that is different than the original config's REVID. 
        /// The event associated with this delegate should return a bool that tells the GUI to accept this config (true) or reject it (false). 
        /// If this event is not subscribed to, the GUI will default to the selection in <see cref="RevIDMismatchOnConfigLoad"/>
        /// </summary>
        public event RevIDValidationDelegate RequestRevIDIsValid;

        private bool RaiseRequestRevIDIsValid(byte activeRevID, byte revIDForCompare)
        {
            // Allow accepts any mismatch; Block accepts only equal REVIDs; Ask defers to
            // RequestRevIDIsValid and behaves like Block when nobody subscribes.
            switch (RevIDMismatchOnConfigLoad)
            {
                case RevIDMismatchAction.Allow:
                    return true;
                case RevIDMismatchAction.Ask:
                    if (RequestRevIDIsValid == null)
                    { return (activeRevID == revIDForCompare); }
                    else
                    { return RequestRevIDIsValid(activeRevID, revIDForCompare); }
                case RevIDMismatchAction.Block:
                    return (activeRevID == revIDForCompare);
                default:
                    // Only reached for a value cast into the enum outside 0..2.
                    throw new InvalidOperationException("Unexpected value of RevIDMismatch enum.");
            }
        }
        #endregion
        
        
        #region Event Processors
        /// <summary>
        /// Runs before every message is handled: once out of demo mode, losing the last connected
        /// interface triggers DUT_Disconnect, so an unplugged board is noticed on the next window
        /// message without a separate poll.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!this.demoMode && commManager.ConnectedInterfaces.Count() == 0)
            { DUT_Disconnect(); }
            base.WndProc(ref m);
        }
        #endregion


        #region GUI Methods

        private string exeVer;

        /// <summary>
        /// Use in constructor to finish the setup of the splashScreen.
        /// </summary>
        private void SetupSplashScreen()
        {
            // Uses the entry assembly so the name and version shown are those of the hosting EVKit
            // application, not this library; without an AssemblyDescription the name stays empty.
            Assembly srcAssembly = Assembly.GetEntryAssembly();
            var assemblyAttributes = srcAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            AssemblyDescriptionAttribute assemblyDescription = assemblyAttributes.OfType<AssemblyDescriptionAttribute>().FirstOrDefault();

            splashScreen.labelAppName.Text = assemblyDescription?.Description;

            RichTextBox temp = splashScreen.welrevexSplashScreen.nonWelrevexCopyrightLbl;
            temp.Text = "© EPPlus, subject to the LGPL License.";

            // The selection offsets are tied to the literal text set just above; changing that
            // text means changing these numbers.
            temp.Select(25, 12);
            temp.SelectionColor = Color.Blue;
            temp.SelectionFont = new Font(temp.Font, FontStyle.Underline);
            temp.Cursor = Cursors.Hand;
            temp.Click += new EventHandler(NonWelrevex_Click);

            splashScreen.welrevexSplashScreen.NonWelrevexCopyrightString = "";

            splashScreen.welrevexSplashScreen.Checked = Settings.Default.DisableSplash;
            splashScreen.welrevexSplashScreen.DisableSplashScreenClicked += toggleSplashScreenHide;
            splashScreen.welrevexSplashScreen.CopyrightString = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute), false)).Copyright;
            // A ClickOnce deployment reports its deployment version; a locally run build falls
            // back to the file version of the entry executable.
            if (NetworkDeployedVersion() != null)
            {
                exeVer = NetworkDeployedVersion();
                splashScreen.welrevexSplashScreen.VersionString = Application.ProductName + " Evaluation Software, Version " + exeVer;
            }
            else
            {
                Assembly assembly = srcAssembly;
                exeVer = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
                splashScreen.welrevexSplashScreen.VersionString = Application.ProductName + " Evaluation Software, Version " + exeVer;
            }
        }

        private void NonWelrevex_Click(object sender, EventArgs e)
        {
            OpenWebLink("https://www.gnu.org/licenses/gpl-3.0.txt");
            OpenWebLink("https://www.gnu.org/licenses/lgpl-3.0.txt");
        }

        private void toggleSplashScreenHide(object sender, EventArgs e)
        {
            var ch = (WelrevexStyle.WelrevexCheckBox)sender;
            Settings.Default.DisableSplash = ch.Checked;
            // Persisted right away so the splash preference survives a crash or forced exit.
            Settings.Default.Save();
        }

        void SetupLoadForm()
        {
            // Lists embedded resources whose name ends in "." plus the product name without "MAX";
            // segments 2 and 3 of the dotted name become the entry, so a resource such as
            // A.B.C.D.X yields "C.D". Names with fewer than four segments throw.
            foreach (var value in Assembly.GetEntryAssembly().GetManifestResourceNames().Where(x => x.EndsWith("." + Application.ProductName.ToString().Replace("MAX",""))))
            {
                var temp = value.Split('.')[2];
                var temp2 = value.Split('.')[3];
                loadForm.welrevexComboBoxConfigFiles.Items.Add(temp + "." + temp2);
            }

            // With no embedded configs the preload controls are disabled so the user cannot pick
            // from an empty list.
            if (loadForm.welrevexComboBoxConfigFiles.Items.Count < 1)
            {
                loadForm.welrevexComboBoxConfigFiles.Enabled = false;
                loadForm.welrevexButtonPreLoad.Enabled = false;
            }
            else
            {
                loadForm.welrevexComboBoxConfigFiles.Enabled = true;
                loadForm.welrevexButtonPreLoad.Enabled = true; ;
            }
        }
        #endregion


        #region Comm Manager, Comms, and Comms Setup.

        /// <summary>
        /// Use in constructor to finish the setup of the Comm Manager.
        /// </summary>
        private void InitializeCommManager()
        {
            commManager.ActiveMCLKChanged += CommManager_ActiveMCLKChanged;
            if (commManager.ConnectedInterfaces.Count() > 0)
            {
                // Starts from type None so any real interface replaces it; the highest
                // CommInterfaceType value wins.
                CommInterfaceInfo tempInfo = new CommInterfaceInfo(CommInterfaceType.None, "");
                foreach (CommInterfaceInfo ci in commManager.ConnectedInterfaces)
                {
                    // When I2C is not supported, USB I2C interfaces are skipped.
                    if (SupportsI2C || ci.Type != CommInterfaceType.USBI2C)
                    {
                        if (tempInfo.Type < ci.Type)
                        {
                            tempInfo = ci;
                        }
                    }
                }
                // None is left when every connected interface was skipped.
                if (tempInfo.Type != CommInterfaceType.None)
                {
                    commManager.SelectActiveInterface(tempInfo.Type, tempInfo.SerialNumber, commManager.ActiveProtocol);
                }
            }
        }
        #endregion


        #region Public Interface

        /// <summary>
        /// Sets the title of the GUI displayed in the top left hand corner of the GUI.
        /// </summary>
        /// <param name="title">
        /// Name of EVKIT
        /// Description of Part
        ///     e.g. "MAX98390 EV Kit Software"</param>
        public void SetGUITitleText(string title, string description)
        {
            // Shown as "description - title".
            this.Text = description + " - " + title;
        }
        /// <summary>
        /// Adds a PDP XML File to the RegMaps Dictionary in the specified register space.
        /// 
        /// Builds/Appends a user defined PDP XML file to the list of PDP files in the specified register space's RegMap.
        /// </summary>
        /// <param name="fileContents">
        /// The contents of the PDP XML file.
        /// To get the path to your XML file, use "Path.Combine(Application.StartupPath, "PDPFileNameHere");"
        ///
        /// The value of this parameter should always have the same file name.
        /// That way, when calling ReplacePDPXMLFile it will always have the correct file path, even when behind the scenes you are sending a different 
        /// file with the same name (that is for a different rev ID).
        /// </param>
        /// <param name="registerSpace">The register space that this file will be in.</param>
        /// <param name="resources">RegisterMapResources object that holds the resources from the PDP file.
        /// Not needed after this function, so does not need to be stored anywhere.
        /// </param>
        /// <param name="testRegisters">List of test register (ints) for this PDP file.
        /// Should usually be set to just this.TestRegisters.
        /// Not needed after this function, so does not need to be stored anywhere.
        /// </param>
        public void AddPDPXMLFile(string fileContents, RegisterSpace registerSpace, RegMapResources resources = null, List<int> testRegisters = null)
        {
            // The first file for a register space creates its RegMap with the given resources and
            // test registers; later files are appended and those two arguments are ignored.
            if (!RegMaps.ContainsKey(registerSpace))
            {
                _RegMaps.Add(registerSpace, new RegMap(fileContents, UseCustomerFacingNames, resources, testRegisters));
            }
            else
            {
                RegMaps[registerSpace].AddPDPXMLFile(fileContents, UseCustomerFacingNames);
            }

            if (registerSpace == RegisterSpace.DUT)
            {
                // Copied to a list first because the loop removes from the same collection.
                foreach (CommAccessConditions conditon in DUTRegMap.WriteRegisterConditions.Where(x => x.BitFieldConditions.Any(y => y.BitFieldName == GlobalEnableName)).ToList())
                {
                    DUTRegMap.WriteRegisterConditions.Remove(conditon);
                }
            }
        }

        /// <summary>
        /// Sets up the Block Diagram User Control. This User Control shows a graphical
        /// representation of the DUT (or DUT family)'s architecture.
        /// </summary>
        /// <param name="blockDiagramForm">The BlockDiagramForm that will be built.</param>
        public void SetupBlockDiagram(BlockDiagramForm blockDiagramForm)
        {
            if (blockDiagramForm == null)
            {
                // Thrown before any state changes, so a null argument leaves the GUI untouched.
                throw new ArgumentNullException("Parameter, blockDiagramForm, cannot be null.");
            }

            this.blockDiagramForm = blockDiagramForm;

            this.blockDiagramForm.BitFieldChanged += BlockDiagramForm_BitFieldChanged;
            this.blockDiagramForm.RequestBitFieldRead += BlockDiagramForm_RequestBitFieldRead;
            this.blockDiagramForm.I2CGroupAddressEnableChanged += BlockDiagramForm_I2CGroupAddressEnableChanged;
            this.blockDiagramForm.MCLKChanged += BlockDiagramForm_MCLKChanged;

            // Embedded as a borderless child control; TopLevel must be false before a Form can be
            // added to another control's Controls.
            blockDiagramForm.TopLevel = false;
            blockDiagramForm.Visible = true;
            blockDiagramForm.WindowState = FormWindowState.Normal;
            blockDiagramForm.FormBorderStyle = FormBorderStyle.None;
            splitContainerDiagramTab.Panel1.Controls.Add(blockDiagramForm);
            // Tag records the intended tab index, read when the tab is shown again.
            tabPageBlockDiagram.Tag = welrevexTabControlMain.TabCount - 1;

            MakeTabPageVisible(tabPageBlockDiagram);
            SizeFrontPage();
        }

        /// <summary>
        /// Sets up the Status User Control. This User Control shows the status of the DUT by displaying
        /// the values of bitfields that are auto updated and provide general information, such as status of temperature and/or PLL lock status.
        /// </summary>
        /// <param name="interruptsForm"></param>
        public void SetupInterruptStatus(StatusForm interruptsForm)
        {
            interruptStatusForm = interruptsForm;

            interruptsForm.BitFieldChanged += InterruptsForm_BitFieldChanged;
            interruptsForm.BitFieldsChanged += InterruptsForm_BitFieldsChanged;
            interruptsForm.RequestBitFieldRead += InterruptsForm_RequestBitFieldRead;
            interruptsForm.RequestBitFieldsRead += InterruptsForm_RequestBitFieldsRead;

            interruptsForm.TopLevel = false;
            interruptsForm.Visible = true;
            interruptsForm.WindowState = FormWindowState.Normal;
            interruptsForm.FormBorderStyle = FormBorderStyle.None;
            splitContainerDiagramTab.Panel2.Controls.Add(interruptsForm);

            // Resizing waits until both the diagram and the status form exist; SizeFrontPage
            // returns early otherwise.
            SizeFrontPage();
        }

        /// <summary>
        /// Adds a Register Map tab to the GUI.
        /// </summary>
        /// <param name="name">The displayed name for the Register Map's tab.</param>
        /// <param name="registerSpace">The register space to be represented by this tab.</param>
        /// <param name="showInTestModeOnly">True for registers that are only visible in Test Mode</param>
        public void AddRegisterMapTab(string name, RegisterSpace registerSpace, bool showInTestModeOnly, List<int> addressRange = null)
        {
            var regTab = new TabPage(name);

            regTab.Location = new System.Drawing.Point(4, 25);
            regTab.Padding = new System.Windows.Forms.Padding(3);
            regTab.UseVisualStyleBackColor = true;

            // The register space's PDP file must be added first; the TabPage created above is
            // simply dropped on failure.
            if (!RegMaps.ContainsKey(registerSpace))
            { throw new ArgumentException(string.Format("No PDP XML file has been added for register space :{0}.", registerSpace)); }

            var regMap = new RegisterMapForm(registerSpace, addressRange);

            // Keeps the embedded form filling the tab, since a non-top-level form does not stretch
            // on its own.
            regTab.SizeChanged += (sender, e) => {
                var tabSender = (TabPage)sender;
                regMap.Width = tabSender.ClientSize.Width;
                regMap.Height = tabSender.ClientSize.Height;
            };

      
            regMap.TopLevel = false;
            regMap.Visible = true;
            regMap.WindowState = FormWindowState.Normal;
            regMap.FormBorderStyle = FormBorderStyle.None;
            regMap.RegisterChanged += RegMap_RegisterChanged;

            registerMapForms.Add(regMap);
            regTab.Controls.Add(regMap);
            // Counts hidden test-mode tabs too, so each tab's index stays stable whether or not
            // test mode is showing them.
            regTab.Tag = welrevexTabControlMain.TabCount + testModeTabPages.Count - 1;

            if (showInTestModeOnly)
            {
                testModeTabPages.Add(regTab);

                // Test-only tabs added while already in test mode appear at once; otherwise they
                // wait for test mode to be entered.
                if (GUITestMode)
                {
                    MakeTabPageVisible(regTab);
                }
            }
            else
            {
                MakeTabPageVisible(regTab);
            }
        }
        #endregion

        private void SizeFrontPage()
        {
            if (blockDiagramForm == null
                || interruptStatusForm == null)
            { return; }

            // Width is both panels plus the splitter plus 50 px margin; e.g. 600 + 4 + 300 + 50 =
            // 954.
            Width = blockDiagramForm.Width + splitContainerDiagramTab.SplitterWidth + interruptStatusForm.Width + 50;
            splitContainerDiagramTab.SplitterDistance = blockDiagramForm.Width;

            // Height follows the taller of the two panels, plus menu, status strip, splitter, tab
            // header, 10 px around the panel and 110 px fixed margin.
            if (blockDiagramForm.Height > interruptStatusForm.Height)
            { Height = menuStrip1.Height + welrevexStatusStrip1.Height + splitContainerMain.SplitterWidth + 60 + welrevexTabControlMain.ItemSize.Height + (blockDiagramForm.Height+ 10) + 50; }
            else
            { Height = menuStrip1.Height + welrevexStatusStrip1.Height + splitContainerMain.SplitterWidth + 60 + welrevexTabControlMain.ItemSize.Height + (interruptStatusForm.Height + 10) + 50; }

            // Pumps pending messages so the new size is laid out before the caller continues.
            Application.DoEvents();
        }

        #region Miscellaneous
        /// <summary>
        /// Gets a location offset down and to the right of the form's upper left corner.
        /// </summary>
        /// <returns>The location for the upper left corner of the screen.</returns>
        private System.Drawing.Point GetGUICoordinates()
        {
            return new System.Drawing.Point(this.Location.X + 100, this.Location.Y + 100);
        }

        private void UpdateGUIENState()
        {
            if (hasEnableBitField)
            {
                // Throws KeyNotFoundException if ENBitName names no DUT bit field; only a value of
                // exactly 1 counts as enabled.
                if (DUTRegMap.BitFields[ENBitName].Value == 1)
                {
                    pictureEN.Image = Resources.GreenStatus_15px;
                    // New Font objects are made on every update; the bold button marks the current
                    // enable state.
                    buttonSWEN0.Font = new Font(buttonSWEN0.Font, FontStyle.Regular);
                    buttonSWEN0.BackColor = System.Drawing.Color.White;
                    buttonSWEN1.Font = new Font(buttonSWEN1.Font, FontStyle.Bold);
                    buttonSWEN1.BackColor = System.Drawing.Color.FromArgb(216, 243, 241);
                }
                else
                {
                    pictureEN.Image = Resources.GreyStatus_15px;
                    buttonSWEN0.Font = new Font(buttonSWEN0.Font, FontStyle.Bold);
                    buttonSWEN0.BackColor = System.Drawing.Color.FromArgb(216, 243, 241);
                    buttonSWEN1.Font = new Font(buttonSWEN1.Font, FontStyle.Regular);
                    buttonSWEN1.BackColor = System.Drawing.Color.White;
                }
            }
        }

        private void RedrawRegMap(RegisterSpace registerSpace)
        {
            // Spaces never added are ignored rather than reported.
            if(!_RegMaps.ContainsKey(registerSpace))
            { return; }
            
            switch (registerSpace)
            {
                case RegisterSpace.DUT:
                    {
                        // The handler's first file replaces the DUT map contents and the rest are
                        // appended, so the list must hold at least one entry.
                        List<string> PDPFiles = RaiseDUTPDPFileNeeded(displayedREVID);
                        RegMaps[RegisterSpace.DUT].ReplacePDPXMLFile(PDPFiles[0], UseCustomerFacingNames);
                        foreach (string fString in PDPFiles.Skip(1))
                        { RegMaps[RegisterSpace.DUT].AddPDPXMLFile(fString, UseCustomerFacingNames); }
                        break;
                    }
                case RegisterSpace.AUDINT:
                    // Controller and SoundWire master maps come from the comm manager; with none
                    // available the redraw stops and the old map stays.
                    if (commManager.ActiveAUDINTRegMap != null)
                    { _RegMaps[RegisterSpace.AUDINT] = commManager.ActiveAUDINTRegMap; }
                    else
                    { return; }
                    break;
                case RegisterSpace.SWMaster:
                    if (commManager.ActiveSWMasterRegMap != null)
                    { _RegMaps[RegisterSpace.SWMaster] = commManager.ActiveSWMasterRegMap; }
                    else
                    { return; }
                    break;
                default:
                    throw new InvalidOperationException(string.Format("{0} not handled.", registerSpace));
            }

            // Pushes the map's address width to the comm manager so register accesses use the
            // right width for this space.
            commManager.RegMapAddressWidth[registerSpace] = RegMaps[registerSpace].RegisterAddressWidth;

            // Every open form for this space is redrawn, since one space can have several tabs.
            registerMapForms.Where(x => x.RegisterSpace == registerSpace).ToList().ForEach(y => y.RedrawRegMap());
        }
        #endregion Miscellaneous
    }
}
