using System.IO.Ports;
using AT5600ControlLibrary.FirmwareDownload;
using BranoRex.Menu.Tester;
using BranoRex.Schematics.Setup;
using Model.Enums;
using Service;
using Service.Tester;

namespace BranoRex
{
    /// <summary>
    /// The members of the Tester and Setup menus: fixture compensation and the batch-load chain,
    /// self test, firmware download, key code and external sources.
    /// </summary>
    public partial class frmMain : Form
    {
        #region Menu Tester Compensate Fixture
        private void MnuTesterCompensateFixture_Click(object sender, EventArgs e)
        {
            if (CheckIfAT())
                RunCompensation();
            else
                MessageBox.Show("NO valid AT detected, Please check COM port.",
                            "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Finds which compensations the program's tests need and starts the chain with the first
        /// of short circuit, open circuit and load; BgWorker_RunWorkerCompleted runs the others in
        /// turn. With none needed the chain ends at once, as its last stage would.
        /// </summary>
        private void RunCompensation()
        {
            _bSc = IsCompensationTypeAvailable(EnumCompensationType.ShortCircuit);
            _bOc = IsCompensationTypeAvailable(EnumCompensationType.OpenCircuit);
            _bLoad = mfrmTestProgram.IsLoadCompEnable();

            if (_bSc)
                CompensateFixture(EnumActivity.ShortCircuitCompensation);
            else if (_bOc)
                CompensateFixture(EnumActivity.OpenCircuitCompensation);
            else if (_bLoad && !_bBatchLoadCompRun)
                CompensateFixture(EnumActivity.LoadCompensation);
            else
            {
                MessageBox.Show(Properties.Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);

                if (_bRunBatchLoad)
                {
                    ProcessBatchLoad();
                    SetBackToFalseBatchLoad();
                }
            }
        }

        private static bool IsCompensationTypeAvailable(EnumCompensationType compensationType)
        {
            return CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, compensationType)
                || CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, compensationType)
                || CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, compensationType);
        }

        /// <summary>
        /// Runs one compensation stage on the background worker, with the progress window, as the
        /// download does.
        /// </summary>
        private void CompensateFixture(EnumActivity activity)
        {
            _enmActivity = activity;

            if (!bgWorker.IsBusy)
            {
                _progress = new FrmProgress();
                _progress.Canceled += new EventHandler<EventArgs>(CancelProgress);
                _progress.Show();

                bgWorker.RunWorkerAsync();
            }
        }
        #endregion

        #region Batch load compensation
        private ToolStripMenuItem mnuTesterBatchLoadCompensation;

        /// <summary>
        /// Download in batch mode: after the download, compensation and a run whose results can be
        /// accepted as the tests' load-compensation values. A download refused by its checks ends
        /// the batch mode at once.
        /// </summary>
        private void MnuTesterBatchLoadCompensation_Click(object sender, EventArgs e)
        {
            _bRunBatchLoad = true;
            MnuTesterDownloadProgram_Click(sender, e);
            if (!bgWorker.IsBusy)
                SetBackToFalseBatchLoad();
        }

        /// <summary>
        /// Runs the downloaded program and lists its results for load compensation; the form
        /// shows itself once the run is done.
        /// </summary>
        private void ProcessBatchLoad()
        {
            new frmBatchLoadCompResults
            {
                OwnerObjectBatchLoad = this,
                Font = SetFont()
            }.Execute();
        }

        private void SetBackToFalseBatchLoad()
        {
            _bRunBatchLoad = false;
            _bBatchLoadCompRun = false;
        }

        public List<bool> IsLoadCompEnableForBatchLoad()
        {
            return mfrmTestProgram.IsLoadCompEnableForBatchLoad();
        }

        /// <summary>
        /// Loads the program text into the editor through Open's load sequence, which reads a
        /// file: the text goes through a temporary one, and the program keeps its own path.
        /// </summary>
        public void LoadResults(string programText)
        {
            string fullPath = GlobalVariableService.Saved.Fullpath;
            string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".atp");
            try
            {
                File.WriteAllText(tempPath, programText);
                OpenTheFile(tempPath);
            }
            finally
            {
                File.Delete(tempPath);
                GlobalVariableService.Saved.Fullpath = fullPath;
            }
            UnsaveChanges();
        }

        /// <summary>
        /// The save before download; true when the program was not saved.
        /// </summary>
        private bool SaveInformations(bool open, ref bool save, bool saveAs, ref string partName)
        {
            return mfrmTestProgram.SaveTestProgramInformation(open, ref save, saveAs, ref partName);
        }
        #endregion

        #region Menu Tester Self Test
        private void RunSelftTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var progress = new FrmProgress();
            var selfTest = new RunSelfTest();
            selfTest.ProgressBar += (s, progressEvent) => progress.ProgressValue = progressEvent.Progress;
            progress.Show();
            try
            {
                using SerialPort serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port);
                selfTest.SelfTest(serialPort);
            }
            finally
            {
                progress.Close();
            }
        }

        private void ViewSelfTestResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var openFileDialog = new OpenFileDialog { Filter = "XML Files (*.xml)|*.xml" };
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return;

            var selfTestResult = new frmRunSelfTestResult { Font = SetFont() };
            try
            {
                selfTestResult.SelfTestReport(openFileDialog.FileName);
                selfTestResult.Show();
            }
            catch (Exception ex)
            {
                selfTestResult.Dispose();
                MessageBox.Show(ex.Message, Properties.Resources.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Menu Tester Firmware Download
        private async void FirmwareDownloadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string path;
            using (var openFileDialog = new OpenFileDialog { Filter = "Firmware Files (*.hex)|*.hex|All Files (*.*)|*.*" })
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                path = openFileDialog.FileName;
            }

            await DownloadFirmwareAsync(path, Properties.Settings.Default.Port);
        }

        /// <summary>
        /// Programs the firmware file into the tester on the port, with the progress in a
        /// frmProgressBlocks window. The library reports errors and completion through the
        /// context, from another thread; both are shown on the UI thread.
        /// </summary>
        private async Task DownloadFirmwareAsync(string path, string port)
        {
            ATFirmwareFile firmwareFile;
            try
            {
                firmwareFile = ATFirmwareFile.Open(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var progress = new frmProgressBlocks { Font = SetFont() };
            var context = new ProgrammingContext();
            context.OnProgressChanged += (s, a) => OnUiThread(() =>
            {
                if (!progress.IsDisposed)
                {
                    progress.Text = context.ActionDescription;
                    progress.ProgressValue = (int)(context.OverallPercentage * 100);
                }
            });
            context.OnError += (s, ex) => OnUiThread(() =>
                MessageBox.Show(this, ex.Message, Properties.Resources.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error));
            context.OnCompleted += (s, a) => OnUiThread(() =>
                MessageBox.Show(this, Properties.Resources.ProcessComplete, Properties.Resources.CaptionSuccess, MessageBoxButtons.OK, MessageBoxIcon.Information));

            // The other Tester jobs use the same port, so they wait until this one ends.
            testerToolStripMenuItem.Enabled = false;
            progress.Show(this);
            try
            {
                await firmwareFile.Program(context, port);
            }
            catch (Exception ex)
            {
                // A port the library cannot open fails the task itself instead of OnError.
                MessageBox.Show(ex.Message, Properties.Resources.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                progress.Close();
                testerToolStripMenuItem.Enabled = true;
            }
        }

        private void OnUiThread(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
        #endregion

        #region Menu Tester Send Key-Code
        /// <summary>
        /// Sends the key code the user types to the tester as ":KEYCODE code" and shows its answer:
        /// "1" accepts the code, anything else refuses it.
        /// </summary>
        private void SendKeyCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string keyCode = string.Empty;
            while (KeyCodeInputBox(ref keyCode) == DialogResult.OK)
            {
                if (string.IsNullOrWhiteSpace(keyCode))
                {
                    MessageBox.Show(Properties.Resources.KeyCodeImproperlyFormatted, Properties.Resources.KeyCodeCheck, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    continue;
                }

                string reply;
                try
                {
                    using SerialPort serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port);
                    serialPort.ReadTimeout = 5000;
                    serialPort.Open();
                    serialPort.WriteLine(":KEYCODE " + keyCode.Trim());
                    reply = serialPort.ReadLine().Trim();
                }
                catch (Exception)
                {
                    MessageBox.Show(Properties.Resources.ErrorOccured1, Properties.Resources.KeyCodeCheck, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (reply == "1")
                {
                    MessageBox.Show(Properties.Resources.KeyCodeSuccessful, Properties.Resources.KeyCodeCheck, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                MessageBox.Show(Properties.Resources.KeyCodeRejected, Properties.Resources.KeyCodeCheck, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private DialogResult KeyCodeInputBox(ref string keyCode)
        {
            using var form = new Form();
            var label = new Label();
            var textBox = new TextBox();
            var btnOK = new Button();
            var btnCancel = new Button();

            form.Text = Properties.Resources.KeyCodeCheck;
            label.Text = "KeyCode: ";
            textBox.Text = keyCode;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            label.AutoSize = true;
            label.SetBounds(12, 20, 70, 13);
            textBox.SetBounds(85, 17, 200, 20);
            btnOK.SetBounds(130, 52, 75, 23);
            btnCancel.SetBounds(210, 52, 75, 23);

            form.ClientSize = new Size(297, 87);
            form.Controls.AddRange(new Control[] { label, textBox, btnOK, btnCancel });
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnOK;
            form.CancelButton = btnCancel;

            DialogResult dialogResult = form.ShowDialog(this);
            keyCode = textBox.Text;
            return dialogResult;
        }
        #endregion

        #region Menu Setup External Sources
        private void ExternalSourcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var externalSources = new ExternalSources(GlobalVariableService.ExternalSource) { Font = SetFont() };
            externalSources.ShowDialog(this);
            UnsaveChanges();
        }
        #endregion
    }
}
