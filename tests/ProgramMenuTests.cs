using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BranoRex;
using BranoRex.UserControl;
using Model.Enums;
using Service;
using Xunit;
using static Tests.Shared;

namespace Tests;

// The Program and Setup menus' editing jobs, run through frmMain's own menu items and list
// handlers, with each dialog filled and answered in code.
[Collection("GlobalVariableService")]
public class ProgramMenuTests
{
    static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ProgramMenuTests")).FullName;

    // Three windings on fixture nodes: P1/P2, S1/S2, S3/S4.
    static readonly string[] Terminals = { "P1", "P2", "S1", "S2", "S3", "S4" };

    static string Write(string name, string[] general, string[] audit = null, string[] codes = null, string[] diagnostic = null)
    {
        var lines = new List<string> { "[Definition]", "", "01", "", "[Part]", "", name, "", "[Fixture]", "", "FIXA", "", "[Schematic]", "" };
        lines.AddRange(Terminals.Select((t, i) => $"1, {(i < 2 ? "L" : "R")}, {i / 2 + 1}, {t}, {i + 1}"));
        lines.AddRange(new[] { "", "[Header]", "", "00000000000010", "", "[Bins]", "", "[Listing]", "" });
        lines.AddRange(general);
        if (audit != null)
            lines.AddRange(new[] { "[Audit]", "", "10" }.Concat(audit));
        if (diagnostic != null)
            lines.AddRange(new[] { "[Diagnostic]", "" }.Concat(diagnostic));
        if (codes != null)
            lines.AddRange(new[] { "[Error Codes]", "" }.Concat(codes));
        lines.AddRange(new[] { "[Custom Text]", "", "FALSE", "*", "*", "*", "*", "*", "*", "*" });
        string path = Path.Combine(Folder, name + ".atp");
        File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
        return path;
    }

    static T Find<T>(Control parent, string name) where T : Control => All(parent).OfType<T>().First(c => c.Name == name);

    static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

    // Runs body against frmMain started on file as Program.Main starts it, on an STA thread.
    // Every dialog the program shows modally goes to dialog, after the call that opened it
    // returns to the message loop; a message box is closed with No where it offers No, else OK,
    // and its text is kept. A dialog still open after dialog ran is cancelled, so a refused
    // Save fails the test instead of hanging it.
    static List<string> Run(string file, Action<frmMain, frmTestProgram> body, Action<Form> dialog = null)
    {
        var messages = new List<string>();
        RunSta(() =>
        {
            GlobalVariableService.Initialize();
            using var timer = AnswerForms(f =>
            {
                if (!f.Modal)
                    return false;
                if (IsMessageBox(f, out var text))
                {
                    messages.Add(text);
                    f.DialogResult = All(f).OfType<Button>().Any(b => b.Text == "No") ? DialogResult.No : DialogResult.OK;
                }
                else
                    f.BeginInvoke(new Action(() =>
                    {
                        dialog?.Invoke(f);
                        if (f.Visible)
                            f.DialogResult = DialogResult.Cancel;
                    }));
                return true;
            });
            using var form = new frmMain(file);
            form.Show();
            Application.DoEvents();
            body(form, form.MdiChildren.OfType<frmTestProgram>().Single());
        }, 120, "the program hung");
        return messages;
    }

    // Fills a test dialog as a user does: each pair of terminal boxes takes the next winding's
    // high and low terminal, each Available/Used pair moves the next winding's terminals to
    // Used, values ("name=value;...") go into the text boxes of that name (a box without a name
    // goes by its group's name), a frequency list gets its frequency added; then Save.
    static void Fill(Form dialog, string values)
    {
        var controls = All(dialog).ToList();
        int k = 0;
        foreach (var pair in controls.OfType<ComboBox>().Where(c => c.Items.Contains("P1") && !c.Name.Contains("Optional")).GroupBy(c => c.Parent))
        {
            int i = 0;
            foreach (var combo in pair.OrderBy(c => c.Name.Contains("High") ? 0 : c.Name.Contains("Low") ? 1 : 2))
                combo.SelectedItem = Terminals[(2 * k + i++) % 6];
            k++;
        }
        foreach (var list in controls.OfType<TerminalAvailableAndUsedUserControl>())
        {
            var winding = Terminals.Skip(2 * (k++ % 3)).Take(2).ToList();
            for (int i = 0; i < list.lbxAvailable.Items.Count; i++)
                list.lbxAvailable.SetSelected(i, winding.Contains(list.lbxAvailable.Items[i]));
            list.btnAdd.PerformClick();
        }
        var queue = values.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Split('=')).ToList();
        foreach (var box in controls.OfType<TextBox>())
        {
            var value = queue.FirstOrDefault(v => v[0] == (box.Name == "" ? box.Parent.Name : box.Name));
            if (value != null)
            {
                box.Text = value[1];
                queue.Remove(value);
            }
        }
        foreach (var frequency in controls.OfType<FrequencyUserControl>())
            Find<Button>(frequency, "btnAdd").PerformClick();
        controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "OK").PerformClick();
    }

    // Job: Insert Test with a code selected in the test list opens its group's dialog on the
    // schematic's terminals; Save puts the test into the chosen tab's list with the line the
    // program file gets. One code of each of the 29 groups, the tabs taken in turn.
    [Theory]
    [InlineData("LS", 0, "Signal=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "LS, VVN, 1m, 1.46k, M, P1, P2, 0, 3n, 4n, **********")]
    [InlineData("ILK", 1, "Voltage=1;Frequency=81.78;gbLimit=3", "ILK, XN, 1, 81.78, M, S1 S2 , P1 P2 , 0, 3m, **********")]
    [InlineData("DCVB", 2, "Target Voltage=1;Ramp-Up Time=2;txtMinimum=524.3;txtMaximum=595.6", "DCVB, VN, 1m, 2, S1 S2 , P1 P2 , 0, 524.3, 595.6, **********")]
    [InlineData("R", 0, "txtMinimum=1;txtMaximum=2", "R, VN, M, P1, P2, 0, 1m, 2m, **********")]
    [InlineData("SURG", 1, "Target Voltage=363.6;Number Of Impulses=2;txtMinimum=4;txtMaximum=5", "SURG, VN, 363.6, 2, 0.0000, P1, P2, 0, 4m, 5m, **********")]
    [InlineData("CTY", 2, "Max Continuity Resistance=17.01", "CTY, X, 03.00, P1 P2, S1 S2, S3 S4, 17.01k, **********")]
    [InlineData("R2", 0, "txtXResistance=1;txtYResistance=2;txtNegative=3;txtPositive=4", "R2, XN, M, S1, S2, P1, P2, 0, 1m, 2m, -03.00, 04.00, **********")]
    [InlineData("L2", 1, "Signal(X)=1;Signal(Y)=2;Frequency=2088;txtNominal=4;txtNegative=5;txtPositive=6", "L2, VAN, 1m, 2.088k, M, S1, S2, P1, P2, 0, 4, -05.00, 06.00, **********")]
    [InlineData("LL", 2, "Signal=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "LL, CVN, 1m, 1.46k, M, S1, S2, P1, P2, S3 S4 , 0, 3n, 4n, **********")]
    [InlineData("C", 0, "Voltage=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "C, VN, 1m, 1.46k, M, S1 S2 , P1 P2 , 0, 3p, 4p, **********")]
    [InlineData("C2", 1, "Voltage=1;Frequency=1460;txtNominal=3;txtNegative=4;txtPositive=5", "C2, XN, 1m, 1.46k, M, P1 P2 , S3 S4 , S1 S2 , P1 P2 , 0, 3, -04.00, 05.00, **********")]
    [InlineData("TR", 2, "Voltage=1;Frequency=1460;txtPrimary=3;txtSecondary=4;txtNegative=5;txtPositive=6", "TR, PN, 1m, 1.46k, M, P1, P2, S3, S4, S1, S2, 0, 3:4, -05.00, 06.00, X, **********")]
    [InlineData("TRL", 0, "Voltage(P)=1;Voltage(S)=2;Frequency=2088;txtPrimary=4;txtSecondary=5;txtNegative=6;txtPositive=7", "TRL, APN, 1m, 2.088k, M, S1, S2, P1, P2, 0, 4:5, -06.00, 07.00, X, **********")]
    [InlineData("LVOC", 1, "Voltage=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "LVOC, AVN, 1, 1.46k, M, S1, S2, P1, P2, 0, 3m, 4m, X, **********")]
    [InlineData("PHAS", 2, "Voltage=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "PHAS, VN, 1m, 1.46k, M, P1, P2, S3, S4, S1, S2, 0, 3, 4, **********")]
    [InlineData("ILOS", 0, "Voltage=1;Frequency=1460;txtValue=3;txtValue=4;txtMinimum=5;txtMaximum=6", "ILOS, VN, 1, 1.46k, M, S1, S2, P1, P2, 4, 3, 0, 5, 6, **********")]
    [InlineData("RLOS", 1, "Voltage=1;Frequency=1460;txtXResistance=3;txtYResistance=4;txtMinimum=5;txtMaximum=6", "RLOS, VN, 1, 1.46k, M, P1, P2, 3, 4, 0, 5, 6, **********")]
    [InlineData("LBAL", 2, "Voltage=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "LBAL, VN, 1, 1.46k, M, P1, P2, S1, S1, S2, 0, 3, 4, **********")]
    [InlineData("GBAL", 0, "Voltage=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "GBAL, V, 1, 1.46k, M, P1 , P2, S3, S4, S1 , S2, P1, P2, 0, 3, 4, **********")]
    [InlineData("RESP", 1, "Voltage=1;Reference Frequency=1460;txtFrequency=1000;gbLimit=3;gbLimit=4", "RESP, XN, 1, 1.46k, 1k , M, S1, S2, P1, P2, 0, 3, 4, **********")]
    [InlineData("MAGI", 2, "Voltage=1;Frequency=94.64;txtMinimum=3;txtMaximum=4", "MAGI, RVN, 1, 94.64, M, P1, P2, 0, 3m, 4m, **********")]
    [InlineData("STRW", 0, "Voltage=1;Frequency=94.64;Dwell Time=3;gbLimit=4", "STRW, XN, 1, 94.64, 3, P1, P2, 0, 4, **********")]
    [InlineData("HPDC", 1, "Voltage=406.3;Ramp-Up Time=2;Dwell Time=3;gbLimit=0.02887", "HPDC, XN, 406.3, 2, 3, S1 S2 , P1 P2 , 0, 28.87u, **********")]
    [InlineData("Z", 2, "Signal=1;Frequency=1460;txtMinimum=3;txtMaximum=4", "Z, VVN, 1m, 1.46k, M, P1, P2, 0, 3m, 4m, **********")]
    [InlineData("WATT", 0, "Signal=1;Frequency=94.64;txtMinimum=3;txtMaximum=4", "WATT, VVN, 1, 0, 94.64, M, P1, P2, 0, 3m, 4m, **********")]
    [InlineData("TRIM", 1, "", "TRIM, , Adjust the previous test on failure, Trimming Adjustment, TRIM, False, **********")]
    [InlineData("OUT", 2, "", "OUT, X, 00, **********")]
    [InlineData("WAIT", 0, "gbWait=500", "WAIT, 1, 500m, **********")]
    [InlineData("CTP", 1, "Primary Current=1;Burden Resistance=2;Frequency=2088;txtMinimum=4;txtMaximum=5", "CTP, VN, 1m, 2m, 2.088k, M, S1, S2, P1, P2, 0, 4, 5, **********")]
    public void InsertTestSavesTheLineOfTheCodesDialog(string code, int tab, string values, string line)
    {
        string path = Write("INSERT", new string[0]);
        string[] lists = null;
        Run(path, (form, program) =>
        {
            Menu(form, "Program", "Edit").PerformClick();
            ((TabControl)typeof(frmTestProgram).GetField("tcTests", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program)).SelectedIndex = tab;
            program.lbxTestList.SelectedIndex = (int)Enum.Parse(typeof(EnumTestType), code);
            Menu(form, "Program", "Insert Test").PerformClick();
            lists = new[] { GlobalVariableService.TestTakenListGeneral.Select(x => x.FileOutput), GlobalVariableService.TestTakenListAudit.Select(x => x.FileOutput),
                GlobalVariableService.TestTakenListDiagnostic.Select(x => x.FileOutput) }.Select(x => string.Join("|", x)).ToArray();
        }, dialog => Fill(dialog, values));

        var expected = new[] { "", "", "" };
        expected[tab] = line;
        Assert.Equal(expected, lists);
    }

    // A required value left empty is refused with the code's own message and the dialog stays
    // open; Cancel then leaves the lists as they were.
    [Fact]
    public void InsertTestRefusesAnEmptyValueAndCancelAddsNothing()
    {
        string path = Write("CANCEL", new[] { "R, VN, L, P1, P2, 0, 100m, 800m, **********" });
        int count = 0;
        var messages = Run(path, (form, program) =>
        {
            program.lbxTestList.SelectedIndex = (int)EnumTestType.LS;
            Menu(form, "Program", "Insert Test").PerformClick();
            count = GlobalVariableService.TestTakenListGeneral.Count;
        }, dialog =>
        {
            Fill(dialog, "");
            All(dialog).OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
        });

        Assert.Contains(messages, m => m.Contains("Signal") && m.Contains("1mV to 5V"));
        Assert.Equal(1, count);
    }

    // Job: Edit Test reopens the selected test with its stored values and replaces it with what
    // is saved; Delete Test removes the selected test, and the error codes of the tests after it
    // move down one number.
    [Fact]
    public void EditTestChangesAndDeleteTestRemovesTheSelectedTest()
    {
        string path = Write("EDIT", new[] { "R, VN, L, P1, P2, 0, 100m, 800m, **********", "OUT, X, 00, **********" },
            new[] { "WAIT, 1, 500m, **********" }, new[] { "1, 0x0054E3, E1", "2, 0xFFFFFF, E2", "3, 0xFF0000, E3" });
        string shownMaximum = null, edited = null;
        string[] general = null, codes = null;
        Run(path, (form, program) =>
        {
            Menu(form, "Program", "Edit").PerformClick();
            program.lbxTestsTakenGeneral.SelectedIndex = 0;
            Menu(form, "Program", "Edit Test").PerformClick();
            edited = GlobalVariableService.TestTakenListGeneral[0].FileOutput;
            program.lbxTestsTakenGeneral.SelectedIndex = 0;
            Menu(form, "Program", "Delete Test").PerformClick();
            general = GlobalVariableService.TestTakenListGeneral.Select(x => x.FileOutput).ToArray();
            codes = GlobalVariableService.TestTakenListGenErrorColorCode.Concat<dynamic>(GlobalVariableService.TestTakenListAudErrorColorCode)
                .Select(x => $"{x.TestNumber} {x.ErrorCode}").Cast<string>().ToArray();
        }, dialog =>
        {
            shownMaximum = Find<TextBox>(dialog, "txtMaximum").Text;
            Fill(dialog, "txtMaximum=700");
        });

        Assert.Equal("800", shownMaximum);
        Assert.Equal("R, VN, L, P1, P2, 0, 100m, 700m, **********", edited);
        Assert.Equal(new[] { "OUT, X, 00, **********" }, general);
        Assert.Equal(new[] { "1 E2", "2 E3" }, codes);
    }

    // A save that the terminal check refuses (P3 of a winding P2/P3 beside P1/P2 on the other
    // side), then Cancel, leaves the test whole: Edit Test opens it again with its terminals as
    // the user left them. One code of each dialog with Available/Used lists; C2 is refused on
    // its second pair.
    [Theory]
    [InlineData("ILK, XN, 1, 81.78, M, S1 S2 , P1 P2 , 0, 3m, **********")]
    [InlineData("DCVB, VN, 1m, 2, S1 S2 , P1 P2 , 0, 524.3, 595.6, **********")]
    [InlineData("C, VN, 1m, 1.46k, M, S1 S2 , P1 P2 , 0, 3p, 4p, **********")]
    [InlineData("C2, XN, 1m, 1.46k, M, P1 P2 , S3 S4 , S1 S2 , P1 P2 , 0, 3, -04.00, 05.00, **********")]
    [InlineData("HPDC, XN, 406.3, 2, 3, S1 S2 , P1 P2 , 0, 28.87u, **********")]
    public void EditTestRefusedByTheTerminalCheckKeepsTheTerminals(string line)
    {
        string path = Write("REFUSED", new[] { line });
        File.WriteAllText(path, File.ReadAllText(path).Replace("S4, 6\r\n", "S4, 6\r\n1, L, 4, P2, 2\r\n1, L, 4, P3, 7\r\n"));
        var shown = new List<string>();
        string saved = null;
        var messages = Run(path, (form, program) =>
        {
            Menu(form, "Program", "Edit").PerformClick();
            for (int i = 0; i < 2; i++)
            {
                program.lbxTestsTakenGeneral.SelectedIndex = 0;
                Menu(form, "Program", "Edit Test").PerformClick();
            }
            saved = GlobalVariableService.TestTakenListGeneral[0].FileOutput;
        }, dialog =>
        {
            var lists = All(dialog).OfType<TerminalAvailableAndUsedUserControl>().ToList();
            shown.Add(string.Join(" ", lists.Select(l => string.Join(";", l.lbxUsed.Items.Cast<string>()))));
            if (shown.Count > 1)
                return;
            var high = lists.Last(l => l.Name.Contains("igh"));
            var low = lists.Single(l => l.Name == high.Name.Replace("High", "Low").Replace("high", "low"));
            var tap = low.lbxUsed.Items.Contains("P1") ? high : low;
            tap.lbxAvailable.SelectedItem = "P3";
            tap.btnAdd.PerformClick();
            All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
        });

        Assert.Single(messages, m => m.Contains("Hi and Lo cannot be the same"));
        Assert.Equal(2, shown.Count);
        Assert.Contains(";P3", shown[1]);
        Assert.Equal(shown[0], shown[1].Replace(";P3", ""));
        Assert.Equal(line, saved);
    }

    // Right-presses a row of the list of a tab (General, Audit, Diagnostic) and clicks an item of
    // its context menu.
    static void ContextMenuClick(frmTestProgram program, int row, string item, string tab = "General")
    {
        Application.DoEvents();
        var list = (ListBox)typeof(frmTestProgram).GetField("lbxTestsTaken" + tab).GetValue(program);
        var r = list.GetItemRectangle(row);
        Call(program, "LbxTestsTaken" + (tab == "General" ? "" : tab) + "_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, r.X + 2, r.Y + 2, 0));
        list.ContextMenuStrip.Items.Cast<ToolStripItem>().First(x => x.Text == item).PerformClick();
    }

    static string Section(string program, string name) =>
        string.Join("|", program.Replace("\r", "").Split('\n').SkipWhile(l => l != name).Skip(1).TakeWhile(l => !l.StartsWith("[")).Where(l => l != ""));

    // Job: the general list's context menu. Duplicate copies the test under it with its error
    // code, and the codes of the tests after it follow them; move up swaps a test and its code
    // with the one above; Set Error Code gives a test a colour and code; Deselect clears the
    // selection. The codes are written to the program's [Error Codes].
    [Fact]
    public void ContextMenuDuplicatesMovesAndSetsErrorCodes()
    {
        string path = Write("CONTEXT", new[] { "R, VN, L, P1, P2, 0, 100m, 800m, **********", "OUT, X, 00, **********" },
            codes: new[] { "1, 0x0054E3, E1", "2, 0xFFFFFF, E2" });
        string listing = null, codes = null;
        int selected = 0;
        Run(path, (form, program) =>
        {
            // The window at full screen, so that the list shows all three tests.
            form.Size = new System.Drawing.Size(1280, 1024);
            Menu(form, "Program", "Edit").PerformClick();
            var list = program.lbxTestsTakenGeneral;
            void Click(int row, string item) => ContextMenuClick(program, row, item);
            Click(0, "Duplicate Test");
            Click(2, "Move test up");
            Click(2, "Set Error Code");
            Click(0, "Deselect test");
            selected = list.SelectedIndex;
            string text = program.TestPrograms();
            listing = Section(text, "[Listing]");
            codes = Section(text, "[Error Codes]");
        }, dialog =>
        {
            All(dialog).OfType<CheckBox>().Single().Checked = true;
            All(dialog).OfType<ComboBox>().Single().SelectedItem = "Red";
            All(dialog).OfType<TextBox>().Single().Text = "E9";
            All(dialog).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
        });

        Assert.Equal("R, VN, L, P1, P2, 0, 100m, 800m, **********|OUT, X, 00, **********|R, VN, L, P1, P2, 0, 100m, 800m, **********", listing);
        Assert.Equal("1, 0x0054E3, E1|2, 0xFFFFFF, E2|3, 0xFF0000, E9", codes);
        Assert.Equal(-1, selected);
    }

    // Moving a test moves only its own code and that of the test it swaps with: a code further
    // up or down the list keeps its test. A new code is saved only once a colour is picked.
    [Fact]
    public void MovingATestLeavesTheCodesOfOtherTests()
    {
        string test = "R, VN, L, P1, P2, 0, 100m, 800m, **********";
        string path = Write("MOVE", new[] { test, "OUT, X, 00, **********", test, test },
            codes: new[] { "1, 0x0054E3, E1", "3, 0xFF0000, E3", "4, 0xFFFFFF, E4" });
        string up = null, down = null, marked = null;
        Run(path, (form, program) =>
        {
            form.Size = new System.Drawing.Size(1280, 1024);
            Menu(form, "Program", "Edit").PerformClick();
            void Click(int row, string item) => ContextMenuClick(program, row, item);
            Click(2, "Move test up");
            up = Section(program.TestPrograms(), "[Error Codes]");
            Click(1, "Move test down");
            down = Section(program.TestPrograms(), "[Error Codes]");
            Click(1, "Set Error Code");
            marked = Section(program.TestPrograms(), "[Error Codes]");
        }, dialog =>
        {
            All(dialog).OfType<CheckBox>().Single().Checked = true;
            All(dialog).OfType<TextBox>().Single().Text = "E2";
            var save = All(dialog).OfType<Button>().Single(b => b.Text == "Save");
            save.PerformClick();
            All(dialog).OfType<ComboBox>().Single().SelectedItem = "Blue";
            save.PerformClick();
        });

        Assert.Equal("1, 0x0054E3, E1|2, 0xFF0000, E3|4, 0xFFFFFF, E4", up);
        Assert.Equal("1, 0x0054E3, E1|3, 0xFF0000, E3|4, 0xFFFFFF, E4", down);
        Assert.Equal("1, 0x0054E3, E1|2, 0x0000FF, E2|3, 0xFF0000, E3|4, 0xFFFFFF, E4", marked);
    }

    // Duplicating an audit or a diagnostic test that has no code moves only the codes of the
    // tests after it: a code further up keeps its test.
    [Fact]
    public void DuplicatingAnAuditOrDiagnosticTestLeavesTheCodesAboveIt()
    {
        string test = "R, VN, L, P1, P2, 0, 100m, 800m, **********";
        string path = Write("DUPLICATE", new[] { test, test }, new[] { test, test }, new[] { "3, 0x0054E3, E3", "5, 0xFF0000, E5" }, new[] { test, test });
        string audit = null, diagnostic = null;
        Run(path, (form, program) =>
        {
            form.Size = new System.Drawing.Size(1280, 1024);
            Menu(form, "Program", "Edit").PerformClick();
            var tabs = (TabControl)typeof(frmTestProgram).GetField("tcTests", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(program);
            tabs.SelectedIndex = 1;
            ContextMenuClick(program, 1, "Duplicate Test", "Audit");
            audit = Section(program.TestPrograms(), "[Error Codes]");
            tabs.SelectedIndex = 2;
            ContextMenuClick(program, 1, "Duplicate Test", "Diagnostic");
            diagnostic = Section(program.TestPrograms(), "[Error Codes]");
        });

        Assert.Equal("3, 0x0054E3, E3|6, 0xFF0000, E5", audit);
        Assert.Equal("3, 0x0054E3, E3|6, 0xFF0000, E5", diagnostic);
    }

    // Job: Program > Options. A part count out of 0..30000 is refused with its message; every
    // option accepted reaches the program's header, AQL line, fixture, audit interval and
    // custom text.
    [Fact]
    public void OptionsReachTheProgramHeader()
    {
        string path = Write("OPTIONS", new[] { "R, VN, L, P1, P2, 0, 100m, 800m, **********" }, new[] { "OUT, X, 00, **********" });
        string text = null;
        var messages = Run(path, (form, program) =>
        {
            Menu(form, "Program", "Options").PerformClick();
            var options = Application.OpenForms["frmProgramOption"];
            foreach (var box in All(options).OfType<CheckBox>())
                box.Checked = true;
            Find<RadioButton>(options, "rbFullReporting").Checked = true;
            Find<RadioButton>(options, "rbKelvinIgnoreOpen").Checked = true;
            Find<TextBox>(options, "txtAqlNumberOfParts").Text = "40000";
            Find<TextBox>(options, "txtAqlPercentOfParts").Text = "12.5";
            Find<TextBox>(options, "txtRunAuditTestEvery").Text = "5";
            Find<TextBox>(options, "txtFixtureId").Text = "FIXB";
            Find<TextBox>(options, "txtCustomText2").Text = "HELLO";
            Find<Button>(options, "btnOK").PerformClick();
            Find<TextBox>(options, "txtAqlNumberOfParts").Text = "50";
            Find<Button>(options, "btnOK").PerformClick();
            text = program.TestPrograms();
        });

        Assert.Equal(new[] { "Number Of Parts 0 and 30000." }, messages);
        Assert.Equal("1111311110011D|1,50,1,12.5", Section(text, "[Header]"));
        Assert.Equal("FIXB", Section(text, "[Fixture]"));
        Assert.StartsWith("5|", Section(text, "[Audit]"));
        Assert.Equal("TRUE|*|HELLO|*|*|*|*|*", Section(text, "[Custom Text]"));
    }

    // Job: Setup > External Sources keeps the sources in ExternalSource.xml under the user's
    // application-data folder: New and Save add one, OK makes it the program's source. A
    // program with an X test is saved only once it has a source, which its file then names;
    // opening a program that names a stored source updates it.
    [Fact]
    public void ExternalSourcesStoreTheSourceTheProgramUses()
    {
        string config = Path.Combine(Folder, "config"), saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        if (Directory.Exists(config))
            Directory.Delete(config, true);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        string path = Write("SOURCE", new[] { "MAGX, VN, 1, 146, M, P1, P2, 0, 36.31m, 47.86m, **********" });
        string xml = Path.Combine(config, "External Source (AT Editor)", "ExternalSource.xml"), source;
        System.Xml.Linq.XElement stored;
        List<string> messages;
        try
        {
            messages = Run(path, (form, program) =>
            {
                Menu(form, "Part", "Save").PerformClick();
                Menu(form, "Setup", "External Sources").PerformClick();
                Menu(form, "Part", "Save").PerformClick();
            }, dialog =>
            {
                Find<Button>(dialog, "btnNew").PerformClick();
                Find<TextBox>(dialog, "txtSourceType").Text = "AMP1";
                Find<TextBox>(dialog, "txtBaseType1").Text = "30";
                Find<Button>(dialog, "btnSave").PerformClick();
                Find<Button>(dialog, "btnOk").PerformClick();
            });
            source = Section(File.ReadAllText(path), "[External Source]");
            stored = System.Xml.Linq.XDocument.Load(xml).Root.Elements().Single();
            // A program that names the stored source with another turns ratio updates it on open.
            File.WriteAllText(path, File.ReadAllText(path).Replace("C,20,0", "C,100,0"));
            Run(path, (form, program) => { });
        }
        finally
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
        }

        Assert.Equal(new[] { "AMP1", "Amplifier / Analog Control", "30", "20" }, new[] { "SourceType", "Type", "strtxtBaseType1", "Sec" }.Select(x => (string)stored.Element(x)));
        Assert.Equal(new[] { "Program save aborted!" }, messages);
        Assert.Equal("AMP1,1,30,0,0,10,C,20,0", source);
        Assert.Equal(("AMP1", "1", "30"), (GlobalVariableService.ExternalSource.SourceType, GlobalVariableService.ExternalSource.Type, GlobalVariableService.ExternalSource.VoltageGain));
        Assert.Equal("100", (string)System.Xml.Linq.XDocument.Load(xml).Root.Elements().Single().Element("Sec"));
    }
}
