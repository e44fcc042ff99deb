using Service;
using Service.Tester;
using Xunit;

namespace Tests;

// Download and run through the program's own tester services, against the tester stand-in
// (stubs/tester) on its serial link.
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
        using var tester = new TesterStandIn();
        GlobalVariableService.FileOutput = string.Join(Environment.NewLine, ProgramLines) + Environment.NewLine;
        string reply = null;
        var exchange = Task.Run(() =>
        {
            using var sp = GlobalVariableService.SetupCommunication(tester.Port);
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
}
