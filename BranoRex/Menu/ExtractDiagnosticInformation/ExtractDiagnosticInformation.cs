/*
 * Reads a compiled test list from a device over a serial port and lets the user save it as an XML
 * file. DiagnosticInformation opens the port if needed and sends command lines. It collects reply
 * lines until the closing tag arrives and reports progress at 50 and 100 through the ProgressBar
 * event. It then keeps reopening a save dialog until the user picks a file, and shows any error in
 * a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BranoRex.Properties;
using System.IO.Ports;
using System.IO;

namespace BranoRex.Menu.ExtractDiagnosticInformation
{
    class ExtractDiagnosticInformation
    {
        /// <summary>
        /// One args instance is reused for every report, so each report overwrites the Progress
        /// value of the one before.
        /// </summary>
        private readonly ProgressBarEventArgs _NewArgs = new();
        public event EventHandler<ProgressBarEventArgs> ProgressBar;
        /// <summary>
        /// Invokes ProgressBar directly, so a handler must be subscribed before
        /// DiagnosticInformation runs.
        /// </summary>
        void ProgressBar_Progress(int NewProgress)
        {
           _NewArgs.Progress = NewProgress;
            ProgressBar.Invoke(this, _NewArgs);
        }

        public void DiagnosticInformation(SerialPort serialPort)
        {
            try
            {
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }

                string answer = string.Empty;
                var stringBuilder = new StringBuilder();

                ProgressBar_Progress(50);

                serialPort.WriteLine(":HAL:ALLOW 1337");
                serialPort.WriteLine(":XML:CMP");
                //read xml answer
                while (answer != "</CompiledTestList>")
                {
                    answer = serialPort.ReadLine();
                    stringBuilder.AppendLine(answer);
                }

                serialPort.WriteLine(":HAL:DISALLOW");

                ProgressBar_Progress(100);


                var sfd = new SaveFileDialog();
                sfd.Filter = "XML Files (*.xml)|*.xml";

                var flag = true;
                // Cancelling does not abort; the user is asked for a file name and the dialog
                // reopens.
                while (flag)
                {
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        flag = false;
                        var fileName = sfd.FileName;
                        SaveResults(fileName, stringBuilder.ToString());
                        MessageBox.Show(Resources.ProcessComplete, Resources.CaptionMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(Resources.EnterFileName, Resources.CaptionMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// Creates the file, or overwrites it if it exists, and writes Data to it.
        /// </summary>
        private void SaveResults(string path, string Data)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(Data);
            }
        }
    }
}
