/*
 * Drives the main window on an STA thread through Shared.RunSta. One test opens a program file
 * passed to the constructor and reads back the menus, the title, the three test lists and the
 * schematic nodes. The other clicks About Editor and captures the message box that
 * Shared.AnswerForms answers. Results are copied to locals inside the thread and asserted after
 * RunSta returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BranoRex;
using Service;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs tests of the same collection one at a time, which keeps them apart from other
    /// tests that change GlobalVariableService.
    /// </summary>
    [Collection("GlobalVariableService")]
    public class MainWindowTests
    {
        // A complete program: fixture named, every test terminal wired to a fixture node, so
        // opening it shows no warning.
        static readonly string[] ProgramLines =
        {
            "[Definition]", "", "01", "", "[Part]", "", "PART1", "", "[Fixture]", "", "FIX1", "",
            "[Schematic]", "", "1, L, 1, A1, 1", "1, L, 1, A2, 3", "", "[Header]", "", "00000000000010", "",
            "[Bins]", "", "[Listing]", "",
            "LS, VPA, 12.5m, 12.5, M, A1, A2, 7n, 2n, -05.00, 05.00, 4n, **********",
            "[Audit]", "", "10",
            "Z, VVA, 10m, 1k, M, A1, A2, 5m, 1, 2, 3m, **********",
            "[Diagnostic]", "",
            "WAIT, 1, 500m, 1, **********",
            "[Custom Text]", "", "FALSE", "*", "*", "*", "*", "*", "*", "*",
        };

        [Fact]
        public void MainWindowOpensTheProgramFileGivenAtStart()
        {
            // The part name is the file name, as Save writes it.
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MainWindowTests")).FullName, "PART1.atp");
            // Written fresh on each run, replacing any file left at this path by an earlier run.
            File.WriteAllText(path, string.Join("\r\n", ProgramLines) + "\r\n");
            string[] menus = null, general = null, audit = null, diagnostic = null;
            string title = null;

            // The window is built as Program.Main builds it, on an STA thread.
            Shared.RunSta(() =>
            {
                var form = new frmMain(path);
                form.Show();
                Application.DoEvents();
                // Single throws unless the opened program appears as exactly one frmTestProgram
                // child.
                var testProgram = form.MdiChildren.OfType<frmTestProgram>().Single();
                // Only the visible top-level menus are compared, in strip order.
                menus = form.MainMenuStrip.Items.Cast<ToolStripItem>().Where(x => x.Visible).Select(x => x.Text).ToArray();
                general = testProgram.lbxTestsTakenGeneral.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                audit = testProgram.lbxTestsTakenAudit.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                diagnostic = testProgram.lbxTestsTakenDiagnostic.Items.Cast<object>().Select(x => x.ToString()).ToArray();
                // A CRLF file just opened is not marked as changed.
                form.UnsaveChanges();
                title = form.Text;
                form.Dispose();
            }, 120, "the window did not open");

            Assert.Equal(new[] { "Part", "Schematic", "Program", "Tester", "Setup", "About" }, menus);
            Assert.StartsWith("PART1 - ", title);
            Assert.StartsWith("Winding Inductance", Assert.Single(general));
            Assert.StartsWith("Winding Impedance", Assert.Single(audit));
            Assert.StartsWith("Wait", Assert.Single(diagnostic));
            // The two [Schematic] lines make one winding, A1 to A2, whose terminals are wired to
            // fixture nodes 1 and 3 in file order.
            Assert.Equal(new byte[] { 1, 3 }, GlobalVariableService.Schematic.Nodes.Select(x => x.Node));
        }

        // Job: About > About Editor shows the program's name and its version.
        [Fact]
        public void AboutEditorShowsTheProgramsNameAndVersion()
        {
            string text = null, caption = null;
            Shared.RunSta(() =>
            {
                // Forms that are not message boxes get false and stay open. The About box gets OK,
                // which closes it so the thread can finish before the 60-second limit.
                using var timer = Shared.AnswerForms(box =>
                {
                    if (!Shared.IsMessageBox(box, out text))
                        return false;
                    caption = box.Text;
                    box.DialogResult = DialogResult.OK;
                    return true;
                });
                using var form = new frmMain(string.Empty);
                form.Show();
                Application.DoEvents();
                Shared.Menu(form, "About", "About Editor").PerformClick();
            }, 60, "the About window did not close");

            var program = typeof(frmMain).Assembly;
            // The expected name is read by reflection from the program's internal Caption
            // resource, so the test follows any change to that text.
            var name = program.GetType("BranoRex.Properties.Resources").GetProperty("Caption", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal("About Editor", caption);
            Assert.Equal($"{name}{Environment.NewLine}Version {program.GetName().Version.ToString(3)}", text);
        }
    }
}
