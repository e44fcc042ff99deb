using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace AT5600ControlLibrary.FirmwareDownload
{
    /// <summary>
    /// Immutable view of consecutive 16-bit words starting at StartAddress, with a CRC16 over their
    /// big-endian bytes computed once on first request.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal readonly struct ImageBlock : IReadOnlyList<Word>
    {
        // CONSTRUCTORS

        public ImageBlock()
        {
            // The parameterless and address-only constructors hold no words, so their CRC is fixed
            // at 0 instead of being computed.
            StartAddress = 0;
            _words = ImmutableArray<Word>.Empty;
            _crc16 = new(0);
        }
        public ImageBlock(int startAddress)
        {
            StartAddress = startAddress;
            _words = ImmutableArray<Word>.Empty;
            _crc16 = new(0);
        }
        public ImageBlock(int startAddress, ImmutableArray<Word> words)
        {
            // Assigned first because the struct must be fully assigned before CalculateCrc16 can
            // be bound as an instance method; the real value follows below.
            _crc16 = null!;
            StartAddress = startAddress;
            _words = words;
            // The Lazy captures a copy of this struct, which is harmless here because every field
            // is readonly.
            _crc16 = new Lazy<int>(CalculateCrc16);
        }
        public ImageBlock(int startAddress, ReadOnlySpan<Word> words)
        {
            _crc16 = null!;
            StartAddress = startAddress;
            _words = ImmutableArray.ToImmutableArray(words);
            _crc16 = new Lazy<int>(CalculateCrc16);
        }
        public ImageBlock(int startAddress, IEnumerable<Word> words)
        {
            _crc16 = null!;
            StartAddress = startAddress;
            _words = ImmutableArray.ToImmutableArray(words);
            _crc16 = new Lazy<int>(CalculateCrc16);
        }

        // PROPERTIES

        public readonly static Word FFFF = new(0xFFFF);

        public Word this[int index]
        {
            [SuppressMessage("Style", "IDE0057:Use range operator", Justification = "<Pending>")]
            get => _words[index];
        }
        public int Count => ((IReadOnlyCollection<Word>)_words).Count;
        public int StartAddress { get; }

        // METHODS

        public IEnumerable<byte> GetBytes()
        {
            // Each word is emitted high byte first, so 0x12AB becomes 0x12 then 0xAB; the CRC and
            // the device checksum depend on this order.
            foreach (Word word in _words)
            {
                yield return (byte)(word.Value >> 8);
                yield return (byte)(word.Value & 0xff);
            }
        }

        public int GetCRC16()
        {
            return _crc16.Value;
        }

        private readonly Lazy<int> _crc16;
        private int CalculateCrc16()
        {
            return Crc16Extensions.CalculateCrc16(GetBytes(), 0);
        }

        /// <summary>
        /// The byte count is twice the word count, e.g. 128 words give the CRC of 256 erased bytes.
        /// It does not depend on this block's contents.
        /// </summary>
        public int GetCrcForErasedPortion(uint wordCount)
        {
            return Crc16Extensions.CalculateCrc16ForErasedPortion(wordCount * 2);
        }

        public IEnumerator<Word> GetEnumerator()
        {
            return ((IEnumerable<Word>)_words).GetEnumerator();
        }

        /// <summary>
        /// Start is relative to this block, so the new block's address is StartAddress + start.
        /// </summary>
        public ImageBlock GetSubblock(int start, int length)
        {
            return new ImageBlock(StartAddress + start, _words.AsSpan(start, length));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)_words).GetEnumerator();
        }

        /// <summary>
        /// Each line holds four-character hex words. Whole lines are consumed, so the result can
        /// exceed imageSize when the last line runs past it. Running out of lines first throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static ImageBlock ReadImageBlock(string[] lines, int startLine, int imageSize, int startAddress)
        {
            ImmutableArray<Word>.Builder segment1Builder = ImmutableArray.CreateBuilder<Word>(imageSize);
            int lineNum = startLine;

            while (segment1Builder.Count < imageSize)
            {
                string line = lines[lineNum++].Trim();
                for (int u = 0; u < line.Length; u += 4)
                {
                    // A trimmed line whose length is not a multiple of 4 makes the range run past
                    // its end and throw.
                    segment1Builder.Add(new(line[u..(u + 4)]));
                }
            }

            return new ImageBlock(startAddress, segment1Builder.ToImmutable());
        }

        /// <summary>
        /// Splits the block into runs of data, dropping erased (0xFFFF) runs of at least
        /// minimumFFFFCount words. Shorter erased runs stay inside the data, and leading and
        /// trailing erased words are always dropped. An all-erased block yields nothing.
        /// </summary>
        public IEnumerable<ImageBlock> Prune(int minimumFFFFCount)
        {
            int blockStart = 0;
            while (blockStart < _words.Length)
            {
                FFFFScanner(minimumFFFFCount, ref blockStart, out int end, out int nextStart);

                // When no erased run is removed anywhere, this same block is returned rather than
                // a copy.
                if (blockStart == 0 && end == _words.Length)
                {
                    yield return this;
                    yield break;
                }

                if (blockStart != end)
                {
                    yield return new ImageBlock(StartAddress + blockStart, _words.AsSpan(blockStart, end - blockStart));
                }
                blockStart = nextStart;
            }
        }
        /// <summary>
        /// Advances start past leading 0xFFFF words, then sets end to the first 0xFFFF run that is
        /// long enough to drop and nextStart to the word after that run.
        /// </summary>
        private void FFFFScanner(int minimumFFFFCount, ref int start, out int end, out int nextStart)
        {
            while (start < _words.Length && _words[start] == FFFF)
            {
                start++;
            }

            if (start >= _words.Length)
            {
                end = start;
                nextStart = start;
                return;
            }

            end = _words.IndexOf(FFFF, start);
            if (end == -1)
            {
                end = _words.Length;
                nextStart = _words.Length;
                return;
            }

            nextStart = end;
            do
            {
                nextStart++;
            }
            while (nextStart < _words.Length && _words[nextStart] == FFFF);

            // A run that is too short and not at the end is kept as data, so scanning resumes
            // after it while the block start stays put. A trailing run is always dropped, whatever
            // its length.
            if (nextStart < _words.Length && (nextStart - end) < minimumFFFFCount)
            {
                FFFFScanner(minimumFFFFCount, ref nextStart, out end, out nextStart);
            }
        }

        /// <summary>
        /// Splits into the fewest pieces of at most maximumLength words, sized as evenly as integer
        /// division allows. For example, 450 words with a maximum of 200 gives 3 regions of 150.
        /// With 401 words it gives 3 pieces of 133 plus a final 2-word piece.
        /// </summary>
        public IEnumerable<ImageBlock> DivideBlock(int maximumLength)
        {
            int regions = (_words.Length + maximumLength - 1) / maximumLength;
            // Zero words make regions 0 and this division throw DivideByZeroException, so only
            // non-empty blocks may be divided.
            int lineLength = _words.Length / regions;

            for (int z = 0; z < _words.Length; z += lineLength)
            {
                int blockLength = lineLength;
                if (z + lineLength > _words.Length)
                {
                    blockLength = _words.Length - z;
                }
                yield return new ImageBlock(StartAddress + z, _words.AsSpan(z, blockLength));
            }
        }

        /// <summary>
        /// Returns a new <see cref="ImageBlock"/> starting at the specified <paramref name="startAddress"/>.
        /// </summary>
        /// <param name="startAddress">The address of the new block to start at.</param>
        /// <param name="length">The length of the new block.  If too large, the length will be reduced to fit inside <see cref="StartAddress"/> + <see cref="Count"/>.</param>
        /// <returns>
        /// A new <see cref="ImageBlock"/> that starts at <paramref name="startAddress"/> and has
        /// a length of <paramref name="length"/>.  If <paramref name="startAddress"/> and <paramref name="length"/>
        /// precisely match this <see cref="ImageBlock"/>, this <see cref="ImageBlock"/> will be returned.
        /// <para/>
        /// If <paramref name="startAddress"/> starts below the <see cref="ImageBlock.StartAddress"/> of
        /// this <see cref="ImageBlock"/>, it will start at this <see cref="ImageBlock"/>'s start address,
        /// and the length of the resulting <see cref="ImageBlock"/> will be decreased.
        /// <para/>
        /// If <paramref name="length"/> is too large, the number of <see cref="Word"/>s
        /// will be capped at this <see cref="ImageBlock"/>'s <see cref="Count"/>.  The
        /// resulting <see cref="ImageBlock"/>'s end will be at the same address as
        /// this <see cref="ImageBlock"/>'s end.
        /// </returns>
        public ImageBlock TakeAddressRange(int startAddress, int length)
        {
            if (startAddress < StartAddress)
            {
                length -= StartAddress - startAddress;
                startAddress = StartAddress;
            }

            // The length is capped so the range ends no later than this block's end. A
            // startAddress past the end is not handled here.
            if (length > Count - (startAddress - StartAddress))
            {
                length = Count - (startAddress - StartAddress);
            }

            if (startAddress == StartAddress && length == Count)
            {
                return this;
            }

            return new ImageBlock(startAddress, _words.AsSpan(startAddress - StartAddress, length));
        }

        // FIELDS

        private readonly ImmutableArray<Word> _words;
    }
}
