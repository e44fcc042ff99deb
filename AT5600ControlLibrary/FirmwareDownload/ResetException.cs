/*
 * Exception signalling a failed AT5600 reset; the parameterless constructor supplies a default
 * message, others pass message and inner cause through.
 */
using System;

namespace AT5600ControlLibrary.FirmwareDownload
{
    public class ResetException : Exception
    {
        public ResetException() : base("There was an issue resetting the AT5600.")
        {
        }

        public ResetException(string message) : base(message)
        {
        }

        public ResetException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
