/*
 * Sends a run command over a serial port and collects the device's text replies until a
 * terminating line arrives. RunBySerialPortAsync opens the port built by
 * GlobalVariableService.SetupCommunication, sets a 5-second read timeout and runs the blocking
 * read loop on a thread-pool task.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Service.Properties;

namespace Service.Tester;

public static class RunProgramService
{
    public static async Task<string> RunBySerialPortAsync(string portName,
                                                          CancellationToken cancellationToken = default)
    {
        using (SerialPort sp = GlobalVariableService.SetupCommunication(portName))
        {
            sp.Open();

            sp.ReadTimeout = 5000;

            // The await sits inside the using block, so the port stays open until the loop returns
            // and is disposed afterwards.
            return await Task.Run(() => RunBySerialPort(sp, cancellationToken), cancellationToken);
        }
    }

    public static string RunBySerialPort(SerialPort sp, CancellationToken cancellationToken = default)
    {
        try
        {
            sp.WriteLine("E_RUN");
        }
        catch (Exception)
        {
            throw new Exception(Resources.TakesVeryLong1 +
                                Environment.NewLine +
                                Resources.TakesVeryLong2);
        }


        StringBuilder builder = new StringBuilder();

        while (true)
        {
            string r;

            // A read timeout is retried until cancellation is requested. After that the
            // TimeoutException propagates to the caller.
            try
            {
                r = sp.ReadLine();
            }
            catch (TimeoutException) when (!cancellationToken.IsCancellationRequested)
            {
                continue;
            }
                    
            // An A_STAT line ending the run is not stored. An A_NO_PROG_E line, or any line whose
            // second comma field is "2", is stored and then stops reading.
            if (r.Contains("A_STAT,-1,0") || r.Contains("A_STAT,0,0"))
                break;
        
            if (r.StartsWith("A_NO_PROG_E"))
            {
                builder.AppendLine(r);
            
                break;
            }

            builder.AppendLine(r);
            string[] materials = r.Split(',');
        
            if (materials.Length > 1 && materials[1] == "2")
            {
                // if Error received, stop reading immediately
                break;
            }
        }

        return builder.ToString();
    }
}
