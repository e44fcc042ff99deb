/*
 * Writes the MAIN internal flash image to a device over an IATConnection, one SectorDefinition at
 * a time. When the device supports checksumming, each sector is compared with the device's flash
 * checksum, narrowed to the part that differs, erased only when needed and written in lines of up
 * to 200 words, with each sector retried on its own. Otherwise the whole flash is erased once and
 * every sector is written in 64-word lines, with the erase and all writes retried together.
 * Progress and completion live in the shared ProgrammingContext under names such as "MAIN
 * <sector>", "MAIN ERASE_ALL" and "MAIN", so a retry skips steps already marked complete.
 */
using AT5600ControlLibrary.Communications;
using System.Diagnostics.CodeAnalysis;

namespace AT5600ControlLibrary.FirmwareDownload
{
    [SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "<Pending>")]
    internal sealed class MainSection : IFirmwareSection
    {
        public MainSection(ImageBlock data)
        {
            Data = data;
        }


        public string Name => "MAIN";
        public bool IsExternal => false;
        /// <summary>
        /// The image words to write. Sector ranges are cut from it by absolute address, so its
        /// StartAddress must share the address space of the SectorDefinition addresses.
        /// </summary>
        public ImageBlock Data { get; }

        /// <summary>
        /// The device checksums block.Count words from block.StartAddress. The reply is compared
        /// with block.GetCRC16(), which hashes each word high byte first.
        /// </summary>
        private static async Task<int> GetActualChecksum(IATConnection connection, ImageBlock block, CancellationToken cancellationToken)
        {
            return await connection.QueryAsAsync<int>($":MEM:FLA:CHK {block.StartAddress}, {block.Count}", cancellationToken);
        }

        /// <summary>
        /// Brings one sector of flash in line with the image. With checksumming it first finds how
        /// much of the sector already matches, then writes only what is left. Without it, every
        /// non-blank line is written blindly, relying on an earlier full erase.
        /// </summary>
        private async Task AttemptProgramSector(ProgrammingContext context, bool supportsChecksumming, SectorDefinition sectorDefinition, CancellationToken cancellationToken)
        {
            string erasableName = Name + " " + sectorDefinition.SectorName;

            // A sector marked complete by an earlier attempt is reported as 1 of 1 and skipped.
            if (context.IsSectionCompleted(erasableName))
            {
                context.UpdateSubsectionLine(sectorDefinition.SectorName + " programming finished", 1, 1);
                return;
            }
            if (context.Connection == null)
            {
                throw new NullReferenceException("The context must have a connection assigned before starting the download process.");
            }

            int erasedCheckSum = 0;
            // These starting values are only defaults. Each path reassigns them before use, and
            // the empty block is used only to call GetCrcForErasedPortion, which looks at nothing
            // but its word count.
            ImageBlock[] lines = new[] { new ImageBlock() };
            ImageBlock block = new();
            int actualChecksum = 0;
            ImageBlock sector = Data.TakeAddressRange(sectorDefinition.StartAddress, sectorDefinition.Length);
            int lineSize = supportsChecksumming ? 200 : 64;



            // Runs of eight or more 0xFFFF words split the sector into blocks and are never sent;
            // shorter runs stay inside a line. DivideBlock then cuts each block into near-equal
            // lines, so 401 words at 200 become lines of 133, 133, 133 and 2.
            lines = sector.Prune(8).SelectMany(blk => blk.DivideBlock(lineSize)).ToArray();
            

            if (supportsChecksumming)
            {
                bool isFlashSectorHealthy = false;
                int checksumPortionLength = sectorDefinition.Length;
                int checksumPortionAddress = sectorDefinition.StartAddress;
                // This is the CRC of an all-0xFFFF sector. If the image's own CRC equals it, the
                // sector is blank in the image.
                erasedCheckSum = block.GetCrcForErasedPortion((uint)sectorDefinition.Length);

                // Each pass checksums a probe range on the device. A full-sector match finishes at
                // once. Otherwise the range halves, and each matching probe advances the start.
                // For a 1000-word sector that mismatches: 500 at the start matches, so the start
                // moves by 500; 500 there fails, so 250 is probed next, and so on.
                do
                {
                    block = Data.TakeAddressRange(checksumPortionAddress, checksumPortionLength);
                    lines = block.Prune(8).SelectMany(blk => blk.DivideBlock(lineSize)).ToArray();
                    context.UpdateSubsectionLine("Validating " + sectorDefinition.SectorName, lines.Length + 4, 0);
                    actualChecksum = await GetActualChecksum(context.Connection, block, cancellationToken);
                    int expectedChecksum = block.GetCRC16();

                    if (checksumPortionLength == sectorDefinition.Length)
                    {
                        if (actualChecksum == expectedChecksum)
                        {
                            isFlashSectorHealthy = true;
                            context.SetSectionCompleted(erasableName);
                            context.UpdateSubsectionLine(sectorDefinition.SectorName + " programming finished", lines.Length + 4,
                               lines.Length + 4);
                            return;
                        }

                        // The image is blank for the whole sector, so no prefix needs checking and
                        // the rest of the sector is handled from its start.
                        if (erasedCheckSum == expectedChecksum)
                        {
                            isFlashSectorHealthy = true;
                        }
                        else
                        {
                            // Inside a do-while, continue jumps to the loop condition, so the next
                            // pass probes the first half.
                            checksumPortionLength /= 2;
                            continue;
                        }
                    }
                    else if (actualChecksum == expectedChecksum && checksumPortionLength != sectorDefinition.Length)
                    {
                        // This prefix is verified. The length is kept so the next probe covers the
                        // same amount just past it.
                        checksumPortionAddress += checksumPortionLength;
                    }
                    else
                    {
                        checksumPortionLength /= 2;
                        continue;
                    }
                }
                while (!isFlashSectorHealthy && checksumPortionLength >= 1);

                // The loop ends once halving drives the length to 0 (1 / 2 is 0).
                // checksumPortionAddress then marks the end of the verified prefix. If it stopped
                // 600 words into a 1000-word sector, 400 words remain.
                int remainingSectorLength = sectorDefinition.Length - (checksumPortionAddress - sectorDefinition.StartAddress);
                erasedCheckSum = block.GetCrcForErasedPortion((uint)remainingSectorLength);
                block = Data.TakeAddressRange(checksumPortionAddress, remainingSectorLength);
                lines = block.Prune(8).SelectMany(blk => blk.DivideBlock(lineSize)).ToArray();
                context.UpdateSubsectionLine("Validating " + sectorDefinition.SectorName, lines.Length + 4, 0);
                actualChecksum = await GetActualChecksum(context.Connection, block, cancellationToken);
                // When the rest of the sector is not blank on the device, the whole sector is
                // erased and rewritten. When it is blank, only the rest of the sector is written.
                // The narrowed range is kept in locals, not in the shared SectorDefinition.
                int sectorStart = sectorDefinition.StartAddress, sectorLength = sectorDefinition.Length;
                // A device checksum equal to the blank CRC for the remaining length means that
                // flash is still erased and can be written without an erase.
                if (erasedCheckSum != actualChecksum)
                {
                    context.UpdateSubsectionLine("Erasing " + sectorDefinition.SectorName, lines.Length + 4, 1);
                    // The erase targets the sector through its EraseMask. Any reply other than 1
                    // counts as failure.
                    int result = await context.Connection.QueryAsAsync<int>($":MEM:FLASH:ERASE:INT {sectorDefinition.EraseMask}", cancellationToken);
                    if (result != 1)
                    {
                        throw new EraseException(sectorDefinition.StartAddress);
                    }
                }
                else
                {
                    sectorStart = checksumPortionAddress;
                    sectorLength = remainingSectorLength;
                }

                block = Data.TakeAddressRange(sectorStart, sectorLength);
                lines = block.Prune(8).SelectMany(blk => blk.DivideBlock(lineSize)).ToArray();
                // When the range spans 0x33FF7E, the image is hashed again with that word and the
                // next one set to 0xFFFF. If the device's checksum matches this copy, only that
                // 2-word line is written, and the sector is marked complete.
                if (sectorStart < 0x33FF7E && sectorStart + sectorLength > 0x33FF7E)
                {
                    Word[] asArray = block.ToArray();
                    asArray[0x33FF7E - sectorStart] = new Word(0xFFFF);
                    asArray[0x33FF7E - sectorStart + 1] = new Word(0xFFFF);
                    // The start address given here plays no part in the CRC, which depends only on
                    // the words.
                    ImageBlock cblock = new(Data.StartAddress, (IEnumerable<Word>)asArray);
                    if (cblock.GetCRC16() == actualChecksum)
                    {
                        ImageBlock line = block.TakeAddressRange(0x33FF7E, 2);
                        context.UpdateSubsectionLine($"Programming line {lines.Length} of {lines.Length} of {sectorDefinition.SectorName}", lines.Length + 4, lines.Length + 2);
                        int result = await context.Connection.QueryAsAsync<int>($":MEM:FLA {line.Count}, {line.StartAddress}, {line.AsHex()}", cancellationToken);
                        if (result == 0)
                        {
                            throw new ProgrammingException(line.StartAddress, line.Count, line.AsHex());
                        }
                        context.UpdateSubsectionLine(sectorDefinition.SectorName + " programming finished", lines.Length + 4,
                            lines.Length + 4);
                        context.SetSectionCompleted(erasableName);
                        return;
                    }
                }
            }
            // The progress total is lines.Length + 4, so the validation and erase steps take the
            // first slots and line i reports step i + 2.
            for (int i = 0; i < lines.Length; i++)
            {
                ImageBlock line = lines[i];
                context.UpdateSubsectionLine($"Programming line {i + 1} of {lines.Length} of {sectorDefinition.SectorName}", lines.Length + 4, i + 2);
                int result = await context.Connection.QueryAsAsync<int>($":MEM:FLA {line.Count}, {line.StartAddress}, {line.AsHex()}", cancellationToken);
                if (result == 0)
                {
                    throw new ProgrammingException(line.StartAddress, line.Count, line.AsHex());
                }
            }
            // Marking the sector complete only after every line succeeds lets a retry redo a
            // sector that failed partway.
            context.SetSectionCompleted(erasableName);
        }

        /// <summary>Programs a flash sector</summary>
        /// <param name="context">The context to use in the download.</param>
        /// <param name="retryCount">The number of times to retry the program.</param>
        /// <param name="supportsChecksumming">True if the device supports checksumming.</param>
        /// <exception cref="TimeoutException"></exception>
        /// <exception cref="AggregateException"></exception>
        /// <exception cref="ValidationException" />
        /// <exception cref="ProgrammingException" />
        /// <exception cref="EraseException" />
        private async Task ProgramFlashSector(ProgrammingContext context, int retryCount, bool supportsChecksumming, SectorDefinition sectorDefinition, CancellationToken cancellationToken)
        {
            if (context.Connection == null)
            {
                throw new NullReferenceException("The context must have a connection assigned before starting the download process.");
            }

            List<Exception> errors = new();
            if (retryCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(retryCount), "The retry count must be greater than or equal to zero.");
            }

            // retryCount 0 means one attempt; 2 means up to three. A later attempt still skips the
            // prefix already verified on the device.
            for (int i = 0; i <= retryCount; i++)
            {
                try
                {
                    await AttemptProgramSector(context, supportsChecksumming, sectorDefinition, cancellationToken);
                    return;
                }
                catch (ValidationException e)
                {
                    errors.Add(e);
                }
                catch (ProgrammingException e)
                {
                    errors.Add(e);
                }
                catch (EraseException e)
                {
                    errors.Add(e);
                }
                catch (TimeoutException e)
                {
                    errors.Add(e);
                    // After a timeout the connection is cleaned with true. Generic and aggregate
                    // failures use false, and device-reported failures leave the connection as it
                    // is.
                    await context.Connection.CleanConnectionAsync(true, cancellationToken);
                }
                catch (AggregateException e)
                {
                    // The inner exceptions are flattened, so the final error list holds no nested
                    // AggregateException.
                    errors.AddRange(e.InnerExceptions);
                    await context.Connection.CleanConnectionAsync(false, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is never retried or collected and goes straight to the caller.
                    throw;
                }
                catch (Exception e)
                {
                    errors.Add(e);
                    await context.Connection.CleanConnectionAsync(false, cancellationToken);
                }

            }

            // A single failure is rethrown as itself. Several are wrapped, one per failed attempt
            // or inner error.
            if (errors.Count == 1)
            {
                throw errors.Single();
            }
            throw new AggregateException("Unable to program and erase the internal flash image.", errors);
        }

        /// <summary>
        /// Erases all internal flash in one command, once per context. The completion marker stops
        /// a retry of EraseAndProgramAllAsync from erasing sectors that were already written.
        /// </summary>
        private async Task EraseAll(ProgrammingContext context, CancellationToken cancellationToken)
        {
            string erasablename = Name + " ERASE_ALL";
            if (context.IsSectionCompleted(erasablename))
            {
                return;
            }

            if (context.Connection == null)
            {
                throw new NullReferenceException("The context must have a connection assigned before starting the download process.");
            }

            TimeSpan timeoutPush = context.Connection.ReadTimeout;
            // The full erase replies slowly, so the read timeout is raised to 2 minutes 30 seconds
            // and the previous value is put back after a successful reply.
            context.Connection.ReadTimeout = new TimeSpan(0, 2, 30);

            context.UpdateSubsection("Erasing", SectorDefinition.Sectors.Length + 1, 0, 1, 0);

            int result = await context.Connection.QueryAsAsync<int>(":MEM:FLASH:ERASE:INT", cancellationToken);
            // A reply of zero counts as erase failure, unlike the sector erase, which fails on
            // anything but 1.
            if (result == 0)
            {
                throw new EraseException(Data.StartAddress);
            }
            context.Connection.ReadTimeout = timeoutPush;

            context.SetSectionCompleted(erasablename);
        }

        /// <summary>
        /// Writes every sector in order with checksumming off, so each one gets 64-word lines and
        /// no verify or erase. The flash must already be erased by EraseAll.
        /// </summary>
        private async Task TaskProgramAllSectors(ProgrammingContext context, CancellationToken cancellationToken)
        {
            for (int i = 0; i < SectorDefinition.Sectors.Length; i++)
            {
                context.UpdateSubsection($"Downloading MAIN Sector {i}", SectorDefinition.Sectors.Length, i, 1, 0);
                SectorDefinition def = SectorDefinition.Sectors[i];
                await AttemptProgramSector(context, false, def, cancellationToken);
            }
        }

        private async Task EraseAndProgramAllAsync(ProgrammingContext context, int retryCount, CancellationToken cancellationToken)
        {
            if (context.Connection == null)
            {
                throw new NullReferenceException("The context must have a connection assigned before starting the download process.");
            }

            if (retryCount < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(retryCount), "The retry count must be greater than or equal to 0.");
            }

            List<Exception> exceptions = new();
            for (int i = 0; i < retryCount + 1; i++)
            {
                try
                {
                    // Erase and sector writes record completion in the context, so a retry after a
                    // failure resumes at the first unfinished sector.
                    await EraseAll(context, cancellationToken);
                    await TaskProgramAllSectors(context, cancellationToken);
                    return;
                }
                catch (ValidationException e)
                {
                    exceptions.Add(e);
                }
                catch (ProgrammingException e)
                {
                    exceptions.Add(e);
                }
                catch (EraseException e)
                {
                    exceptions.Add(e);
                }
                catch (AggregateException e)
                {
                    exceptions.AddRange(e.InnerExceptions);
                    await context.Connection.CleanConnectionAsync(false, cancellationToken);
                }
                catch (TimeoutException e)
                {
                    exceptions.Add(e);
                    await context.Connection.CleanConnectionAsync(true, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                    await context.Connection.CleanConnectionAsync(false, cancellationToken);
                }
            }

            if (exceptions.Count == 1)
            {
                throw exceptions.Single();
            }
            throw new AggregateException("Unable to program and erase the internal flash image.", exceptions);
        }

        /// <summary>
        /// Chooses the per-sector checksum path or the erase-all path. The section is marked
        /// complete only after every sector has been written.
        /// </summary>
        public async Task ProgramSectionAsync(ProgrammingContext context, int retryCount, bool supportsChecksumming, CancellationToken cancellationToken)
        {
            if (supportsChecksumming)
            {
                for (int i = 0; i < SectorDefinition.Sectors.Length; i++)
                {
                    SectorDefinition def = SectorDefinition.Sectors[i];
                    context.UpdateSubsection("Downloading MAIN " + def.SectorName, SectorDefinition.Sectors.Length, i, 1, 0);
                    await ProgramFlashSector(context, retryCount, true, def, cancellationToken);
                }
            }
            else
            {
                await EraseAndProgramAllAsync(context, retryCount, cancellationToken);
            }
            // Setting Name lets later runs with the same context see the whole MAIN section as
            // done.
            context.SetSectionCompleted(Name);
            context.UpdateSubsection("Finished programming MAIN", SectorDefinition.Sectors.Length + 3,
                SectorDefinition.Sectors.Length + 3, 1, 1);
        }
    }
}
