/*
 * Shows a test program window with three parts: a read-only drawing of the global schematic, the
 * list of available tests, and three lists of tests already taken (general, audit and diagnostic).
 * All of these are read from shared state in GlobalVariableService. Init sets up the services,
 * draws the schematic, binds the test list and then refills the three taken lists, passing UI work
 * through Invoke when it is called off the UI thread. Taken tests get one running number across
 * the lists, in the order general, audit, diagnostic, and error-code and color entries are matched
 * to rows by that number. Refilling the audit and diagnostic lists also rebuilds the FileOutput of
 * every CTY test from the current schematic terminals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Service.TestOuput;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        private TestProgramService _testProgramService;
        private ProgramOptionService _programOptionService;
        private TestService _testService;
        private int itemHeight;

        private readonly List<SchematicValue> _lsSchematicValue;
        private readonly Model.TestProgram.Schematic _Schematic;
        private readonly Header _Header;
        private readonly StringBuilder _listingGeneral;
        private readonly StringBuilder _listingAudit;
        private readonly StringBuilder _listingDiagnostic;
        private readonly TestProgramService _TestProgramService;
        /// <summary>
        /// Buffer reused by GetTerminals: it is cleared at the start of each call, and that same
        /// instance is returned, so an earlier result changes when the method is called again.
        /// </summary>
        private readonly List<string> lsTerminals;

        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem duplicaToolStripMenuItem;
        private TabControl tcTests;
        private TabPage tpGeneralTests;
        public ListBox lbxTestsTakenGeneral;
        private TabPage tpAuditTests;
        public ListBox lbxTestsTakenAudit;
        private TabPage tpDiagnosticTests;
        public ListBox lbxTestsTakenDiagnostic;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnMaxMinTest;
        private ToolStripMenuItem moveTestUpToolStripMenuItem;
        private ToolStripMenuItem moveTestDownToolStripMenuItem;
        private TableLayoutPanel tlpMainPanelCanvas;
        private Panel panel2;
        private Button btnMaxMinSchematic;
        private Panel panelCanvas;
        public ListBox lbxTestList;
        private ToolStripMenuItem setErrorCodeToolStripMenuItem;
        private ToolStripMenuItem saveAllTestInfoToCSVToolStripMenuItem;
        private ToolStripMenuItem DeselectToolStripMenuItem;

        /// <summary>
        /// Builds the whole view from global state, so it is called again whenever that state
        /// changes. The schematic is drawn first and the taken lists are filled last; the audit and
        /// diagnostic numbering reads the general list's count.
        /// </summary>
        public void Init()
        {
            // Creates a default ProgramOption when none is loaded yet, so code that reads the
            // options later does not meet null.
            if (GlobalVariableService.ProgramOption == null) GlobalVariableService.ProgramOption = new Model.ProgramOption.ProgramOption();
            _programOptionService = new ProgramOptionService();
            _testService = new TestService();
            LoadSchematicInPanel();

            // Test list
            if (InvokeRequired)
            {
                // Invoke runs the delegate synchronously on the UI thread, so the binding is done
                // before the taken lists are loaded below.
                Invoke(new MethodInvoker(delegate ()
                {
                    lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest);
                }));
            }
            else
            {
                lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest);
            }


            // Test taken
            LoadTestTakenListGeneral();
            // Audit and diagnostic rows are numbered after the general tests, and diagnostic rows
            // also after the audit ones. The error-code lookups in these loaders use the counts of
            // the earlier global lists.
            LoadTestTakenListAudit();
            LoadTestTakenListDiagnostic();
        }

        /// <summary>
        /// Replaces whatever is in panelCanvas with a fresh canvas. The Invoke and direct branches
        /// do the same steps; they differ only in which thread runs them.
        /// </summary>
        private void LoadSchematicInPanel()
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    panelCanvas.Controls.Clear();
                    MasterCanvas mc = new MasterCanvas() { Dock = DockStyle.Fill, IsReadOnly = true };
                    // Read returns the canvas to show, so the reference is replaced by its result;
                    // the Dock and IsReadOnly values were set on the first instance.
                    mc = mc.Read(GlobalVariableService.Schematic);
                    mc.LeftRightNodesHide();
                    // The canvas is disabled, so the drawing is view-only in this form and cannot
                    // be clicked or edited.
                    mc.Enabled = false;
                    // The height is taken from the schematic's own drawn height after reading, so
                    // the panel can size to the drawing.
                    mc.Height = mc.SchematicHeight();
                    panelCanvas.Controls.Add(mc);
                }));
            }
            else
            {
                panelCanvas.Controls.Clear();
                MasterCanvas mc = new MasterCanvas() { Dock = DockStyle.Fill, IsReadOnly = true };
                mc = mc.Read(GlobalVariableService.Schematic);
                mc.LeftRightNodesHide();
                mc.Enabled = false;
                mc.Height = mc.SchematicHeight();
                panelCanvas.Controls.Add(mc);
            }
        }

        /// <summary>
        /// Turns every node of every schematic part into a Winding, with the part number as text in
        /// Id and the node name in Value. For example, a part 2 with nodes A and B gives (2, A) and
        /// (2, B). Nothing is merged, so equal names in different parts both appear. The CTY file
        /// output below is built from this list.
        /// </summary>
        public List<Winding> GetTerminalWindings()
        {
            List<Winding> lsTerminals = new List<Winding>();
            foreach (SchematicPart part in GlobalVariableService.Schematic.Parts)
            {
                foreach (SchematicNode nd in part.Nodes)
                {
                    lsTerminals.Add(
                        new Winding()
                        {
                            Id = nd.PartNumber.ToString(),
                            Value = nd.Name
                        }
                    );
                }
            }
            return lsTerminals;
        }

        /// <summary>
        /// The distinct terminal names used by the general, audit and diagnostic tests, whatever
        /// shape their Terminals take. Tests without terminals add none.
        /// </summary>
        public List<string> GetTerminals()
        {
            lsTerminals.Clear();
            // The three lists are boxed to object because their Test values have different types;
            // Terminals is then found by reflection and not through a shared type.
            var tests = GlobalVariableService.TestTakenListGeneral.Select(x => (object)x.Test)
                .Concat(GlobalVariableService.TestTakenListAudit.Select(x => (object)x.Test))
                .Concat(GlobalVariableService.TestTakenListDiagnostic.Select(x => (object)x.Test));
            foreach (var test in tests)
            {
                // A test without a Terminals property, or a null test, gives null here.
                // AddTerminals then matches none of its interfaces and adds nothing.
                var terminals = test?.GetType().GetProperty("Terminals")?.GetValue(test);
                // A collection of terminal objects is walked item by item; any other value is
                // treated as a single terminal object.
                if (terminals is System.Collections.IEnumerable list)
                    foreach (var terminal in list) AddTerminals(terminal);
                else
                    AddTerminals(terminals);
            }
            return lsTerminals;
        }

        /// <summary>
        /// A terminal object may implement several of these interfaces, and each one it matches
        /// adds its names. Null and empty names are dropped before AddTerminal is called.
        /// </summary>
        private void AddTerminals(object terminal)
        {
            var names = new List<string>();
            if (terminal is Model.TestType.Interface.ITerminalHighAndLow highAndLow)
                names.AddRange(new[] { highAndLow.HighTerminal, highAndLow.LowTerminal });
            if (terminal is Model.TestType.Interface.ITerminalHighAndLowWithCommon withCommon)
                names.Add(withCommon.CommonTerminal);
            // Used holds names joined by semicolons, so "T1;;T2" yields T1, an empty entry and T2,
            // and the filter below drops the empty one.
            if (terminal is Model.TestType.Interface.ITerminalAvailableAndUsed availableAndUsed && availableAndUsed.Used != null)
                names.AddRange(availableAndUsed.Used.Split(';'));
            if (terminal is Model.TestType.Interface.ITerminal2HighAndLowWithOptional twoPairs)
            {
                // Both inner terminal objects are handled by recursion, so their names reach
                // AddTerminal before this object's own names.
                AddTerminals(twoPairs.Terminal1);
                AddTerminals(twoPairs.Terminal2);
                names.Add(twoPairs.OptionalTerminal?.Value);
            }
            foreach (var name in names.Where(name => !string.IsNullOrEmpty(name)))
                AddTerminal(name);
        }

        /// <summary>
        /// Refills the general list box from the global general list in the same way as the audit
        /// list. General tests are numbered from 1.
        /// </summary>
        private void LoadTestTakenListGeneral()
        {
            // The DataSource is cleared first because a ListBox does not allow its Items to be
            // changed while a DataSource is bound.
            lbxTestsTakenGeneral.DataSource = null;
            if (InvokeRequired)
            {
                Invoke(new Action(() => lbxTestsTakenGeneral.Items.Clear()));
            }
            else
            {
                lbxTestsTakenGeneral.Items.Clear();
            }

            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // Only the first error entry with this test number is used.
                    var code = GlobalVariableService.TestTakenListGenErrorColorCode.FirstOrDefault(x => x.TestNumber == i + 1);
                    var tk = GlobalVariableService.TestTakenListGeneral[i];
                    // Each pass makes its own copies of the index, the test and the error entry,
                    // and these are what the delegate captures.
                    int index = i;
                    if (InvokeRequired)
                    {
                        // Whether an error entry exists, and its code and color, are passed on to
                        // AddTestTakenGeneralItem, which builds the row.
                        Invoke(new Action(() => AddTestTakenGeneralItem(index, tk, code != null, code?.ErrorCode, code?.HexColor)));
                    }
                    else
                    {
                        AddTestTakenGeneralItem(index, tk, code != null, code?.ErrorCode, code?.HexColor);
                    }
                }
            }
        }

        /// <summary>
        /// Refills the audit list box. Each row shows the test's UIOutput, and when a matching
        /// error entry exists, its error code and color are added too. The Invoke branch and the
        /// direct branch do the same work.
        /// </summary>
        private void LoadTestTakenListAudit()
        {
            lbxTestsTakenAudit.DataSource = null;
            //Clear, otherwise it will just collect
            if (InvokeRequired)
            {
                Invoke(new Action(() => lbxTestsTakenAudit.Items.Clear()));
            }
            else
            {
                lbxTestsTakenAudit.Items.Clear();
            }

            if (GlobalVariableService.TestTakenListAudit != null)
            {
                // Audit error entries are numbered after the general tests. For example, with 3
                // general tests, audit index 0 is test 4 and index 1 is test 5.
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    int TestNumber = 0;
                    string strHexColor = "";
                    string strErrorCode = "";
                    bool Exist = false;
                    // Scans the audit error entries and stops at the first one whose TestNumber
                    // equals the running number of this audit row; later duplicates are ignored.
                    for (int j = 0, k = 0; k < GlobalVariableService.TestTakenListAudErrorColorCode.Count; k++)
                    {
                        int nnnn = (GlobalVariableService.TestTakenListGeneral.Count + i + 1);
                        if (nnnn == GlobalVariableService.TestTakenListAudErrorColorCode[k].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[k].TestNumber;
                            strHexColor = GlobalVariableService.TestTakenListAudErrorColorCode[k].HexColor;
                            strErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[k].ErrorCode;
                            j = k;
                            Exist = true;
                            break;
                        }
                    }

                    var tk = GlobalVariableService.TestTakenListAudit[i];
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            // For CTY tests, the stored FileOutput is overwritten on every load.
                            // It is "CTY", then the schematic output of all terminal windings,
                            // then the test's parameter output, then a fixed trailer.
                            if (GlobalVariableService.TestTakenListAudit[i].EnmTestType == EnumTestType.CTY)
                            {
                                StringBuilder _fileOut = new StringBuilder();
                                // GetTerminalWindings reads the global schematic on every CTY row,
                                // so a changed schematic is reflected the next time the list is
                                // loaded.
                                string SchematicTestOut = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                                _fileOut.Append("CTY");
                                _fileOut.Append(SchematicTestOut);
                                _fileOut.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListAudit[i].Test.Parameter));
                                _fileOut.Append(", **********");
                                GlobalVariableService.TestTakenListAudit[i].FileOutput = _fileOut.ToString();
                            }
                            // The row text appends the error code and color, separated by tabs and
                            // line breaks, only when a matching entry was found; otherwise the row
                            // is just UIOutput.
                            if (Exist) {
                                lbxTestsTakenAudit.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
                            }
                            else
                            {
                                lbxTestsTakenAudit.Items.Add(tk.UIOutput);
                            }
                        }));
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListAudit[i].EnmTestType == EnumTestType.CTY)
                        {
                            StringBuilder _fileOut = new StringBuilder();
                            string SchematicTestOut = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                            _fileOut.Append("CTY");
                            _fileOut.Append(SchematicTestOut);
                            _fileOut.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListAudit[i].Test.Parameter));
                            _fileOut.Append(", **********");
                            GlobalVariableService.TestTakenListAudit[i].FileOutput = _fileOut.ToString();
                        }
                        if (Exist)
                        {
                            lbxTestsTakenAudit.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
                        }
                        else
                        {
                            lbxTestsTakenAudit.Items.Add(tk.UIOutput);
                        }
                    }
                   
                }
            }
        }

        /// <summary>
        /// Works like the audit loader, but reads the diagnostic lists. Its running numbers start
        /// after both the general and the audit tests.
        /// </summary>
        private void LoadTestTakenListDiagnostic()
        {
            lbxTestsTakenDiagnostic.DataSource = null;
            //Clear, otherwise it will just collect
            if (InvokeRequired)
            {
                Invoke(new Action(() => lbxTestsTakenDiagnostic.Items.Clear()));
            }
            else
            {
                lbxTestsTakenDiagnostic.Items.Clear();
            }

            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    int TestNumber = 0;
                    string strHexColor = "";
                    string strErrorCode = "";
                    bool Exist = false;
                    for (int j = 0, k = 0; k < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; k++)
                    {
                        // For example, with 3 general and 2 audit tests, diagnostic index 0 is
                        // test 6 and index 1 is test 7.
                        int nnnn = (GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + i + 1);
                        if (nnnn == GlobalVariableService.TestTakenListDiagErrorColorCode[k].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[k].TestNumber;
                            strHexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[k].HexColor;
                            strErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[k].ErrorCode;
                            j = k;
                            Exist = true;
                            break;
                        }
                    }

                    var tk = GlobalVariableService.TestTakenListDiagnostic[i];
                    if (InvokeRequired)
                    {
                        Invoke(new Action(() =>
                        {
                            // Same CTY rebuild as in the audit list: the stored FileOutput is
                            // replaced from the current schematic windings and this test's
                            // parameters.
                            if (GlobalVariableService.TestTakenListDiagnostic[i].EnmTestType == EnumTestType.CTY)
                            {
                                StringBuilder _fileOut = new StringBuilder();
                                string SchematicTestOut = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                                _fileOut.Append("CTY");
                                _fileOut.Append(SchematicTestOut);
                                _fileOut.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListDiagnostic[i].Test.Parameter));
                                _fileOut.Append(", **********");
                                GlobalVariableService.TestTakenListDiagnostic[i].FileOutput = _fileOut.ToString();
                            }
                            // Error code and color are added to the row only when a diagnostic
                            // error entry with this running number was found.
                            if (Exist) {
                                lbxTestsTakenDiagnostic.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
                            }
                            else
                            {
                                lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput);
                            }
                        }));
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListDiagnostic[i].EnmTestType == EnumTestType.CTY)
                        {
                            StringBuilder _fileOut = new StringBuilder();
                            string SchematicTestOut = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                            _fileOut.Append("CTY");
                            _fileOut.Append(SchematicTestOut);
                            _fileOut.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListDiagnostic[i].Test.Parameter));
                            _fileOut.Append(", **********");
                            GlobalVariableService.TestTakenListDiagnostic[i].FileOutput = _fileOut.ToString();
                        }
                        if (Exist)
                        {
                            lbxTestsTakenDiagnostic.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
                        }
                        else
                        {
                            lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput);
                        }
                    }
                }
            }
        }
    }
}
