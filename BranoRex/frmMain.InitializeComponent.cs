/*
 * Builds the maximized MDI main window, its menu bar with handlers, and a background worker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Layout stays suspended while the menu items are added, then resumes once at the end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            partToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartNew = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartOpen = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartSave = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartPrint = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartPrintHeader = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            mnuBatchView = new System.Windows.Forms.ToolStripMenuItem();
            mnuPartExit = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematic = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicEdit = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddLeftWinding = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddRightWinding = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicRenameTerminals = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddLeftCore = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddRightCore = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddLeftScreen = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicAddRightScreen = new System.Windows.Forms.ToolStripMenuItem();
            mnuSchematicDeleteWinCorScr = new System.Windows.Forms.ToolStripMenuItem();
            programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramOptions = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramEdit = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramEditTest = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramInsertTest = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramDeleteTest = new System.Windows.Forms.ToolStripMenuItem();
            mnuProgramAutoProgram = new System.Windows.Forms.ToolStripMenuItem();
            testerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuTesterDownloadProgram = new System.Windows.Forms.ToolStripMenuItem();
            mnuTesterCompensateFixture = new System.Windows.Forms.ToolStripMenuItem();
            mnuTesterRunProgram = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            getDiagnosticInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            firmwareDownloadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            sendKeyCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            runSelftTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            viewSelfTestResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            mnuTesterBatchLoadCompensation = new System.Windows.Forms.ToolStripMenuItem();
            setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuSetupCommunications = new System.Windows.Forms.ToolStripMenuItem();
            externalSourcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            bgWorker = new System.ComponentModel.BackgroundWorker();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { partToolStripMenuItem, mnuSchematic, programToolStripMenuItem, testerToolStripMenuItem, setupToolStripMenuItem, helpToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(792, 24);
            menuStrip1.TabIndex = 1;
            menuStrip1.Text = "menuStrip1";
            // 
            // partToolStripMenuItem
            // 
            partToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuPartNew, mnuPartOpen, mnuPartSave, mnuPartSaveAs, mnuPartPrint, mnuPartPrintPreview, mnuPartPrintHeader, mnuPartPrintSetup, mnuBatchView, mnuPartExit });
            partToolStripMenuItem.Name = "partToolStripMenuItem";
            partToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            partToolStripMenuItem.Text = "Part";
            // 
            // mnuPartNew
            // 
            mnuPartNew.Name = "mnuPartNew";
            mnuPartNew.Size = new System.Drawing.Size(226, 22);
            mnuPartNew.Text = "&New";
            mnuPartNew.Click += new System.EventHandler(MnuPartNew_Click);
            // 
            // mnuPartOpen
            // 
            mnuPartOpen.Name = "mnuPartOpen";
            mnuPartOpen.Size = new System.Drawing.Size(226, 22);
            mnuPartOpen.Text = "&Open";
            mnuPartOpen.Click += new System.EventHandler(MnuPartOpen_Click);
            // 
            // mnuPartSave
            // 
            mnuPartSave.Name = "mnuPartSave";
            mnuPartSave.Size = new System.Drawing.Size(226, 22);
            mnuPartSave.Text = "&Save";
            mnuPartSave.Click += new System.EventHandler(MnuPartSave_Click);
            // 
            // mnuPartSaveAs
            // 
            mnuPartSaveAs.Enabled = false;
            mnuPartSaveAs.Name = "mnuPartSaveAs";
            mnuPartSaveAs.Size = new System.Drawing.Size(226, 22);
            mnuPartSaveAs.Text = "Save &As";
            mnuPartSaveAs.Click += new System.EventHandler(MnuPartSaveAs_Click);
            //
            // Print Menus
            // 
            mnuPartPrint.Name = "mnuPartPrint";
            mnuPartPrint.Size = new System.Drawing.Size(226, 22);
            mnuPartPrint.Text = "&Print";
            mnuPartPrint.Click += new System.EventHandler(MnuPartPrint_Click);
            // 
            // mnuPartPrintPreview
            // 
            mnuPartPrintPreview.Name = "mnuPartPrintPreview";
            mnuPartPrintPreview.Size = new System.Drawing.Size(226, 22);
            mnuPartPrintPreview.Text = "Print Pre&view";
            mnuPartPrintPreview.Click += new System.EventHandler(MnuPartPrintPreview_Click);
            // 
            // mnuPartPrintHeader
            // 
            mnuPartPrintHeader.Enabled = false;
            mnuPartPrintHeader.Name = "mnuPartPrintHeader";
            mnuPartPrintHeader.Size = new System.Drawing.Size(226, 22);
            mnuPartPrintHeader.Text = "Print Header";
            mnuPartPrintHeader.Visible = false;
            // 
            // mnuPartPrintSetup
            // 
            mnuPartPrintSetup.Enabled = false;
            mnuPartPrintSetup.Name = "mnuPartPrintSetup";
            mnuPartPrintSetup.Size = new System.Drawing.Size(226, 22);
            mnuPartPrintSetup.Text = "Print Setup";
            mnuPartPrintSetup.Visible = false;
            // 
            // mnuBatchView
            // 
            mnuBatchView.Name = "mnuBatchView";
            mnuBatchView.Size = new System.Drawing.Size(226, 22);
            mnuBatchView.Text = "Program Options Batch View";
            mnuBatchView.Click += new System.EventHandler(MnuBatchView_Click);
            // 
            // mnuPartExit
            // 
            mnuPartExit.Name = "mnuPartExit";
            mnuPartExit.Size = new System.Drawing.Size(226, 22);
            mnuPartExit.Text = "E&xit";
            mnuPartExit.Click += new System.EventHandler(MnuPartExit_Click);
            // 
            // mnuSchematic
            // 
            mnuSchematic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSchematicEdit, mnuSchematicAddLeftWinding, mnuSchematicAddRightWinding, mnuSchematicRenameTerminals, mnuSchematicAddLeftCore, mnuSchematicAddRightCore, mnuSchematicAddLeftScreen, mnuSchematicAddRightScreen, mnuSchematicDeleteWinCorScr });
            mnuSchematic.Name = "mnuSchematic";
            mnuSchematic.Size = new System.Drawing.Size(74, 20);
            mnuSchematic.Text = "Schematic";
            mnuSchematic.Click += new System.EventHandler(MnuSchematic_Click);
            mnuSchematic.MouseHover += new System.EventHandler(MnuSchematic_MouseHover);
            // 
            // mnuSchematicEdit
            // 
            mnuSchematicEdit.Name = "mnuSchematicEdit";
            mnuSchematicEdit.Size = new System.Drawing.Size(175, 22);
            mnuSchematicEdit.Text = "Edit";
            mnuSchematicEdit.Click += new System.EventHandler(MnuSchematicEdit_Click);
            // 
            // mnuSchematicAddLeftWinding
            // 
            mnuSchematicAddLeftWinding.Name = "mnuSchematicAddLeftWinding";
            mnuSchematicAddLeftWinding.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddLeftWinding.Text = "Add Left Winding";
            mnuSchematicAddLeftWinding.Click += new System.EventHandler(MnuSchematicAddLeftWinding_Click);
            // 
            // mnuSchematicAddRightWinding
            // 
            mnuSchematicAddRightWinding.Name = "mnuSchematicAddRightWinding";
            mnuSchematicAddRightWinding.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddRightWinding.Text = "Add Right Winding";
            mnuSchematicAddRightWinding.Click += new System.EventHandler(MnuSchematicAddRightWinding_Click);
            // 
            // mnuSchematicRenameTerminals
            // 
            mnuSchematicRenameTerminals.Name = "mnuSchematicRenameTerminals";
            mnuSchematicRenameTerminals.Size = new System.Drawing.Size(175, 22);
            mnuSchematicRenameTerminals.Text = "Rename Terminals";
            mnuSchematicRenameTerminals.Click += new System.EventHandler(MnuSchematicRenameTerminals_Click);
            // 
            // mnuSchematicAddLeftCore
            // 
            mnuSchematicAddLeftCore.Name = "mnuSchematicAddLeftCore";
            mnuSchematicAddLeftCore.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddLeftCore.Text = "Add Left Core";
            mnuSchematicAddLeftCore.Click += new System.EventHandler(MnuSchematicAddLeftCore_Click);
            // 
            // mnuSchematicAddRightCore
            // 
            mnuSchematicAddRightCore.Name = "mnuSchematicAddRightCore";
            mnuSchematicAddRightCore.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddRightCore.Text = "Add Right Core";
            mnuSchematicAddRightCore.Click += new System.EventHandler(MnuSchematicAddRightCore_Click);
            // 
            // mnuSchematicAddLeftScreen
            // 
            mnuSchematicAddLeftScreen.Name = "mnuSchematicAddLeftScreen";
            mnuSchematicAddLeftScreen.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddLeftScreen.Text = "Add Left Screen";
            mnuSchematicAddLeftScreen.Click += new System.EventHandler(MnuSchematicAddLeftScreen_Click);
            // 
            // mnuSchematicAddRightScreen
            // 
            mnuSchematicAddRightScreen.Name = "mnuSchematicAddRightScreen";
            mnuSchematicAddRightScreen.Size = new System.Drawing.Size(175, 22);
            mnuSchematicAddRightScreen.Text = "Add Right Screen";
            mnuSchematicAddRightScreen.Click += new System.EventHandler(MnuSchematicAddRightScreen_Click);
            // 
            // mnuSchematicDeleteWinCorScr
            // 
            mnuSchematicDeleteWinCorScr.Name = "mnuSchematicDeleteWinCorScr";
            mnuSchematicDeleteWinCorScr.Size = new System.Drawing.Size(175, 22);
            mnuSchematicDeleteWinCorScr.Text = "Delete";
            mnuSchematicDeleteWinCorScr.Click += new System.EventHandler(MnuSchematicDeleteWinCorScr_Click);
            // 
            // programToolStripMenuItem
            // 
            programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuProgramOptions, mnuProgramEdit, mnuProgramEditTest, mnuProgramInsertTest, mnuProgramDeleteTest, mnuProgramAutoProgram });
            programToolStripMenuItem.Name = "programToolStripMenuItem";
            programToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            programToolStripMenuItem.Text = "Program";
            programToolStripMenuItem.Click += new System.EventHandler(ProgramToolStripMenuItem_Click);
            programToolStripMenuItem.MouseHover += new System.EventHandler(ProgramToolStripMenuItem_MouseHover);
            // 
            // mnuProgramOptions
            // 
            mnuProgramOptions.Name = "mnuProgramOptions";
            mnuProgramOptions.Size = new System.Drawing.Size(149, 22);
            mnuProgramOptions.Text = "Options";
            mnuProgramOptions.Click += new System.EventHandler(MnuProgramOptions_Click);
            // 
            // mnuProgramEdit
            // 
            mnuProgramEdit.Name = "mnuProgramEdit";
            mnuProgramEdit.Size = new System.Drawing.Size(149, 22);
            mnuProgramEdit.Text = "Edit";
            mnuProgramEdit.Click += new System.EventHandler(MnuProgramEdit_Click);
            // 
            // mnuProgramEditTest
            // 
            mnuProgramEditTest.Name = "mnuProgramEditTest";
            mnuProgramEditTest.Size = new System.Drawing.Size(149, 22);
            mnuProgramEditTest.Text = "Edit Test";
            mnuProgramEditTest.Click += new System.EventHandler(MnuProgramEditTest_Click);
            // 
            // mnuProgramInsertTest
            // 
            mnuProgramInsertTest.Name = "mnuProgramInsertTest";
            mnuProgramInsertTest.Size = new System.Drawing.Size(149, 22);
            mnuProgramInsertTest.Text = "Insert Test";
            mnuProgramInsertTest.Click += new System.EventHandler(MnuProgramInsertTest_Click);
            // 
            // mnuProgramDeleteTest
            // 
            mnuProgramDeleteTest.Name = "mnuProgramDeleteTest";
            mnuProgramDeleteTest.Size = new System.Drawing.Size(149, 22);
            mnuProgramDeleteTest.Text = "Delete Test";
            mnuProgramDeleteTest.Click += new System.EventHandler(MnuProgramDeleteTest_Click);
            // 
            // mnuProgramAutoProgram
            // 
            mnuProgramAutoProgram.Name = "mnuProgramAutoProgram";
            mnuProgramAutoProgram.Size = new System.Drawing.Size(149, 22);
            mnuProgramAutoProgram.Text = "Auto Program";
            mnuProgramAutoProgram.Visible = true;
            mnuProgramAutoProgram.Click += new System.EventHandler(MnuProgramAutoProgram_Click);
            // 
            // testerToolStripMenuItem
            // 
            testerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuTesterDownloadProgram, mnuTesterCompensateFixture, mnuTesterRunProgram, toolStripSeparator2, getDiagnosticInfoToolStripMenuItem, firmwareDownloadToolStripMenuItem1, sendKeyCodeToolStripMenuItem, runSelftTestToolStripMenuItem, viewSelfTestResultsToolStripMenuItem, toolStripSeparator3, mnuTesterBatchLoadCompensation });
            testerToolStripMenuItem.Name = "testerToolStripMenuItem";
            testerToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            testerToolStripMenuItem.Text = "Tester";
            // 
            // mnuTesterDownloadProgram
            // 
            mnuTesterDownloadProgram.Name = "mnuTesterDownloadProgram";
            mnuTesterDownloadProgram.Size = new System.Drawing.Size(234, 22);
            mnuTesterDownloadProgram.Text = "Download Program";
            mnuTesterDownloadProgram.Click += new System.EventHandler(MnuTesterDownloadProgram_Click);
            // 
            // mnuTesterCompensateFixture
            // 
            mnuTesterCompensateFixture.Name = "mnuTesterCompensateFixture";
            mnuTesterCompensateFixture.Size = new System.Drawing.Size(234, 22);
            mnuTesterCompensateFixture.Text = "Compensate Fixture";
            mnuTesterCompensateFixture.Click += new System.EventHandler(MnuTesterCompensateFixture_Click);
            // 
            // mnuTesterRunProgram
            // 
            mnuTesterRunProgram.Name = "mnuTesterRunProgram";
            mnuTesterRunProgram.Size = new System.Drawing.Size(234, 22);
            mnuTesterRunProgram.Text = "Run Program";
            mnuTesterRunProgram.Click += new System.EventHandler(MnuTesterRunProgram_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(231, 6);
            // 
            // getDiagnosticInfoToolStripMenuItem
            // 
            getDiagnosticInfoToolStripMenuItem.Name = "getDiagnosticInfoToolStripMenuItem";
            getDiagnosticInfoToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            getDiagnosticInfoToolStripMenuItem.Text = "Get Diagnostic Info (AT56/76)";
            getDiagnosticInfoToolStripMenuItem.Click += new System.EventHandler(GetDiagnosticInfoToolStripMenuItem_Click);
            // 
            // firmwareDownloadToolStripMenuItem1
            // 
            firmwareDownloadToolStripMenuItem1.Name = "firmwareDownloadToolStripMenuItem1";
            firmwareDownloadToolStripMenuItem1.Size = new System.Drawing.Size(234, 22);
            firmwareDownloadToolStripMenuItem1.Text = "Firmware Download (AT56/76)";
            firmwareDownloadToolStripMenuItem1.Click += new System.EventHandler(FirmwareDownloadToolStripMenuItem1_Click);
            // 
            // sendKeyCodeToolStripMenuItem
            // 
            sendKeyCodeToolStripMenuItem.Name = "sendKeyCodeToolStripMenuItem";
            sendKeyCodeToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            sendKeyCodeToolStripMenuItem.Text = "Send Key-Code (AT56/76)";
            sendKeyCodeToolStripMenuItem.Click += new System.EventHandler(SendKeyCodeToolStripMenuItem_Click);
            // 
            // runSelftTestToolStripMenuItem
            // 
            runSelftTestToolStripMenuItem.Name = "runSelftTestToolStripMenuItem";
            runSelftTestToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            runSelftTestToolStripMenuItem.Text = "Run Self Test (AT56/76)";
            runSelftTestToolStripMenuItem.Click += new System.EventHandler(RunSelftTestToolStripMenuItem_Click);
            // 
            // viewSelfTestResultsToolStripMenuItem
            // 
            viewSelfTestResultsToolStripMenuItem.Name = "viewSelfTestResultsToolStripMenuItem";
            viewSelfTestResultsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            viewSelfTestResultsToolStripMenuItem.Text = "View Self-Test Results (AT56/76)";
            viewSelfTestResultsToolStripMenuItem.Click += new System.EventHandler(ViewSelfTestResultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(231, 6);
            // 
            // mnuTesterBatchLoadCompensation
            // 
            mnuTesterBatchLoadCompensation.Name = "mnuTesterBatchLoadCompensation";
            mnuTesterBatchLoadCompensation.Size = new System.Drawing.Size(234, 22);
            mnuTesterBatchLoadCompensation.Text = "Batch Load Compensation";
            mnuTesterBatchLoadCompensation.Click += new System.EventHandler(MnuTesterBatchLoadCompensation_Click);
            // 
            // setupToolStripMenuItem
            // 
            setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuSetupCommunications, externalSourcToolStripMenuItem });
            setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            setupToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            setupToolStripMenuItem.Text = "Setup";
            // 
            // mnuSetupCommunications
            // 
            mnuSetupCommunications.Name = "mnuSetupCommunications";
            mnuSetupCommunications.Size = new System.Drawing.Size(166, 22);
            mnuSetupCommunications.Text = "Communications";
            mnuSetupCommunications.Click += new System.EventHandler(MnuSetupCommunications_Click);
            // 
            // externalSourcToolStripMenuItem
            // 
            externalSourcToolStripMenuItem.Name = "externalSourcToolStripMenuItem";
            externalSourcToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            externalSourcToolStripMenuItem.Text = "External Sources";
            externalSourcToolStripMenuItem.Click += new System.EventHandler(ExternalSourcToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { aboutEditorToolStripMenuItem });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            helpToolStripMenuItem.Text = "About";
            // 
            // aboutEditorToolStripMenuItem
            // 
            aboutEditorToolStripMenuItem.Name = "aboutEditorToolStripMenuItem";
            aboutEditorToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            aboutEditorToolStripMenuItem.Text = "About Editor";
            aboutEditorToolStripMenuItem.Click += new System.EventHandler(AboutEditorToolStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog1";
            // 
            // bgWorker
            // 
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BgWorker_DoWork);
            bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BgWorker_ProgressChanged);
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BgWorker_RunWorkerCompleted);
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(792, 353);
            Controls.Add(menuStrip1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            IsMdiContainer = true;
            MainMenuStrip = menuStrip1;
            Name = "frmMain";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FrmMain_FormClosing);
            Load += new System.EventHandler(FrmMain_Load);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
