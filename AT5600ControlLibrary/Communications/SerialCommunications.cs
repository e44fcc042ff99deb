/*
 * Wraps a System.IO.Ports serial port as an IATConnection, fixing 9600 baud, 8 data bits, no
 * parity, one stop bit, RTS handshake and a line-feed terminator. Every I/O method and most
 * setters first reject use after disposal, then hold one single-slot semaphore for the whole
 * operation, so a query's write and its reply read cannot interleave with another caller's
 * traffic. The blocking port calls run on the thread pool through Task.Run. On Windows under an
 * administrator account, an IOException from opening makes the code disable and re-enable the
 * matching Plug and Play device through WMI, then try to open once more. CleanConnectionAsync
 * resynchronises the line with the instrument by reading past stale replies.
 */
using System.Globalization;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;

namespace AT5600ControlLibrary.Communications;

public sealed class SerialCommunications : IATConnection
{
    /// <summary>
    /// Set once by Dispose. The I/O methods and the Address and timeout setters check it, and
    /// IsOpen reports false once it is set.
    /// </summary>
    private bool _disposedValue;

    public event EventHandler? Disposed;

    /// <summary>
    /// Released in finally blocks, so an exception from the port never leaves it held.
    /// </summary>
    private readonly SemaphoreSlim _portLock = new(1, 1);
    private readonly SerialPort _port = new();

    /// <summary>
    /// PortName keeps the SerialPort default until the other constructor or Address sets it.
    /// </summary>
    public SerialCommunications() : base()
    {
        _port.BaudRate = 9600;
        _port.Handshake = Handshake.RequestToSend;
        // ReadLine returns only after a line feed arrives, so instrument replies must end in \n.
        _port.NewLine = "\n";
        _port.Parity = Parity.None;
        _port.StopBits = StopBits.One;
        _port.DataBits = 8;
    }

    public SerialCommunications(string portName) : this()
    {
        _port.PortName = portName;
    }

    public string Address { 
        get => _port.PortName;
        // Setting the current name is a no-op even while the port is open. Any other name needs
        // the port closed first, or InvalidOperationException is thrown.
        set
        {
            ObjectDisposedException.ThrowIf(_disposedValue, this);

            _portLock.Wait();
            try
            {
                if (_port.PortName == value)
                    return;

                if (_port.IsOpen)
                    throw new InvalidOperationException(
                        "The address cannot be changed while the port is open.");

                _port.PortName = value;
            }
            finally
            {
                _portLock.Release();
            }
        }
    }

    /// <summary>
    /// Combines the port state with the disposal flag, so callers see a disposed connection as
    /// closed.
    /// </summary>
    public bool IsOpen => _port.IsOpen && !_disposedValue;

    public TimeSpan WriteTimeout
    {
        // The port's infinite value of -1 converts back to -1 ms, which equals
        // Timeout.InfiniteTimeSpan, so an infinite timeout round-trips.
        get => TimeSpan.FromMilliseconds(_port.WriteTimeout);

        set
        {
            ObjectDisposedException.ThrowIf(_disposedValue, this);

            _portLock.Wait();
            try
            {
                // Finite values round to the nearest millisecond. For example, 2.5 ms becomes
                // (int)3.0 = 3, and 1.4 ms becomes (int)1.9 = 1.
                if (value == Timeout.InfiniteTimeSpan)
                    _port.WriteTimeout = SerialPort.InfiniteTimeout;
                else
                    _port.WriteTimeout = (int)(value.TotalMilliseconds + 0.5);
            }
            finally
            {
                _portLock.Release();
            }
        }
    }

    public TimeSpan ReadTimeout
    {
        get => TimeSpan.FromMilliseconds(_port.ReadTimeout);

        set
        {
            ObjectDisposedException.ThrowIf(_disposedValue, this);

            _portLock.Wait();
            try
            {
                // Uses the same conversion as WriteTimeout. This value bounds each ReadLine,
                // including those in the reply-scanning loops of CleanConnectionAsync.
                if (value == Timeout.InfiniteTimeSpan)
                    _port.ReadTimeout = SerialPort.InfiniteTimeout;
                else
                    _port.ReadTimeout = (int)(value.TotalMilliseconds + 0.5);
            }
            finally
            {
                _portLock.Release();
            }
        }
    }

    /// <summary>
    /// Passes straight through to the port's Site, without the disposal check the other setters
    /// make.
    /// </summary>
    public ISite? Site
    {
        get => _port.Site;
        set => _port.Site = value;
    }

    public async Task CloseAsync(CancellationToken cancellationToken)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            // Closing a port that is already closed does nothing.
            if (_port.IsOpen)
            {
                await Task.Run(_port.Close, cancellationToken);
            }
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task OpenAsync(CancellationToken cancellationToken)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            if (!_port.IsOpen)
            {
                await Task.Run(_port.Open, cancellationToken);
            }
        }
        catch (IOException)
        {
            // Only an IOException starts recovery. When the process lacks administrator rights on
            // Windows, that exception is rethrown at once.
            var isAdmin = await IsAdminAsync(cancellationToken);
            if (!isAdmin)
                throw;

            // If the port is access denied and is an AT5600, try to remedy the issue
            try
            {
                // Disables and then re-enables the device, pausing one second after each step,
                // then opens once more. Any failure here, including a failed reopen or
                // cancellation, is swallowed so that the original IOException is rethrown below.
                await DisablePortAsync(cancellationToken);
                await Task.Delay(1000, cancellationToken);
                await EnablePortAsync(cancellationToken);
                await Task.Delay(1000, cancellationToken);
                await Task.Run(_port.Open, cancellationToken);
                return;
            }
            catch
            {
            }

            throw;
        }
        finally
        {
            _portLock.Release();
        }
    }

    /// <summary>
    /// offset and count select the slice of bytes to send. No line terminator is added.
    /// </summary>
    public async Task WriteAsync(byte[] bytes, int offset, int count, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            await Task.Run(() => _port.Write(bytes, offset, count), cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task WriteLineAsync(CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            // Sends only the terminator, a bare line feed.
            await Task.Run(() => _port.WriteLine(string.Empty), cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task WriteLineAsync(string message, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            await Task.Run(() => _port.WriteLine(message), cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task<string> ReadLineAsync(CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            return await Task.Run(_port.ReadLine, cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task<T> ReadLineAsAsync<T>(CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            // The line is consumed from the port even if ParseAs then throws.
            var response = await Task.Run(() => _port.ReadLine(), cancellationToken);
            return ParseAs<T>(response);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task<string> QueryAsync(string message, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            // The write and the read run inside one thread-pool call while the lock is held, so no
            // other operation on this connection can run between them.
            return await Task.Run(() =>
            {
                _port.WriteLine(message);
                return _port.ReadLine();
            }, cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    public async Task<T> QueryAsAsync<T>(string message, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            var response = await Task.Run(() =>
            {
                _port.WriteLine(message);
                return _port.ReadLine();
            }, cancellationToken);
            return ParseAs<T>(response);
        }
        finally
        {
            _portLock.Release();
        }
    }

    // net48 has no static abstract IParsable<T>.Parse: int and the other convertible types go
    // through Convert with the invariant culture, FirmwareVersion through its own Parse.
    private static T ParseAs<T>(string response) => typeof(T) == typeof(FirmwareVersion)
        ? (T)(object)FirmwareVersion.Parse(response)
        : (T)Convert.ChangeType(response, typeof(T), CultureInfo.InvariantCulture);

    private static async Task<bool> IsAdminAsync(CancellationToken cancellationToken)
    {
        return await Task.Run(() =>
        {
            // Non-Windows platforms count as non-administrator, which turns off the port recovery
            // in OpenAsync.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return false;

            // Check if user is an admin
            using var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }, cancellationToken);
    }

    /// <summary>
    /// methodName is the WMI method invoked on each matching Win32_PnPEntity, "Enable" or "Disable"
    /// from the two wrappers below. Without administrator rights the method returns without doing
    /// anything.
    /// </summary>
    private async Task EnableDisablePortAsync(string methodName, CancellationToken cancellationToken)
    {
        var isAdmin = await IsAdminAsync(cancellationToken);
        if (!isAdmin)
            return;

        await Task.Run(() =>
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                return;

            // Escapes backslashes and double quotes for the WQL string literal. For example, an
            // Address of COM3 matches a device named COM3 or one whose name is the prefixed form
            // ending in (COM3).
            var escapedAddress = Address.Replace("\\", "\\\\").Replace("\"", "\\\"");
            string query = $"SELECT * FROM Win32_PnPEntity WHERE Name = \"{escapedAddress}\" OR Name = \"AT5600 ({escapedAddress})\"";

            var searcher = new ManagementObjectSearcher("root\\CIMV2", query);
            var objectCollection = searcher.Get().Cast<ManagementObject>();

            // Enable or disable devices with the same name in the system
            foreach (var managementObject in objectCollection)
            {
                // Every match gets the call, so zero matches is a silent no-op and duplicate names
                // are all toggled.
                managementObject.InvokeMethod(methodName, managementObject, new InvokeMethodOptions());
            }
        }, cancellationToken);
    }
    private async Task EnablePortAsync(CancellationToken cancellationToken)
    {
        await EnableDisablePortAsync("Enable", cancellationToken);
    }

    private async Task DisablePortAsync(CancellationToken cancellationToken)
    {
        await EnableDisablePortAsync("Disable", cancellationToken);
    }

    /// <summary>
    /// Does nothing when the port is closed. Otherwise it may reopen the port, empties both
    /// buffers, reads until the identification reply and, outside bootloader mode, reads until the
    /// acknowledgement of Q.
    /// </summary>
    public async Task CleanConnectionAsync(bool persistConnection = false, CancellationToken cancellationToken = default)
    {
        ObjectDisposedException.ThrowIf(_disposedValue, this);

        _portLock.Wait(cancellationToken);
        try
        {
            if (!_port.IsOpen)
                return;

            await Task.Run(() =>
            {
                // When persistConnection is true, the close and reopen are skipped and the current
                // handle is kept.
                if (!persistConnection)
                {
                    _port.Close();

                    // Retries opening the port multiple times to evade the ownership of the port
                    for (var i = 0; i < 30 && !_port.IsOpen; i++)
                    {
                        try
                        {
                            _port.Open();
                        }
                        catch (Exception e) when (i < 29 && e is UnauthorizedAccessException or IOException)
                        {
                        }
                    }
                }
                // Drops replies left over from earlier commands, so they are not taken as the
                // answer to *IDN?.
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();

                _port.WriteLine("*IDN?");
                var response = _port.ReadLine();
                // Lines without the expected prefix are skipped. With a finite ReadTimeout, a
                // reply that never comes ends in a TimeoutException from ReadLine.
                while (!response.StartsWith("MELLATO"))
                {
                    response = _port.ReadLine();
                }

                // A reply containing BOOTLOADER skips the Q exchange entirely.
                if (!response.Contains("BOOTLOADER"))
                {
                    _port.WriteLine("Q");

                    // If it's not a BOOTLOADER mode supply, wait for acknowledge "q"
                    var ack = _port.ReadLine();
                    // Only a line that is exactly q ends the wait. Any other line is discarded.
                    while (ack != "q")
                    {
                        ack = _port.ReadLine();
                    }
                }
            }, cancellationToken);
        }
        finally
        {
            _portLock.Release();
        }
    }

    /// <summary>
    /// The port is disposed on both paths, but the semaphore and the Disposed event are touched
    /// only on the Dispose path, not from the finalizer. Repeated calls do nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            _port.Dispose();

            if (disposing)
            {
                _portLock.Dispose();
                // Handlers run after the port and the lock have already been disposed.
                Disposed?.Invoke(this, EventArgs.Empty);
            }

            _disposedValue = true;
        }
    }

    ~SerialCommunications()
    {
        Dispose(disposing: false);
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        // Stops the finalizer from running Dispose(false) again after an explicit Dispose.
        GC.SuppressFinalize(this);
    }
}
