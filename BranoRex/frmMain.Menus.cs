/*
 * Runs the main window's menu commands: opening the program and schematic editors, saving,
 * prompting on close, checking and downloading a program to the tester over the serial port,
 * fixture compensation, and printing. Save, Save As, download and closing share the _bSave and
 * _bSaveAs flags and the PartName and title logic, so a change to one path usually belongs in the
 * others. Download and the compensation runs first set _enmActivity and then start bgWorker.
 * BgWorker_DoWork branches on that activity on the worker thread, and BgWorker_RunWorkerCompleted
 * picks the next step on the UI thread. Printing counts pages in a preview pass, resets its page
 * fields, then prints for real through Document_PrintPage.
 */
using Model;
using Newtonsoft.Json;
using Service;
using Service.Helper;
using Service.Tester;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO.Ports;
using BranoRex.Menu.Program;
using BranoRex.Menu.Tester;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Returns false when any schematic node named as one of the test program's terminals still
        /// has Node 0. With no terminals, or no matching node, it returns true. Download uses a
        /// false result to stop with the Terminations message.
        /// </summary>
        private bool CheckNodeConnected()
        {
            List<string> terminals = mfrmTestProgram.GetTerminals();
            // Every node is compared with every terminal name. The search stops at the first match
            // that has Node 0.
            foreach (SchematicDefinition.SchematicNode node in GlobalVariableService.Schematic.Nodes)
                for (int j = 0; j < terminals.Count; j++)
                    if (terminals[j] == node.Name && node.Node == 0)
                        return false;
            return true;
        }

        /// <summary>
        /// Clears the open, save and save-as flags that download passes to SaveInformations.
        /// </summary>
        private void SetToFalse()
        {
            _bOpen = false;
            _bSave = false;
            _bSaveAs = false;
        }

        #region Menu Program Event Handler
        /// <summary>
        /// ShowOrActiveForm either reuses the existing editor or creates a new one. Init runs
        /// before UpdateControls so the controls are refreshed from freshly loaded data. Unlike
        /// ShowProgramEdit, this handler does not set the owner object.
        /// </summary>
        private void MnuProgramEdit_Click(object sender, EventArgs e)
        {
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        /// <summary>
        /// Brings the test program forward, as Program > Edit does, with its owner set again in
        /// case it was re-created.
        /// </summary>
        public void ShowProgramEdit()
        {
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.OwnerObjectTestProgram = this;
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        /// <summary>
        /// Brings the schematic editor forward, as Schematic > Edit does, with its owner set again
        /// in case it was re-created.
        /// </summary>
        public void ShowSchematicEdit()
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            mSchemaEditor.OwnerObjectSchematicEditor = this;
        }

        /// <summary>
        /// As the Schematic menu's hover does: Edit Test and Delete Test are enabled only while the
        /// active list has a selection, Insert Test only while a test type is selected.
        /// </summary>
        private void ProgramToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            // The hover can fire before the editor exists or after it was closed. In that case the
            // menu items keep their current state.
            if (mfrmTestProgram == null || mfrmTestProgram.IsDisposed)
                return;
            // Any tab name other than the general or audit tab falls through to the diagnostic
            // list.
            var list = mfrmTestProgram.SelectedTab == "GeneralTests" ? mfrmTestProgram.lbxTestsTakenGeneral
                : mfrmTestProgram.SelectedTab == "AuditTests" ? mfrmTestProgram.lbxTestsTakenAudit
                : mfrmTestProgram.lbxTestsTakenDiagnostic;
            mnuProgramEditTest.Enabled = list.SelectedIndex >= 0;
            mnuProgramDeleteTest.Enabled = list.SelectedIndex >= 0;
            // Insert looks at the list of available test types, not at the tests already taken.
            mnuProgramInsertTest.Enabled = mfrmTestProgram.lbxTestList.SelectedIndex >= 0;
        }

        /// <summary>
        /// A click refreshes the same enabled states, so items stay correct when the menu is opened
        /// without hovering.
        /// </summary>
        private void ProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProgramToolStripMenuItem_MouseHover(sender, e);
        }

        private void MnuProgramAutoProgram_Click(object sender, EventArgs e)
        {
            // The wizard calls OwnerObject.ShowProgramEdit when it ends.
            new BranoRex.Menu.Program.AutoProgram.FrmAutoProgram
            {
                // The wizard gets the same saved port setting that CheckIfAT and the background
                // worker use.
                Font = SetFont(),
                OwnerObject = this,
                ComPort = Properties.Settings.Default.Port
            }.Show();
        }

        private void AboutEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            MessageBox.Show($"{Properties.Resources.Caption}{Environment.NewLine}Version {version.Major}.{version.Minor}.{version.Build}",
                aboutEditorToolStripMenuItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// As New does, unsaved changes to a non-empty program are offered for saving: Yes saves
        /// as Part > Save does and stays open if nothing was written, Cancel stays open.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Carriage returns, line feeds and spaces are removed from the last saved text before
            // it is compared with the editor's Output(). The prompt is skipped only when the two
            // strings are equal.
            var saved = GlobalVariableService.FileOutput.Replace("\r", "").Replace("\n", "").Replace(" ", "");
            // No prompt appears when no editor was opened, when nothing changed, or when the
            // schematic has no parts and all three test lists are empty.
            if (mfrmTestProgram == null || mfrmTestProgram.Output() == saved
                || (GlobalVariableService.Schematic.Parts.Length == 0
                    && GlobalVariableService.TestTakenListGeneral.Count == 0
                    && GlobalVariableService.TestTakenListAudit.Count == 0
                    && GlobalVariableService.TestTakenListDiagnostic.Count == 0))
                return;

            var result = MessageBox.Show($"{Properties.Resources.SaveChanges} {PartName}?", Properties.Resources.Title,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                // _bSave is cleared first because the save handler can return early on a failed
                // check without touching it. In that case it stays false and the close is
                // cancelled.
                _bSave = false;
                MnuPartSave_Click(sender, e);
                // If the user cancels the save dialog or a check blocks the save, the window stays
                // open. No lets the close go ahead without saving.
                e.Cancel = !_bSave;
            }
            else if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Menu Part Event Handler
        /// <summary>
        /// Runs two checks in order before writing anything. First, an external-source test needs a
        /// configured source. Second, CheckIfThereIsSTRXorWATX must return false. Only then does
        /// the editor save and the window title get updated.
        /// </summary>
        private void MnuPartSave_Click(object sender, EventArgs e)
        {
            if (!CheckExternalTest())
            {
                TestProgramService _testProgramService = new TestProgramService(mfrmTestProgram.TestPrograms());

                // CheckIfThereIsSTRXorWATX returns true when it finds a power conflict. Saving
                // continues only on false, and the message it returns is not used here.
                if (!CheckIfThereIsSTRXorWATX(_testProgramService, out string strMessage))
                {
                    string PartName = this.PartName;
                    // Init reloads the editor's data before Save, as download does before
                    // SaveInformations.
                    mfrmTestProgram.Init();
                    // Save reports through _bSave whether the file was written, and it may change
                    // PartName, for example to a newly chosen file name.
                    mfrmTestProgram.Save(false, out _bSave, ref PartName);
                    this.PartName = PartName;

                    if (_bSave)
                        mnuPartSaveAs.Enabled = true;

                    // An empty name shows UNTITLED in the title only, because this.PartName was
                    // already set to the empty name. An unsaved named program gets a leading
                    // asterisk. A null name skips the first branch and is treated as a named one.
                    if (PartName?.Length == 0)
                    {
                        PartName = "UNTITLED";
                        this.Text = $"{PartName} - Mellato Test Program Editor";
                    }
                    else if (!_bSave)
                        this.Text = $"*{PartName} - Mellato Test Program Editor";
                    else
                        this.Text = $"{PartName} - Mellato Test Program Editor";
                }
                else
                {
                    MessageBox.Show("    The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\n    Please check STRX or WATX test limits.",
                            "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
                MessageBox.Show(Properties.Resources.ProgSaveAborted, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Save As runs only the power check, not CheckExternalTest. Save(true, …) reports its
        /// outcome through _bSaveAs instead of _bSave.
        /// </summary>
        private void MnuPartSaveAs_Click(object sender, EventArgs e)
        {
            TestProgramService _testProgramService = new TestProgramService(mfrmTestProgram.TestPrograms());

            if (!CheckIfThereIsSTRXorWATX(_testProgramService, out string strMessage))
            {
                string PartName = this.PartName;
                mfrmTestProgram.Init();
                mfrmTestProgram.Save(true, out _bSaveAs, ref PartName);
                this.PartName = PartName;
                // Save As stays enabled whatever the dialog's outcome.
                mnuPartSaveAs.Enabled = true;

                // The unsaved mark follows the program against what was last saved, so a
                // cancelled dialog keeps it.
                if (PartName?.Length == 0)
                {
                    PartName = "UNTITLED";
                    this.Text = $"{PartName} - Mellato Test Program Editor";
                }
                else
                    UnsaveChanges();
            }
            else
            {
                MessageBox.Show("    The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\n    Please check STRX or WATX test limits.",
                        "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        /* ---- Check if download is not possible when there is external test ---- */
        private bool CheckExternalTest()
        {
            // Returns true, which blocks saving and downloading, when any taken test in the
            // general, audit or diagnostic list needs an external source and none is set. "None",
            // null and an empty string all count as no source. Lists that are null are skipped.
            // The result is false only when every test passes.
            string[] sTestSelected;

            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // The test code is the first comma-separated field of the test's output line,
                    // with spaces removed. For example, "WATX , 1,2 " yields "WATX". A line with
                    // no comma yields the whole trimmed line.
                    sTestSelected = GlobalVariableService.TestTakenListGeneral[i].FileOutput.TrimEnd().Split(',');

                    // Codes MAGX, VOCX, WATX and STRX block when no source is set. The MAGP, VOCP,
                    // WATP and STRP branch also blocks when no source is set.
                    if ((sTestSelected[0].Replace(" ", "") == "MAGX" || sTestSelected[0].Replace(" ", "") == "VOCX" || sTestSelected[0].Replace(" ", "") == "WATX" || sTestSelected[0].Replace(" ", "") == "STRX") && 
                        (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0))
                        return true;
                    else if ((sTestSelected[0].Replace(" ", "") == "MAGP" || sTestSelected[0].Replace(" ", "") == "VOCP" || sTestSelected[0].Replace(" ", "") == "WATP" || sTestSelected[0].Replace(" ", "") == "STRP") && 
                    ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0) && GlobalVariableService.ExternalSource.SourceType != "3"))
                        return true;
                }
            }

            // The audit and diagnostic loops repeat the general-list test word for word, so a
            // change to the code list must be made in all three.
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    sTestSelected = GlobalVariableService.TestTakenListAudit[i].FileOutput.TrimEnd().Split(',');

                    if ((sTestSelected[0].Replace(" ", "") == "MAGX" || sTestSelected[0].Replace(" ", "") == "VOCX" || sTestSelected[0].Replace(" ", "") == "WATX" || sTestSelected[0].Replace(" ", "") == "STRX") && 
                        (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0))
                        return true;
                    else if ((sTestSelected[0].Replace(" ", "") == "MAGP" || sTestSelected[0].Replace(" ", "") == "VOCP" || sTestSelected[0].Replace(" ", "") == "WATP" || sTestSelected[0].Replace(" ", "") == "STRP") && 
                    ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0) && GlobalVariableService.ExternalSource.SourceType != "3"))
                        return true;
                }
            }

            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    sTestSelected = GlobalVariableService.TestTakenListDiagnostic[i].FileOutput.TrimEnd().Split(',');

                    if ((sTestSelected[0].Replace(" ", "") == "MAGX" || sTestSelected[0].Replace(" ", "") == "VOCX" || sTestSelected[0].Replace(" ", "") == "WATX" || sTestSelected[0].Replace(" ", "") == "STRX") && 
                        (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0))
                        return true;
                    else if ((sTestSelected[0].Replace(" ", "") == "MAGP" || sTestSelected[0].Replace(" ", "") == "VOCP" || sTestSelected[0].Replace(" ", "") == "WATP" || sTestSelected[0].Replace(" ", "") == "STRP") && 
                        ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType?.Length == 0) && GlobalVariableService.ExternalSource.SourceType != "3"))
                        return true;
                }
            }

            // Reached only when no test in any list needs a source that is missing, including when
            // all lists are empty or null.
            return false;
        }

        #region Menu Setup Event Handler
        private void MnuProgramOptions_Click(object sender, EventArgs e)
        {
            // Open forms are looked up by name. The options window opens only if no form called
            // frmProgramOption is already open.
            Form ProgramOptionsFormExists = Application.OpenForms["frmProgramOption"];

            Menu.Program.frmProgramOption frmprogram_option;
            // The saved options, when present, are handed to the form's constructor. Otherwise the
            // form starts with its own defaults.
            if (GlobalVariableService.ProgramOption == null)
                frmprogram_option = new Menu.Program.frmProgramOption();
            else
                frmprogram_option = new Menu.Program.frmProgramOption(GlobalVariableService.ProgramOption);
            
            frmprogram_option.Font = SetFont();

            // When a window with this name is already open, the form built above is never shown.
            if (ProgramOptionsFormExists == null)
                frmprogram_option.Show();
        }

        private void MnuSetupCommunications_Click(object sender, EventArgs e)
        {
            Menu.Setup.frmCommunications frmcomms = new Menu.Setup.frmCommunications();

            frmcomms.Font = SetFont();

            // As with Program Options, a second Communications window is not opened while one with
            // that name is already open.
            Form formExists = Application.OpenForms["frmCommunications"];

            if (formExists == null)
                frmcomms.Show();
        }
        #endregion

        #region Menu Tester Event Handler
        /// <summary>
        /// Running needs a tester to answer on the configured port. Without a reply, the run form
        /// is never created.
        /// </summary>
        private void MnuTesterRunProgram_Click(object sender, EventArgs e)
        {
            if (CheckIfAT())
                RunProgram();
            else
                MessageBox.Show("NO valid AT detected, Please check COM port.",
                            "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void RunProgram()
        {
            // The run form gets the editor's program file path and its CSV/TSV export paths and
            // flags, so exporting follows the editor's current settings.
            FrmRunProgram frmTesterRunProgram = new FrmRunProgram
            {
                Font = SetFont(),
                FilePathName = mfrmTestProgram.FilePathName,
                SaveCsv = mfrmTestProgram.SaveCsv,

                FilePathNameTsv = mfrmTestProgram.FilePathNameTsv,
                SaveTsv = mfrmTestProgram.SaveTsv
            };

            frmTesterRunProgram.Execute();
        }

        /// <summary>
        /// Public, with nullable arguments, so other code can start a download directly. The body
        /// never reads sender or e.
        /// </summary>
        public void MnuTesterDownloadProgram_Click(object? sender, EventArgs? e)
        {
            // The checks run in a fixed order, and each failure shows its own message. The order
            // is: tester reply, terminal nodes, external source, at least one test, the power
            // limit, then the high-voltage conflict. Only after all of them does the program get
            // saved and sent.
            if (CheckIfAT())
            {
                if (CheckNodeConnected())
                {
                    if (!CheckExternalTest())
                    {
                        // All three lists are read without null checks here, so they are expected
                        // to exist by the time a download is requested.
                        if (GlobalVariableService.TestTakenListGeneral.Count > 0 || GlobalVariableService.TestTakenListAudit.Count > 0 || GlobalVariableService.TestTakenListDiagnostic.Count > 0)
                        {
                            string strMessage = string.Empty;
                            TestProgramService _testProgramService = new TestProgramService(mfrmTestProgram.TestPrograms());

                            // A true result means a power conflict and stops the download with the
                            // 40W message.
                            if (!CheckIfThereIsSTRXorWATX(_testProgramService, out strMessage))
                            {
                                // Terminal data is reset first. Each list's check then records its
                                // findings, and CheckACIFDC reads them afterwards. Running the
                                // checks in a different order, or skipping the reset, would leave
                                // that state stale or incomplete.
                                InitTerminalXandHighVoltage();
                                CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                                CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                                CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);

                                if (CheckACIFDC())
                                    MessageBox.Show("This test program contains a high voltage test (either IR,\r\nHPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a\r\nnode that is also used on a DC1000 or AC Interface (X) test.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.",
                                    "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                else
                                {
                                    string PartName = this.PartName;
                                    mfrmTestProgram.Init();
                                    // SaveInformations returns true when saving failed. In that
                                    // case the download is refused with the DownloadFail message
                                    // and the title is left alone.
                                    bool bIsSavingFailedOnDownload = SaveInformations(_bOpen, ref _bSave, _bSaveAs, ref PartName);
                                    if (!bIsSavingFailedOnDownload)
                                    {
                                        this.PartName = PartName;

                                        if (_bSave)
                                            mnuPartSaveAs.Enabled = true;

                                        // Same title rules as Save: UNTITLED for an empty name, a
                                        // leading asterisk when _bSave is false, otherwise the
                                        // plain name.
                                        if (PartName?.Length == 0)
                                        {
                                            PartName = "UNTITLED";
                                            this.Text = $"{PartName} - Mellato Test Program Editor";
                                        }
                                        else if (!_bSave)
                                            this.Text = $"*{PartName} - Mellato Test Program Editor";
                                        else
                                            this.Text = $"{PartName} - Mellato Test Program Editor";

                                        // The activity must be set before RunWorkerAsync, because
                                        // BgWorker_DoWork and BgWorker_RunWorkerCompleted both
                                        // branch on it.
                                        _enmActivity = Model.Enums.EnumActivity.DownloadProgram;

                                        // If the worker is still busy, no progress window opens
                                        // and no new download starts, and no message says so. The
                                        // CSV/TSV check below still runs.
                                        if (!bgWorker.IsBusy)
                                        {
                                            _progress = new FrmProgress();
                                            // Cancelling the progress window calls CancelProgress,
                                            // which closes that window and clears the batch-load
                                            // state.
                                            _progress.Canceled += new EventHandler<EventArgs>(CancelProgress);
                                            _progress.Show();

                                            bgWorker.RunWorkerAsync();
                                        }

                                        // This runs on the UI thread right after the download
                                        // starts. When the tests differ from the ones saved
                                        // before, CSV and TSV export are turned off for the next
                                        // run.
                                        if (!mfrmTestProgram.CheckIfTestIsSameAsBefore())
                                        {
                                            mfrmTestProgram.SaveCsv = false;
                                            mfrmTestProgram.SaveTsv = false;
                                        }
                                    } 
                                    else
                                    {
                                        MessageBox.Show(Properties.Resources.DownloadFail, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("The Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.",
                                "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                            MessageBox.Show(Properties.Resources.NoTestToDownload, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                        MessageBox.Show(Properties.Resources.ProgDownloadAborted, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Terminations, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
                MessageBox.Show("NO valid AT detected, Please check COM port.",
                            "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Opens the configured port, sends "$IDN" and reads one line. A reply containing any
        /// listed tester model string counts as a tester. Any failure, such as a port already in
        /// use, a timeout or a closed port, returns false. The using declaration releases the port
        /// on every path.
        /// </summary>
        private bool CheckIfAT()
        {
            using SerialPort _serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port);

            try
            {
                // A reply without a newline ends in a TimeoutException after 2 s and counts as no
                // instrument, as in the Auto Program's check.
                _serialPort.WriteTimeout = 5000;
                _serialPort.ReadTimeout = 2000;

                _serialPort.Open();
                // WriteLine ends the command with the port's NewLine, and ReadLine waits for the
                // same terminator.
                _serialPort.WriteLine("$IDN");

                string read = _serialPort.ReadLine();

                // Matching uses Contains, so extra text around the model in the reply still
                // matches.
                if (read.Contains("AT7600") || read.Contains("AT5600") || read.Contains("AT3600") ||
                    read.Contains("AT76") || read.Contains("AT56") || read.Contains("AT36") || read.Contains("ATi"))
                {
                    _serialPort.Close();
                    return true;
                }
                else
                {
                    _serialPort.Close();
                    return false;
                }
            }
            catch
            {
                // Exceptions from opening, writing or reading are swallowed, so every failure
                // shows the same "NO valid AT" message to the caller.
                return false;
            }
        }
        #endregion

        #region Background Worker Event Handler
        /// <summary>
        /// Handles the progress window's Canceled event. It requests cancellation, closes the
        /// progress window and ends any batch load. It does nothing when the worker was built
        /// without cancellation support.
        /// </summary>
        private void CancelProgress(object sender, EventArgs e)
        {
            if (bgWorker.WorkerSupportsCancellation)
            {
                bgWorker.CancelAsync();
                _progress.Close();
                SetBackToFalseBatchLoad();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It opens one serial connection for the whole activity and
        /// chooses the work from _enmActivity. Exceptions are not caught here; BackgroundWorker
        /// passes them to BgWorker_RunWorkerCompleted as e.Error. The port is disposed when the
        /// method returns.
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // ReportProgress needs WorkerReportsProgress to be enabled on bgWorker, or it throws.
            worker.ReportProgress(0);

            using SerialPort _serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port);
            // Open throws if the port is busy or missing, and that exception reaches the completed
            // handler as an error.
            _serialPort.Open();

            switch (_enmActivity)
            {
                case Model.Enums.EnumActivity.DownloadProgram:
                    DownloadService.DownloadProgram(_serialPort);
                    break;

                case Model.Enums.EnumActivity.ShortCircuitCompensation:
                    // Forms belong to the UI thread, so the progress window is hidden through
                    // Invoke while the user is asked to prepare the fixture.
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => _progress.Hide()));
                    else
                        _progress.Hide();

                    confirmation = UiMessageBox.Show(Properties.Resources.ScComp1 + Environment.NewLine + Properties.Resources.ScComp2,
                        Properties.Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                    // The progress window comes back only when the user confirms. On Cancel it
                    // stays hidden until the completed handler closes it.
                    if (confirmation == DialogResult.OK)
                    {
                        if (InvokeRequired)
                            Invoke(new MethodInvoker(() => _progress.Show()));
                        else
                            _progress.Show();
                    }

                    // The confirmation is passed on either way, so the compensation service
                    // decides what a Cancel means.
                    CompensationService.CompensateRunShortCircuit(confirmation, _serialPort);
                    break;

                case Model.Enums.EnumActivity.OpenCircuitCompensation:
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => _progress.Hide()));
                    else
                        _progress.Hide();

                    confirmation = UiMessageBox.Show(Properties.Resources.OcComp1 + Environment.NewLine + Properties.Resources.OcComp2,
                        Properties.Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                    if (confirmation == DialogResult.OK)
                    {
                        if (InvokeRequired)
                            Invoke(new MethodInvoker(() => _progress.Show()));
                        else
                            _progress.Show();
                    }

                    CompensationService.CompensateRunOpenCircuit(confirmation, _serialPort);
                    break;

                case Model.Enums.EnumActivity.LoadCompensation:
                    if (InvokeRequired)
                        Invoke(new MethodInvoker(() => _progress.Hide()));
                    else
                        _progress.Hide();

                    confirmation = UiMessageBox.Show(Properties.Resources.LoadComp1 + Environment.NewLine + Properties.Resources.LoadComp2,
                        Properties.Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                    if (confirmation == DialogResult.OK)
                    {
                        if (InvokeRequired)
                            Invoke(new MethodInvoker(() => _progress.Show()));
                        else
                            _progress.Show();
                    }

                    CompensationService.CompensateRunLoadCompensation(confirmation, _serialPort);
                    break;
            }

            // Reports 100 whatever the activity did, including when the user cancelled a
            // compensation.
            worker.ReportProgress(100);
        }

        private void BgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the UI thread, so setting the progress window's value
            // here needs no Invoke.
            _progress.ProgressValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. It always closes the progress window first,
        /// reports any error and stops, then decides the next step from the finished activity.
        /// </summary>
        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _progress.Close();

            // An exception from the download or a compensation ends any batch load, and no
            // activity-specific message is shown.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                SetBackToFalseBatchLoad();
                return;
            }

            switch (_enmActivity)
            {
                case Model.Enums.EnumActivity.DownloadProgram:
                    if (GlobalVariableService.IsDownloadProgramSuccessful)
                    {
                        MessageBox.Show(Properties.Resources.ProgDownloadSuccess, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // During a batch load, a successful download goes straight on to
                        // compensation. _bBatchLoadCompRun is set first and is checked later to
                        // skip load compensation.
                        if (_bRunBatchLoad)
                        {
                            _bBatchLoadCompRun = true;
                            RunCompensation();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.FailedGenDL, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        SetBackToFalseBatchLoad();
                    }
                    break;

                case Model.Enums.EnumActivity.ShortCircuitCompensation:
                    // Compensation runs as a chain: short circuit, then open circuit if _bOc is
                    // set, then load if _bLoad is set and this is not a batch run. Each next step
                    // is handed to CompensateFixture, and this handler runs again when it
                    // finishes.
                    if (_bOc)
                        CompensateFixture(Model.Enums.EnumActivity.OpenCircuitCompensation);
                    else if (_bLoad && !_bBatchLoadCompRun)
                        CompensateFixture(Model.Enums.EnumActivity.LoadCompensation);
                    else
                    {
                        MessageBox.Show(Properties.Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Only the last step of a batch-load chain processes the batch and then
                        // clears the batch-load state.
                        if (_bRunBatchLoad)
                        {
                            ProcessBatchLoad();
                            SetBackToFalseBatchLoad();
                        }
                    }
                    break;

                case Model.Enums.EnumActivity.OpenCircuitCompensation:
                    if (_bLoad && !_bBatchLoadCompRun)
                        CompensateFixture(Model.Enums.EnumActivity.LoadCompensation);
                    else
                    {
                        MessageBox.Show(Properties.Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        if (_bRunBatchLoad)
                        {
                            ProcessBatchLoad();
                            SetBackToFalseBatchLoad();
                        }
                    }
                    break;

                // Load compensation is always the last link, so it only reports completion. Unlike
                // the other ends of the chain, it does not process a batch.
                case Model.Enums.EnumActivity.LoadCompensation:
                    MessageBox.Show(Properties.Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }
        #endregion

        #region Menu Exit Event Handler
        private void MnuPartExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        #region Menu Part Print Event Handler
        /// <summary>
        /// Resets the per-list counters and dictionaries to empty before each print or preview
        /// layout pass.
        /// </summary>
        private void InitTemp()
        {
            _iTempGen = 0;
            _iTempAud = 0;
            _iTempDiag = 0;

            ItemsGen = new Dictionary<int, int>();
            ItemsAud = new Dictionary<int, int>();
            ItemsDiag = new Dictionary<int, int>();
        }

        /// <summary>
        /// Counts pages by printing through a PreviewPrintController, which renders pages without
        /// sending them to a printer. Each PrintPage event adds one. The pass ends when the
        /// document's handlers leave HasMorePages false, so the count is whatever those handlers
        /// produce. For example, three events give 3.
        /// </summary>
        public static int GetPageCount(PrintDocument printDocument)
        {
            int count = 0;

            printDocument.PrintController = new PreviewPrintController();
            // The counting handler runs alongside the document's own PrintPage handlers.
            printDocument.PrintPage += (_, _) => count++;

            printDocument.Print();
            return count;
        }
        #endregion

        #region Menu Print PrintPreview Event Handler
        private void MnuPartPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Prepares and runs a real print. The page fields are reset, the document is run once in
        /// counting mode to find _iMaxPage, and the fields are reset again so the real print starts
        /// from page one. Then the print dialog is shown and its page range applied. Printing to
        /// the PDF printer first asks for a file name.
        /// </summary>
        private void Print()
        {
            InitTemp();
            InitializeBackToNormal();
            // _bCheckIndex is true only during the counting pass, so the page handlers can tell
            // that pass from the real print.
            _bCheckIndex = true;

            _iMaxPage = GetPageCount(_pDocument);

            _bCheckIndex = false;

            _iTempMaxPage = _iMaxPage;

            // The counting pass moved the page fields forward, so they are reset again before the
            // dialog.
            InitializeBackToNormal();

            // The counting pass left a preview controller on the document. This switches it back
            // to one that sends pages to the printer.
            _pDocument.PrintController = new StandardPrintController();

            _pDialog.Document = _pDocument;

            /* ---- Enables Print pages ---- */
            _pDialog.AllowSomePages = true;

            /* ---- Show the dialog box ----*/
            DialogResult result = _pDialog.ShowDialog();

            if(result == DialogResult.OK)
            {
                // The range enum is compared by name without regard to case. SomePages takes the
                // dialog's from and to pages.
                _SelectedPrintRange = _pDialog.PrinterSettings.PrintRange.ToString();

                if(string.Equals(_SelectedPrintRange, "SOMEPAGES", StringComparison.OrdinalIgnoreCase))
                {
                    _FromPage = _pDialog.PrinterSettings.FromPage;
                    _ToPage = _pDialog.PrinterSettings.ToPage;

                    // The range is counted inclusively. For example, pages 3 to 5 give
                    // _iTempMaxPage 3, and printing starts at _CurrentPage 3.
                    int PageRange = _ToPage - _FromPage + 1;

                    _iTempMaxPage = PageRange;

                    _CurrentPage = _FromPage;
                }
                else
                {
                    _FromPage = 1;
                    // Without a page range, the whole counted document is printed and
                    // _iTempMaxPage keeps _iMaxPage.
                    _ToPage = _iMaxPage;
                }

                // A range starting at 0 or ending past the counted pages is refused with a message
                // that gives the valid bounds.
                if (_FromPage > 0 && _ToPage <= _iMaxPage)
                {
                    // The PDF printer writes to a file. The default file name is the part name
                    // without its extension.
                    if(_pDialog.PrinterSettings.PrinterName == "Microsoft Print to PDF")
                    {
                        string FileName = Path.GetFileNameWithoutExtension(this.PartName);

                        _pDocument.PrinterSettings.PrintToFile = true;
                        SaveFileDialog saveFileDialog = new SaveFileDialog
                        {
                            FileName = FileName,
                            Filter = "PDF File|*.pdf"
                        };

                        result = saveFileDialog.ShowDialog();
                        if(result != DialogResult.Cancel)
                            _pDocument.PrinterSettings.PrintFileName = saveFileDialog.FileName;
                    }
                    
                    // A Cancel in the PDF file dialog skips printing. For other printers, result
                    // is still OK from the print dialog.
                    if(result != DialogResult.Cancel)
                        _pDocument.Print();
                }
                else
                    MessageBox.Show($"This value is not within the page range. Enter a number between 1 and {_iMaxPage}", 
                        "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MnuPartPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreview();
        }

        /// <summary>
        /// Counts pages like Print, so _iMaxPage can label pages, but sets no range. _ToPage and
        /// _iTempMaxPage stay 0, which Document_PrintPage reads as "print until the tests run out".
        /// </summary>
        private void PrintPreview()
        {
            InitTemp();
            InitializeBackToNormal();
            _bCheckIndex = true;

            _iMaxPage = GetPageCount(_pDocument);

            _bCheckIndex = false;

            InitializeBackToNormal();
            
            _ppDialog.Document = _pDocument;
            // The counting pass left a preview controller on the document, so it is set back
            // before the preview dialog renders.
            _pDocument.PrintController = new StandardPrintController();

            _ppDialog.ShowDialog();
        }

        /// <summary>
        /// Restores every page-layout field to its start state. It runs before and after the
        /// counting pass, and again when the last page has been printed. _iSecondPageLimit_Y starts
        /// at 555 for page two; later pages reset it to 135.
        /// </summary>
        private void InitializeBackToNormal()
        {
            _SelectedPrintRange = string.Empty;
            _FromPage = 0;
            _ToPage = 0;
            _iTempMaxPage = 0;
            _CurrentPage = 1;
            _StartAtPageThree = true;
            _b1stPage = true;
            _b2ndPage = true;
            _iSecondPageLimit_Y = 555;
            _bGeneralHeader = true;
            _bAuditHeader = true;
            _bDiagnosticHeader = true;
            _iIndexGeneralTest = 0;
            _iIndexAuditTest = 0;
            _iIndexDiagnosticTest = 0;
            _bTestFinishGeneral = false;
            _bTestFinishAudit = false;
            _bTestFinishDiagnostic = false;
            _bDetectLastTestGeneral = false;
            _bDetectLastTestAudit = false;
            _bDetectLastTestDiagnostic = false;
            _iTestNumber = 1;
        }

        /// <summary>
        /// Handles one page per call and keeps its place across calls in fields. Page one and page
        /// two each have their own branch. Page three onward is printed only when there is no range
        /// (_ToPage 0) or the range reaches page three. Each call sets HasMorePages to decide
        /// whether another call follows.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            bool bFalse = false;
            bool bIsExist = false;

            // The page's drawing setup is applied before any content is drawn.
            FrmRunProgram.DrawInHundredthsOnMonoPrinter(e, _pDocument);

            // Only page one passes the real first- and second-page flags to InitializePrinting by
            // reference, so that call can change them.
            if (_b1stPage && (_CurrentPage == 1))
            {
                InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit,
                ref _bDetectLastTestDiagnostic, ref _b1stPage, ref _b2ndPage);

                // More pages follow when the range covers more than one page, or when no range was
                // set (0). A range of 1 to 1 leaves HasMorePages false, so one page is printed.
                if (_iTempMaxPage > 1 || _iTempMaxPage == 0)
                    bIsExist = true;

                if (bIsExist)
                    e.HasMorePages = true;

                _b1stPage = false;
                _CurrentPage++;
            }
            else if (_b2ndPage && (_CurrentPage == 2))
            {
                // Later pages pass the same throwaway local twice for both flags, so
                // InitializePrinting cannot change the real page flags.
                InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit,
                ref _bDetectLastTestDiagnostic, ref bFalse, ref bFalse);

                _b2ndPage = false;
                _CurrentPage++;
                // After page two, content starts from 135 again.
                _iSecondPageLimit_Y = 135;
            }
            else if (_ToPage >= 3 || _ToPage == 0)
            {
                // When a range starts at page three or later, pages one and two are never laid
                // out, so the start height is set to 135 here.
                if (_b2ndPage && (_CurrentPage >= 3) && _StartAtPageThree)
                    _iSecondPageLimit_Y = 135;

                // Printing stops, and the fields are reset, when a range is set and all three
                // lists have reached their last test, or when the page number has passed the
                // range's end.
                if ((_bDetectLastTestGeneral && _bDetectLastTestAudit && _bDetectLastTestDiagnostic && _ToPage != 0) || (_CurrentPage > _ToPage && _ToPage != 0))
                {
                    InitializeBackToNormal();
                    e.HasMorePages = false;
                }
                else
                {
                    InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit,
                    ref _bDetectLastTestDiagnostic, ref bFalse, ref bFalse);

                    // Another page follows when the content went past 900, or when it stayed under
                    // 900 but any list still has tests. For example, a page ending at 400 with all
                    // lists finished stops here. An exact 900 with all lists finished also stops.
                    if ((_iSecondPageLimit_Y > 900) || ((_iSecondPageLimit_Y < 900) && (!_bDetectLastTestGeneral || !_bDetectLastTestAudit || !_bDetectLastTestDiagnostic)))
                    {
                        _iSecondPageLimit_Y = 135;
                        _CurrentPage++;
                        e.HasMorePages = true;
                    }
                    else
                    {
                        // The reset sets _ToPage back to 0, so the range check below does not
                        // apply after the last page.
                        InitializeBackToNormal();
                        e.HasMorePages = false;
                    }
                }
            }

            // A page range ends at its last page, though tests go on past it.
            if (_ToPage != 0 && _CurrentPage > _ToPage)
                e.HasMorePages = false;
        }
        #endregion
    }
}
