using AT5600ControlLibrary.Communications;

namespace AT5600ControlLibrary;

/// <summary>
/// The tester's reply to <c>*IDN?</c>, <c>vendor,model,serial,firmware</c>. The firmware field is
/// <c>M.mmm.ppp</c> in the main code, <c>M.mmm.BOOT</c> or the single word <c>BOOTLOADER</c>
/// (bootloader 1.0.0) in the bootloader.
/// </summary>
internal sealed class Identity
{
    private Identity(FirmwareVersion firmwareVersion)
    {
        FirmwareVersion = firmwareVersion;
    }

    public FirmwareVersion FirmwareVersion { get; }

    /// <exception cref="FormatException">The reply is not an identification of the tester.</exception>
    public static async Task<Identity> GetIdentityAsync(IATConnection connection, CancellationToken cancellationToken)
    {
        var reply = await connection.QueryAsync("*IDN?", cancellationToken);
        // Lines before the identification reply are skipped, as CleanConnectionAsync does.
        while (reply != null && !reply.StartsWith("MELLATO"))
            reply = await connection.ReadLineAsync(cancellationToken);

        var fields = reply?.Split(',');
        if (fields == null || fields.Length != 4)
            throw new FormatException($"The identification reply '{reply}' was not properly formatted.");

        var firmware = fields[3].Trim();
        var version = FirmwareVersion.Parse(firmware);
        // A reply naming the bootloader anywhere is the bootloader, as CleanConnectionAsync reads it.
        if (!version.IsBootloader && reply!.Contains("BOOTLOADER"))
            version = new FirmwareVersion(version.Major, version.Minor, 0, true);
        return new Identity(version);
    }
}
