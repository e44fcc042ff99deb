/*
 * Main MDI window that hosts the test-program form and the schematic editor as child windows
 * filling its client area, and routes the Part and Schematic menus to them. Child forms are
 * obtained through ShowOrActiveForm, which builds a fresh instance when the stored one is null or
 * disposed, so callers always reassign the field from its result. Schematic handlers gather
 * terminal names through dialogs and pass the resulting part to the editor's Action with a tool
 * such as AddWinding, AddCore, AddScreen, Delete or Edit. State shared with the child forms lives
 * in GlobalVariableService: the schematic's parts, the part selected on the canvas, the three
 * taken-test lists and the saved file output. New Part compares that saved output with the test
 * program's current output to decide whether to offer saving first.
 */
using AT5600ControlLibrary;
using Model.Enums;
using SchematicDefinition;
using Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Linq;
using BranoRex.Properties;
using BranoRex.Schematics;
using static SchematicDefinition.SchematicDefinition;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        private Model.Enums.EnumActivity _enmActivity;
        private bool _bOpen;
        private frmTestProgram mfrmTestProgram;
        private bool _bSave;
        private bool _bSaveAs;
        /// <summary>
        /// CreateXML is called on it once in FrmMain_Load, before any start-up file is opened.
        /// </summary>
        private readonly Schematics.Setup.CreateXMLFile _createXML = new ();
        /// <summary>
        /// Start-up file path from the constructor; null or empty means no file is opened at load.
        /// </summary>
        private string Args { get; set; } = string.Empty;
        /// <summary>
        /// Stays null until FrmMain_Load creates it; PartNew disposes and recreates it, so any
        /// stored reference must be refreshed from ShowOrActiveForm.
        /// </summary>
        private frmSchematicEditor? mSchemaEditor = null;
        /// <summary>
        /// Its PrintPage event is wired to Document_PrintPage in the constructor.
        /// </summary>
        private readonly PrintDocument _pDocument = new ();
        private readonly PrintPreviewDialog _ppDialog = new();
        private readonly PrintDialog _pDialog = new();
        private bool _bCheckIndex = true;
        private Service.FrmProgress _progress;
        System.Windows.Forms.DialogResult confirmation;
        private IDictionary<int, int> ItemsGen = new Dictionary<int, int>();
        private IDictionary<int, int> ItemsAud = new Dictionary<int, int>();
        private IDictionary<int, int> ItemsDiag = new Dictionary<int, int>();
        private bool _b1stPage = true;
        private bool _b2ndPage = true;
        private int _iMaxPage = 2;
        private bool _StartAtPageThree = true;
        private int _CurrentPage = 1;
        private int _iSecondPageLimit_Y = 555;
        private int _iIndexGeneralTest = 0;
        private int _iIndexAuditTest = 0;
        private int _iIndexDiagnosticTest = 0;
        private bool _bGeneralHeader = true;
        private bool _bAuditHeader = true;
        private bool _bDiagnosticHeader = true;
        private int _iTestNumber = 1;
        private int _iTempGen;
        private int _iTempAud;
        private int _iTempDiag;
        private int _iTempMaxPage;
        private int _FromPage;
        private int _ToPage;
        private string _SelectedPrintRange;
        private bool _bTestFinishGeneral = false;
        private bool _bTestFinishAudit = false;
        private bool _bTestFinishDiagnostic = false;
        private bool _bDetectLastTestGeneral = false;
        private bool _bDetectLastTestAudit = false;
        private bool _bDetectLastTestDiagnostic = false;
        private bool _bSc = false;
        private bool _bOc = false;
        private bool _bRunBatchLoad = false;
        private bool _bBatchLoadCompRun = false;
        private bool _bLoad = false;

        List<string> lsTerminalsHighVoltageTest = new List<string>();
        List<string> lsTerminalsXTest = new List<string>();

        /// <summary>
        /// Highly recommended to not empty the constructor and put any initialization into <see cref="FrmMain_Load(object, EventArgs)"/>
        /// </summary>
        /// <param name="args"></param>
        public frmMain(string args)
        {
            // Runs first so the designer's menu items and dialogs exist before the title and print
            // handler are set.
            InitializeComponent();

            this.DoubleBuffered = true;
            // Subscribed once here, so every print or preview of _pDocument draws its pages
            // through Document_PrintPage.
            _pDocument.PrintPage += new PrintPageEventHandler(Document_PrintPage);
            // A new window starts as UNTITLED, in the same title format that MnuPartNew restores.
            PartName = "UNTITLED";
            Text = "*" + PartName + " - Mellato Test Program Editor";

            Args = args;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The test-program form is created and given Init before the schematic editor is
            // created, so both children exist before either receives its font and owner reference.
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.Init();

            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

            mfrmTestProgram.Font = SetFont();
            mSchemaEditor.Font = SetFont();

            // set a reference to the parent so we can render the schematic from the test program if needed
            mfrmTestProgram.OwnerObjectTestProgram = this;
            mSchemaEditor.OwnerObjectSchematicEditor = this;

            // The external-source list exists before a start-up file that names a source is opened.
            _createXML.CreateXML();

            // Opening the start-up file comes last, after both child forms exist and the
            // external-source list has been created.
            if (Args != null && Args != "")
            {
                OpenTheFile(Args);
            }
        }

        /// <summary>
        /// Returns the form the caller must store: a null or disposed form is replaced by a new
        /// instance of t, created through its parameterless constructor, made an MDI child, docked
        /// to fill and shown. A live form is only activated. The form passed in is returned
        /// unchanged unless it had to be rebuilt.
        /// </summary>
        private Form ShowOrActiveForm(Form form, Type t)
        {
            if (form == null)
            {
                form = (Form)Activator.CreateInstance(t);
                form.MdiParent = this;
                form.WindowState = FormWindowState.Normal;
                form.Dock = DockStyle.Fill;
                form.Show();
                return form;
            }

            //if the form is disposed for any reason, we should now reinstantiate.
            if (form.IsDisposed)
            {
                form = (Form)Activator.CreateInstance(t);
                form.MdiParent = this;
                form.WindowState = FormWindowState.Normal;
                form.Dock = DockStyle.Fill;
                form.Show();
                return form;
            }

            // From a thread other than the UI thread, activation is marshalled through Invoke,
            // because WinForms controls may only be touched on the thread that created them.
            if (this.InvokeRequired)
            {
                this?.Invoke(new MethodInvoker(() =>
                {
                    form.Activate();
                }));

                return form;
            }

            form.Activate();
            return form;
        }

        /// <summary>
        /// Reopens the editor if the user closed it, otherwise brings it to the front.
        /// </summary>
        private void MnuSchematicEdit_Click(object sender, EventArgs e)
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
        }

        public string PartName { get; set; }

        /// <summary>
        /// dlgResult starts as Abort, so a winding is added only when a shown dialog returned OK.
        /// The loop shows the dialog only while the two names are empty or equal.
        /// </summary>
        private void MnuSchematicAddLeftWinding_Click(object sender, EventArgs e)
        {
            var dlgWinding = new FrmAddWindingDialogue(CoreSide.Left) {Font = SetFont()};
            var dlgResult = DialogResult.Abort;
        
            // Examples: "" and "" show both the warning and the error, because two empty strings
            // are also equal, and then the dialog is shown again. "A" and "A" show only the error.
            // "A" and "B" leave the loop with OK. Cancel breaks out at once.
            while (dlgWinding.txtTerminal1.Text?.Length == 0 || dlgWinding.txtTerminal2.Text?.Length == 0 || dlgWinding.txtTerminal1.Text == dlgWinding.txtTerminal2.Text)
            {
                dlgResult = dlgWinding.ShowDialog();
                if (dlgResult != DialogResult.OK)
                {
                    break;
                }
                if (dlgWinding.txtTerminal1.Text?.Length == 0 || dlgWinding.txtTerminal2.Text?.Length == 0)
                {
                    MessageBox.Show(Resources.ContainEntries, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dlgWinding.txtTerminal1.Text == dlgWinding.txtTerminal2.Text)
                {
                    MessageBox.Show(Resources.HiLoNamesNotTheSame, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (dlgResult == DialogResult.OK)
            {
                var hi = dlgWinding.txtTerminal1.Text;
                string lo = dlgWinding.txtTerminal2.Text;

                // The editor is shown or rebuilt before the part is handed to it, in case the user
                // closed it.
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                // The new winding is built on the left side with index 1 at position 0,0, and
                // placement is left to the editor's AddWinding tool.
                var w = new SchematicWinding(leftOrRight: CoreSide.Left, index: 1, hi: hi, lo: lo, x: 0, y: 0);

                mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddWinding, w, byTerminalOnly: false);
            }
        }

        /// <summary>
        /// Same flow as the left-winding handler, with the winding built on CoreSide.Right.
        /// </summary>
        private void MnuSchematicAddRightWinding_Click(object sender, EventArgs e)
        {
            var dlgWinding = new FrmAddWindingDialogue(CoreSide.Right) {Font = SetFont()};
            var dlgResult = DialogResult.Abort;
        
            while (dlgWinding.txtTerminal1.Text?.Length == 0 || dlgWinding.txtTerminal2.Text?.Length == 0 || dlgWinding.txtTerminal1.Text == dlgWinding.txtTerminal2.Text)
            {
                dlgResult = dlgWinding.ShowDialog();
                if (dlgResult != DialogResult.OK)
                {
                    break;
                }
                if (dlgWinding.txtTerminal1.Text?.Length == 0 || dlgWinding.txtTerminal2.Text?.Length == 0)
                {
                    MessageBox.Show(Resources.ContainEntries, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (dlgWinding.txtTerminal1.Text == dlgWinding.txtTerminal2.Text)
                {
                    MessageBox.Show(Resources.HiLoNamesNotTheSame, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (dlgResult == DialogResult.OK)
            {
                var hi = dlgWinding.txtTerminal1.Text;
                string lo = dlgWinding.txtTerminal2.Text;

                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                var w = new SchematicWinding(leftOrRight: CoreSide.Right, index: 1, hi: hi, lo: lo, x: 0, y: 0);

                mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddWinding, w, byTerminalOnly: false);
            }
        }
        /// <summary>
        /// The core limit is checked before a core is built; AddCore depends on that check, since
        /// it names a core only when fewer than two exist. Any exception is shown in full in a
        /// message box.
        /// </summary>
        private void MnuSchematicAddLeftCore_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                if (!AddCoreLimit()) // returns true if limit is exceeded
                {
                    mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddCore, AddCore(CoreSide.Left), byTerminalOnly: false);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Same as the left-core handler; AddCore may still place the core on the left if a core
        /// already sits on the right.
        /// </summary>
        private void MnuSchematicAddRightCore_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                if (!AddCoreLimit()) // returns true if limit is exceeded
                {
                    mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddCore, AddCore(CoreSide.Right), byTerminalOnly: false);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// The screen limit is checked first, so AddScreen always finds a free SCRN name.
        /// Exceptions are reported in a message box.
        /// </summary>
        private void MnuSchematicAddLeftScreen_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                if (!AddScreenLimit()) // returns true if limit is exceeded
                {
                    mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddScreen, AddScreen(CoreSide.Left), byTerminalOnly: false);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Same as the left-screen handler, with CoreSide.Right requested.
        /// </summary>
        private void MnuSchematicAddRightScreen_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                if (!AddScreenLimit()) // returns true if limit is exceeded
                {
                    mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.AddScreen, AddScreen(CoreSide.Right), byTerminalOnly: false);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        /// <summary>
        /// Deletes the part last selected on the canvas, which is read from GlobalVariableService.
        /// It is tested against winding, core and screen in turn, each with its own warning. On Yes
        /// the part is deleted and the selection is cleared, so the same part cannot be deleted
        /// twice. A selected part of any other type is ignored without a message.
        /// </summary>
        private void MnuSchematicDeleteWinCorScr_Click(object sender, EventArgs e)
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

            DialogResult result;
            var obj = GlobalVariableService.SchematicPartForDeletionOrRename;

            if (obj is null)
            {
                MessageBox.Show(Resources.NoItemSelectedDelete);
            }
            else
            {
                
                SchematicWinding? winding = obj as SchematicWinding;
                if (winding != null)
                {
                    result = MessageBox.Show(Resources.DeleteWindingWarning + Environment.NewLine + Resources.WishToContinue,
                                Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.Delete, winding, byTerminalOnly: false);
                        GlobalVariableService.SchematicPartForDeletionOrRename = null;
                    }
                }

                SchematicCore? core = obj as SchematicCore;
                if (core != null)
                {
                    result = MessageBox.Show(Resources.DeleteCoreWarning + Environment.NewLine + Resources.WishToContinue,
                                Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.Delete, core, byTerminalOnly: false);
                        GlobalVariableService.SchematicPartForDeletionOrRename = null;
                    }
                }

                SchematicScreen? screen = obj as SchematicScreen;
                if (screen != null)
                {
                    result = MessageBox.Show(Resources.DeleteScreenWarning + Environment.NewLine + Resources.WishToContinue,
                                Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.Delete, screen, byTerminalOnly: false);
                        GlobalVariableService.SchematicPartForDeletionOrRename = null;
                    }
                }
            }
        }

        /// <summary>
        /// Renames the two terminals of the winding selected on the canvas, with the dialog and
        /// checks of Add Winding. Tests keep the names they hold, as the warning says.
        /// </summary>
        private void MnuSchematicRenameTerminals_Click(object sender, EventArgs e)
        {
            ShowSchematicEdit();

            if (GlobalVariableService.SchematicPartForDeletionOrRename is null)
            {
                MessageBox.Show(Resources.NoItemSelectedRename);
                return;
            }
            // A core's or screen's name (CORE*, SCRN*) is what makes it one, so it is not renamed.
            if (GlobalVariableService.SchematicPartForDeletionOrRename is not SchematicWinding winding)
            {
                MessageBox.Show(Resources.NotValidRenaming);
                return;
            }
            if (MessageBox.Show(Resources.RenameWarning, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // The dialog is filled with the current names. Because the loop is a do-while, the
            // dialog is always shown at least once, unlike in Add Winding, where the loop starts
            // with an empty check.
            var dlgWinding = new FrmAddWindingDialogue(winding.CoreSide) { Font = SetFont(), Text = mnuSchematicRenameTerminals.Text };
            dlgWinding.txtTerminal1.Text = winding.Nodes[0].Name;
            dlgWinding.txtTerminal2.Text = winding.Nodes[1].Name;
            bool empty, same;
            do
            {
                if (dlgWinding.ShowDialog() != DialogResult.OK)
                {
                    // Cancel leaves the winding's names untouched, because nodes are renamed only
                    // after the loop accepts the input.
                    return;
                }
                empty = dlgWinding.txtTerminal1.Text.Length == 0 || dlgWinding.txtTerminal2.Text.Length == 0;
                same = dlgWinding.txtTerminal1.Text == dlgWinding.txtTerminal2.Text;
                if (empty)
                {
                    MessageBox.Show(Resources.ContainEntries, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (same)
                {
                    MessageBox.Show(Resources.HiLoNamesNotTheSame, Resources.CaptionTerminalName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } while (empty || same);

            // Nodes 0 and 1 are the winding's two terminals, in the same order as the dialog's
            // first and second fields.
            winding.Nodes[0].Name = dlgWinding.txtTerminal1.Text;
            winding.Nodes[1].Name = dlgWinding.txtTerminal2.Text;
            // byTerminalOnly: true hands the editor an edit of terminal names rather than of a
            // whole part.
            mSchemaEditor.Action<SchematicPart>(SchematicDraw.MasterCanvas.Tool.Edit, winding, byTerminalOnly: true);
        }

        /// <summary>
        /// Counts the parts whose first node has a core name and refuses, with an error message,
        /// once exactly two exist. Returns true when the add must not go ahead.
        /// </summary>
        private bool AddCoreLimit()
        {
            var cores = new List<SchematicPart>();

            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                if (part.Nodes[0].IsCoreName) { cores.Add(part); }
            }

            if (cores.Count == 2)
            {
                MessageBox.Show(Resources.TwoCores, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks the name and side of the next core from the cores already present. With none, it
        /// uses CORE1 on the requested side. With one, it takes the other name and the opposite
        /// side, overriding the caller's side. For example, with CORE1 on the left, the result is
        /// CORE2 on the right.
        /// </summary>
        private SchematicPart AddCore(CoreSide coreSide)
        {
            var cores = new List<SchematicPart>();

            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                if (part.Nodes[0].IsCoreName) { cores.Add(part); }
            }

            var core_Name = "";

            if (cores.Count == 0)
            {
                core_Name = "CORE1";
            }
            else if (cores.Count == 1)
            {
                core_Name = (cores[0].Nodes[0].Name == "CORE1" ? "CORE2" : "CORE1");
                coreSide = cores[0].Nodes[0].CoreSide == CoreSide.Left ? CoreSide.Right : CoreSide.Left;
            }

            // The index is the current part count plus one, so three parts give index 4. The byte
            // cast keeps only the low eight bits of that sum.
            var c = new SchematicCore(leftOrRight: coreSide, index: (byte)(GlobalVariableService.Schematic.Parts.Length + 1), name: core_Name, deltaX: 0);
            return c;
        }

        /// <summary>
        /// Returns true, after an error message, when four or more parts carry screen names. This
        /// is the precondition AddScreen relies on.
        /// </summary>
        private bool AddScreenLimit()
        {
            var testNames = new List<string> { "SCRN1", "SCRN2", "SCRN3", "SCRN4" };
            var screens = new List<SchematicPart>();

            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                if (part.Nodes[0].IsScreenName) 
                {
                    screens.Add(part);

                    testNames.Remove(part.Nodes[0].Name);
                }
            }

            if (screens.Count >= 4)
            {
                MessageBox.Show(Resources.FourScreen, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the new screen the first unused name in the order SCRN1 to SCRN4. For example,
        /// with SCRN1 and SCRN3 present, testNames becomes SCRN2, SCRN4, and SCRN2 is chosen.
        /// </summary>
        private SchematicPart AddScreen(CoreSide coreSide)
        {
            var testNames = new List<string> { "SCRN1", "SCRN2", "SCRN3", "SCRN4" };
            var screens = new List<SchematicPart>();

            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                if (part.Nodes[0].IsScreenName)
                {
                    screens.Add(part);

                    testNames.Remove(part.Nodes[0].Name);

                }
            }

            // Needs at least one free name. If all four were taken, testNames[0] would throw
            // ArgumentOutOfRangeException, which is why callers check AddScreenLimit first.
            string screen_Name = testNames[0];
            var scr = new SchematicScreen(leftOrRight: coreSide, index: (byte)(GlobalVariableService.Schematic.Parts.Length + 1), name: screen_Name, deltaX: 0);

            return scr;
        }

        /// <summary>
        /// Resets to an empty UNTITLED part. The user is asked about saving only when the current
        /// test-program output differs from the saved output and the schematic or any taken-test
        /// list has content. Yes saves through the test-program form and resets unless that save
        /// returns Cancel. No resets without saving. Cancel keeps everything.
        /// </summary>
        private void MnuPartNew_Click(object sender, EventArgs e)
        {
            //We should ask whether to save it if the file is open.
            string output = GlobalVariableService.FileOutput;
            // Carriage returns, line feeds and spaces are removed before comparing, so "A B\r\n"
            // is compared as "AB".
            string newFile = output.Replace("\r", "").Replace("\n", "").Replace(" ", "");
            var diffFiles = mfrmTestProgram.Output() != newFile;

            if (diffFiles)
            {
                if (GlobalVariableService.Schematic.LeftWindings.Length != 0
                    || GlobalVariableService.Schematic.RightWindings.Length != 0
                    || GlobalVariableService.Schematic.LeftCores.Length != 0
                    || GlobalVariableService.Schematic.RightCores.Length != 0
                    || GlobalVariableService.Schematic.LeftScreens.Length != 0
                    || GlobalVariableService.Schematic.RightScreens.Length != 0
                    || GlobalVariableService.TestTakenListGeneral.Count > 0
                    || GlobalVariableService.TestTakenListAudit.Count > 0
                    || GlobalVariableService.TestTakenListDiagnostic.Count > 0)
                {

                    var result = MessageBox.Show($"{Resources.SaveChanges} {PartName}?", Resources.Title,
                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        //Save
                        mfrmTestProgram.Init();
                        //We should ask whether to save it if the file is open.
                        DialogResult resultValue = mfrmTestProgram.SaveServerUploadTest();
                        if (resultValue != DialogResult.Cancel)
                        {
                            PartNew();
                            PartName = "UNTITLED";
                            Text = "*" + PartName + " - Mellato Test Program Editor";
                        }
                    }
                    else if (result == DialogResult.No)
                    {
                        PartNew();
                        PartName = "UNTITLED";
                        Text = "*" + PartName + " - Mellato Test Program Editor";
                    }
                }
                else
                {
                    // A differing output with an empty schematic and no tests holds nothing worth
                    // saving, so the part is reset without a prompt.
                    PartNew();
                    PartName = "UNTITLED";
                    Text = "*" + PartName + " - Mellato Test Program Editor";
                }
            }
            else
            {
                PartNew();
                PartName = "UNTITLED";
                Text = "*" + PartName + " - Mellato Test Program Editor";
            }
        }

        /// <summary>
        /// Builds a small modal dialog for a part name and a fixture name and writes both texts
        /// back through the ref parameters, whatever button closed it. OnCancel adds a Cancel
        /// button and makes it the CancelButton. Without it, only OK is shown, moved to the Cancel
        /// button's position.
        /// </summary>
        private DialogResult InputBox(ref string Partname, ref string Fixturename, bool OnCancel)
        {
            var form = new Form();
            var textBox1 = new Label();
            var textBox2 = new Label();
            var textBox3 = new TextBox();
            var textBox4 = new TextBox();
            var btnOK = new Button();
            var btnNO = new Button();

            form.Text = "Editor";
            textBox1.Text = "Part Name: ";
            textBox2.Text = "Fixture Name: ";
            textBox3.Text = Partname;
            textBox4.Text = Fixturename;

            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;

            if (OnCancel)
            {
                btnNO.Text = "Cancel";
                btnNO.DialogResult = DialogResult.Cancel;
            }

            textBox1.SetBounds(12, 37, 80, 13);
            textBox2.SetBounds(12, 73, 80, 13);
            textBox3.SetBounds(90, 36, 195, 20);
            textBox4.SetBounds(90, 72, 195, 20);
            if (OnCancel)
            {
                btnOK.SetBounds(130, 108, 75, 23);
                btnNO.SetBounds(210, 108, 75, 23);
            }
            else
            {
                btnOK.SetBounds(210, 108, 75, 23);
            }

            textBox1.AutoSize = true;
            textBox2.AutoSize = true;
            textBox3.Anchor |= AnchorStyles.Right;
            textBox4.Anchor |= AnchorStyles.Right;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 150);
            if (OnCancel)
            {
                form.Controls.AddRange(new Control[] { textBox1, textBox2, textBox3, textBox4, btnOK, btnNO });
            }
            else
            {
                form.Controls.AddRange(new Control[] { textBox1, textBox2, textBox3, textBox4, btnOK });
            }
            // Math.Max(300, 20) is 300, so the width drops from 396 to 300. The widest controls
            // end at 285 (90 + 195 for the text boxes, 210 + 75 for the right-hand button), so
            // they still fit.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, 10 + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnOK;
            if (OnCancel)
            {
                form.CancelButton = btnNO;
            }

            DialogResult dialogResult = form.ShowDialog();
            // Read after ShowDialog returns, so the caller gets the edited text even when the
            // result is Cancel.
            Partname = textBox3.Text;
            Fixturename = textBox4.Text;
            return dialogResult;
        }

        /// <summary>
        /// Empties the three taken-test list boxes, skipping them if the test-program form does not
        /// exist yet, and then resets the shared state in GlobalVariableService.
        /// </summary>
        private void Clear()
        {
            mfrmTestProgram?.lbxTestsTakenGeneral.Items.Clear();
            mfrmTestProgram?.lbxTestsTakenAudit.Items.Clear();
            mfrmTestProgram?.lbxTestsTakenDiagnostic.Items.Clear();

            GlobalVariableService.Initialize();
        }

        private void PartNew()
        {
            Clear();
           
            mnuPartSave.Enabled = true;
            mnuPartSaveAs.Enabled = false;
            // Disposing first makes ShowOrActiveForm see IsDisposed and build a fresh editor, so
            // no shapes from the previous part remain. The owner reference is then set again on
            // the new instance.
            mSchemaEditor?.Dispose();

            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            mSchemaEditor.OwnerObjectSchematicEditor = this;

            SetToFalse();
        }

        private void MnuPartOpen_Click(object sender, EventArgs e)
        {
            // An empty path is passed here, unlike the start-up path that FrmMain_Load passes from
            // Args.
            OpenTheFile("");
        }
    }
}
