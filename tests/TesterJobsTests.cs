using System.Globalization;
using System.Reflection;
using BranoRex;
using BranoRex.Menu.Tester;
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestType;
using Xunit;
using static Tests.Shared;

namespace Tests;

// The Tester and Setup menus' jobs, clicked in the program's own main window against the tester
// stand-in (stubs/tester), which each test starts in a folder of its own and stops. The window runs
// on an STA thread; a timer on that thread answers the program's dialogs (Dialogs below), and a job
// that stops at an unanswered dialog fails on the thread's time limit instead of hanging.
[Collection("GlobalVariableService")]
public class TesterJobsTests
{
    // Winding A1-A2 on fixture nodes 1 and 2, B1-B2 on 3 and 4; LS carries a load compensation
    // (4n), C needs open-circuit and R short-circuit compensation; the second R cannot pass.
    static readonly string[] Part1 =
    {
        "[Definition]", "", "01", "", "[Part]", "", "PART1", "", "[Fixture]", "", "FIX1", "",
        "[Schematic]", "", "1, L, 1, A1, 1", "1, L, 1, A2, 2", "1, R, 2, B1, 3", "1, R, 2, B2, 4", "",
        "[Header]", "", "00000000000010", "", "[Bins]", "", "[Listing]", "",
        "R, VN, M, A1, A2, 0, 9, 11, **********",
        "LS, VPA, 12.5m, 12.5, M, A1, A2, 7n, 1m, -05.00, 05.00, 4n, **********",
        "TR, PN, 0, 0, M, A1, A2, A1, A2, B1, B2, 0, 1:2, -05.00, 05.00, +, **********",
        "R, VN, M, B1, B2, 0, 11, 9, **********",
        "[Audit]", "", "7", "C, VN, 1, 1k, M, A1, B1, 0, 90p, 110p, **********",
        "[Diagnostic]", "", "WAIT, 1, 500m, 0, **********",
        "[Custom Text]", "", "FALSE", "*", "*", "*", "*", "*", "*", "*",
    };

    // Job: Setup > Communications lists the tester the network search finds (the discovery is
    // pointed at this machine) and keeps the port chosen in the settings file for the next start.
    [Fact]
    public void CommunicationsFindsTheTesterOnTheNetworkAndKeepsThePortChosen()
    {
        using var tester = new StandIn();
        string file = (string)SettingsType.GetField("FilePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        string before = File.Exists(file) ? File.ReadAllText(file) : null;
        try
        {
            string[] ports = null;
            tester.Run(Part1, (main, d) =>
            {
                Click(main, "Setup", "Communications");
                var form = Application.OpenForms["frmCommunications"];
                var port = All(form).OfType<ComboBox>().Single();
                var search = All(form).OfType<Button>().Single(b => b.Text == "Search Network");
                // Where no tester answers, the search ends with nothing found.
                SetSetting("DiscoveryAddress", "127.0.0.2");
                search.PerformClick();
                d.WaitFor(() => search.Enabled);
                Assert.DoesNotContain("IP-127.0.0.1", port.Items.Cast<string>());
                SetSetting("DiscoveryAddress", "127.0.0.1");
                Dialogs.Press(form, "Search Network");
                d.WaitFor(() => port.Items.Contains("IP-127.0.0.1"));
                ports = port.Items.Cast<string>().ToArray();
                port.Text = "COM9";
                Dialogs.Press(form, "OK");
                d.WaitFor(() => form.IsDisposed);
            });

            Assert.Contains("IP-127.0.0.1", ports);
            var restarted = Activator.CreateInstance(SettingsType, nonPublic: true);
            Assert.Equal("COM9", SettingsType.GetProperty("Port").GetValue(restarted));
        }
        finally
        {
            if (before == null)
                File.Delete(file);
            else
                File.WriteAllText(file, before);
        }
    }

    // Job: Download Program sends the program line by line after its checks and reports success.
    [Fact]
    public void DownloadProgramSendsTheProgramAndReportsSuccess()
    {
        using var tester = new StandIn();
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            Click(main, "Tester", "Download Program");
            d.WaitFor("Program download completed");
        });

        Assert.True(GlobalVariableService.IsDownloadProgramSuccessful);
        // One E_PROG_A line per line of the program text, flagged 1 first, 2 last, 0 between.
        var sent = tester.Received().Where(l => l.StartsWith("E_PROG_A,")).ToList();
        var lines = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        Assert.Equal(lines.Take(lines.Length - 1), sent.Select(l => l.Substring("E_PROG_A,0,".Length)));
        Assert.Equal("1" + new string('0', sent.Count - 2) + "2", string.Concat(sent.Select(l => l[9])));
        Assert.Contains("E_PROG_A,0,TR, PN, 0, 0, M, A1, A2, A1, A2, B1, B2, 0, 1:2, -05.00, 05.00, +, **********", sent);
        Assert.Equal(new[] { "Program download completed" }, dialogs.Messages);
    }

    // The checks that refuse a download, each with its own message, before anything is sent: no
    // tester on the port, a terminal on no fixture node, an external-source test without a source,
    // a high-voltage test on a node of an X test.
    [Theory]
    [InlineData("", "", "NO valid AT detected, Please check COM port.")]
    [InlineData("1, R, 2, B2, 4", "1, R, 2, B2, 0", "Always Terminates")]
    [InlineData("R, VN, M, B1, B2, 0, 11, 9, **********", "MAGX, VN, 1, 1k, M, B1, B2, 0, 1, 2, **********", "Program download aborted!")]
    [InlineData("R, VN, M, B1, B2, 0, 11, 9, **********", "LSBX, VVN, 1, 1k, 0, M, B1, B2, 0, 1m, 2m, **********\r\nIR, XN, 500, M, A1 , B1 , 0, 100M, **********", "This test program contains a high voltage test")]
    public void DownloadIsRefusedByItsChecks(string line, string replacement, string message)
    {
        using var tester = new StandIn();
        if (line == "")
            tester.Port = Path.Combine(tester.Dir, "COM8");
        var dialogs = tester.Run(Part1.Select(l => l == line ? replacement : l).ToArray(), (main, d) =>
        {
            d.Messages.Clear(); // the warnings of Open
            Click(main, "Tester", "Download Program");
            d.WaitFor(message);
        });

        Assert.Single(dialogs.Messages);
        Assert.DoesNotContain(tester.Received(), l => l.StartsWith("E_"));
    }

    // Job: Compensate Fixture runs short-circuit, open-circuit and load compensation as the
    // downloaded program's tests need them, each after its prompt.
    [Fact]
    public void CompensateFixtureRunsEachCompensationAfterItsPrompt()
    {
        using var tester = new StandIn();
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            Click(main, "Tester", "Download Program");
            d.WaitFor("Program download completed");
            Click(main, "Tester", "Compensate Fixture");
            d.WaitFor("Fixture Compensation Complete");
        });

        Assert.Equal(new[] { "Compensating short circuit", "Compensating open circuit", "Compensating open circuit", "Fixture Compensation Complete" },
            dialogs.Messages.Skip(1).Select(m => m.Split(',')[0]));
        Assert.Equal(new[] { "A_SCOMP_E,1,PASS", "A_OCOMP_E,1,PASS", "A_LCOMP_E,1,PASS" }, tester.Answered().Where(l => l.Contains("COMP_E")));
    }

    // With the fixture open, a failed compensation offers Retry (sent again) and Cancel, and a
    // declined prompt sends nothing; the self test stops at the safety interlock.
    [Fact]
    public void OpenFixtureFailsCompensationAndStopsTheSelfTest()
    {
        using var tester = new StandIn("--fixture", "open");
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            Click(main, "Tester", "Download Program");
            d.WaitFor("Program download completed");
            foreach (var answer in new[] { "OK", "Retry", "Cancel", "Cancel", "Cancel" })
                d.Buttons.Enqueue(answer);
            Click(main, "Tester", "Compensate Fixture");
            d.WaitFor("Fixture Compensation Complete");
            Click(main, "Tester", "Run Self Test (AT56/76)");
        });

        Assert.Equal(new[] { "E_SCOMP_A", "E_SCOMP_A" }, tester.Received().Where(l => l.Contains("COMP_A")));
        Assert.Equal(2, dialogs.Messages.Count(m => m.StartsWith("Short circuit compensation failed.")));
        Assert.Equal("Safety Interlock is Activated", dialogs.Messages.Last());
        Assert.DoesNotContain(":SLF:TST:STD", tester.Received());
    }

    // Job: Run Program shows each test's result, its pass or fail and the overall result; Re-Run
    // adds a second run, and Save CSV / Save TSV write both runs.
    [Fact]
    public void RunProgramShowsTheResultsReRunsAndSavesThemAsCsvAndTsv()
    {
        using var tester = new StandIn();
        string csv = Path.Combine(tester.Dir, "results.csv"), tsv = Path.Combine(tester.Dir, "results.txt");
        string[] rows = null;
        int rerun = 0;
        tester.Run(Part1, (main, d) =>
        {
            Click(main, "Tester", "Download Program");
            d.WaitFor("Program download completed");
            Click(main, "Tester", "Run Program");
            FrmRunProgram run = null;
            d.WaitFor(() => (run = Application.OpenForms.OfType<FrmRunProgram>().FirstOrDefault(f => f.Visible)) != null);
            var list = All(run).OfType<ListView>().Single();
            rows = list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", new[] { 1, 2, 3, 4, 10 }.Select(c => i.SubItems[c].Text.Trim()))).ToArray();
            Dialogs.Press(run, "Re-Run Test");
            d.WaitFor(() => list.Items.Count > rows.Length && run.Visible);
            rerun = list.Items.Count;
            d.Files.Enqueue(csv);
            Dialogs.Press(run, "Save CSV");
            d.WaitFor(() => File.Exists(csv) && d.Messages.Count == 2);
            d.Files.Enqueue(tsv);
            Dialogs.Press(run, "Save TSV");
            d.WaitFor(() => File.Exists(tsv) && d.Messages.Count == 3);
            run.Close();
        });

        Assert.Equal(new[]
        {
            "R 10.00000 Ohm PASS 0.10", "LS 1.00000 mH PASS 0.10", "TR 2.00000  PASS 0.10", "R 10.00000 Ohm FAIL 0.10",
            "C 100.00000 pF PASS 0.10", "WAIT -------- -------- -------- --------", "OVERALL   FAIL 1.00", "    ",
        }, rows);
        Assert.Equal(2 * rows.Length, rerun);
        Assert.Equal(2, File.ReadAllText(csv).Split(new[] { "\"\",\"\",\"OVERALL\",\"\",\"\",\"FAIL\"" }, StringSplitOptions.None).Length - 1);
        Assert.Equal(2, File.ReadAllText(tsv).Split(new[] { "\t\tOVERALL\t\t\tFAIL\t" }, StringSplitOptions.None).Length - 1);
    }

    // Job: the Measure button of every test dialog that has one measures the test on the tester
    // and puts the value into the dialog's limits (in the unit the limits show).
    [Fact]
    public void MeasureButtonOfEachTestDialogPutsTheMeasuredValueIntoTheLimits()
    {
        using var tester = new StandIn();
        var missed = new List<string>();
        int measured = 0;
        tester.Run(Part1, (main, d) =>
        {
            var program = main.MdiChildren.OfType<frmTestProgram>().Single();
            // One test type of each dialog group, as Program > Edit Test opens it.
            foreach (var code in TestTypesGrouping.TestTypesGroupings.GroupBy(g => g.GroupType).Select(g => (EnumTestType)g.First().EnmTestType))
            {
                var test = typeof(TestInstance).GetMethod(code.ToString()).Invoke(new TestInstance(), null);
                Wire(test);
                string[] before = null, after = null;
                var started = DateTime.Now;
                d.OnForm = f =>
                {
                    if (f is frmMeasurementDialogue)
                    {
                        Dialogs.Press(f, "OK");
                        return true;
                    }
                    if (f is not FormTest)
                        return true;
                    if (before == null)
                    {
                        before = Boxes(f);
                        if (!All(f).OfType<Button>().Any(b => b.Text == "Measure"))
                        {
                            Dialogs.Press(f, "Cancel");
                            return true;
                        }
                        Dialogs.Press(f, "Measure");
                        return false;
                    }
                    if (Application.OpenForms.OfType<frmMeasurementDialogue>().Any() || (Boxes(f).SequenceEqual(before) && DateTime.Now < started.AddSeconds(10)))
                        return false;
                    after = Boxes(f);
                    Dialogs.Press(f, "Cancel");
                    return true;
                };
                int answers = tester.Answered().Count;
                program.AddOrEditTestGeneral(EnumTestAction.Edit, (int)code, new TestTakenGeneral { EnmTestType = code, Test = test }, 0);
                if (after == null)
                    continue;
                measured++;
                // The value the tester answered to E_CMEAS_A, and the limit boxes that changed.
                var value = double.Parse(tester.Answered().Skip(answers).Last(l => l.StartsWith("A_RES_E,0,")).Split(',')[6], CultureInfo.InvariantCulture);
                var changed = after.Where((text, i) => text != before[i]);
                if (!changed.Any(text => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                        && Enumerable.Range(-4, 9).Any(k => Math.Abs(x * Math.Pow(1000, k) - value) <= 1e-6 * Math.Abs(value))))
                    missed.Add($"{code}: {value} not in {string.Join("|", after)}");
            }
        }, 120);

        Assert.Empty(missed);
        Assert.Equal(22, measured);
    }

    // Job: Get Diagnostic Info saves the tester's compiled test list of the downloaded program.
    [Fact]
    public void GetDiagnosticInfoSavesTheCompiledTestList()
    {
        using var tester = new StandIn();
        string xml = Path.Combine(tester.Dir, "diagnostic.xml");
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            Click(main, "Tester", "Download Program");
            d.WaitFor("Program download completed");
            d.Files.Enqueue(xml);
            Click(main, "Tester", "Get Diagnostic Info (AT56/76)");
            d.WaitFor("Process Complete!");
        });

        var tests = System.Xml.Linq.XDocument.Load(xml).Root.Elements("Test").Select(t => (string)t.Attribute("code"));
        Assert.Equal(new[] { "R", "LS", "TR", "R", "C", "WAIT" }, tests);
        Assert.Equal(new[] { ":HAL:ALLOW 1337", ":XML:CMP", ":HAL:DISALLOW" }, tester.Received().SkipWhile(l => !l.StartsWith(":HAL")));
    }

    // Job: Run Self Test asks to remove the fixture, runs the test until the tester reports it
    // done, saves its results and shows them.
    [Fact]
    public void RunSelfTestSavesAndShowsItsResults()
    {
        using var tester = new StandIn();
        string xml = Path.Combine(tester.Dir, "selftest.xml");
        string[] tree = null;
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            d.Files.Enqueue(xml);
            Click(main, "Tester", "Run Self Test (AT56/76)");
            var results = Application.OpenForms.OfType<frmRunSelfTestResult>().Single();
            tree = Nodes(All(results).OfType<TreeView>().Single().Nodes).ToArray();
        });

        Assert.StartsWith("Removing fixture compensation", dialogs.Messages[0]);
        Assert.Equal(new[] { "Self Calibration Complete", "Process Complete!" }, dialogs.Messages.Skip(1));
        Assert.True(tester.Received().Count(l => l == ":SLF:TST:STAT") > 1);
        // The file holds the lines the tester sent, and the tree shows the file's elements.
        var saved = File.ReadAllLines(xml);
        Assert.Equal(tester.Answered().SkipWhile(l => !l.StartsWith("<?xml")).Take(saved.Length), saved);
        Assert.Equal("</selftest>", saved.Last());
        var elements = System.Xml.Linq.XDocument.Load(xml).Root.DescendantsAndSelf();
        Assert.Equal(elements.SelectMany(e => new[] { e.Name.LocalName }.Concat(e.Attributes().Select(a => $"{a.Name} = {a.Value}"))), tree);
    }

    // Job: View Self-Test Results shows a results file chosen by the user as a tree.
    [Fact]
    public void ViewSelfTestResultsShowsTheFileChosen()
    {
        using var tester = new StandIn();
        string xml = Path.Combine(tester.Dir, "earlier.xml");
        File.WriteAllText(xml, "<selftest><test name=\"Relay\" result=\"FAIL\">K3 stuck</test></selftest>");
        string[] tree = null;
        tester.Run(Part1, (main, d) =>
        {
            d.Files.Enqueue(xml);
            Click(main, "Tester", "View Self-Test Results (AT56/76)");
            frmRunSelfTestResult results = null;
            d.WaitFor(() => (results = Application.OpenForms.OfType<frmRunSelfTestResult>().FirstOrDefault()) != null);
            tree = Nodes(All(results).OfType<TreeView>().Single().Nodes).ToArray();
        });

        Assert.Equal(new[] { "selftest", "test", "name = Relay", "result = FAIL", "K3 stuck" }, tree);
    }

    // Job: Firmware Download programs a firmware file into the tester with its progress shown and
    // reports completion. The library takes COM port names only: the stand-in's link COM9 is opened
    // in the working folder, as the program run from that folder does.
    [Fact]
    public void FirmwareDownloadProgramsTheFileAndReportsCompletion()
    {
        using var tester = new StandIn();
        string image = Path.Combine(tester.Dir, "firmware.hex");
        var lines = new List<string> { "Test firmware", "1.004.051 test image", "MAIN,300000,262136,4", "OTP,380400,16,260" };
        for (int line = 0; line < 256; line++)
            lines.Add(string.Concat(Enumerable.Range(0, 1024).Select(w => line == 0 ? (w * 7).ToString("X4") : "FFFF")));
        lines.Add(string.Concat(Enumerable.Range(0xA000, 16).Select(w => w.ToString("X4"))));
        File.WriteAllLines(image, lines);
        tester.Port = "COM9";
        string folder = Environment.CurrentDirectory;
        Environment.CurrentDirectory = tester.Dir;
        try
        {
            int progress = 0;
            var dialogs = tester.Run(Part1, (main, d) =>
            {
                d.Files.Enqueue(image);
                d.OnForm = f =>
                {
                    if (f is frmProgressBlocks)
                        progress = Math.Max(progress, All(f).OfType<ProgressBar>().Single().Value);
                    return false;
                };
                Click(main, "Tester", "Firmware Download (AT56/76)");
                d.WaitFor("Process Complete!");
            });

            Assert.InRange(progress, 1, 100);
            var received = tester.Received();
            Assert.Contains(":SYS:PC:JMP:BOOT", received);
            Assert.Contains(received, l => l.StartsWith(":MEM:FLA ") && l.Contains(", 3145728, 00000007000E"));
            Assert.Contains(received, l => l.StartsWith(":MEM:FLA 16, 3671040, A000A001"));
            Assert.Equal(":RESET", received.Last(l => !l.StartsWith("*IDN") && l != "Q"));
        }
        finally
        {
            Environment.CurrentDirectory = folder;
        }
    }

    // Job: Send Key-Code asks for the code again when it is empty and sends the code typed to the
    // tester, which refuses it.
    [Fact]
    public void SendKeyCodeIsRefused()
    {
        using var tester = new StandIn();
        var codes = new Queue<string>(new[] { " ", "ABCD-1234-EFGH" });
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            d.OnForm = f =>
            {
                var box = f.Controls.OfType<TextBox>().SingleOrDefault();
                if (f.Text != "KeyCode Check" || box == null)
                    return true;
                if (codes.Count == 0)
                {
                    Dialogs.Press(f, "Cancel");
                    return true;
                }
                string code = codes.Dequeue();
                f.BeginInvoke((MethodInvoker)(() => box.Text = code));
                Dialogs.Press(f, "OK");
                return true;
            };
            Click(main, "Tester", "Send Key-Code (AT56/76)");
        });

        Assert.Equal(new[] { "KeyCode is improperly formatted, please re-type.", "KeyCode is Rejected, please re-enter the correct KeyCode" }, dialogs.Messages);
        Assert.Equal(new[] { ":KEYCODE ABCD-1234-EFGH" }, tester.Received());
    }

    // Job: Tester > Batch Load Compensation downloads the program, compensates the fixture without
    // the load step, runs the program and, on Accept, takes the measured values as the tests' load
    // compensation values.
    [Fact]
    public void BatchLoadCompensationTakesTheMeasuredValuesAsLoadCompensation()
    {
        using var tester = new StandIn();
        string[] listing = null;
        var dialogs = tester.Run(Part1, (main, d) =>
        {
            d.OnForm = f =>
            {
                if (f is frmBatchLoadCompResults)
                    Dialogs.Press(f, "Accept");
                return true;
            };
            Click(main, "Tester", "Batch Load Compensation");
            d.WaitFor(() => GlobalVariableService.TestTakenListGeneral[1].FileOutput.Contains(", 1m, **********"));
            listing = GlobalVariableService.TestTakenListGeneral.Select(t => t.FileOutput.Trim()).ToArray();
        });

        Assert.Equal(new[] { "Program download completed", "Compensating short circuit", "Compensating open circuit", "Fixture Compensation Complete" },
            dialogs.Messages.Select(m => m.Split(',')[0]));
        Assert.DoesNotContain("E_LCOMP_A", tester.Received());
        Assert.Contains("E_RUN", tester.Received());
        Assert.Equal("LS, VPA, 12.5m, 12.5, M, A1, A2, 7n, 1m, -05.00, 05.00, 1m, **********", listing[1]);
        Assert.Equal("R, VN, M, A1, A2, 0, 9, 11, 10, **********", listing[0]);
    }

    // A program with no general tests: its audit and diagnostic tests are each rewritten in
    // their own place.
    [Fact]
    public void BatchLoadCompensationWithoutGeneralTestsRewritesTheAuditAndDiagnosticTests()
    {
        using var tester = new StandIn();
        var program = Part1.Where(l => !l.StartsWith("R,") && !l.StartsWith("LS,") && !l.StartsWith("TR,")).ToArray();
        string[] lists = null;
        bool accepted = false;
        tester.Run(program, (main, d) =>
        {
            d.OnForm = f =>
            {
                if (f is frmBatchLoadCompResults)
                {
                    Dialogs.Press(f, "Accept");
                    accepted = true;
                }
                return true;
            };
            Click(main, "Tester", "Batch Load Compensation");
            d.WaitFor(() => accepted && !Application.OpenForms.OfType<frmBatchLoadCompResults>().Any());
            lists = new[] { string.Join("|", GlobalVariableService.TestTakenListAudit.Select(t => t.FileOutput.Trim())),
                string.Join("|", GlobalVariableService.TestTakenListDiagnostic.Select(t => t.FileOutput.Trim())) };
        });

        Assert.Equal("C, VN, 1, 1k, M, A1, B1, 0, 90p, 110p, 100p, **********", lists[0]);
        Assert.StartsWith("WAIT, 1, 500m, 0, ", lists[1]);
    }

    // Job (library call): Client sends one command over TCP to the tester on this machine and
    // returns its answer.
    [Fact]
    public void ClientSendsACommandOverTcpAndReturnsTheAnswer()
    {
        using var tester = new StandIn();

        string answer = Client.Connect("127.0.0.1", 5025, new CommandResponse { Command = "$IDN\n", ShouldWaitForResponse = true });

        Assert.StartsWith("MELLATO,AT5600,", answer);
    }

    static string[] Boxes(Control form) => All(form).OfType<TextBox>().Select(t => t.Text).ToArray();

    static IEnumerable<string> Nodes(TreeNodeCollection nodes) =>
        nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Nodes(n.Nodes)));

    // Wires a test on the PART1 windings as a user would: high/low pairs A1-A2, then B1-B2 (the
    // turns-ratio and phase tests energise their primary), used terminals alternately A1 and B1,
    // and each parameter set to a value its range allows.
    static void Wire(object test)
    {
        string code = ((dynamic)test).TestType.ToString();
        var pairs = code is "TR" or "PHAS" ? new[] { ("A1", "A2"), ("A1", "A2"), ("B1", "B2") }
            : code is "GBAL" ? new[] { ("A1", "A2"), ("B1", "B2"), ("B1", "B2"), ("A1", "A2") } : new[] { ("A1", "A2"), ("B1", "B2"), ("A1", "B2") };
        foreach (var parameter in (test.GetType().GetProperty("Parameter")?.GetValue(test) as IParameter)?.ParametersObjects ?? new())
            parameter.ParameterValue = Math.Max(parameter.Option.Range1.Min, Math.Min(1f, parameter.Option.Range1.Max));
        if (test.GetType().GetProperty("ReferenceImpedance")?.GetValue(test) is IReferenceImpedance reference)
            reference.Real = reference.Imaginary = 1;
        WireTerminals(test, n => pairs[n % pairs.Length], "B2", "", n => n % 2 == 0 ? "A1" : "B1");
    }

    sealed class StandIn : TesterStandIn
    {
        public StandIn(params string[] options) : base(options)
        {
        }

        /// <summary>
        /// Writes the program as DIR/PART1.atp, opens it in the main window as the program's start
        /// does, with the port setting pointing at the stand-in, and runs the job on the window's
        /// thread.
        /// </summary>
        public Dialogs Run(string[] program, Action<frmMain, Dialogs> job, int seconds = 120)
        {
            string path = Path.Combine(Dir, "PART1.atp");
            File.WriteAllText(path, string.Join("\r\n", program) + "\r\n");
            SetSetting("Port", Port);
            SetSetting("DiscoveryAddress", "127.0.0.1");
            GlobalVariableService.Initialize(); // as at the program's start
            var dialogs = new Dialogs();
            RunSta(() =>
            {
                // Mono's WindowsFormsSynchronizationContext sends the workers' completions to the
                // first thread that made a control in the process; here that is this thread.
                using var ui = new Control();
                ui.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ui);
                dialogs.Start();
                using var main = new frmMain(path);
                main.Show();
                Application.DoEvents();
                job(main, dialogs);
                dialogs.Buttons.Enqueue("No"); // closing: keep the program file as the test wrote it
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                    form.Dispose();
            }, seconds, "the job did not end; it may wait at a dialog");
            return dialogs;
        }
    }

    static void Click(Form main, string menu, string item) => Menu(main, menu, item).PerformClick();

    /// <summary>
    /// Answers the dialogs the program opens, from a timer on the test's UI thread: a message box
    /// is recorded (marked when a worker thread showed it, which Mono cannot take) and answered
    /// with the next button in Buttons (OK or Yes when none is queued), a file dialog gets the next
    /// name in Files, and any other form goes to OnForm, which returns true once it is done with it.
    /// </summary>
    sealed class Dialogs
    {
        public readonly List<string> Messages = new();
        public readonly Queue<string> Buttons = new();
        public readonly Queue<string> Files = new();
        public Func<Form, bool> OnForm = _ => true;
        System.Windows.Forms.Timer timer;

        public void Start() => timer = AnswerForms(Answer);

        bool Answer(Form form)
        {
            if (IsMessageBox(form, out var text))
            {
                Messages.Add(form.InvokeRequired ? "shown off the UI thread: " + text : text);
                Press(form, Buttons.Count > 0 ? new[] { Buttons.Dequeue() } : new[] { "OK", "Yes" });
                return true;
            }
            if (form.Controls.OfType<Label>().Any(l => l.Text == "File name:"))
            {
                var name = form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*."));
                string file = Files.Dequeue();
                form.BeginInvoke((MethodInvoker)(() => name.Text = file));
                Press(form, "Save", "Open");
                return true;
            }
            return OnForm(form);
        }

        /// <summary>Clicks the form's first visible button with one of the texts, on the form's thread.</summary>
        public static void Press(Control form, params string[] texts)
        {
            var button = All(form).OfType<Button>().First(b => texts.Contains(b.Text) && b.Visible);
            form.BeginInvoke((MethodInvoker)(() => button.PerformClick()));
        }

        /// <summary>Lets the UI thread work until a message starting with the text was shown.</summary>
        public void WaitFor(string message) => WaitFor(() => Messages.Any(m => m.StartsWith(message)));

        public void WaitFor(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }
    }
}
