using System.Net;
using System.Net.Sockets;
using BranoRex.Properties;


namespace BranoRex.Menu.Setup;

public class UdpPortComm : IPortComm
{
    public List<string> GetAvailablePorts()
    {
        var responseData = SendRequestAndGetResponse();
        // The third comma-separated field of the reply is used as the address; a reply with fewer
        // fields throws.
        var data = responseData.Split(',');
        return new[] { "IP-" + data[2] }.ToList();
    }

    private static string SendRequestAndGetResponse()
    {
        var udpClient = new UdpClient();
        var data = "*IDN?\n"u8.ToArray();
        var ipEp = new IPEndPoint(IPAddress.Any, 0);
        udpClient.EnableBroadcast = true;
        udpClient.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(Settings.Default.DiscoveryAddress), 1901));
        // Blocks until the first reply arrives from any sender; only that one instrument is
        // listed.
        var recData = udpClient.Receive(ref ipEp);
        var retValue = System.Text.Encoding.ASCII.GetString(recData);
        
        //Closes the UDP connection
        udpClient.Close();
        return retValue;
    }
}
