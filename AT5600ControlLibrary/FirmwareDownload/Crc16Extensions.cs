namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// The CRC the tester returns for <c>:MEM:FLA:CHK addr, count</c>, over the words high byte first.
/// CRC-16/XMODEM: polynomial 0x1021, most significant bit first, initial value 0, no final xor.
/// The initial value and the missing xor follow from ImageBlock (an empty block has CRC 0); the
/// polynomial is this program's choice, to be confirmed against a real tester.
/// </summary>
internal static class Crc16Extensions
{
    public static int CalculateCrc16(this IEnumerable<byte> bytes, int initialValue)
    {
        int crc = initialValue & 0xFFFF;
        foreach (byte b in bytes)
        {
            crc ^= b << 8;
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x8000) != 0 ? ((crc << 1) ^ 0x1021) & 0xFFFF : (crc << 1) & 0xFFFF;
        }
        return crc;
    }

    /// <summary>
    /// The CRC of <paramref name="byteCount"/> erased (0xFF) bytes, as blank flash reads.
    /// </summary>
    public static int CalculateCrc16ForErasedPortion(uint byteCount)
    {
        return Enumerable.Repeat((byte)0xFF, checked((int)byteCount)).CalculateCrc16(0);
    }
}
