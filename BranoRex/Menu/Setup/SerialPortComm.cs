/*
 * Returns the serial port names the system reports, copied into a new list.
 */
using System.IO.Ports;

namespace BranoRex.Menu.Setup;

public class SerialPortComm:IPortComm
{
    public List<string> GetAvailablePorts()
    {
        var comList = SerialPort.GetPortNames();
        var comPorts = new List<string>(comList);
        return comPorts;
    }
}
