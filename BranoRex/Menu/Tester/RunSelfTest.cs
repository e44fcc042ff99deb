/*
 * Runs an instrument's self-test over a serial port from Windows Forms and reports progress
 * through the ProgressBar event. SelfTest checks the safety state first, and only a reply of "2"
 * followed by the user's confirmation starts the test and the status polling. GettingResults then
 * reads the XML result lines and asks for a file path until one is chosen. It writes the text to
 * that file and opens a result window. All of this runs synchronously on the calling thread, and
 * an exception ends in an error message box.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace BranoRex.Menu.Tester
{
    internal class RunSelfTest
    {
        /// <summary>
        /// One args object is reused for every report, so a handler that keeps it will see Progress
        /// change on the next report.
        /// </summary>
        private readonly ProgressBarEventArgs _NewArgs = new();


        public delegate void ProgressBarEventHandler(object sender, ProgressBarEventArgs e);

        public event ProgressBarEventHandler ProgressBar;

        private void ProgressBar_Progress(int NewProgress)
        {
            _NewArgs.Progress = NewProgress;
            // At least one handler must be attached: the event is raised without a null check, and
            // with none attached the throw ends up in the callers' error message box.
            ProgressBar(this, _NewArgs);
        }


        public void SelfTest(SerialPort serialPort)
        {
            try
            {
                // A closed port is opened here and an open one is reused; neither path closes it
                // afterwards.
                if (!serialPort.IsOpen)
                    serialPort.Open();

                var response = string.Empty;
                serialPort.WriteLine(":HAL:ALLOW 1337");
                serialPort.WriteLine(":SAFE?");
                // ReadLine blocks until a full line arrives or the port's read timeout throws, so
                // the reply is read before the next command is written.
                response = serialPort.ReadLine().Trim();
                serialPort.WriteLine(":HAL:DISALLOW");
                
                // Only "2" leads on to the test. Any other reply, including an empty one, falls
                // through to the interlock message.
                if (response is "2")
                {
                    var result = MessageBox.Show(Properties.Resources.RemoveAllFixture, Properties.Resources.CaptionMsg, 
                        MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        //run self test
                        serialPort.WriteLine(":SLF:TST:STD");
                        // Progress jumps to 50 once the test command is sent and to 100 when
                        // polling ends; nothing is reported in between.
                        ProgressBar_Progress(50);
                        // Polls once a second until the status reads "0", line ending aside; a
                        // status that never reaches "0" keeps this loop and the UI thread busy.
                        while (response != "0")
                        {
                            serialPort.WriteLine(":SLF:TST:STAT");
                            response = serialPort.ReadLine().Trim();
                            Thread.Sleep(1000);
                        }
                        ProgressBar_Progress(100);
                        MessageBox.Show(Properties.Resources.SelfTestFinish, Properties.Resources.CaptionMsg, 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        GettingResults(serialPort);
                    }

                    // This returns whether or not the user confirmed, so the interlock message
                    // appears only for replies other than "2".
                    return;
                }
                
                MessageBox.Show(Properties.Resources.SafetyInterlock, Properties.Resources.CaptionMsg, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GettingResults(SerialPort serialPort)
        {
            try
            {
                serialPort.WriteLine(":SLF:TST:XML");
                var response = string.Empty;
                var responseString = string.Empty;

                // The bar restarts at 50 for reading the results, even though the test phase left
                // it at 100.
                ProgressBar_Progress(50);
                // Lines are gathered until the closing tag, line ending aside, each ending in a
                // newline, so the saved file keeps the instrument's line breaks.
                while (response.Trim() != "</selftest>")
                {
                    response = serialPort.ReadLine();
                    responseString = responseString + response + Environment.NewLine;
                }
                ProgressBar_Progress(100);

                //Create dialog box for getting file path
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "XML Files (*.xml)|*.xml";

                var loop = true;
                // Cancelling the dialog only shows a reminder and reopens it, so the loop ends
                // only once a file is chosen and saved.
                while (loop)
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        loop = false;
                        var path = saveFileDialog.FileName;

                        SaveResults(path, responseString);
                        MessageBox.Show(Properties.Resources.ProcessComplete, Properties.Resources.CaptionMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);


                        SelfTestReport(path);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.EnterFileName, Properties.Resources.CaptionMsg, 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SaveResults(string path, string Data)
        {
            // The StreamWriter creates the file or overwrites an existing one, and the using
            // declaration flushes and closes it when the method returns.
            using var outfile = new System.IO.StreamWriter(path);
            outfile.Write(Data);
        }

        private void SelfTestReport(string path)
        {
            var selfTestResult = new frmRunSelfTestResult();
            // A new form is built on each call but shown only when no open form is named
            // "frmRunSelfTestResult". Otherwise nothing is displayed and the saved file isn't
            // loaded.
            var openForm = Application.OpenForms["frmRunSelfTestResult"];
            if (openForm == null)
            {
                selfTestResult.Show();
                // The report is loaded into the form only after Show, so the window appears before
                // its content is filled in.
                selfTestResult.SelfTestReport(path);
            }
        }
    }

    public class ProgressBarEventArgs : EventArgs
    {
        /// <summary>
        /// A percentage; the only values reported here are 50 and 100.
        /// </summary>
        public int Progress;
    }
}
