using System.Windows.Forms;
namespace BranoRex
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            partToolStripMenuItem = new ToolStripMenuItem();
            mnuTesterDownloadProgram = new ToolStripMenuItem();
            mnuProgramEditTest = new ToolStripMenuItem();
            mnuProgramInsertTest = new ToolStripMenuItem();
            mnuProgramDeleteTest = new ToolStripMenuItem();
            mnuProgramAutoProgram = new ToolStripMenuItem();
            mnuPartNew = new ToolStripMenuItem();
            mnuPartOpen = new ToolStripMenuItem();
            mnuPartSave = new ToolStripMenuItem();
            mnuPartSaveAs = new ToolStripMenuItem();
            mnuPartPrint = new ToolStripMenuItem();
            mnuPartPrintPreview = new ToolStripMenuItem();
            mnuPartPrintHeader = new ToolStripMenuItem();
            mnuPartPrintSetup = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            mnuPartExit = new ToolStripMenuItem();
            mnuSchematic = new ToolStripMenuItem();
            mnuSchematicEdit = new ToolStripMenuItem();
            mnuSchematicAddLeftWinding = new ToolStripMenuItem();
            mnuSchematicAddRightWinding = new ToolStripMenuItem();
            mnuSchematicAddLeftCore = new ToolStripMenuItem();
            mnuSchematicAddRightCore = new ToolStripMenuItem();
            mnuSchematicAddLeftScreen = new ToolStripMenuItem();
            mnuSchematicAddRightScreen = new ToolStripMenuItem();
            mnuSchematicRenameTerminals = new ToolStripMenuItem();
            mnuSchematicDeleteWinCorScr = new ToolStripMenuItem();
            programToolStripMenuItem = new ToolStripMenuItem();
            testerToolStripMenuItem = new ToolStripMenuItem();
            mnuProgramOptions = new ToolStripMenuItem();
            mnuTesterCompensateFixture = new ToolStripMenuItem();
            runSelftTestToolStripMenuItem = new ToolStripMenuItem();
            firmwareDownloadToolStripMenuItem1 = new ToolStripMenuItem();
            sendKeyCodeToolStripMenuItem = new ToolStripMenuItem();
            getDiagnosticInfoToolStripMenuItem = new ToolStripMenuItem();
            externalSourcToolStripMenuItem = new ToolStripMenuItem();
            mnuTesterRunProgram = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            mnuBatchView = new ToolStripMenuItem();
            setupToolStripMenuItem = new ToolStripMenuItem();
            mnuSetupCommunications = new ToolStripMenuItem();
            viewSelfTestResultsToolStripMenuItem = new ToolStripMenuItem();
            mnuProgramEdit = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutEditorToolStripMenuItem = new ToolStripMenuItem();
            openFileDialog = new OpenFileDialog();
            bgWorker = new System.ComponentModel.BackgroundWorker();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { partToolStripMenuItem, mnuSchematic, programToolStripMenuItem, testerToolStripMenuItem, setupToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(764, 25);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            // 
            // partToolStripMenuItem
            // 
            partToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuTesterDownloadProgram, mnuProgramEditTest, mnuProgramInsertTest, mnuProgramDeleteTest, mnuProgramAutoProgram, mnuPartNew, mnuPartOpen, mnuPartSave, mnuPartSaveAs, mnuPartPrint, mnuPartPrintPreview, mnuPartPrintHeader, mnuPartPrintSetup, toolStripSeparator2, mnuPartExit });
            partToolStripMenuItem.Name = "partToolStripMenuItem";
            partToolStripMenuItem.Size = new System.Drawing.Size(38, 21);
            partToolStripMenuItem.Text = "File";
            // 
            // mnuTesterDownloadProgram
            // 
            mnuTesterDownloadProgram.Name = "mnuTesterDownloadProgram";
            mnuTesterDownloadProgram.Size = new System.Drawing.Size(171, 22);
            mnuTesterDownloadProgram.Text = "Download Program";
            mnuTesterDownloadProgram.Click += MnuTesterDownloadProgram_Click;
            // 
            // mnuProgramEditTest
            // 
            mnuProgramEditTest.Name = "mnuProgramEditTest";
            mnuProgramEditTest.Size = new System.Drawing.Size(171, 22);
            mnuProgramEditTest.Text = "Edit Test";
            mnuProgramEditTest.Click += MnuProgramEditTest_Click;
            // 
            // mnuProgramInsertTest
            // 
            mnuProgramInsertTest.Name = "mnuProgramInsertTest";
            mnuProgramInsertTest.Size = new System.Drawing.Size(171, 22);
            mnuProgramInsertTest.Text = "Insert Test";
            // 
            // mnuProgramDeleteTest
            // 
            mnuProgramDeleteTest.Name = "mnuProgramDeleteTest";
            mnuProgramDeleteTest.Size = new System.Drawing.Size(171, 22);
            mnuProgramDeleteTest.Text = "Delete Test";
            // 
            // mnuProgramAutoProgram
            // 
            mnuProgramAutoProgram.Name = "mnuProgramAutoProgram";
            mnuProgramAutoProgram.Size = new System.Drawing.Size(171, 22);
            mnuProgramAutoProgram.Text = "AutoProgram";
            mnuProgramAutoProgram.Visible = false;
            // 
            // mnuPartNew
            // 
            mnuPartNew.Name = "mnuPartNew";
            mnuPartNew.ShortcutKeys = Keys.Control | Keys.N;
            mnuPartNew.Size = new System.Drawing.Size(171, 22);
            mnuPartNew.Text = "New";
            mnuPartNew.Click += MnuPartNew_Click;
            // 
            // mnuPartOpen
            // 
            mnuPartOpen.Name = "mnuPartOpen";
            mnuPartOpen.ShortcutKeys = Keys.Control | Keys.O;
            mnuPartOpen.Size = new System.Drawing.Size(171, 22);
            mnuPartOpen.Text = "Open";
            mnuPartOpen.Click += MnuPartOpen_Click;
            // 
            // mnuPartSave
            // 
            mnuPartSave.Enabled = false;
            mnuPartSave.Name = "mnuPartSave";
            mnuPartSave.ShortcutKeys = Keys.Control | Keys.S;
            mnuPartSave.Size = new System.Drawing.Size(171, 22);
            mnuPartSave.Text = "Save";
            mnuPartSave.Click += MnuPartSave_Click;
            // 
            // mnuPartSaveAs
            // 
            mnuPartSaveAs.Enabled = false;
            mnuPartSaveAs.Name = "mnuPartSaveAs";
            mnuPartSaveAs.ShortcutKeys = Keys.Control | Keys.Shift | Keys.S;
            mnuPartSaveAs.Size = new System.Drawing.Size(171, 22);
            mnuPartSaveAs.Text = "Save As";
            mnuPartSaveAs.Click += MnuPartSaveAs_Click;
            // 
            // mnuPartPrint
            // 
            mnuPartPrint.Name = "mnuPartPrint";
            mnuPartPrint.ShortcutKeys = Keys.Control | Keys.P;
            mnuPartPrint.Size = new System.Drawing.Size(171, 22);
            mnuPartPrint.Text = "Print";
            mnuPartPrint.Click += MnuPartPrint_Click;
            // 
            // mnuPartPrintPreview
            // 
            mnuPartPrintPreview.Name = "mnuPartPrintPreview";
            mnuPartPrintPreview.Size = new System.Drawing.Size(171, 22);
            mnuPartPrintPreview.Text = "Print Preview";
            mnuPartPrintPreview.Click += MnuPartPrintPreview_Click;
            // 
            // mnuPartPrintHeader
            // 
            mnuPartPrintHeader.Name = "mnuPartPrintHeader";
            mnuPartPrintHeader.Size = new System.Drawing.Size(171, 22);
            mnuPartPrintHeader.Text = "Print With Header";
            // 
            // mnuPartPrintSetup
            // 
            mnuPartPrintSetup.Name = "mnuPartPrintSetup";
            mnuPartPrintSetup.Size = new System.Drawing.Size(171, 22);
            mnuPartPrintSetup.Text = "Print Setup";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuPartExit
            // 
            mnuPartExit.Name = "mnuPartExit";
            mnuPartExit.ShortcutKeys = Keys.Control | Keys.E;
            mnuPartExit.Size = new System.Drawing.Size(171, 22);
            mnuPartExit.Text = "Exit";
            mnuPartExit.Click += MnuPartExit_Click;
            // 
            // mnuSchematic
            // 
            mnuSchematic.DropDownItems.AddRange(new ToolStripItem[] { mnuSchematicEdit, mnuSchematicAddLeftWinding, mnuSchematicAddRightWinding, mnuSchematicAddLeftCore, mnuSchematicAddRightCore, mnuSchematicAddLeftScreen, mnuSchematicAddRightScreen, mnuSchematicRenameTerminals, mnuSchematicDeleteWinCorScr });
            mnuSchematic.Name = "mnuSchematic";
            mnuSchematic.Size = new System.Drawing.Size(68, 21);
            mnuSchematic.Text = "Schematic";
            // 
            // mnuSchematicEdit
            // 
            mnuSchematicEdit.Name = "mnuSchematicEdit";
            mnuSchematicEdit.Size = new System.Drawing.Size(237, 22);
            mnuSchematicEdit.Text = "Edit";
            mnuSchematicEdit.Click += MnuSchematicEdit_Click;
            // 
            // mnuSchematicAddLeftWinding
            // 
            mnuSchematicAddLeftWinding.Name = "mnuSchematicAddLeftWinding";
            mnuSchematicAddLeftWinding.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddLeftWinding.Text = "Add Left Winding";
            mnuSchematicAddLeftWinding.Click += MnuSchematicAddLeftWinding_Click;
            // 
            // mnuSchematicAddRightWinding
            // 
            mnuSchematicAddRightWinding.Name = "mnuSchematicAddRightWinding";
            mnuSchematicAddRightWinding.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddRightWinding.Text = "Add Right Winding";
            mnuSchematicAddRightWinding.Click += MnuSchematicAddRightWinding_Click;
            // 
            // mnuSchematicAddLeftCore
            // 
            mnuSchematicAddLeftCore.Name = "mnuSchematicAddLeftCore";
            mnuSchematicAddLeftCore.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddLeftCore.Text = "Add Left Core";
            mnuSchematicAddLeftCore.Click += MnuSchematicAddLeftCore_Click;
            // 
            // mnuSchematicAddRightCore
            // 
            mnuSchematicAddRightCore.Name = "mnuSchematicAddRightCore";
            mnuSchematicAddRightCore.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddRightCore.Text = "Add Right Core";
            mnuSchematicAddRightCore.Click += MnuSchematicAddRightCore_Click;
            // 
            // mnuSchematicAddLeftScreen
            // 
            mnuSchematicAddLeftScreen.Name = "mnuSchematicAddLeftScreen";
            mnuSchematicAddLeftScreen.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddLeftScreen.Text = "Add Left Screen";
            mnuSchematicAddLeftScreen.Click += MnuSchematicAddLeftScreen_Click;
            // 
            // mnuSchematicAddRightScreen
            // 
            mnuSchematicAddRightScreen.Name = "mnuSchematicAddRightScreen";
            mnuSchematicAddRightScreen.Size = new System.Drawing.Size(237, 22);
            mnuSchematicAddRightScreen.Text = "Add Right Screen";
            mnuSchematicAddRightScreen.Click += MnuSchematicAddRightScreen_Click;
            // 
            // mnuSchematicRenameTerminals
            // 
            mnuSchematicRenameTerminals.Name = "mnuSchematicRenameTerminals";
            mnuSchematicRenameTerminals.Size = new System.Drawing.Size(237, 22);
            mnuSchematicRenameTerminals.Text = "Rename";
            mnuSchematicRenameTerminals.Visible = false;
            // 
            // mnuSchematicDeleteWinCorScr
            // 
            mnuSchematicDeleteWinCorScr.Name = "mnuSchematicDeleteWinCorScr";
            mnuSchematicDeleteWinCorScr.Size = new System.Drawing.Size(237, 22);
            mnuSchematicDeleteWinCorScr.Text = "Delete Selected Winding, Core or Screen";
            mnuSchematicDeleteWinCorScr.Click += MnuSchematicDeleteWinCorScr_Click;
            // 
            // programToolStripMenuItem
            // 
            programToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuProgramOptions });
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Size = new System.Drawing.Size(37, 21);
            programToolStripMenuItem.Text = "Program";
            programToolStripMenuItem.Visible = false;
            // 
            // testerToolStripMenuItem
            // 
            testerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuTesterCompensateFixture, runSelftTestToolStripMenuItem, firmwareDownloadToolStripMenuItem1, sendKeyCodeToolStripMenuItem, getDiagnosticInfoToolStripMenuItem, externalSourcToolStripMenuItem, mnuTesterRunProgram, toolStripSeparator3, mnuBatchView });
            testerToolStripMenuItem.Name = "testerToolStripMenuItem";
            testerToolStripMenuItem.Size = new System.Drawing.Size(46, 21);
            testerToolStripMenuItem.Text = "Tester";
            // 
            // mnuProgramOptions
            // 
            mnuProgramOptions.Name = "mnuProgramOptions";
            mnuProgramOptions.Size = new System.Drawing.Size(157, 22);
            mnuProgramOptions.Text = "Options";
            // 
            // mnuTesterCompensateFixture
            // 
            mnuTesterCompensateFixture.Name = "mnuTesterCompensateFixture";
            mnuTesterCompensateFixture.Size = new System.Drawing.Size(216, 22);
            mnuTesterCompensateFixture.Text = "Compensate Fixture";
            mnuTesterCompensateFixture.Click += MnuTesterCompensateFixture_Click;
            // 
            // runSelftTestToolStripMenuItem
            // 
            runSelftTestToolStripMenuItem.Name = "runSelftTestToolStripMenuItem";
            runSelftTestToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            runSelftTestToolStripMenuItem.Text = "Run Self Test";
            runSelftTestToolStripMenuItem.Click += runSelftTestToolStripMenuItem_Click;
            // 
            // firmwareDownloadToolStripMenuItem1
            // 
            firmwareDownloadToolStripMenuItem1.Name = "firmwareDownloadToolStripMenuItem1";
            firmwareDownloadToolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
            firmwareDownloadToolStripMenuItem1.Text = "Firmware Download";
            firmwareDownloadToolStripMenuItem1.Click += firmwareDownloadToolStripMenuItem1_Click;
            // 
            // sendKeyCodeToolStripMenuItem
            // 
            sendKeyCodeToolStripMenuItem.Name = "sendKeyCodeToolStripMenuItem";
            sendKeyCodeToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            sendKeyCodeToolStripMenuItem.Text = "Send Keycode";
            sendKeyCodeToolStripMenuItem.Click += sendKeyCodeToolStripMenuItem_Click;
            // 
            // getDiagnosticInfoToolStripMenuItem
            // 
            getDiagnosticInfoToolStripMenuItem.Name = "getDiagnosticInfoToolStripMenuItem";
            getDiagnosticInfoToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            getDiagnosticInfoToolStripMenuItem.Text = "Get Diagnostic Info";
            getDiagnosticInfoToolStripMenuItem.Click += getDiagnosticInfoToolStripMenuItem_Click;
            // 
            // externalSourcToolStripMenuItem
            // 
            externalSourcToolStripMenuItem.Name = "externalSourcToolStripMenuItem";
            externalSourcToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            externalSourcToolStripMenuItem.Text = "Syscomm";
            externalSourcToolStripMenuItem.Click += externalSourceToolStripMenuItem_Click;
            // 
            // mnuTesterRunProgram
            // 
            mnuTesterRunProgram.Name = "mnuTesterRunProgram";
            mnuTesterRunProgram.ShortcutKeys = Keys.F5;
            mnuTesterRunProgram.Size = new System.Drawing.Size(216, 22);
            mnuTesterRunProgram.Text = "Run Program";
            mnuTesterRunProgram.Click += MnuTesterRunProgram_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(213, 6);
            // 
            // mnuBatchView
            // 
            mnuBatchView.Name = "mnuBatchView";
            mnuBatchView.Size = new System.Drawing.Size(216, 22);
            mnuBatchView.Text = "Step Through Batch";
            mnuBatchView.Click += mnuBatchView_Click;
            // 
            // setupToolStripMenuItem
            // 
            setupToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuSetupCommunications, viewSelfTestResultsToolStripMenuItem, mnuProgramEdit });
            setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            setupToolStripMenuItem.Size = new System.Drawing.Size(48, 21);
            setupToolStripMenuItem.Text = "Setup";
            // 
            // mnuSetupCommunications
            // 
            mnuSetupCommunications.Name = "mnuSetupCommunications";
            mnuSetupCommunications.ShortcutKeys = Keys.Control | Keys.Space;
            mnuSetupCommunications.Size = new System.Drawing.Size(188, 22);
            mnuSetupCommunications.Text = "Communications";
            mnuSetupCommunications.Click += MnuSetupCommunications_Click;
            // 
            // viewSelfTestResultsToolStripMenuItem
            // 
            viewSelfTestResultsToolStripMenuItem.Name = "viewSelfTestResultsToolStripMenuItem";
            viewSelfTestResultsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            viewSelfTestResultsToolStripMenuItem.Text = "View Tester Selftest Results";
            viewSelfTestResultsToolStripMenuItem.Click += viewSelfTestResultsToolStripMenuItem_Click;
            // 
            // mnuProgramEdit
            // 
            mnuProgramEdit.Name = "mnuProgramEdit";
            mnuProgramEdit.Size = new System.Drawing.Size(188, 22);
            mnuProgramEdit.Text = "Edit";
            mnuProgramEdit.Click += MnuProgramEdit_Click;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutEditorToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.Visible = false;
            // 
            // aboutEditorToolStripMenuItem
            // 
            aboutEditorToolStripMenuItem.Name = "aboutEditorToolStripMenuItem";
            aboutEditorToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            aboutEditorToolStripMenuItem.Text = "About Editor";
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "xml";
            openFileDialog.FileName = "openFileDialog";
            openFileDialog.InitialDirectory = "c:\\";
            openFileDialog.Title = "Open";
            // 
            // bgWorker
            // 
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += bgWorker_DoWork;
            bgWorker.RunWorkerCompleted += bgWorker_RunWorkerCompleted;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(764, 566);
            Controls.Add(menuStrip1);
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Editor";
            Load += FrmMain_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem partToolStripMenuItem;
        private ToolStripMenuItem mnuSchematic;
        private ToolStripMenuItem mnuSchematicEdit;
        private ToolStripMenuItem mnuSchematicAddLeftWinding;
        private ToolStripMenuItem mnuSchematicAddRightWinding;
        private ToolStripMenuItem mnuSchematicAddLeftCore;
        private ToolStripMenuItem mnuSchematicAddRightCore;
        private ToolStripMenuItem mnuSchematicAddLeftScreen;
        private ToolStripMenuItem mnuSchematicAddRightScreen;
        private ToolStripMenuItem programToolStripMenuItem;
        private ToolStripMenuItem testerToolStripMenuItem;
        private ToolStripMenuItem mnuSchematicDeleteWinCorScr;
        private ToolStripMenuItem mnuProgramOptions;
        private ToolStripMenuItem mnuProgramEdit;
        private ToolStripMenuItem mnuPartNew;
        private ToolStripMenuItem mnuPartOpen;
        private ToolStripMenuItem mnuPartSave;
        private OpenFileDialog openFileDialog;
        private ToolStripMenuItem setupToolStripMenuItem;
        private ToolStripMenuItem mnuSetupCommunications;
        private ToolStripMenuItem mnuTesterDownloadProgram;
        private ToolStripMenuItem mnuTesterRunProgram;
        private ToolStripMenuItem mnuTesterCompensateFixture;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private ToolStripMenuItem mnuPartSaveAs;
        private ToolStripMenuItem mnuPartPrint;
        private ToolStripMenuItem mnuPartPrintPreview;
        private ToolStripMenuItem mnuPartPrintHeader;
        private ToolStripMenuItem mnuPartPrintSetup;
        private ToolStripMenuItem mnuPartExit;
        private ToolStripMenuItem mnuSchematicRenameTerminals;
        private ToolStripMenuItem mnuProgramEditTest;
        private ToolStripMenuItem mnuProgramInsertTest;
        private ToolStripMenuItem mnuProgramDeleteTest;
        private ToolStripMenuItem mnuProgramAutoProgram;
        private ToolStripMenuItem runSelftTestToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem1;
        private ToolStripMenuItem sendKeyCodeToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutEditorToolStripMenuItem;
        private ToolStripMenuItem viewSelfTestResultsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem externalSourcToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuBatchView;
        private ToolStripMenuItem getDiagnosticInfoToolStripMenuItem;
    }
}
