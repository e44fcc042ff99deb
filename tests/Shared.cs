using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using BranoRex;
using Model.TestType.Interface;
using Xunit;

namespace Tests;

// What the test files share: the program's window run on a thread of its own with its dialogs
// answered, its internal settings, its menus, and the wiring of a test's terminals.
static class Shared
{
    static readonly MethodInfo FileDialogConfig = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")
        ?.GetMethod("SetValue", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

    /// <summary>
    /// Runs the job on an STA thread, as Program.Main runs the window; a job still running after
    /// the time limit fails the test (its background thread is left behind), and an exception it
    /// threw is thrown again here.
    /// </summary>
    public static void RunSta(Action job, int seconds, string hung)
    {
        // Mono's file dialogs open in the folder the last one showed, kept in ~/.mono/mwf_config;
        // once a test has deleted that folder they turn to ~/Desktop, and where it is missing an
        // error box stops the job. Each job's dialogs start in the working folder instead.
        FileDialogConfig?.Invoke(null, new object[] { "FileDialog", "LastFolder", Environment.CurrentDirectory });
        Exception error = null;
        var thread = new Thread(() =>
        {
            try
            {
                job();
            }
            catch (Exception e)
            {
                error = e;
            }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(seconds)), hung);
        if (error != null)
            ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>
    /// Every 50 ms, on the calling thread, hands each visible open form to answer until answer
    /// returns true for it, so the program's modal dialogs are answered while it waits in them.
    /// </summary>
    public static System.Windows.Forms.Timer AnswerForms(Func<Form, bool> answer)
    {
        var done = new HashSet<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.Visible && !done.Contains(form) && answer(form))
                    done.Add(form);
            }
        };
        timer.Start();
        return timer;
    }

    static readonly FieldInfo MessageBoxText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
        ?.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

    /// <summary>Under Mono a message box is a MessageBoxForm holding its text in a field.</summary>
    public static bool IsMessageBox(Form form, out string text)
    {
        bool isMessageBox = form.GetType() == MessageBoxText?.DeclaringType;
        text = isMessageBox ? (string)MessageBoxText.GetValue(form) : null;
        return isMessageBox;
    }

    public static IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    public static ToolStripMenuItem Menu(Form main, string menu, string item) =>
        main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(x => x.Text == menu)
            .DropDownItems.OfType<ToolStripMenuItem>().Single(x => x.Text.Replace("&", "") == item);

    // The program's settings (internal to BranoRex): the port and the discovery address.
    public static readonly Type SettingsType = typeof(frmMain).Assembly.GetType("BranoRex.Properties.Settings");

    static object Settings => SettingsType.GetProperty("Default").GetValue(null);

    public static string Setting(string name) => (string)SettingsType.GetProperty(name).GetValue(Settings);

    public static void SetSetting(string name, string value) => SettingsType.GetProperty(name).SetValue(Settings, value);

    /// <summary>
    /// Windings P1-P2 on the left, S1-S2 and S3-S4 on the right, their terminals on the fixture
    /// nodes from firstNode on.
    /// </summary>
    public static SchematicDefinition.Schematic ThreeWindings(byte firstNode)
    {
        var schematic = new SchematicDefinition.Schematic();
        schematic.AddPart(new SchematicDefinition.SchematicWinding(SchematicDefinition.CoreSide.Left, 1, "P1", "P2", 0, 0));
        schematic.AddPart(new SchematicDefinition.SchematicWinding(SchematicDefinition.CoreSide.Right, 1, "S1", "S2", 0, 0));
        schematic.AddPart(new SchematicDefinition.SchematicWinding(SchematicDefinition.CoreSide.Right, 1, "S3", "S4", 0, 0));
        foreach (var n in schematic.Nodes)
        {
            n.Node = firstNode++;
        }
        return schematic;
    }

    /// <summary>
    /// Wires the terminal slots of a test (its properties named *Terminal*, lists in order): the
    /// n-th high/low pair gets pair(n), a common terminal common, an optional one optional, the
    /// n-th available/used list used(n).
    /// </summary>
    public static void WireTerminals(object test, Func<int, (string, string)> pair, string common, string optional, Func<int, string> used)
    {
        int pairs = 0, lists = 0;
        void Set(object slot)
        {
            switch (slot)
            {
                case ITerminal2HighAndLowWithOptional both:
                    Set(both.Terminal1);
                    Set(both.Terminal2);
                    ((dynamic)both).OptionalTerminal.Value = optional;
                    break;
                case ITerminalHighAndLow hl:
                    (hl.HighTerminal, hl.LowTerminal) = pair(pairs++);
                    if (slot is ITerminalHighAndLowWithCommon withCommon)
                        withCommon.CommonTerminal = common;
                    break;
                case ITerminalAvailableAndUsed au:
                    au.Used = used(lists++);
                    break;
            }
        }
        foreach (var p in test.GetType().GetProperties().Where(p => p.Name.Contains("Terminal")))
        {
            var value = p.GetValue(test);
            foreach (var slot in value is IEnumerable list ? list.Cast<object>() : new[] { value })
                Set(slot);
        }
    }
}

/// <summary>
/// The tester stand-in (stubs/tester) started in a folder of its own, with its serial link
/// DIR/COM9; Dispose stops it and removes the folder. Mono's SerialPort needs the pty shim
/// preloaded in the test host: README's test command sets LD_PRELOAD to `stubs/tester/start --shim`.
/// </summary>
class TesterStandIn : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "tester-" + Guid.NewGuid().ToString("N"));
    public string Port;

    public TesterStandIn(params string[] options)
    {
        Script(new[] { Dir }.Concat(options).ToArray());
        Port = Path.Combine(Dir, "COM9");
    }

    public void Dispose()
    {
        Script("--stop", Dir);
        Directory.Delete(Dir, true);
    }

    /// <summary>The lines the tester received on its serial link, in order.</summary>
    public List<string> Received() => Log("-> ");

    public List<string> Answered() => Log("<- ");

    List<string> Log(string direction) =>
        File.ReadAllLines(Path.Combine(Dir, "tester.log")).Where(l => l.StartsWith(direction)).Select(l => l.Substring(3)).ToList();

    static readonly string Start = StartScript();

    static string StartScript([CallerFilePath] string source = "") =>
        Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(source)), "stubs", "tester", "start");

    // Runs stubs/tester/start with the arguments (DIR [options], --stop DIR).
    static void Script(params string[] args)
    {
        var info = new ProcessStartInfo("bash", string.Join(" ", new[] { Start }.Concat(args).Select(a => $"\"{a}\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        using var process = Process.Start(info);
        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
        process.WaitForExit();
        Assert.True(process.ExitCode == 0, output);
    }
}
