/*
 * Wraps a 16-bit value with a cached uppercase hex form, giving value-based equality, hashing and
 * ordering so words can be compared, sorted and used as keys. Only Value takes part in
 * comparisons; AsHex is display text.
 */
using System;
using System.Runtime.InteropServices;

namespace AT5600ControlLibrary.FirmwareDownload
{
    [StructLayout(LayoutKind.Sequential)]
    public readonly struct Word : IEquatable<Word>, IComparable<Word>
    {
        public ushort Value { get; }
        public string AsHex { get; }

        public Word(ushort value)
        {
            Value = value;
            AsHex = value.ToString("X4");
        }

        /// <summary>
        /// Parses base 16, throwing for invalid text or values above FFFF; AsHex keeps the input's
        /// digit count, so "1f" and "001F" are equal but print differently.
        /// </summary>
        public Word(string hex)
        {
            Value = Convert.ToUInt16(hex, 16);
            AsHex = hex.ToUpperInvariant();
        }

        public override string ToString()
        {
            return AsHex;
        }

        public bool Equals(Word other)
        {
            return other.Value == Value;
        }

        public int CompareTo(Word other)
        {
            // Both operands widen to int, so the difference cannot overflow: 0x0001 against 0xFFFF
            // gives -65534.
            return Value - other.Value;
        }

        public override bool Equals(object? obj)
        {
            if (obj is Word word)
            {
                return Equals(word);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Each 16-bit value maps to its own distinct hash code.
            return Value;
        }

        public static bool operator ==(Word left, Word right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Word left, Word right)
        {
            return !(left == right);
        }

        public static bool operator <(Word left, Word right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(Word left, Word right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >(Word left, Word right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(Word left, Word right)
        {
            return left.CompareTo(right) >= 0;
        }
    }
}
