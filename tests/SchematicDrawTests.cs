using System.Drawing;
using System.Windows.Forms;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Xunit;

namespace Tests;

// GlobalVariableService.Schematic is shared state: tests that use it run in this one collection.
[Collection("GlobalVariableService")]
public class SchematicDrawTests
{
    // Left winding P1/P2 on nodes 1/3, right winding S1/S2 on 2/4, left core on 5, right screen
    // not connected: the [Schematic] lines as the program writes them.
    const string Program = "[Schematic]\r\n\r\n1, L, 1, P1, 1\r\n1, L, 1, P2, 3\r\n1, R, 2, S1, 2\r\n1, R, 2, S2, 4\r\n"
        + "1, L, 3, CORE1, 5\r\n1, R, 4, SCRN1, 0\r\n[Header]\r\n";

    static void Load(MasterCanvas canvas) =>
        canvas.Action(MasterCanvas.Tool.FormLoad, new TestProgramService(Program).Schematic, false);

    // Job: opening a program rebuilds the schematic from its [Schematic] lines, replacing the
    // one drawn before.
    [Fact]
    public void FormLoadBuildsTheSchematicTheFileDescribes()
    {
        using var canvas = new MasterCanvas();
        GlobalVariableService.Schematic.AddCore(CoreSide.Right);
        Load(canvas);

        var s = GlobalVariableService.Schematic;
        Assert.Equal(new[] { "P1", "P2" }, s.LeftWindings.Single().TerminalNames);
        Assert.Equal(new[] { "S1", "S2" }, s.RightWindings.Single().TerminalNames);
        Assert.Equal("CORE1", s.LeftCores.Single().TerminalNames[0]);
        Assert.Equal("SCRN1", s.RightScreens.Single().TerminalNames[0]);
        Assert.Equal(4, s.PartCount);
        Assert.Equal(new byte[] { 1, 3, 2, 4, 5, 0 }, s.Nodes.Select(n => n.Node));
        Assert.Equal(new byte[] { 1, 1, 2, 2, 3, 4 }, s.Nodes.Select(n => n.PartNumber));
    }

    // Job: the Schematic menu adds a winding and a core, then deletes the winding.
    [Fact]
    public void AddAndDeleteChangeTheSchematic()
    {
        using var canvas = new MasterCanvas();
        GlobalVariableService.Schematic = new Schematic();
        var winding = new SchematicWinding(leftOrRight: CoreSide.Left, index: 1, hi: "P1", lo: "P2", x: 0, y: 0);
        canvas.Action<SchematicPart>(MasterCanvas.Tool.AddWinding, winding, byTerminalOnly: false);
        canvas.Action<SchematicPart>(MasterCanvas.Tool.AddCore, new SchematicCore(CoreSide.Right, 2, "CORE1", 0), false);
        Assert.Same(winding, GlobalVariableService.Schematic.LeftWindings.Single());

        canvas.Action<SchematicPart>(MasterCanvas.Tool.Delete, winding, false);
        var core = Assert.IsType<SchematicCore>(GlobalVariableService.Schematic.Parts.Single());
        Assert.Equal(1, core.PartNumber);
    }

    // Job: the editor shows the schematic, and print renders a new canvas with DrawToBitmap,
    // which under Mono paints the canvas alone, not its children. A paint fault shows a message
    // box and waits, so the canvases run on their own thread and a hang fails the test.
    [Fact]
    public void CanvasPaintsTheSchematic()
    {
        Bitmap printed = null;
        Shared.RunSta(() =>
        {
            using var form = new Form { ClientSize = new Size(1024, 768) };
            var canvas = new MasterCanvas();
            form.Controls.Add(canvas);
            Load(canvas);
            form.Show();
            Application.DoEvents();
            using var print = new MasterCanvas();
            printed = new Bitmap(print.Width, print.Height);
            print.DrawToBitmap(printed, new Rectangle(Point.Empty, printed.Size));
        }, 30, "painting stopped at an error message");

        // The windings, terminal circles and wires are drawn in black on the white canvas.
        Assert.Contains(Enumerable.Range(0, printed.Width), x => Enumerable.Range(0, printed.Height).Any(y => printed.GetPixel(x, y).ToArgb() == Color.Black.ToArgb()));
    }
}
