/*
 * Exception for a failed programming write, recording the target start address, the length and the
 * data string that was sent. OTPSection throws it once every retry of a line fails. The
 * constructors without a location store -1 for address and length and an empty data string.
 */
namespace AT5600ControlLibrary.FirmwareDownload;

public class ProgrammingException : Exception
{
    public ProgrammingException(int startAddress, int length, string toProgram) : this(startAddress, length, toProgram, "An error occurred while downloading the program line", null)
    {
    }

    public ProgrammingException(int startAddress, int length, string toProgram, string message, Exception? innerException) : base(message, innerException)
    {
        StartAddress = startAddress;
        Length = length;
        ToProgram = toProgram;
    }

    public ProgrammingException() : this(-1, -1, string.Empty)
    {
    }

    public ProgrammingException(string message) : this(-1, -1, string.Empty, message, null)
    {
    }

    public ProgrammingException(string message, Exception? innerException) : this(-1, -1, string.Empty, message, innerException)
    {
    }

    public int StartAddress { get; }

    public int Length { get; }

    public string ToProgram { get; }
}
