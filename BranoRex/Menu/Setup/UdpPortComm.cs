/*
 * Finds one instrument over UDP by broadcasting an identification query to the configured
 * discovery address on port 1901 and reading the first reply as ASCII text. The reply is split on
 * commas, and only its third field is returned, prefixed with "IP-". With no reply before the
 * two-second timeout, the list is empty.
 */
using System.Net;
using System.Net.Sockets;
using BranoRex.Properties;


namespace BranoRex.Menu.Setup;

public class UdpPortComm : IPortComm
{
    public List<string> GetAvailablePorts()
    {
        var responseData = SendRequestAndGetResponse();
        if (responseData.Length == 0)
            return new List<string>();
        var data = responseData.Split(',');
        return new[] { "IP-" + data[2] }.ToList();
    }

    private static string SendRequestAndGetResponse()
    {
        var udpClient = new UdpClient();
        var data = "*IDN?\n"u8.ToArray();
        // Any address and port zero let Receive accept a reply from any sender, and Receive then
        // overwrites this endpoint with the sender's.
        var ipEp = new IPEndPoint(IPAddress.Any, 0);
        udpClient.EnableBroadcast = true;
        // The timeout is in milliseconds; when it runs out, Receive throws a SocketException with
        // TimedOut, which is caught below.
        udpClient.Client.ReceiveTimeout = 2000;
        udpClient.Send(data, data.Length, new IPEndPoint(IPAddress.Parse(Settings.Default.DiscoveryAddress), 1901));
        // Waits, up to the receive timeout, for the first reply from any sender; only that one
        // instrument is listed.
        byte[] recData;
        try
        {
            recData = udpClient.Receive(ref ipEp);
        }
        catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut)
        {
            udpClient.Close();
            return string.Empty;
        }
        var retValue = System.Text.Encoding.ASCII.GetString(recData);
        
        //Closes the UDP connection
        udpClient.Close();
        return retValue;
    }
}
