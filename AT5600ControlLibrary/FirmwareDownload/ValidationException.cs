/*
 * Exception for a block whose checksum did not match, carrying its start address, length, and the
 * expected and actual checksums under a fixed message.
 */
namespace AT5600ControlLibrary.FirmwareDownload;

public class ValidationException : Exception
{
    public ValidationException(int startAddress, int length, int expectedChecksum, int actualChecksum) : base("A block has failed validation.")
    {
        StartAddress = startAddress;
        Length = length;
        ExpectedChecksum = expectedChecksum;
        ActualChecksum = actualChecksum;
    }

    public int StartAddress { get; }
    public int Length { get; }
    public int ExpectedChecksum { get; }

    public int ActualChecksum { get; }

}
