using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BranoRex;
using BranoRex.Schematics;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Xunit;
using static Tests.Shared;

namespace Tests;

// The Schematic menu's jobs run from the program's main window, as a user runs them: the menu
// items are clicked, and the dialogs they open are answered in code.
[Collection("GlobalVariableService")]
public class SchematicMenuTests
{
    // Answers the modal dialogs in order: a name pair fills the winding dialog and presses OK, a
    // DialogResult answers the next message box (OK when none is queued). Message texts are kept.
    // The winding dialog is shown again until its names are valid, so no form is ever done with.
    sealed class Dialogs : IDisposable
    {
        public readonly Queue<object> Answers = new();
        public readonly List<string> Messages = new();
        readonly System.Windows.Forms.Timer _timer;

        public Dialogs()
        {
            _timer = AnswerForms(form =>
            {
                if (form is FrmAddWindingDialogue winding)
                {
                    var names = (string[])Answers.Dequeue();
                    winding.txtTerminal1.Text = names[0];
                    winding.txtTerminal2.Text = names[1];
                    winding.DialogResult = DialogResult.OK;
                }
                else if (IsMessageBox(form, out var text))
                {
                    Messages.Add(text);
                    form.DialogResult = Answers.Count > 0 && Answers.Peek() is DialogResult ? (DialogResult)Answers.Dequeue() : DialogResult.OK;
                }
                return false;
            });
        }

        public void Dispose() => _timer.Dispose();
    }

    // Runs the main window on an STA thread, as Program.Main does; an open dialog fails the test
    // instead of hanging it.
    static void Run(string file, Action<frmMain, Dialogs> job)
    {
        GlobalVariableService.Initialize();
        RunSta(() =>
        {
            using var dialogs = new Dialogs();
            using var form = new frmMain(file) { Location = Point.Empty, StartPosition = FormStartPosition.Manual };
            form.Show();
            Application.DoEvents();
            job(form, dialogs);
        }, 60, "a dialog stayed open");
    }

    // The program's message texts (its resources are internal).
    static string Text(string name) =>
        new System.Resources.ResourceManager("BranoRex.Properties.Resources", typeof(frmMain).Assembly).GetString(name);

    static ToolStripMenuItem Item(frmMain form, string text) => Menu(form, "Schematic", text);

    // Opens the Schematic menu (its click runs the availability check) and clicks the item.
    static void Click(frmMain form, string text)
    {
        form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(x => x.Text == "Schematic").PerformClick();
        Item(form, text).PerformClick();
        Application.DoEvents();
    }

    static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

    static MasterCanvas Canvas(frmMain form) => Find<MasterCanvas>(form.MdiChildren.OfType<frmSchematicEditor>().Single(), "masterCanvas1");

    // Raises a control's MouseDown or MouseUp as a click on it does.
    static void Mouse(Control control, string name, MouseButtons button, Point at) =>
        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });

    // Where the drawing put each terminal circle, in canvas coordinates.
    static Dictionary<string, Point> Terminals(MasterCanvas canvas) =>
        (Dictionary<string, Point>)typeof(MasterCanvas).GetField("_spTerminalAddresses", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(canvas);

    static Point Terminal(MasterCanvas canvas, string name) => Terminals(canvas)[name];

    // A left click beside a terminal of the part selects the part, as on the canvas.
    static void Select(MasterCanvas canvas, string terminal)
    {
        var czLeft = Find<Control>(canvas, "czLeft");
        var p = Terminal(canvas, terminal);
        Mouse(czLeft, "OnMouseDown", MouseButtons.Left, new Point(p.X - czLeft.Left + 5, p.Y - czLeft.Top + 5));
    }

    static void AddWindings(frmMain form, Dialogs dialogs)
    {
        dialogs.Answers.Enqueue(new[] { "P1", "P2" });
        Click(form, "Add Left Winding");
        dialogs.Answers.Enqueue(new[] { "P2", "P3" });
        Click(form, "Add Left Winding");
        dialogs.Answers.Enqueue(new[] { "S1", "S2" });
        Click(form, "Add Right Winding");
    }

    // Job: Schematic > Edit brings the editor forward, its Minimize returns to the program view,
    // and the program view's Maximize opens the editor again.
    [Fact]
    public void EditMinimizeAndMaximizeSwitchTheViews()
    {
        Run("", (form, dialogs) =>
        {
            var editor = form.MdiChildren.OfType<frmSchematicEditor>().Single();
            var program = form.MdiChildren.OfType<frmTestProgram>().Single();
            Find<Button>(editor, "btnMin").PerformClick();
            Assert.Same(program, form.ActiveMdiChild);
            Click(form, "Edit");
            Assert.Same(editor, form.ActiveMdiChild);
            Find<Button>(editor, "btnMin").PerformClick();
            Find<Button>(program, "btnMaxMinSchematic").PerformClick();
            Assert.Same(editor, form.ActiveMdiChild);
        });
    }

    // Job: Add Left/Right Winding ask the HI and LO names until both are given and differ; a
    // name used again on the same side is the same terminal.
    [Fact]
    public void AddWindingAsksForTwoDifferentNames()
    {
        Run("", (form, dialogs) =>
        {
            dialogs.Answers.Enqueue(new[] { "", "P2" });
            dialogs.Answers.Enqueue(new[] { "P1", "P1" });
            AddWindings(form, dialogs);

            Assert.Equal(new[] { Text("ContainEntries"), Text("HiLoNamesNotTheSame") }, dialogs.Messages);
            var s = GlobalVariableService.Schematic;
            Assert.Equal(new[] { "P1", "P2", "P2", "P3" }, s.LeftWindings.SelectMany(w => w.TerminalNames));
            Assert.Equal(new[] { "S1", "S2" }, s.RightWindings.Single().TerminalNames);
            Assert.Equal(new byte[] { 1, 2, 3 }, s.Parts.Select(p => p.PartNumber));
            Assert.StartsWith("*", form.Text);
        });
    }

    // Job: cores go CORE1 then CORE2 on the other side, screens SCRN1..; the menu's check
    // disables a side's core once it has one and its screen once it has two.
    [Fact]
    public void CoresAndScreensFollowTheMenuLimits()
    {
        Run("", (form, dialogs) =>
        {
            // The panels in front of the canvas are repainted too, or the editor keeps showing
            // the old drawing.
            var repainted = false;
            Find<Control>(Canvas(form), "czRight").Invalidated += (s, e) => repainted = true;
            Click(form, "Add Left Core");
            Assert.True(repainted);
            Click(form, "Add Left Core");
            Assert.False(Item(form, "Add Left Core").Enabled);
            Click(form, "Add Right Core");
            Click(form, "Add Left Screen");
            Click(form, "Add Left Screen");
            Click(form, "Add Left Screen");
            Click(form, "Add Right Screen");

            var s = GlobalVariableService.Schematic;
            Assert.Equal("CORE1", s.LeftCores.Single().TerminalNames[0]);
            Assert.Equal("CORE2", s.RightCores.Single().TerminalNames[0]);
            Assert.Equal(new[] { "SCRN1", "SCRN2" }, s.LeftScreens.Select(x => x.TerminalNames[0]));
            Assert.Equal("SCRN3", s.RightScreens.Single().TerminalNames[0]);
            Assert.Equal(new[] { false, false, false, true }, new[] { "Add Left Core", "Add Right Core", "Add Left Screen", "Add Right Screen" }.Select(x => Item(form, x).Enabled));
            Assert.Empty(dialogs.Messages);
        });
    }

    // Job: a right drag from a terminal to a node box gives every terminal of that name the
    // node; a right press on a connected node box disconnects them.
    [Fact]
    public void RightDragConnectsAndRightPressDisconnects()
    {
        Run("", (form, dialogs) =>
        {
            AddWindings(form, dialogs);
            var canvas = Canvas(form);
            var czLeft = Find<Control>(canvas, "czLeft");
            var node19 = Find<Control>(canvas, "node19");
            var p2 = Terminal(canvas, "P2");
            var middle = new Point(node19.Width / 2, node19.Height / 2);
            Mouse(czLeft, "OnMouseDown", MouseButtons.Right, new Point(p2.X - czLeft.Left, p2.Y - czLeft.Top));
            Cursor.Position = node19.PointToScreen(middle);
            // Mono reports a release left of the pressed control with Y = -1.
            Mouse(czLeft, "OnMouseUp", MouseButtons.Right, new Point(czLeft.PointToClient(Cursor.Position).X, -1));
            Assert.Equal(new byte[] { 0, 19, 19, 0, 0, 0 }, GlobalVariableService.Schematic.Nodes.Select(n => n.Node));

            Mouse(node19, "OnMouseDown", MouseButtons.Right, middle);
            Cursor.Position = canvas.PointToScreen(new Point(canvas.Width / 2, 10));
            Mouse(node19, "OnMouseUp", MouseButtons.Right, node19.PointToClient(Cursor.Position));
            Assert.All(GlobalVariableService.Schematic.Nodes, n => Assert.Equal(0, n.Node));
        });
    }

    // Job: a part selected on the canvas is deleted after the confirmation, and the parts after
    // it are numbered again; without a selection the menu says so.
    [Fact]
    public void DeleteRemovesTheSelectedPartAndRenumbers()
    {
        Run("", (form, dialogs) =>
        {
            Click(form, "Delete");
            AddWindings(form, dialogs);
            Select(Canvas(form), "P1");
            Assert.Same(GlobalVariableService.Schematic.Parts[0], GlobalVariableService.SchematicPartForDeletionOrRename);
            dialogs.Answers.Enqueue(DialogResult.Yes);
            Click(form, "Delete");

            Assert.Equal(Text("NoItemSelectedDelete"), dialogs.Messages[0]);
            Assert.StartsWith(Text("DeleteWindingWarning"), dialogs.Messages[1]);
            var s = GlobalVariableService.Schematic;
            Assert.Equal(new[] { "P2", "P3", "S1", "S2" }, s.Nodes.Select(n => n.Name));
            Assert.Equal(new byte[] { 1, 1, 2, 2 }, s.Nodes.Select(n => n.PartNumber));
            Assert.Null(GlobalVariableService.SchematicPartForDeletionOrRename);
        });
    }

    // Job: Rename Terminals gives the selected winding new names after the warning; nothing
    // selected, or a core, is refused with its message.
    [Fact]
    public void RenameTerminalsRenamesTheSelectedWinding()
    {
        Run("", (form, dialogs) =>
        {
            AddWindings(form, dialogs);
            Click(form, "Add Left Core");
            Click(form, "Rename Terminals");
            Select(Canvas(form), "CORE1");
            Click(form, "Rename Terminals");
            Select(Canvas(form), "P3");
            dialogs.Answers.Enqueue(DialogResult.Yes);
            dialogs.Answers.Enqueue(new[] { "P2", "P4" });
            Click(form, "Rename Terminals");

            Assert.Equal(new[] { Text("NoItemSelectedRename"), Text("NotValidRenaming"), Text("RenameWarning") }, dialogs.Messages);
            Assert.Equal(new[] { "P1", "P2", "P2", "P4", "S1", "S2", "CORE1" }, GlobalVariableService.Schematic.Nodes.Select(n => n.Name));
            // The canvas draws the new name.
            Assert.Contains("P4", Terminals(Canvas(form)).Keys);
            Assert.DoesNotContain("P3", Terminals(Canvas(form)).Keys);
        });
    }

    // Job: Save writes the schematic as [Schematic] lines, the program view's preview and the
    // unsaved mark follow, and opening the file gives the same schematic.
    [Fact]
    public void SaveThenOpenGivesTheSameSchematic()
    {
        string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SchematicMenuTests")).FullName, "SCH1.atp");
        // Saved once before: Save writes over the file without asking for a name.
        File.WriteAllText(path, "");
        Run("", (form, dialogs) =>
        {
            AddWindings(form, dialogs);
            Click(form, "Add Left Core");
            GlobalVariableService.Schematic.Nodes[0].Node = 1;
            GlobalVariableService.Schematic.Nodes[6].Node = 7;
            GlobalVariableService.Saved = new Saved { Fullpath = path, IsSaved = true };
            Menu(form, "Part", "Save").PerformClick();
            Assert.Equal("SCH1 - Mellato Test Program Editor", form.Text);

            Click(form, "Add Right Core");
            Assert.StartsWith("*", form.Text);
            Find<Button>(form.MdiChildren.OfType<frmSchematicEditor>().Single(), "btnMin").PerformClick();
            var preview = Find<Panel>(form.MdiChildren.OfType<frmTestProgram>().Single(), "panelCanvas").Controls.OfType<MasterCanvas>().Single();
            Assert.Equal(20 + 74 * 3 + 25 * 2, preview.SchematicHeight());
        });
        var saved = File.ReadAllLines(path).SkipWhile(x => x != "[Schematic]").Skip(1).TakeWhile(x => x != "[Header]").Where(x => x != "").ToArray();
        Assert.Equal(new[] { "1, L, 1, P1, 1", "1, L, 1, P2, 0", "1, L, 2, P2, 0", "1, L, 2, P3, 0", "1, R, 3, S1, 0", "1, R, 3, S2, 0", "1, L, 4, CORE1, 7" }, saved);

        Run(path, (form, dialogs) =>
        {
            var s = GlobalVariableService.Schematic;
            Assert.Equal(new[] { "P1", "P2", "P2", "P3", "S1", "S2", "CORE1" }, s.Nodes.Select(n => n.Name));
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0, 0, 7 }, s.Nodes.Select(n => n.Node));
            Assert.Equal("CORE1", s.LeftCores.Single().TerminalNames[0]);
            Assert.Equal(new byte[] { 1, 1, 2, 2, 3, 3, 4 }, s.Nodes.Select(n => n.PartNumber));
        });
    }
}
