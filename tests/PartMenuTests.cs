using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BranoRex;
using BranoRex.Menu.Part;
using Service;
using Xunit;
using static Tests.Shared;

namespace Tests;

// The Part menu jobs, run through frmMain's own menu items with the dialogs answered in code.
[Collection("GlobalVariableService")]
public class PartMenuTests
{
    static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PartMenuTests")).FullName;

    const string LS = "LS, VPA, 12.5m, 12.5, M, A1, A2, 7n, 2n, -05.00, 05.00, 4n, **********";

    // A CRLF program: terminal B1 is on no fixture node, the header sets operator numbering,
    // serial, stop on fail, send retry, AQL and Kelvin "D".
    static string Program(string part, string[] general, string source = "AMP1,1,20,0,0,5,C,100,1") =>
        string.Join("\r\n", new[] { "[Definition]", "", "01", "", "[Part]", "", part, "", "[Fixture]", "", "FIX9", "",
            "[Schematic]", "", "1, L, 1, A1, 1", "1, L, 1, A2, 3", "1, R, 2, B1, 0", "1, R, 2, B2, 4", "",
            "[Header]", "", "1011000110001D", "1,5,0,0", "", "[Bins]", "", "[Listing]", "" }
            .Concat(general).Concat(new[] { "[Audit]", "", "7", "Z, VVA, 10m, 1k, M, A1, A2, 5m, 1, 2, 3m, **********",
            "[Diagnostic]", "", "WAIT, 1, 500m, 1, **********", "[Error Codes]", "", "1, #FF0000, E1", "3, #00FF00, E3", "",
            "[Custom Text]", "", "TRUE", "Hello", "*", "*", "*", "*", "*", "*", "", "[External Source]", "", source, "" }));

    static string Write(string name, string text)
    {
        string path = Path.Combine(Folder, name + ".atp");
        if (File.Exists(path))
            File.SetAttributes(path, FileAttributes.Normal);
        File.WriteAllText(path, text);
        return path;
    }

    static void Click(frmMain form, string item) => Menu(form, "Part", item).PerformClick();

    static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    static void Set(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

    static string[] Lists(frmMain form)
    {
        var p = form.MdiChildren.OfType<frmTestProgram>().Single();
        return new[] { p.lbxTestsTakenGeneral, p.lbxTestsTakenAudit, p.lbxTestsTakenDiagnostic }.Select(x => x.Items.Count.ToString()).ToArray();
    }

    // Runs body against frmMain started as Program.Main starts it, on an STA thread. Each modal
    // dialog the program shows gets the next answer: a path is typed into a file dialog and
    // accepted, a DialogResult closes a message box (OK once the answers run out). Returns the
    // captions of the dialogs shown.
    static List<string> Run(string file, Action<frmMain> body, params object[] answers)
    {
        var shown = new List<string>();
        RunSta(() =>
        {
            var queue = new Queue<object>(answers);
            GlobalVariableService.Initialize();
            using var timer = AnswerForms(dialog =>
            {
                if (!dialog.Modal)
                    return false;
                shown.Add(dialog.Text);
                object answer = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                if (answer is string path)
                {
                    dialog.ActiveControl.Text = path;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                else
                    dialog.DialogResult = (DialogResult)answer;
                return true;
            });
            using var form = new frmMain(file);
            form.Show();
            Application.DoEvents();
            body(form);
        }, 120, "the program hung");
        return shown;
    }

    // Job: Open loads schematic, header options, custom text, external source, the three lists
    // and error codes of a CRLF file, then warns that a terminal in use is on no fixture node.
    [Fact]
    public void OpenLoadsTheProgramAndWarnsOfAnUnconnectedTerminal()
    {
        string path = Write("OPEN1", Program("OPEN1", new[] { LS, "TR, PA, 1, 1k, M, A1, A2, B1, B2, A1, A2, 2m, 1:10, -02.00, 03.00, +, 5m, **********" }));
        string title = null;
        string[] lists = null;
        var shown = Run("", form =>
        {
            Click(form, "Open");
            title = form.Text;
            lists = Lists(form);
        }, path);

        var options = GlobalVariableService.ProgramOption;
        Assert.Equal(3, shown.Count);     // the file dialog, "Always Terminates", the closing notice
        Assert.StartsWith("OPEN1 - ", title);
        Assert.Equal(new[] { "2", "1", "1" }, lists);
        Assert.Equal(new byte[] { 1, 3, 0, 4 }, GlobalVariableService.Schematic.Nodes.Select(x => x.Node));
        Assert.Equal(new[] { true, false, true, true }, new[] { options.HeaderOption.OperatorNumbering, options.HeaderOption.BatchNumbering,
            options.HeaderOption.SerialNumbering, options.HeaderOption.StopOnFail });
        Assert.Equal(Model.Enums.EnumKelvinPreCheckUp.IgnoreOpen, options.HeaderOption.KelvinPreCheckUp);
        Assert.Equal(5, options.HeaderOption.Aql.NumberOfParts);
        Assert.Equal(7, options.RunAuditTestEvery);
        Assert.Equal("Hello", options.CustomTextOption.Values[0]);
        Assert.Equal("20", GlobalVariableService.ExternalSource.VoltageGain);
        Assert.Equal("E1", GlobalVariableService.TestTakenListGenErrorColorCode.Single().ErrorCode);
        Assert.Equal("E3", GlobalVariableService.TestTakenListAudErrorColorCode.Single().ErrorCode);
    }

    // Open refuses a program with a hidden test, and one with an STRX over 40 W while the
    // external source is an AT output and transformer: nothing is loaded.
    [Theory]
    [InlineData("HPF, XA, 1k, 2, A1 A2 , B1 B2 , 5u, 1m, 2u, **********", "AMP1,1,20,0,0,5,C,100,1")]
    [InlineData("STRX, XA, 100, 50, 1, A1, A2, 1, 50, 2, **********", "XFRM,2,0,1,2,5,C,100,0")]
    public void OpenRefusesHiddenTestsAndStrxOver40W(string test, string source)
    {
        string path = Write("REFUSED", Program("REFUSED", new[] { LS, test }, source));
        string title = null;
        var shown = Run(path, form => title = form.Text);

        Assert.Single(shown);
        Assert.StartsWith("*UNTITLED - ", title);
        Assert.Empty(GlobalVariableService.TestTakenListGeneral);
    }

    static string[] Lines(string text) => text.Split('\r', '\n').Where(x => x != "").ToArray();

    // Job: Save writes the opened file back unchanged; Save As writes a new file under its name,
    // which becomes the part's name and title, and that file opens again.
    [Fact]
    public void SaveWritesTheFileAndSaveAsKeepsTheNewName()
    {
        string text = Program("SAVE1", new[] { LS });
        string path = Write("SAVE1", text), saveAs = Path.Combine(Folder, "SAVE2.atp");
        File.Delete(saveAs);
        string written = null, title = null, part = null;
        string[] lists = null;
        Run(path, form =>
        {
            Click(form, "Save");
            written = File.ReadAllText(path);
            Click(form, "Save As");
            title = form.Text;
            part = form.PartName;
            Click(form, "New");
            Click(form, "Open");
            lists = Lists(form);
        }, saveAs, DialogResult.OK, saveAs);

        Assert.Equal(Lines(text), Lines(written));
        Assert.Contains($"[Part]{Environment.NewLine}{Environment.NewLine}SAVE2{Environment.NewLine}", File.ReadAllText(saveAs));
        Assert.StartsWith("SAVE2 - ", title);
        Assert.Equal("SAVE2", part);
        Assert.Equal(new[] { "1", "1", "1" }, lists);
    }

    // Save of a read-only file asks for a new file; the part then takes that name, saved.
    [Fact]
    public void SaveOfAReadOnlyFileWritesTheChosenFile()
    {
        string path = Write("READONLY", Program("READONLY", new[] { LS })), other = Path.Combine(Folder, "WRITABLE.atp");
        File.Delete(other);
        File.SetAttributes(path, FileAttributes.ReadOnly);
        string title = null;
        Run(path, form =>
        {
            Click(form, "Save");
            title = form.Text;
        }, other);

        Assert.True(File.Exists(other));
        Assert.StartsWith("WRITABLE - ", title);
    }

    // Rows of ink in the number column (x 60-72) below top, in runs taller than 3 rows: one per
    // test number printed.
    static int Numbers(Bitmap page, int top)
    {
        int runs = 0, height = 0;
        for (int y = top; y < 1050; y++)
        {
            if (Enumerable.Range(60, 13).Any(x => page.GetPixel(x, y).R < 128))
                height++;
            else
            {
                if (height > 3)
                    runs++;
                height = 0;
            }
        }
        return runs;
    }

    // Job: Print's page handler draws the header, the schematic on page 1, the options on page 2
    // and the numbered tests after, each once; a first pass counts the pages as Print does, and a
    // page range prints only its pages.
    [Fact]
    public void PrintPagesShowTheSchematicAndEachTestOnce()
    {
        string path = Write("PRINT1", Program("PRINT1", Enumerable.Repeat(LS, 12).ToArray()));
        var pages = new List<Bitmap>();
        int count = 0, range = 0;
        Run(path, form =>
        {
            var document = Get<PrintDocument>(form, "_pDocument");
            var handler = typeof(frmMain).GetMethod("Document_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            document.PrintController = new PreviewPrintController();
            Func<List<Bitmap>> print = () =>
            {
                var drawn = new List<Bitmap>();
                PrintPageEventArgs e;
                do
                {
                    var page = new Bitmap(850, 1100);
                    using var graphics = Graphics.FromImage(page);
                    graphics.Clear(Color.White);
                    e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    handler.Invoke(form, new object[] { document, e });
                    drawn.Add(page);
                } while (e.HasMorePages && drawn.Count < 20);
                return drawn;
            };
            count = print().Count;
            Set(form, "_bCheckIndex", false);
            Set(form, "_iMaxPage", count);
            Set(form, "_ToPage", count);
            pages = print();
            typeof(frmMain).GetMethod("InitializeBackToNormal", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            Set(form, "_FromPage", 2);
            Set(form, "_ToPage", 3);
            Set(form, "_iTempMaxPage", 2);
            Set(form, "_CurrentPage", 2);
            range = print().Count;
        });

        Assert.True(count >= 4);
        Assert.Equal(count, pages.Count);
        Assert.Equal(2, range);
        // Page 1: the canvas with its fixture terminals (dark grey boxes) and the windings in black.
        var schematic = from x in Enumerable.Range(55, 740) from y in Enumerable.Range(170, 875) select pages[0].GetPixel(x, y);
        Assert.True(schematic.Count(c => c.R < 250) > 740 * 875 / 2);
        Assert.Contains(schematic, c => c.R < 40);
        // 12 general tests (the first one under page 2's heading), the audit and diagnostic tests,
        // and the headings of those two sections.
        Assert.Equal(16, Numbers(pages[1], 590) + pages.Skip(2).Sum(p => Numbers(p, 135)));
    }

    // Job: Program Options Batch View lists the header options of every .atp in a folder, one
    // row each, marking a part whose name is not its file's; Export writes the table as CSV,
    // replacing an earlier export.
    [Fact]
    public void BatchViewListsTheOptionsOfEachProgramInTheFolder()
    {
        string folder = Directory.CreateDirectory(Path.Combine(Folder, "batch")).FullName;
        File.WriteAllText(Path.Combine(folder, "BATCH1.atp"), Program("BATCH1", new[] { LS }));
        File.WriteAllText(Path.Combine(folder, "RENAMED.atp"), Program("OTHER", new[] { LS }).Replace("1011000110001D", "01000000000010"));
        string csv = Path.Combine(folder, "batch.csv");
        File.WriteAllText(csv, "OLD\r\n");
        string[][] rows = null;
        RunSta(() =>
        {
            using var view = new BatchView();
            view.ShowData(folder);
            var grid = view.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<DataGridView>().Single();
            rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value as string ?? "").ToArray())
                .OrderBy(r => r[0]).ToArray();
            using var timer = AnswerForms(dialog =>
            {
                if (!dialog.Modal)
                    return false;
                if (!IsMessageBox(dialog, out _))
                {
                    dialog.ActiveControl.Text = csv;
                    // Accepted after this answer returns: it asks whether to replace the file.
                    dialog.BeginInvoke(new Action(((Button)dialog.AcceptButton).PerformClick));
                }
                else
                    dialog.DialogResult = All(dialog).OfType<Button>().Any(b => b.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                return true;
            });
            view.Show();
            All(view).OfType<Button>().Single(b => b.Name == "btnExport").PerformClick();
        }, 60, "the batch view did not fill");

        Assert.Equal(new[] { "BATCH1", "BATCH1", "", "FIX9", "", "Ignore O/C Comp", "YES", "", "YES", "YES", "", "", "YES", "YES", "" }, rows[0]);
        Assert.Equal(new[] { "RENAMED", "OTHER", "X", "FIX9", "", "", "", "YES", "", "", "", "", "", "YES", "" }, rows[1]);
        Assert.StartsWith("\"File Name\",", File.ReadAllText(csv));
        Assert.Equal(4, File.ReadAllLines(csv).Length);
    }

    // Job: New asks to save a changed program; No leaves an empty UNTITLED part.
    [Fact]
    public void NewAfterChangesAsksAndEmptiesThePart()
    {
        string path = Write("NEW1", Program("NEW1", new[] { LS, LS }));
        string title = null;
        string[] lists = null;
        var shown = Run(path, form =>
        {
            GlobalVariableService.TestTakenListGeneral.RemoveAt(0);
            Click(form, "New");
            title = form.Text;
            lists = Lists(form);
        }, DialogResult.No);

        Assert.Single(shown);
        Assert.StartsWith("*UNTITLED - ", title);
        Assert.Equal(new[] { "0", "0", "0" }, lists);
        Assert.Empty(GlobalVariableService.Schematic.Parts);
    }

    // Job: closing asks to save unsaved changes; Cancel keeps the window open.
    [Fact]
    public void ExitWithUnsavedChangesAsksAndCancelKeepsTheWindow()
    {
        string path = Write("EXIT1", Program("EXIT1", new[] { LS, LS }));
        bool open = false;
        var shown = Run(path, form =>
        {
            GlobalVariableService.TestTakenListGeneral.RemoveAt(0);
            form.Close();
            open = form.Visible && !form.IsDisposed;
        }, DialogResult.Cancel);

        Assert.Single(shown);
        Assert.True(open);
    }
}
