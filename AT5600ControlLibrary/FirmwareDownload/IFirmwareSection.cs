using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// One section of an <see cref="ATFirmwareFile"/>: a block of the image and how it is programmed.
/// </summary>
internal interface IFirmwareSection
{
    string Name { get; }
    bool IsExternal { get; }
    ImageBlock Data { get; }
    Task ProgramSectionAsync(ProgrammingContext context, int retryAttempts, bool supportsChecksumming, CancellationToken cancellationToken);
}

/// <summary>
/// Reads the section table of a firmware file. From line 2, each line up to the first one without
/// a comma describes one section as <c>KIND,STARTHEX,SIZEWORDS,DATALINE</c>, for example
/// <c>MAIN,300000,262136,4</c>: the kind (MAIN or OTP), the start word address in hex, the size in
/// words and the 0-based line where its data (4 hex digits a word) starts.
/// </summary>
internal static class FirmwareSection
{
    /// <exception cref="FormatException">The descriptor is malformed or names an unknown kind.</exception>
    public static bool TryExtractBlock(string[] lines, int index, [NotNullWhen(true)] out IFirmwareSection? section)
    {
        section = null;
        // Data lines hold hex digits only, so the first line without a comma ends the table.
        if (index >= lines.Length || lines[index].IndexOf(',') < 0)
            return false;

        var fields = lines[index].Split(',');
        var kind = fields[0].Trim();
        if (fields.Length != 4 || kind is not ("MAIN" or "OTP"))
            throw new FormatException($"Line {index + 1} is not a MAIN or OTP section descriptor: '{lines[index]}'.");

        int startAddress = int.Parse(fields[1].Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        int size = int.Parse(fields[2], NumberStyles.Integer, CultureInfo.InvariantCulture);
        int dataLine = int.Parse(fields[3], NumberStyles.Integer, CultureInfo.InvariantCulture);
        var block = ImageBlock.ReadImageBlock(lines, dataLine, size, startAddress);
        section = kind == "MAIN" ? new MainSection(block) : new OTPSection(block);
        return true;
    }
}
