using System.Diagnostics;
using System.Globalization;
using System.Reflection;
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
    // for a Current Transformer the tests AutoProgramming.xml lists for it, in its order. After
    // short and open circuit compensation, the learning run sets the limits from the readings,
    // read alike where the locale writes a comma (HPAC: 15 mA gives twice that, 30 mA).
    [Fact]
    public void GenerationStepBuildsTheTestsOfThePartType()
    {
        using var tester = new TesterStandIn();
        // The part types ship beside the program; the test host runs a shadow copy of it.
        if (!File.Exists(DIR.Dir))
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoProgramming.xml"), DIR.Dir);
        string port = Setting("Port");
        string[] codes = null, learned = null;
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
                var generated = GlobalVariableService.TestTakenListGeneral;
                object Field(string name) => typeof(FrmAutoProgram).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
                var worker = (System.ComponentModel.BackgroundWorker)Field("backgroundWorker1");
                var waiting = Field("_mre");
                for (int step = 0; step < 3; step++)
                {
                    // The learning run, on a locale that writes a comma.
                    if (step == 2)
                        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
                    ok.PerformClick();
                    while (worker.IsBusy && GlobalVariableService.TestTakenListGeneral == generated && clock.Elapsed < TimeSpan.FromSeconds(90))
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
                learned = GlobalVariableService.TestTakenListGeneral.Select(x => x.FileOutput.Trim()).ToArray();
                // The learning-finished message holds the worker until its OK.
                while (Field("_mre") == waiting && clock.Elapsed < TimeSpan.FromSeconds(90))
                    Application.DoEvents();
                Find<Button>(wizard, "btnOKMsg").PerformClick();
                while (worker.IsBusy && clock.Elapsed < TimeSpan.FromSeconds(90))
                    Application.DoEvents();
                wizard.Dispose();
                main.Dispose();
            }, 120, "the wizard did not finish");
        }
        finally
        {
            CultureInfo.DefaultThreadCurrentCulture = null;
            SetSetting("Port", port);
        }
        Assert.True(GlobalVariableService.IsDownloadProgramSuccessful);
        Assert.Equal(new[] { "R", "LS", "CTM", "CTP", "IR", "HPAC" }, codes);
        Assert.Equal(8, learned.Length);
        Assert.Equal("HPAC, XN, 2k, 50, 100m, 500m, P1 P2 , S1 S2 S3 S4 , 0, 30m, **********", learned[7]);
    }
}
