/*
 * Sends a program to a device over a serial port as a line-based handshake and sets
 * GlobalVariableService.IsDownloadProgramSuccessful from the device's reply. The program text
 * comes from GlobalVariableService.FileOutput and is queued after an enable command and a control
 * request. Each command is written in order, then the port is polled for that command's expected
 * reply; any error shows a message box and stops the rest.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Service.Helper;
using GlobalVariableService = Service.GlobalVariableService;

namespace Service.Tester;
public static class DownloadService
{

    public static void DownloadProgram(SerialPort sp)
    {
        // Reset here so the flag is true only when this run gets the final acknowledgement.
        GlobalVariableService.IsDownloadProgramSuccessful = false;
        var command = new List<string>() { $"E_ENABLED_A{Environment.NewLine}", $@"E_RQ_CTRL{Environment.NewLine}" };
        var code = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToArray();
        // The last split element is never sent. For "A\r\nB\r\nC\r\n" the split gives A, B, C and
        // an empty string, so A is sent tagged 1, B tagged 0 and C tagged 2. With a single line
        // before the last element, it is tagged 1 and nothing is tagged 2.
        for (int i = 0; i < code.Length - 1; i++)
        {
            if (i == 0)
                command.Add($@"E_PROG_A,{1},{code[i]}{Environment.NewLine}");
            else if (i + 1 == code.Length - 1)
                command.Add($@"E_PROG_A,{2},{code[i]}{Environment.NewLine}");
            else
                command.Add($@"E_PROG_A,{0},{code[i]}{Environment.NewLine}");
        }
        foreach (string s in command)
        {
            try
            {
                try
                {
                    sp.Write(s);
                }
                catch (Exception)
                {
                    // Swaps the write error for the resource text that the outer catch displays.
                    throw new Exception(Properties.Resources.TakesVeryLong1 + Environment.NewLine + Properties.Resources.TakesVeryLong2);
                }

                // Lines tagged 0 or 1 move on without reading; other commands block here until
                // their expected reply.
                while (true)
                {
                    if (s.Contains("E_PROG_A,1,"))
                        break;
                    if (s.Contains("E_PROG_A,0,"))
                        break;

                    if (sp.BytesToRead > 0)
                    {
                        string Output2 = sp.ReadLine() + "\n";

                        if (s.Contains("E_RQ_CTRL")&&  (Output2.Contains("A_STAT,-1,0") || Output2.Contains("A_STAT,0,0")))
                            break;
                        if (s.Contains("E_PROG_A,2"))
                        {
                            // A busy reply keeps polling; any other reply ends the wait, and only
                            // an acknowledgement marks success.
                            if (!Output2.Contains("A_BUSY_E"))
                            {
                                if (Output2.Contains("A_ACK_PROG_E"))
                                    GlobalVariableService.IsDownloadProgramSuccessful = true;
                                break;
                            }
                        }
                        if (s.Contains("E_ENABLED_A"))   //first step
                        {
                            if (Output2.Contains("E_ENABLED_E"))
                            {
                                break;
                            }
                            else
                            {
                                var info1 = Output2.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                // Also accepted when the second comma-separated field of the last
                                // reply line is 2.
                                if (info1.Last().Split(',')[1] == "2")
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UiMessageBox.Show(ex.Message, "AT Program Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Abandons all remaining commands after the first failure.
                break;
            }
        }
    }
}
