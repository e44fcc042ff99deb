using AT5600ControlLibrary.Communications;
using System.Collections.Immutable;

namespace AT5600ControlLibrary.FirmwareDownload;
// This is an implementation of IFirmwareSection, which represents a part of the complete firmware image.
// The OTP standard was changed, so the OTP section
// in newer images must be downloaded differently and contains the OTP data directly in it,
// rather than a pointer to the OTP data where it was programmed.
// This is not a CFI spec compliant section, so we will custom implement programming here.
internal class OTPSection : IFirmwareSection
{
    public OTPSection(ImageBlock data)
    {
        Data = data;
        // Prune(8) and DivideBlock(512) are unshown; the resulting sub-blocks become the lines
        // sent one :MEM:FLA command each, in order.
        _subBlocks = Data.Prune(8).SelectMany(@as => @as.DivideBlock(512)).ToImmutableArray();
    }

    private readonly ImmutableArray<ImageBlock> _subBlocks;

    public string Name => "OTP";

    // False. This single section is from internal memory.
    public bool IsExternal => false;

    public ImageBlock Data { get; }

    public async Task ProgramSectionAsync(ProgrammingContext context, int maxRetryCount, bool supportsChecksumming,
        CancellationToken cancellationToken)
    {
        // A section already marked complete in this context is skipped, so rerunning the download
        // with the same context does not reprogram OTP.
        if (context.IsSectionCompleted(Name))
        {
            context.UpdateSubsection("Finished programming OTP", 2, 1);
            return;
        }

        if (context.Connection == null)
            throw new NullReferenceException("The context must have a connection assigned before starting the download process.");

        context.UpdateSubsection("Checking OTP Version", 2, 0);
        // A device answering 1 to :OTP:VER is treated as already holding OTP, and the section is
        // marked complete without writing anything.
        if (await context.Connection.QueryAsAsync<int>(":OTP:VER") == 1)
        {
            context.SetSectionCompleted(Name);
            context.UpdateSubsection("Finished programming OTP", 2, 1);
            return;
        }
        context.UpdateSubsection("Programming OTP", 2, 1);

        for (var index = 0; index < _subBlocks.Length; index++)
        {
            var subblock = _subBlocks[index];
            // Line numbers shown to the user are one-based while the progress index stays
            // zero-based.
            context.UpdateSubsectionLine($"Programming line {index+1} of {_subBlocks.Length}", _subBlocks.Length, index);
            await ProgramSectionAsync(context.Connection, maxRetryCount, subblock, cancellationToken);
        }

        context.SetSectionCompleted(Name);
        context.UpdateSubsection("Finished programming OTP", 2, 2, 1, 1);
    }

    private static async Task ProgramSectionAsync(IATConnection connection, int maxRetryCount, ImageBlock subblock, CancellationToken cancellationToken)
    {
        var data = subblock.AsHex();
        var command = $":MEM:FLA {subblock.Count}, {subblock.StartAddress}, {data}";
        // The command is sent at most maxRetryCount times; with zero or a negative count nothing
        // is sent and the exception is thrown at once.
        for (var retry = 0; retry < maxRetryCount; retry++)
            if (await connection.QueryAsAsync<int>(command, cancellationToken) == 1)
                return;

        // Only a reply of exactly 1 counts as success, so a null or unparsable reply also uses up
        // a retry.
        throw new ProgrammingException(subblock.StartAddress, subblock.Count, data);
    }
}
