/*
 * Starts the program once and checks the main window it builds. The check covers the four tabs and
 * the title, the diagram's type, and an interrupt panel with one _CLR control per IRQ bit field of
 * the DUT map. It also checks the three register maps, each with one known field.
 */
using System.Linq;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void MainBuildsTheWindowWithItsTabsDiagramAndPanel()
    {
        ProgramWindow.Run(gui =>
        {
            var tabs = gui.Field<TabControl>("welrevexTabControlMain").TabPages.Cast<TabPage>().Select(x => x.Text).ToList();
            Assert.Equal(new[] { "Block Diagram", "Control Registers", "SoundWire Registers", "Communication Log" }, tabs);
            Assert.Equal("MAX98363 SoundWire Class D Speaker Amplifier - MAX98363 EV Kit Software", gui.Text);
            Assert.IsType<MAX98363.BlockDiagramHZ30>(gui.Field<BlockDiagramForm>("blockDiagramForm"));
            var panel = gui.Field<StatusForm>("interruptStatusForm");
            // Both sides are sorted, so control order doesn't matter, and panel controls whose
            // names don't end in _CLR are ignored.
            Assert.Equal(EVKitGUI.DUTRegMap.IRQBitFields.Keys.Select(x => x + "_CLR").OrderBy(x => x), panel.All().Select(x => x.Name).Where(x => x.EndsWith("_CLR")).OrderBy(x => x));
            // Exactly three register spaces, compared in enum order.
            Assert.Equal(new[] { RegisterSpace.DUT, RegisterSpace.AUDINT, RegisterSpace.SWMaster }, EVKitGUI.RegMaps.Keys.OrderBy(x => x).ToArray());
            Assert.True(EVKitGUI.RegMaps[RegisterSpace.DUT].BitFields.ContainsKey("Enable_Channel_1_Bank0"));
            Assert.True(EVKitGUI.RegMaps[RegisterSpace.SWMaster].BitFields.ContainsKey("DP2_SAMPINT_B0"));
            Assert.True(EVKitGUI.RegMaps[RegisterSpace.AUDINT].BitFields.ContainsKey("SW_EN"));
        });
    }
}
