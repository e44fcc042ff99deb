/*
 * Defines the contract for a connection to an AT5600, covering open and close, raw and line-based
 * writes and reads, and queries whose replies can be read as typed values, plus a factory that
 * picks an implementation from an address string. Create accepts only addresses starting with
 * "COM" and returns a SerialCommunications for them. GetAvailableAddresses offers the serial port
 * names as candidates for Create.
 */
using System.ComponentModel;
using System.IO.Ports;

namespace AT5600ControlLibrary.Communications;

public interface IATConnection : IComponent
{
    string? Address { get; }
    Task OpenAsync(CancellationToken cancellationToken = default);
    Task CloseAsync(CancellationToken cancellationToken = default);
    bool IsOpen { get; }

    TimeSpan WriteTimeout { get; set; }
    Task WriteAsync(byte[] bytes, int offset, int count, CancellationToken cancellationToken = default);
    Task WriteLineAsync(CancellationToken cancellationToken = default);
    Task WriteLineAsync(string message, CancellationToken cancellationToken = default);
    TimeSpan ReadTimeout { get; set; }
    Task<string?> ReadLineAsync(CancellationToken cancellationToken = default);
    Task<T?> ReadLineAsAsync<T>(CancellationToken cancellationToken = default);
    Task<string?> QueryAsync(string message, CancellationToken canceallationToken = default);
    Task<T?> QueryAsAsync<T>(string message, CancellationToken cancellationToken = default);
    Task CleanConnectionAsync(bool persistConnection = false, CancellationToken cancellationToken = default);
}

public static class ATConnection
{
    public static IATConnection Create(string address)
    {
        // Null or empty throws here, before any prefix check.
        ArgumentException.ThrowIfNullOrEmpty(address, nameof(address));
        // The check is case-sensitive, so "com3" falls through to the FormatException.
        if (address.StartsWith("COM"))
            return new SerialCommunications(address);
        throw new FormatException("The specified address is not recognized for an AT5600 connection.");
    }

    public static IEnumerable<string> GetAvailableAddresses()
    {
        // Lazily yields whatever SerialPort.GetPortNames reports when enumeration starts.
        foreach (var portName in SerialPort.GetPortNames())
            yield return portName;
    }
}
