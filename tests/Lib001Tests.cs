/*
 * Tests the firmware library against an in-memory tester. One test writes a firmware file to a
 * temporary path, opens it with ATFirmwareFile.Open and programs it through a ProgrammingContext
 * whose completion and error events resolve a task; it then compares the fake's flash with the
 * image word by word. Other tests check that malformed section descriptors are refused with
 * FormatException and that FirmwareVersion parses, prints and orders main and bootloader forms.
 * FakeTester answers every line from one switch and keeps flash as a sparse dictionary, so words
 * never written read as blank.
 */
using System.ComponentModel;
using System.Globalization;
using AT5600ControlLibrary;
using AT5600ControlLibrary.Communications;
using AT5600ControlLibrary.FirmwareDownload;
using Xunit;

namespace Tests;

public class Lib001Tests
{
    /// <summary>
    /// MainSize is the word count of MAIN: 0x300000 + 0x3FFF8 - 1 = 0x33FFF7, the last address the
    /// file covers. SectorA lies inside MAIN, and Otp is where the OTP section starts.
    /// </summary>
    const int Main = 0x300000, MainSize = 0x3FFF8, SectorA = 0x338000, Otp = 0x380400;

    // A firmware file in this program's format: MAIN over 0x300000..0x33FFF7 (1024 words a line,
    // words from `main`) and a 16-word OTP section.
    static string WriteFirmware(Func<int, ushort> main)
    {
        // The MAIN start is written in hex, but the interpolation writes MainSize in decimal.
        var lines = new List<string> { "Test firmware", "1.004.050 test build", $"MAIN,300000,{MainSize},4", "OTP,380400,16,260" };
        // 256 lines of 1024 words give 262144 words, eight more than MainSize; the assertion
        // compares only the first MainSize of them.
        for (int line = 0; line < 256; line++)
            lines.Add(string.Concat(Enumerable.Range(Main + line * 1024, 1024).Select(a => main(a).ToString("X4"))));
        // The sixteen OTP words are 0xA000 to 0xA00F, so the word at Otp + 15 is 0xA00F.
        lines.Add(string.Concat(Enumerable.Range(0xA000, 16).Select(w => w.ToString("X4"))));
        return WriteLines(lines.ToArray());
    }

    /// <summary>
    /// Returns the path of a new temporary file holding the lines; each caller deletes it.
    /// </summary>
    static string WriteLines(params string[] lines)
    {
        var path = Path.GetTempFileName();
        File.WriteAllLines(path, lines);
        return path;
    }

    // Job: open a firmware file and download it to a tester whose bootloader reports
    // "BOOTLOADER" (erase-all mode), with data at the front of sector A.
    [Fact]
    public async Task OpenAndProgramWriteTheImageToTheTester()
    {
        // The first 300 MAIN words and the first 100 words of sector A hold the low 16 bits of
        // address times 7, and every other word is blank. For example, 0x300001 * 7 = 0x1500007,
        // which the cast cuts to 0x0007.
        Func<int, ushort> image = a => a - Main < 300 || a >= SectorA && a < SectorA + 100 ? (ushort)(a * 7) : (ushort)0xFFFF;
        var path = WriteFirmware(image);
        var file = ATFirmwareFile.Open(path);
        // The file is deleted before Program runs, so the download uses only what Open returned.
        File.Delete(path);
        Assert.Equal("1.004.050", file.FirmwareVersion);

        // Boot makes *IDN? report BOOTLOADER, and :RESET clears it, so the later Assert.False
        // shows that the download ended with a reset.
        var tester = new FakeTester { Boot = true };
        var context = new ProgrammingContext(tester);
        // The outcome comes from the context's events: OnCompleted gives null and OnError gives
        // the exception, and TrySetResult keeps only the first of them.
        var done = new TaskCompletionSource<Exception?>();
        context.OnCompleted += (_, _) => done.TrySetResult(null);
        context.OnError += (_, e) => done.TrySetResult(e);
        await file.Program(context);

        Assert.Null(await done.Task);
        Assert.False(tester.Boot);
        // Blank words must match too; they pass because the fake reads 0xFFFF wherever nothing was
        // written.
        Assert.Equal(Enumerable.Range(Main, MainSize).Select(image), Enumerable.Range(Main, MainSize).Select(a => tester[a]));
        Assert.Equal(0xA00F, tester[Otp + 15]);
    }

    [Theory]
    [InlineData("EXT,380400,16,3")] // a kind without a section class
    [InlineData("OTP,38G400,16,3")] // a start address that is not hex
    public void OpenRefusesAMalformedSectionDescriptor(string descriptor)
    {
        var path = WriteLines("Test firmware", "1.004.050", descriptor, "A000A001A002A003A004A005A006A007");
        Assert.Throws<FormatException>(() => ATFirmwareFile.Open(path));
        File.Delete(path);
    }

    [Fact]
    public void FirmwareVersionParsesPrintsAndOrdersBootloaderForms()
    {
        var main = FirmwareVersion.Parse("1.004.047");
        var boot = FirmwareVersion.Parse("1.004.BOOT");
        Assert.Equal("1.004.047", main.ToString());
        Assert.True(boot.IsBootloader);
        Assert.Equal("1.004.BOOT", boot.ToString());
        // Version 1.0.0 as a bootloader prints as the single word BOOTLOADER, and both TryParse
        // and Parse read that word back to an equal value.
        Assert.Equal("BOOTLOADER", new FirmwareVersion(1, 0, 0, true).ToString());
        Assert.True(FirmwareVersion.TryParse("BOOTLOADER", CultureInfo.InvariantCulture, out var bootloader));
        Assert.Equal(new FirmwareVersion(1, 0, 0, true), bootloader);
        Assert.Equal(bootloader, FirmwareVersion.Parse("BOOTLOADER"));
        // A version of only two parts is refused.
        Assert.Throws<FormatException>(() => FirmwareVersion.Parse("1.004"));

        // A bootloader orders before the main code of the same number, BOOTLOADER (1.0.0) first.
        Assert.True(new FirmwareVersion(1, 0, 0, true) < boot);
        // Both are 1.4 with build 0, so only the bootloader flag puts boot first.
        Assert.True(boot < new FirmwareVersion(1, 4, 0));
        // 1.004.047 reads as build 47, which is above 46.
        Assert.True(main > new FirmwareVersion(1, 4, 46));
    }

    // In-memory tester speaking the firmware line protocol; its flash starts blank (0xFFFF).
    sealed class FakeTester : IATConnection
    {
        /// <summary>
        /// Holds only the words that were written; the indexer fills the gaps with 0xFFFF.
        /// </summary>
        readonly Dictionary<int, ushort> _flash = new();
        /// <summary>
        /// Set once any write reaches Otp or above; :OTP:VER reports it as 1.
        /// </summary>
        bool _otp;
        public bool Boot { get; set; }
        public ushort this[int address] => _flash.TryGetValue(address, out var w) ? w : (ushort)0xFFFF;

        /// <summary>
        /// The command is the text before the first space, and args is the comma-separated rest.
        /// When a line has no space, IndexOf gives -1, so args is the whole line split. A null
        /// reply means the tester gives no answer.
        /// </summary>
        string? Answer(string line)
        {
            if (!IsOpen)
                throw new InvalidOperationException("The port is closed.");
            var args = line.Substring(line.IndexOf(' ') + 1).Split(',');
            switch (line.Split(' ')[0])
            {
                case "*IDN?": return "MELLATO,AT5600,0001," + (Boot ? "BOOTLOADER" : "1.004.050");
                case "Q": return "q";
                case ":RESET": Boot = false; return null;
                case ":OTP:VER": return _otp ? "1" : "0";
                // Only words below 0x340000, just past the end of MAIN, are erased, so the OTP
                // words survive an erase.
                case ":MEM:FLASH:ERASE:INT":
                    foreach (var a in _flash.Keys.Where(a => a < 0x340000).ToList())
                        _flash.Remove(a);
                    return "1";
                case ":MEM:FLA":
                    // The count and address are decimal. The hex text must hold exactly four
                    // characters per word, e.g. 8 for a count of 2; otherwise the reply is 0 and
                    // nothing is written.
                    int count = int.Parse(args[0]), address = int.Parse(args[1]);
                    var hex = args[2].Trim();
                    if (hex.Length != 4 * count)
                        return "0";
                    for (int i = 0; i < count; i++)
                        _flash[address + i] = Convert.ToUInt16(hex.Substring(4 * i, 4), 16);
                    _otp |= address >= Otp;
                    return "1";
                default: return null; // unknown lines get no reply
            }
        }

        public string? Address => "memory";
        public bool IsOpen { get; private set; }
        public TimeSpan WriteTimeout { get; set; }
        public TimeSpan ReadTimeout { get; set; }
        public ISite? Site { get; set; }
        public event EventHandler? Disposed;
        public void Dispose() => Disposed?.Invoke(this, EventArgs.Empty);
        public Task OpenAsync(CancellationToken cancellationToken = default) { IsOpen = true; return Task.CompletedTask; }
        public Task CloseAsync(CancellationToken cancellationToken = default) { IsOpen = false; return Task.CompletedTask; }
        public Task CleanConnectionAsync(bool persistConnection = false, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task WriteAsync(byte[] bytes, int offset, int count, CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public Task WriteLineAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
        /// <summary>
        /// The line is executed but its reply is dropped, and ReadLineAsync always gives null, so
        /// replies reach the caller only through the query methods.
        /// </summary>
        public Task WriteLineAsync(string message, CancellationToken cancellationToken = default) { Answer(message); return Task.CompletedTask; }
        public Task<string?> ReadLineAsync(CancellationToken cancellationToken = default) => Task.FromResult<string?>(null);
        public Task<T?> ReadLineAsAsync<T>(CancellationToken cancellationToken = default) => throw new NotSupportedException();
        public Task<string?> QueryAsync(string message, CancellationToken cancellationToken = default) => Task.FromResult(Answer(message));
        /// <summary>
        /// The reply is converted with the invariant culture; for example, a query of :OTP:VER as
        /// int gives 0 or 1.
        /// </summary>
        public Task<T?> QueryAsAsync<T>(string message, CancellationToken cancellationToken = default) =>
            Task.FromResult((T?)Convert.ChangeType(Answer(message), typeof(T), CultureInfo.InvariantCulture));
    }
}
