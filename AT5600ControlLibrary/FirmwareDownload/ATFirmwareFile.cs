using AT5600ControlLibrary.Communications;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;
/// <summary>
/// Represents a specialized firmware file that is used by AT5600 products.
/// </summary>
public sealed class ATFirmwareFile
{
    private readonly IFirmwareSection[] _sections;
    private readonly IFirmwareSection[] _internalSections;
    private readonly IFirmwareSection[] _externalSections;

    /// <summary>
    /// These keys are stored in the context to mark a finished half. A later run with the same
    /// context skips that half and resumes the update.
    /// </summary>
    private const string INTERNAL_COMPLETED = nameof(INTERNAL_COMPLETED);
    private const string EXTERNAL_COMPLETED = nameof(EXTERNAL_COMPLETED);

    private ATFirmwareFile(string firmwareVersion, IEnumerable<IFirmwareSection> sections)
    {
        FirmwareVersion = firmwareVersion;
        _sections = sections.ToArray();
        // Both groups keep the file's order, and each section goes into exactly one of them
        // depending on IsExternal.
        _internalSections = _sections.Where(section => !section.IsExternal).ToArray();
        _externalSections = _sections.Where(section => section.IsExternal).ToArray();
    }
    /// <summary>
    /// Gets the version of the firmware included in the firmware file.
    /// </summary>
    public string FirmwareVersion { get; }

    /// <summary>
    /// Opens an AT firmware file from an installed firmware installer.
    /// </summary>
    /// <param name="path">The path of the hex file.</param>
    /// <returns>A <see cref="ATFirmwareFile"/> object.</returns>
    /// <exception cref="FileNotFoundException"/>
    /// <exception cref="UnauthorizedAccessException"/>
    /// <exception cref="ArgumentException"/>
    /// <exception cref="FormatException"/>
    public static ATFirmwareFile Open(string path)
    {
        var lines = File.ReadAllLines(path);
        // The version is the first nine characters of the second line. A file with fewer than two
        // lines, or a second line shorter than nine characters, throws before any section is read.
        var version = lines[1][..9];
        var sections = new List<IFirmwareSection>();
        // Section blocks are searched from line index 2. scanPos goes up by one on every call,
        // whether or not a block is found, and the first call that finds no block ends the list.
        var scanPos = 2;
        while(FirmwareSection.TryExtractBlock(lines, scanPos++, out var section))
        {
            sections.Add(section);
        }
        return new ATFirmwareFile(version, sections.AsReadOnly());
    }

    /// <summary>
    /// Each minimum applies only to its own mode: 1.4.47 for the main program, or the 1.4.0
    /// bootloader version when running the bootloader. Older firmware programs blocks without
    /// checksums.
    /// </summary>
    private static bool FirmwareSupportsChecksumming(Identity identity) =>
        identity.FirmwareVersion >= new FirmwareVersion(1, 4, 47) && !identity.FirmwareVersion.IsBootloader ||
        identity.FirmwareVersion >= new FirmwareVersion(1, 4, 0, true) && identity.FirmwareVersion.IsBootloader;

    /// <summary>
    /// This attempts to open the given <see cref="IATConnection"/>, if the port is already
    /// open then this is a no-op. If the port fails to open, it will retry the connection up
    /// to 30 seconds; this is required because the hotspot module uses the same port at boot,
    /// so if we attempt to connect when it is booting the hotspot module, then this would throw
    /// an exception if it was automatically turned on.
    /// </summary>
    /// <param name="connection">The connection to open.</param>
    /// <param name="cancellationToken">A token for cancelling the connection process.</param>
    /// <returns>The async task.</returns>
    /// <exception cref="UnauthorizedAccessException">This is thrown if the serial port is being used by another process.</exception>
    /// <exception cref="TaskCanceledException">This is thrown if the <paramref name="cancellationToken"/> is canceled before the port can be opened.</exception>
    /// <exception cref="AggregateException">This is thrown if the serial port fails to be opened for the timeout duration.</exception>
    public static async Task OpenConnection(IATConnection connection, CancellationToken cancellationToken)
    {
        if (connection.IsOpen)
            return;

        var errors = new List<Exception>();
        // Up to 30 attempts, with a one-second wait after each failure, so the port is retried for
        // about 30 seconds plus the time each open attempt takes.
        for (int delay = 0; delay < 30; delay++)
        {
            try
            {
                await connection.OpenAsync(cancellationToken);
                await connection.CleanConnectionAsync(true, cancellationToken);
                return;
            }
            catch(UnauthorizedAccessException)
            {
                // If the port is being used by a different program, then skip past
                // the retry code and rethrow.
                throw;
            }
            catch (Exception ex)
            {
                errors.Add(ex);
                // The wait honours the token, so cancelling during it throws TaskCanceledException
                // and the errors collected so far are not reported.
                await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
            }
        }

        // Every pass that reaches this point has added one error, so the list holds all 30
        // failures and they are thrown together.
        Exception ToThrow = errors.Count switch
        {
            > 1 => new AggregateException(errors),
            1 => errors.Single(),
            _ => new UnreachableException("An error should have been thrown or the connection should have been cleaned properly.")
        };
        throw ToThrow;
    }

    /// <summary>
    /// Downloads the firmware to the specified address.
    /// </summary>
    /// <param name="context">The programming context.</param>
    /// <param name="atAddress">The COM address of the AT board.</param>
    /// <param name="cancellationToken">An optional cancellation token.</param>
    /// <exception cref="NullReferenceException"/>
    /// <exception cref="ChecksumException"/>
    /// <exception cref="ResetException"/>
    /// <exception cref="ProgrammingException"/>
    /// <exception cref="DataException"/>
    /// <exception cref="EraseException"/>
    /// <exception cref="TimeoutException"/>
    /// <exception cref="ArgumentException"/>
    /// <exception cref="Exception"/>
    public async Task Program(ProgrammingContext context, string atAddress, CancellationToken cancellationToken = default)
    {
        // Any earlier open connection is closed first, so the new connection to atAddress can take
        // the port.
        if (context.Connection?.IsOpen == true)
            await context.Connection.CloseAsync(cancellationToken);
        // The new connection is disposed when this method returns, after the whole download has
        // finished.
        using var serialPort = ATConnection.Create(atAddress);
        context.Connection = serialPort;
        await Program(context, cancellationToken);
    }

    private static async Task<Identity> JumpToBootloader(ProgrammingContext context, int currentsection, Identity identity, CancellationToken cancellationToken)
    {
        // Check if we already in the bootloader, then no need to jump to it.
        if (identity.FirmwareVersion.IsBootloader)
            return identity;

        context.UpdateSection("Rebooting to BOOTLOADER", "Rebooting", currentsection, 1, 0, 1);
        // The allow command is sent before the jump command, and both are sent before the link is
        // closed.
        await context.Connection!.WriteLineAsync("HAL:ALLOW 1337", cancellationToken);
        await context.Connection!.WriteLineAsync(":SYS:PC:JMP:BOOT", cancellationToken);
        // The device restarts after the jump. The link is reopened through the retry loop, which
        // keeps trying while the reboot is in progress.
        await context.Connection!.CloseAsync(cancellationToken);
        await OpenConnection(context.Connection, cancellationToken);
        context.UpdateSection("Getting firmware version", "Rebooting", currentsection, 1, 0, 1);
        identity = await Identity.GetIdentityAsync(context.Connection, cancellationToken);
        // The check confirms the device really came back in the bootloader before internal
        // sections are written.
        if (!identity.FirmwareVersion.IsBootloader)
            throw new ResetException("Failed to restart into the bootloader. The firmware is still in the main code.");

        context.UpdateSection("Reboot Completed", "Rebooting", currentsection, 1, 0, 1);
        return identity;
    }

    private static async Task<Identity> JumpToMain(ProgrammingContext context, int currentsection, Identity identity, CancellationToken cancellationToken)
    {
        // Check if we are actually in the bootloader, if not, then we don't need to jump back.
        if (!identity.FirmwareVersion.IsBootloader)
            return identity;

        context.UpdateSection("Rebooting to MAIN code", "Rebooting", currentsection, 1, 0, 1);
        // The reset starts the main program, so the link has to be reopened the same way as after
        // a jump to the bootloader.
        await context.Connection!.WriteLineAsync(":RESET", cancellationToken);
        await context.Connection!.CloseAsync(cancellationToken);
        await OpenConnection(context.Connection, cancellationToken);
        context.UpdateSection("Getting firmware version", "Rebooting", currentsection, 1, 0, 1);
        identity = await Identity.GetIdentityAsync(context.Connection!, cancellationToken);
        if (identity.FirmwareVersion.IsBootloader)
            throw new ResetException("Failed to restart into the main code. The firmware is still in the bootloader.");

        context.UpdateSection("Reboot Completed", "Rebooting", currentsection, 1, 0, 1);
        return identity;
    }


    private async Task<Identity> ProgramInternal(ProgrammingContext context, Identity identity, int progressOffset, CancellationToken cancellationToken)
    {
        // This half is skipped when a previous run already marked it completed. The returned
        // identity then still describes the current mode.
        if (context.IsSectionCompleted(INTERNAL_COMPLETED))
            return identity;

        identity = await JumpToBootloader(context, progressOffset, identity, cancellationToken);

        // Check if the firmware is able to use checksumming on programmed blocks
        bool supportsChecksumming = FirmwareSupportsChecksumming(identity);

        // Program the internal firmware code.
        for (int i = 0; i < _internalSections.Length; i++)
        {
            var section = _internalSections[i];
            // The progress index is offset so that it keeps counting across both halves.
            context.UpdateSection("Extracting", section.Name, progressOffset + i);
            await section.ProgramSectionAsync(context, retryAttempts: 5, supportsChecksumming: supportsChecksumming, cancellationToken);
        }

        // The half is marked completed only after every section succeeds. A failure part-way
        // through leaves it unmarked, and the whole internal half runs again next time.
        context.SetSectionCompleted(INTERNAL_COMPLETED);
        return identity;
    }

    private async Task<Identity> ProgramExternal(ProgrammingContext context, Identity identity, int progressOffset, CancellationToken cancellationToken)
    {
        if (context.IsSectionCompleted(EXTERNAL_COMPLETED))
            return identity;

        identity = await JumpToMain(context, progressOffset, identity, cancellationToken);

        // The main program needs this allow command before it accepts the external section writes.
        await context.Connection!.WriteLineAsync(":HAL:ALLOW 1337");

        // Check if the firmware is able to use checksumming on programmed blocks
        bool supportsChecksumming = FirmwareSupportsChecksumming(identity);

        for (int i = 0; i < _externalSections.Length; i++)
        {
            var section = _externalSections[i];
            context.UpdateSection("Extracting", section.Name, progressOffset + i);
            await section.ProgramSectionAsync(context, retryAttempts: 5, supportsChecksumming: supportsChecksumming, cancellationToken);
        }

        // The same rule applies as for the internal half: the half is marked completed only after
        // every external section is written.
        context.SetSectionCompleted(EXTERNAL_COMPLETED);
        return identity;
    }

    /// <summary>
    /// Downloads the firmware to the specified address.
    /// </summary>
    /// <param name="context">The programming context.</param>
    /// <param name="cancellationToken">An optional cancellation token.</param>
    /// <exception cref="NullReferenceException"/>
    /// <exception cref="ChecksumException"/>
    /// <exception cref="ResetException"/>
    /// <exception cref="ProgrammingException"/>
    /// <exception cref="DataException"/>
    /// <exception cref="EraseException"/>
    /// <exception cref="TimeoutException"/>
    /// <exception cref="ArgumentException"/>
    /// <exception cref="Exception"/>
    public async Task Program(ProgrammingContext context, CancellationToken cancellationToken = default)
    {
        if (context.Connection is null)
            throw new NullReferenceException("The context must have a connection assigned before starting the download process.");

        // The original state is remembered so that the finally block can restore the caller's
        // timeouts and port state.
        bool connectionWasOpen = context.Connection.IsOpen;

        // Push port timeouts to a reasonable time since the updated could get stuck at things like erase,
        // but we dont want to wait 2-3 minutes to fail (.NET default), so we push it to 5 s.
        var readTimeoutPush = context.Connection.ReadTimeout;
        // A stuck erase now fails after 5 seconds instead of waiting for the longer default
        // timeout.
        context.Connection.ReadTimeout = TimeSpan.FromSeconds(5);
        var writeTimeoutPush = context.Connection.WriteTimeout;
        context.Connection.WriteTimeout = TimeSpan.FromSeconds(5);

        // The count covers both internal and external sections, and the progress offsets below are
        // indexes into this total.
        context.SetSectionCount(_sections.Count());

        try
        {
            context.UpdateSection("Connecting", "Setup", 0, 1);
            await OpenConnection(context.Connection, cancellationToken);

            context.UpdateSubsection("Checking Firmware Capabilities", 0, 0, 1);
            var identity = await Identity.GetIdentityAsync(context.Connection, cancellationToken);

            // When both halves are already done, only the reboot check is left. Going through the
            // bootloader and then into the main program ends with the device running the main
            // program.
            if (context.IsSectionCompleted(INTERNAL_COMPLETED) && context.IsSectionCompleted(EXTERNAL_COMPLETED))
            {
                // Yet, if both sections are completed, then we simply need to run the internal jump section once more.
                identity = await JumpToBootloader(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }
            else if (identity.FirmwareVersion.IsBootloader)
            {
                // When the firmware is in the bootloader, then we can confidently program all the internal sections,
                // which should not crash the firmware if a crash reboot occured.
                identity = await ProgramInternal(context, identity, 0, cancellationToken);

                // Next, we will program the external sections.
                identity = await ProgramExternal(context, identity, _internalSections.Length, cancellationToken);

                // Lastly, we should attempt to run the firmware to make sure it can stay in running code; this section only needs
                // to be completed if the device is in the bootloader to start.
                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }
            else
            {
                // When the firmware is in the main code, then we first program the external sections to not
                // crash the firmware.
                identity = await ProgramExternal(context, identity, 0, cancellationToken);

                // Then we try to program the internal sections. If we crash here, this is bad. Especially with
                // the trim blocks. But eventually, we should be able to get back to the bootloader and set
                // the trim blocks to factory.
                identity = await ProgramInternal(context, identity, _externalSections.Length, cancellationToken);

                // Lastly, we should attempt to run the bootloader to make sure it can stay in running code; by definition,
                // this section only needs to be completed if the device is NOT in the bootloader to start.
                identity = await JumpToBootloader(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);

                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }

            // SectionCount is passed as the current index so that progress shows as full.
            context.UpdateSection("Download completed successfully", "Finished", context.SectionCount, 1, 1, 1, 1);
            context.RaiseOnCompleted();
        }
        catch (Exception ex)
        {
            // Errors while closing are swallowed so that the original exception is the one
            // reported.
            try
            {
                if (!connectionWasOpen && context.Connection.IsOpen)
                    await context.Connection.CloseAsync(cancellationToken);
            }
            catch { }
            // The exception is reported through the error event and is not rethrown. An awaiting
            // caller sees normal completion and must rely on the event.
            context.RaiseOnError(ex);
        }
        finally
        {
            // The caller's timeouts are restored on success, failure and cancellation alike.
            context.Connection.ReadTimeout = readTimeoutPush;
            context.Connection.WriteTimeout = writeTimeoutPush;
            if(connectionWasOpen && context.Connection.IsOpen)
                await OpenConnection(context.Connection, cancellationToken);
        }
    }
}
public class EraseException : Exception
{
    /// <summary>
    /// Gets a reference to the address that did not erase.
    /// </summary>
    public int StartAddress { get; }
    public EraseException(int startAddress) : base("An error occured while erasing a block for programming.") => StartAddress = startAddress;
    public EraseException(int startAddress, Exception innerException) : base("An error occured while erasing a block for programming.", innerException) => StartAddress = startAddress;
    /// <summary>
    /// A StartAddress of -1 means no block address is known.
    /// </summary>
    public EraseException() : base("An error occured while erasing a block for programming.") => StartAddress = -1;
    public EraseException(string message) : base(message) => StartAddress = -1;
    public EraseException(string message, Exception innerException) : base(message, innerException) => StartAddress = -1;
}
