using System.Diagnostics;
using System.Runtime.CompilerServices;
using Service;
using Service.Tester;
using Xunit;

namespace Tests;

// Download and run through the program's own tester services, against the tester stand-in
// (stubs/tester) on its serial link. Mono's SerialPort needs the pty shim preloaded in the test
// host: README's test command sets LD_PRELOAD to `stubs/tester/start --shim`.
[Collection("GlobalVariableService")]
public class TesterStandInTests
{
    static readonly string[] ProgramLines =
    {
        "[Definition]", "01", "[Part]", "STANDIN", "[Fixture]", "STANDIN",
        "[Schematic]", "1, L, 1, A1, 1", "1, L, 1, A2, 2", "1, R, 2, B1, 3", "1, R, 2, B2, 4",
        "[Header]", "00000000000010", "[Bins]",
        "[Listing]",
        "R, VN, M, A1, A2, 0, 9, 11, **********",
        "LS, VPN, 0, 0, M, A1, A2, 0, 1m, -05.00, 05.00, **********",
        "TR, PN, 0, 0, M, A1, A2, A1, A2, B1, B2, 0, 1:2, -05.00, 05.00, +, **********",
        "IR, XN, 0, M, A1 A2 , B1 B2 , 0, 100M, **********",
        "R, VN, M, B1, B2, 0, 11, 9, **********",
        "[Audit]", "7",
        "C, VN, 0, 0, M, A1, B1, 0, 90p, 110p, **********",
        "[Diagnostic]",
        "WAIT, 1, 500m, 0, **********",
        "[Custom Text]", "FALSE", "*", "*", "*", "*", "*", "*", "*",
    };

    [Fact]
    public async Task DownloadThenRunGivesOneResultPerTestInProgramOrder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tester-" + Guid.NewGuid().ToString("N"));
        StandIn(dir);
        try
        {
            GlobalVariableService.FileOutput = string.Join(Environment.NewLine, ProgramLines) + Environment.NewLine;
            string reply = null;
            var exchange = Task.Run(() =>
            {
                using var sp = GlobalVariableService.SetupCommunication(Path.Combine(dir, "COM9"));
                sp.Open();
                DownloadService.DownloadProgram(sp);
                if (GlobalVariableService.IsDownloadProgramSuccessful)
                    reply = RunProgramService.RunBySerialPort(sp);
            });
            Assert.True(await Task.WhenAny(exchange, Task.Delay(TimeSpan.FromSeconds(60))) == exchange, "no answer from the tester stand-in");
            await exchange;
            Assert.True(GlobalVariableService.IsDownloadProgramSuccessful);

            var lines = reply.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToList();
            var results = lines.Where(l => l.StartsWith("A_RES_E,0,")).Select(l => l.Split(',')).ToList();
            // General, then Audit, then Diagnostic tests, each result carrying its test's number and
            // code; the limit that cannot be met (minimum above maximum) fails.
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, results.Select(r => r[2]));
            Assert.Equal(new[] { "R", "LS", "TR", "IR", "R", "C", "WAIT" }, results.Select(r => r[3]));
            Assert.Equal(new[] { "0", "0", "0", "0", "4", "0", "0" }, results.Select(r => r[5]));
            Assert.StartsWith("A_RES_E,2,", lines.Last());
        }
        finally
        {
            StandIn("--stop", dir);
            Directory.Delete(dir, true);
        }
    }

    static readonly string Start = StartScript();

    static string StartScript([CallerFilePath] string source = "") =>
        Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(source)), "stubs", "tester", "start");

    // Runs stubs/tester/start with the arguments (start DIR, --stop DIR); the other tester tests use it too.
    internal static void StandIn(params string[] args)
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
