/*
 * Builds SerialPort objects set to 9600 baud, 8 data bits, one stop bit, no parity and RTS
 * handshake. It checks each one by sending an identify command and looking for a tester name in
 * the reply. GetDefault takes a named port, or tries every system port in sorted order when none
 * is given; InitPort only checks a named port. Both fall back to the port name "InvalidPort", and
 * callers can pass that name back in as if no port were given. IsPortAValidATPort opens the port
 * and disposes it through using before it returns.
 */
using System.IO.Ports;
using System.Text;

namespace Service
{
    public static class SerialPortService
    {
        public static SerialPort GetDefault(string Port)
        {
            // it finds the port if it is not given
            if (Port is not "" and not null and not "InvalidPort")
            {
                // A named port is checked only once; if the check fails, its name is replaced with
                // "InvalidPort" and the object is still returned, never null.
                SerialPort givenPort = new()
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    StopBits = StopBits.One,
                    Handshake = Handshake.RequestToSend,
                    Parity = Parity.None,
                    NewLine = "\n",
                    Encoding = Encoding.UTF8,
                    WriteTimeout = 5000,
                    PortName = Port
                };

                if (!IsPortAValidATPort(givenPort))
                {
                    givenPort.PortName = "InvalidPort";
                }
                return givenPort;
            }
            else
            {
                string[] ports = SerialPort.GetPortNames();

                // Sorting fixes the order of tries: with COM3 and COM1 present, COM1 is checked
                // first and is kept if it answers.
                ports = ports.OrderBy(x => x).ToArray();

                SerialPort serialPort = new()
                {
                    BaudRate = 9600,
                    DataBits = 8,
                    StopBits = StopBits.One,
                    Handshake = Handshake.RequestToSend,
                    Parity = Parity.None,
                    NewLine = "\n",
                    Encoding = Encoding.UTF8,
                    WriteTimeout = 5000,
                };

                // With no ports the loop never runs, so the object keeps its default port name
                // rather than "InvalidPort"; if no port answers, the last pass leaves
                // "InvalidPort".
                foreach (string port in ports)
                {
                    serialPort.PortName = port;

                    if (IsPortAValidATPort(serialPort))
                    {
                        break;
                    }
                    else
                    {
                        serialPort.PortName = "InvalidPort";
                    }
                }
                return serialPort;
            }
        }

        public static SerialPort InitPort(string Port)
        {
            // it gives the port if it is given
            SerialPort serialPort = new();

            // Unlike GetDefault, an empty name or "InvalidPort" triggers no scan here: the object
            // comes back named "InvalidPort" with all other settings left at their defaults.
            if (Port is not "" and not null and not "InvalidPort")
            {
                serialPort.BaudRate = 9600;
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                serialPort.Handshake = Handshake.RequestToSend;
                serialPort.Parity = Parity.None;
                serialPort.NewLine = "\n";
                serialPort.Encoding = Encoding.UTF8;
                serialPort.WriteTimeout = 5000;
                serialPort.PortName = Port;
                if (IsPortAValidATPort(serialPort))
                {

                }
                else
                {
                    serialPort.PortName = "InvalidPort";
                }
                return serialPort;
            }
            else
            {
                serialPort.PortName = "InvalidPort";
                return serialPort;
            }
        }

        public static bool IsPortAValidATPort(SerialPort serialPort)
        {
            bool returns = false;
            using (serialPort)
            {
                try
                {
                    // A failure to open or write, such as a port held by another process, makes
                    // the check return false.
                    serialPort.Open();
                    serialPort.Write("$IDN\n");
                }
                catch (UnauthorizedAccessException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }

                while (true)
                {
                    // The device gets a single 500 ms window to start answering; if no byte has
                    // arrived by then, the loop returns false on its first pass and never repeats.
                    Thread.Sleep(500);
                    if (serialPort.BytesToRead > 0)
                    {
                        // ReadTimeout matches WriteTimeout, so ReadLine waits at most that long for
                        // a newline once the first bytes are in.
                        serialPort.ReadTimeout = serialPort.WriteTimeout;
                        string check_string;
                        try
                        {
                            // The added newline does not change the matches below; exceptions from
                            // ReadLine other than a timeout are not caught and leave the method.
                            check_string = serialPort.ReadLine() + "\n";
                        }
                        catch (TimeoutException)
                        {
                            return false;
                        }
                        // The tester names its model, as CheckIfAT reads it.
                        if (check_string.Contains("VOLTECH", StringComparison.OrdinalIgnoreCase)
                            || new[] { "AT76", "AT56", "AT36", "ATi" }.Any(check_string.Contains))
                            returns = true;
                        else
                            return false;
                        break;
                    }
                    return false;
                }
                // Only a matching line read before the break leaves this result true.
                returns = true;
            }
            return returns;
        }
    }
}
