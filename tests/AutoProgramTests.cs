using System.Diagnostics;
using System.Windows.Forms;
using BranoRex;
using BranoRex.Menu.Program.AutoProgram;
using Service;
using Xunit;
using static Tests.Shared;

namespace Tests;

// Program > Auto Program against the tester stand-in (stubs/tester) on its serial link.
[Collection("GlobalVariableService")]
public class AutoProgramTests
{
    // Job: from the main window's menu, the wizard takes the part type and the schematic drawn in
    // the main window, measures the part on the tester and generates and downloads its program:
    // for a Current Transformer the tests AutoProgramming.xml lists for it, in its order.
    [Fact]
    public void GenerationStepBuildsTheTestsOfThePartType()
    {
        using var tester = new TesterStandIn();
        // The part types ship beside the program; the test host runs a shadow copy of it.
        if (!File.Exists(DIR.Dir))
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoProgramming.xml"), DIR.Dir);
        string port = Setting("Port");
        string[] codes = null;
        try
        {
            RunSta(() =>
            {
                var main = new frmMain(null);
                main.Show();
                Application.DoEvents();
                // P1-P2 on the left, S1-S2 and S3-S4 on the right, wired to fixture nodes 1 to 6.
                GlobalVariableService.Schematic = ThreeWindings(1);
                SetSetting("Port", tester.Port);

                Menu(main, "Program", "Auto Program").PerformClick();
                var wizard = Application.OpenForms.OfType<FrmAutoProgram>().Single();
                T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();
                var ok = Find<Button>(wizard, "btnOK");
                Find<ComboBox>(wizard, "cbxPartType").SelectedItem = "Current Transformer";
                ok.PerformClick();
                ok.PerformClick();
                Application.DoEvents();
                foreach (var (pair, high, low) in new[] { ("primary", "P1", "P2"), ("secondary", "S1", "S2") })
                {
                    var terminals = Find<Control>(wizard, pair + "TerminalHighAndLowUserControl");
                    Find<ComboBox>(terminals, "cbxHighTerminal").SelectedItem = high;
                    Find<ComboBox>(terminals, "cbxLowTerminal").SelectedItem = low;
                }
                GlobalVariableService.IsDownloadProgramSuccessful = false;
                // Input winding, the preset stress test, then generate: the worker measures and
                // downloads, and gives the buttons back when it has finished.
                ok.PerformClick();
                ok.PerformClick();
                ok.PerformClick();
                var clock = Stopwatch.StartNew();
                while (!(GlobalVariableService.IsDownloadProgramSuccessful && ok.Enabled) && clock.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                codes = GlobalVariableService.TestTakenListGeneral.Select(x => x.EnmTestType.ToString()).Distinct().ToArray();
                wizard.Dispose();
                main.Dispose();
            }, 120, "the wizard did not finish");
        }
        finally
        {
            SetSetting("Port", port);
        }
        Assert.True(GlobalVariableService.IsDownloadProgramSuccessful);
        Assert.Equal(new[] { "R", "LS", "CTM", "CTP", "IR", "HPAC" }, codes);
    }
}
