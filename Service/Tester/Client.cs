/*
 * Sends one UTF-8 command to a tester over a new TCP connection and optionally reads its reply;
 * the connection is closed when the method returns. CommandResponse carries the command and two
 * flags: ShouldWaitForResponse decides whether to read at all, and IsMultipleResponseExpected
 * whether one read is enough or reads continue until a command-specific end marker or the peer
 * closes. The command text itself picks which end rule applies.
 */
using System.Net.Sockets;
using System.Text;

namespace Service.Tester
{
    using System;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.Sockets;
    using System.Text;
    public static class Client
    {
        /// <summary>
        /// Blocks the calling thread throughout; connect, write and read failures surface as
        /// exceptions from TcpClient and NetworkStream.
        /// </summary>
        public static string Connect(string server, int port, CommandResponse commandResponse)

        {
            using (TcpClient client = new TcpClient(server, port))
            {
                // Command must be set before calling, since Encoding.GetBytes throws on null and
                // the constructor leaves it unset.
                Byte[] data = System.Text.Encoding.UTF8.GetBytes(commandResponse.Command);

                using (NetworkStream stream = client.GetStream())
                {
                    stream.Write(data, 0, data.Length);

                    if (!commandResponse.ShouldWaitForResponse)
                    {
                        // Commands that expect no reply keep the connection open for three
                        // seconds, then return "" as disposal closes it.
                        System.Threading.Thread.Sleep(3000);
                        return "";
                    }


                    // One read returns at most 32768 bytes; longer replies need the multi-response
                    // loop.
                    int bufferMaxCapacity = 32768;
                    data = new byte[bufferMaxCapacity];

                    string responseData = String.Empty;

                    // Branches are tested in order, so a command containing several markers
                    // follows the first match; commands matching none have their reads discarded
                    // and return "" once the peer closes.
                    while (true)
                    {

                        Int32 bytes = stream.Read(data, 0, data.Length);
                        string received = System.Text.Encoding.UTF8.GetString(data, 0, bytes);


                        // A single-response command returns the text of the first read with no end
                        // marker checked; this is empty if the peer closed first.
                        if (!commandResponse.IsMultipleResponseExpected)
                        {
                            responseData = received;
                            return responseData;
                        }

                        // A closed stream ends the loop and returns whatever was collected so far.
                        if (bytes == 0)
                        {
                            break;
                        }

                        // Busy replies are dropped; the first read without the busy marker, or
                        // one that already carries the acknowledgement after it, replaces anything
                        // collected and ends the wait.
                        if (commandResponse.Command.Contains("E_PROG_A,2"))
                        {
                            if (!received.Contains("A_BUSY_E") || received.Contains("A_ACK_PROG_E"))
                            {
                                responseData = received;
                                break;
                            }
                        }
                        else if (commandResponse.Command.Contains("E_ENABLED_A"))
                        {
                            responseData += received;

                            // Completion is a last line whose second comma field is "2". Lines are
                            // tried split by CRLF, then by CR alone. A last line with no comma
                            // does not complete the reply.
                            var lines = responseData.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            // For example, "A,1\r\nA,2\r\n" splits into "A,1" and "A,2"; the last
                            // line's field at index 1 is "2", so reading stops.
                            if (lines.Length > 0 && lines.Last().Split(',').ElementAtOrDefault(1) == "2")
                            {
                                break;
                            }

                            // The CR-only split also handles replies whose lines end in a bare CR;
                            // on CRLF text it leaves an LF at the start of every line after the
                            // first.
                            lines = responseData.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                            if (lines.Length > 0 && lines.Last().Split(',').ElementAtOrDefault(1) == "2")
                            {
                                break;
                            }

                        }
                        else if (commandResponse.Command.Contains("E_RUN"))
                        {
                            // A no-program reply replaces any collected text and ends the wait at
                            // once.
                            if (received.Contains("A_NO_PROG_E"))
                            {
                                responseData = received;
                                break;
                            }

                            responseData += received;
                            if (responseData.Contains("\r\n"))
                            {
                                // The CRLF test looks at all collected text, but only the current
                                // read is split, so the final line ending in field "2" must arrive
                                // within a single read.
                                var lines = received.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                var split = lines.Last().Split(',');

                                if (split.Length > 1 && split[1] == "2")
                                {
                                    break;
                                }
                            }
                            else
                            {
                                var lines = received.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
                                var split = lines.Last().Split(',');

                                if (split.Length > 1 && split[1] == "2")
                                {
                                    break;
                                }
                            }



                        }
                    }

                    return responseData;
                }
            }
        }
    }
    /// <summary>
    /// Both flags default to false, so a new instance sends its command and returns "" after the
    /// pause unless ShouldWaitForResponse is set.
    /// </summary>
    public class CommandResponse
    {
        public CommandResponse()
        {
            this.IsMultipleResponseExpected = false;
            this.ShouldWaitForResponse = false;
        }
        public string Command { get; set; }
        public bool IsMultipleResponseExpected { get; set; }
        public bool ShouldWaitForResponse { get; set; }
    }
}
