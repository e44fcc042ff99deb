using System.Windows.Forms;
namespace BranoRex
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
