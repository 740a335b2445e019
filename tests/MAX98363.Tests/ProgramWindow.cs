using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommManager;
using EVKitGUILibrary;
using RegisterMapTypes;

/// <summary>
/// Starts the program through Program.Main, on the default stand-in board, runs a test body on its
/// main window once the window has loaded (connected and read), and closes it again.
/// </summary>
internal static class ProgramWindow
{
    public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    private static Exception failure;

    public static void Run(Action<EVKitGUI> body)
    {
        OnceLoaded(body);
        typeof(MAX98363.AMPForm).Assembly.EntryPoint.Invoke(null, null);
        if (failure != null)
            throw new Exception(failure.Message, failure);
    }

    /// <summary>
    /// As Run, but the program runs as the entry assembly of a domain of its own, as mono runs
    /// MAX98363.exe: for the jobs that read its embedded files from the entry assembly.
    /// </summary>
    public static void RunAsEntryAssembly(Action<EVKitGUI> body)
    {
        AppDomain domain = AppDomain.CreateDomain("MAX98363", null, new AppDomainSetup { ApplicationBase = System.IO.Path.GetDirectoryName(typeof(ProgramWindow).Assembly.Location) });
        try
        {
            domain.SetData("body", body);
            domain.DoCallBack(() => OnceLoaded((Action<EVKitGUI>)AppDomain.CurrentDomain.GetData("body")));
            domain.ExecuteAssembly(typeof(MAX98363.AMPForm).Assembly.Location);
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("failure", failure?.ToString()));
            if (domain.GetData("failure") is string message)
                throw new Exception(message);
        }
        finally { AppDomain.Unload(domain); }
    }

    /// <summary>Runs the body on the main window once it has loaded, then closes it.</summary>
    private static void OnceLoaded(Action<EVKitGUI> body)
    {
        // EVKitGUI keeps its register maps in a static dictionary, which Main fills afresh.
        ((Dictionary<RegisterSpace, RegMap>)typeof(EVKitGUI).GetField("_RegMaps", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        var settings = typeof(EVKitGUI).Assembly.GetType("EVKitGUILibrary.Properties.Settings");
        settings.GetProperty("DisableSplash").SetValue(settings.GetProperty("Default").GetValue(null), true);

        failure = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var gui = Application.OpenForms.OfType<EVKitGUI>().FirstOrDefault();
            // Not from a DoEvents inside the window's own handlers (its Load connects and reads all).
            if (gui == null || !gui.Visible || new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.Name == "DoEvents"))
                return;
            timer.Dispose();
            try { body(gui); }
            catch (Exception ex) { failure = ex; }
            finally { gui.Close(); }
        };
        timer.Start();
    }

    public static void Click(this EVKitGUI gui, string handler) =>
        typeof(EVKitGUI).GetMethod(handler, Private).Invoke(gui, new object[] { gui, EventArgs.Empty });

    public static T Field<T>(this EVKitGUI gui, string name) => (T)typeof(EVKitGUI).GetField(name, Private).GetValue(gui);

    public static IEnumerable<Control> All(this Control control) =>
        control.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(x.All()));

    public static AUDINT4Comms.AI4COM Board(this EVKitGUI gui) => gui.Field<global::CommManager.CommManager>("commManager").AUDINT4;

    /// <summary>The stand-in board's DUT register at a device, 0x00 unless given.</summary>
    public static byte Dut(this EVKitGUI gui, int address, byte device = 0x00)
    {
        byte[] b = new byte[1];
        gui.Board().DutSWReadRegisters(device, (ushort)address, 1, ref b);
        return b[0];
    }

    /// <summary>The stand-in board's FPGA (AUDINT) register.</summary>
    public static byte Fpga(this EVKitGUI gui, int address)
    {
        byte[] b = new byte[1];
        gui.Board().FPGAReadRegisters((ushort)address, 1, ref b);
        return b[0];
    }

    /// <summary>The stand-in board's SoundWire master register.</summary>
    public static byte Swm(this EVKitGUI gui, int address)
    {
        byte[] b = new byte[1];
        gui.Board().SWMasterReadRegisters((ushort)address, 1, ref b);
        return b[0];
    }
}
