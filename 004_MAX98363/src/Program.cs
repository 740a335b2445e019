using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MAX98363.Properties;
using EVKitGUILibrary;
using CommManager;
using System.ComponentModel;
using System.Globalization;
using RegisterMapTypes;

namespace MAX98363
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            EVKitGUI gui = new EVKitGUI();
            // The revision ID and the test mode register share the address 0x21FF.
            gui.RevIDAddress = 0x21FF;
            gui.DevIDAddresses = new int[] { 0x21FE, 0x21FD };
            gui.TestModeRegister = 0x21FF;
	        gui.SupportsI2C = false;
	        gui.SupportsSoundWire = true;
            gui.ENBitName = "Enable_Channel_1_Bank0";
            gui.ValidDUTAddresses = new byte[]
            {
                0x00, // DUT1, Serial
                0x01, // DUT2, Serial
                0x02, // DUT3, Serial
                0x03, // DUT4, Serial
                0x04, // DUT5, Serial
                0x05, // DUT6, Serial
                0x06, // DUT7, Serial
                0x07, // DUT8, Serial
                0x08, // DUT9, Serial
                0x09, // DUT10, Serial
                0x0A, // DUT11, Serial
                0x0B, // DUT12, Serial
            };
            // The OTP block is 12 consecutive registers, 0x21A0 through 0x21AB.
            gui.OTPRegisters = Enumerable.Range(0x21A0, 12).ToList();
            gui.UseCustomerFacingNames = false;

            RegisterMapTypes.RegMapResources reg_xml_info = new RegisterMapTypes.RegMapResources
            {
                rsExclusions = Exclusions.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true),
                rsRename = Rename.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true),
                rsRestrictions = Restrictions.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true),
                rsIRQBFs = IRQBitFields.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true)
            };

            // 32 registers from 0x40 cover 0x40 through 0x5F, so none of them are written back
            // during a batch write.
            reg_xml_info.RegistersToSkipInBatchWrite.AddRange(Enumerable.Range(0x40, 32));
            // 0x60 sits just past that range, so it has to be added on its own; the same holds for
            // 0x105.
            reg_xml_info.RegistersToSkipInBatchWrite.Add(0x60);  // - makes Interrupt_State readoneconv doesn't function
            reg_xml_info.RegistersToSkipInBatchWrite.Add(0x105);	// - Makes Prot_Alarm_State readonce doesnt function

            // This runs after the range was added, because 0x4D lies inside 0x40 to 0x5F and has
            // to be taken back out of it.
            reg_xml_info.RegistersToSkipInBatchWrite.Remove(0x4D); // Enable logging for Monitor_Enable

            // 237 registers from 0x2110 cover 0x2110 through 0x21FC, so this range stops just
            // below the device ID bytes at 0x21FD and 0x21FE.
            var regsTestingRegs = Enumerable.Range(0x2110, 237).ToList();
            gui.AddPDPXMLFile(Resources.HZ30_ipxact_6_24_22, RegisterSpace.DUT, reg_xml_info, regsTestingRegs);

            gui.DUTPDPFileNeeded += Gui_DUTPDPFileNeeded;

            gui.SetupBlockDiagram(new BlockDiagramHZ30());

            // Interrupt Status Tab
            gui.SetupInterruptStatus(new InterruptRawStateFlagEnClrForm(EVKitGUI.RegMaps[RegisterSpace.DUT].IRQBitFields));

            // A list of registers to display in the Registers tab
            var displayedRegisters0 = Enumerable.Range(0x2000, 272).ToList();

            // The Control tab shows 0x2000 through 0x210F, plus the ID registers 0x21FD through
            // 0x21FF as three separate registers.
            displayedRegisters0.AddRange(Enumerable.Range(0x21FD, 3));

            // Set up the first Register Map tab

            gui.AddRegisterMapTab("Control Registers", RegisterSpace.DUT, false, displayedRegisters0);

            // 449 registers from 0x40 reach up to 0x200.
            var displayedRegisters1 = Enumerable.Range(0x40, 449).ToList();

            gui.AddRegisterMapTab("SoundWire Registers", RegisterSpace.DUT, false, displayedRegisters1);

            gui.AddRegisterMapTab("Test Registers", RegisterSpace.DUT, true, regsTestingRegs);

            // Set up the fourth Register Map tab
            gui.AddRegisterMapTab("AUDINT Registers", RegisterSpace.AUDINT, true);

            // Set up the fifth Register Map tab
            gui.AddRegisterMapTab("SW Master Registers", RegisterSpace.SWMaster, true);

            // Set the name of revison history text file
            gui.ReleaseNotesInternalFileName = "RevisionHistory_MAX98363.txt"; // Can only be accesible for internal release 

            gui.JiraWebLink = "https://tracker.example/browse/EVKSW-461";
            gui.RegmapWebLink = "https://regmap.example/docs//perspective.req?projectId=3459&docId=22432640";
            
            // Create the text that will be displayed in the upper left corner of the GUI
            Assembly MyAssembly = Assembly.GetExecutingAssembly();
            // Indexing with [0] throws if the assembly has no title or description attribute.
            var titleAttribute = MyAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute;
            var descriptionAttribute = MyAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0] as AssemblyDescriptionAttribute;
            gui.SetGUITitleText(titleAttribute.Title, descriptionAttribute.Description);
            
            // Start the GUI running
            Application.Run(gui);
        }

        /// <summary>
        /// Every revision ID gets back the same description file that was loaded at startup.
        /// </summary>
        private static List<string> Gui_DUTPDPFileNeeded(byte activeRevID)
        {
            return new List<string> { Resources.HZ30_ipxact_6_24_22 };
        }
    }
}
