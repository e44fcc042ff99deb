/*
 * Runs the loaded test program on a tester over a serial port, then shows, prints and saves the
 * results. Execute starts backgroundWorker1, whose DoWork calls RunProgramBySerialPort off the UI
 * thread. That method parses the tester's replies into rows held in _lsViewItem and appends
 * matching text to _strDataToSaveCsv and _strDataToSaveTsv. RunWorkerCompleted then moves the rows
 * into lstDetails and _lsViewRes. Printing either draws the list rows through Document_PrintPage,
 * or draws a schematic, the program options and each test with its result through
 * Document_PrintPageProg, whose page state InitializeBackToNormal resets. Results and test
 * descriptions are matched by position across GlobalVariableService's General, Audit and
 * Diagnostic lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BranoRex.Properties;

namespace BranoRex.Menu.Tester
{
    using Model.Tester;
    using SchematicDraw;
    using Service;
    using Service.Tester;

    /// <summary>
    /// A FrmRunProgram
    /// </summary>
    public class FrmRunProgram : Form
    {
        #region Variable
        /// <summary>
        /// The _progress
        /// </summary>
        private FrmProgress _progress;

        /// <summary>
        /// The re-run flag
        /// </summary>
        private bool _bReRun;

        /// <summary>
        /// The str data to save CSV
        /// </summary>
        private string _strDataToSaveCsv = string.Empty;

        /// <summary>
        /// The str data to save TSV
        /// </summary>
        private string _strDataToSaveTsv = string.Empty;

        /// <summary>
        /// The p document
        /// </summary>
        private readonly PrintDocument _pDocument = new PrintDocument();

        /// <summary>
        /// The pp dialog
        /// </summary>
        private readonly PrintPreviewDialog _ppDialog = new PrintPreviewDialog();

        /// <summary>
        /// The p dialog
        /// </summary>
        private readonly PrintDialog _pDialog = new PrintDialog();

        /// <summary>
        /// The body height
        /// </summary>
        private int _iBodyHeight = 55;

        /// <summary>
        /// The i counter
        /// </summary>
        private int _iCounter;

        /// <summary>
        /// The b continue
        /// </summary>
        private bool _bContinue = true;

        /// <summary>
        /// The b check if fit
        /// </summary>
        private bool _bCheckIfFit = true;

        /// <summary>
        /// The b init date and part number
        /// </summary>
        private bool _bInitDateAndPartNum = true;

        /// <summary>
        /// The ls view item
        /// </summary>
        private readonly List<ListViewItem> _lsViewItem = new List<ListViewItem>();

        /// <summary>
        /// The ls view res
        /// </summary>
        private List<ListViewItem> _lsViewRes = new List<ListViewItem>();

        /// <summary>
        /// The p document prog
        /// </summary>
        private readonly PrintDocument _pDocumentProg = new PrintDocument();

        /// <summary>
        /// The p dialog prog
        /// </summary>
        private readonly PrintDialog _pDialogProg = new PrintDialog();

        /// <summary>
        /// The b1st page
        /// </summary>
        private bool _b1stPage = true;

        /// <summary>
        /// The b2nd page
        /// </summary>
        private bool _b2ndPage = true;

        /// <summary>
        /// The i max page
        /// </summary>
        private int _iMaxPage = 2;

        /// <summary>
        /// The i current pages general
        /// </summary>
        private int _iCurrentPagesGeneral = 1;

        /// <summary>
        /// The i current pages audit
        /// </summary>
        private int _iCurrentPagesAudit = 1;

        /// <summary>
        /// The i current pages diagnostic
        /// </summary>
        private int _iCurrentPagesDiagnostic = 1;

        /// <summary>
        /// The i second page limit y
        /// </summary>
        private int _iSecondPageLimit_Y = 555;

        /// <summary>
        /// The i index general test
        /// </summary>
        private int _iIndexGeneralTest;

        /// <summary>
        /// The i index audit test
        /// </summary>
        private int _iIndexAuditTest;

        /// <summary>
        /// The i index diagnostic test
        /// </summary>
        private int _iIndexDiagnosticTest;

        /// <summary>
        /// The b general header
        /// </summary>
        private bool _bGeneralHeader = true;

        /// <summary>
        /// The b audit header
        /// </summary>
        private bool _bAuditHeader = true;

        /// <summary>
        /// The b diagnostic header
        /// </summary>
        private bool _bDiagnosticHeader = true;

        /// <summary>
        /// The b detect last test general
        /// </summary>
        private bool _bDetectLastTestGeneral = false;

        /// <summary>
        /// The b detect last test audit
        /// </summary>
        private bool _bDetectLastTestAudit = false;

        /// <summary>
        /// The b detect last test diagnostic
        /// </summary>
        private bool _bDetectLastTestDiagnostic = false;

        /// <summary>
        /// The b test finish general
        /// </summary>
        private bool _bTestFinishGeneral;

        /// <summary>
        /// The b test finish audit
        /// </summary>
        private bool _bTestFinishAudit;

        /// <summary>
        /// The b test finish diagnostic
        /// </summary>
        private bool _bTestFinishDiagnostic;

        /// <summary>
        /// The i past page general
        /// </summary>
        private int _iPastPageGeneral = 0;

        /// <summary>
        /// The i past page audit
        /// </summary>
        private int _iPastPageAudit = 0;

        /// <summary>
        /// The i past page diagnostic
        /// </summary>
        private int _iPastPageDiagnostic = 0;

        /// <summary>
        /// The i test number
        /// </summary>
        private int _iTestNumber = 1;

        /// <summary>
        /// The ls results
        /// </summary>
        private readonly List<string> _lsResults = new List<string>();

        /// <summary>
        /// The ls pass fail
        /// </summary>
        private readonly List<string> _lsPassFail = new List<string>();

        /// <summary>
        /// The ls status
        /// </summary>
        private readonly List<string> _lsStatus = new List<string>();

        /// <summary>
        /// The i
        /// </summary>
        private int _i;

        #endregion		

        #region Controls

        private System.Windows.Forms.Panel pnlForButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnReRunTest;
        /// <summary>
        /// RunProgramBySerialPort runs in this worker's DoWork, so the serial exchange does not
        /// block the form. The designer sets WorkerReportsProgress, without which the
        /// ReportProgress calls in DoWork throw InvalidOperationException. It also sets
        /// WorkerSupportsCancellation, which CancelProgress checks before it calls CancelAsync.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// lstDetails has eleven columns in this order: ID, Test Type, Result, Unit, Pass/Fail,
        /// SubType, DSP Status, Polarity, Sign, PolPassFail and Time. RunProgramBySerialPort builds
        /// every row with its strings in that order. InitResults and the result-only printout read
        /// the sub-items by these positions, so the column order and the row building must change
        /// together.
        /// </summary>
        private System.Windows.Forms.ListView lstDetails;
        private System.Windows.Forms.ColumnHeader ID;
        private System.Windows.Forms.ColumnHeader TestType;
        private System.Windows.Forms.ColumnHeader Result;
        private System.Windows.Forms.ColumnHeader Polarity;
        private System.Windows.Forms.ColumnHeader Sign;
        private System.Windows.Forms.ColumnHeader SubType;
        private System.Windows.Forms.ColumnHeader PassFail;
        private System.Windows.Forms.ColumnHeader DSPStatus;
        private System.Windows.Forms.ColumnHeader Time;
        private System.Windows.Forms.ColumnHeader PolPassFail;
        private System.Windows.Forms.ColumnHeader Unit;
        /// <summary>
        /// BtnPrint_Click opens this menu below btnPrint. Its "Result" item prints the list rows
        /// alone and its "Program and Result" item prints the full report with schematic, options
        /// and per-test text.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem resultToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programAndResultToolStripMenuItem;
        private System.Windows.Forms.Button btnSaveTSV;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// 
        /// </summary>
        public FrmRunProgram()
        {
            // InitializeComponent has to run first, because it creates lstDetails,
            // backgroundWorker1 and the other controls that the rest of the class uses.
            InitializeComponent();
            DoubleBuffered = true;
            // While _bReRun is true, the next RunProgramBySerialPort call first writes the title,
            // date, time, part number and column header lines. BtnReRunTest_Click clears the flag,
            // so a re-run appends only its rows and its overall line below the earlier ones.
            _bReRun = true;
            _lsViewItem.Clear();
            _strDataToSaveCsv = string.Empty;
            _strDataToSaveTsv = string.Empty;
            // The page handlers are attached once per form, here. Each Print on either document
            // then raises its handler once per page, until a page leaves HasMorePages false.
            _pDocument.PrintPage += Document_PrintPage;
            _pDocumentProg.PrintPage += Document_PrintPageProg;
        }

        #endregion

        #region Properties

        #region FilePathNameTsv

        /// <summary>
        /// Gets or sets the file path name tsv.
        /// </summary>
        /// <value>
        /// The file path name tsv.
        /// </value>
        public string FilePathNameTsv { get; set; }

        #endregion

        #region Save Tsv

        /// <summary>
        /// Gets or sets a value indicating whether [save TSV].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [save TSV]; otherwise, <c>false</c>.
        /// </value>
        public bool SaveTsv { get; set; }

        #endregion

        #region FilePathName

        /// <summary>
        /// Gets or sets the name of the file path.
        /// </summary>
        /// <value>
        /// The name of the file path.
        /// </value>
        public string FilePathName { get; set; }

        #endregion

        #region Save CSV

        /// <summary>
        /// Gets or sets a value indicating whether [save CSV].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [save CSV]; otherwise, <c>false</c>.
        /// </value>
        public bool SaveCsv { get; set; }

        #endregion

        #region AssemblyVersion

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        /// <value>
        /// The assembly version.
        /// </value>
        private static string AssemblyVersion
        {
            get
            {
                var arrSplit = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');

                return arrSplit[0] + "." + arrSplit[1] + "." + arrSplit[2];
            }
        }

        #endregion

        #endregion		

        #region Method

        #region RunProgramBySerialPort

        /// <summary>
        /// Runs the program by serial port.
        /// </summary>
        public void RunProgramBySerialPort()
        {
            // Header lines are written only on the first run of this form. Re-runs append to the
            // same strings, so one saved file holds every run since the form opened.
            if (_bReRun)
            {
                // Each CSV field is wrapped in double quotes. The date uses dd-MMM-yyyy and the
                // time the 12-hour hh:mm:ss tt form, both from the local clock and culture. The
                // header row names eleven columns with TEST INFO first; later rows fill that
                // column with the test description from ToReturn. It is followed by ID, TEST,
                // RESULT, UNITS, PASS/FAIL, STATUS, POL, +/-, POL RESULT and TIME.
                _strDataToSaveCsv +=
                    "\"AT Editor Test Results\",\"V" + AssemblyVersion + "\"" + Environment.NewLine + "\"DATE:\",\""
                    + DateTime.Now.ToString("dd-MMM-yyyy") + "\"" + Environment.NewLine + "\"TIME:\",\""
                    + DateTime.Now.ToString("hh:mm:ss tt") + "\"" + Environment.NewLine + "\"PART NUMBER:\",\""
                    + PartNumber() + "\"" + Environment.NewLine + "\"TEST INFO\",\"ID\",\"TEST\",\"RESULT\",\"UNITS\",\"PASS/FAIL\",\"STATUS\",\"POL\",\"+/-\",\"POL RESULT\",\"TIME\"" + Environment.NewLine;
                // The TSV header carries the same lines and the same eleven columns as the CSV
                // one, separated by tabs and written without quotes.
                _strDataToSaveTsv += "AT Editor Test Results\tV" + AssemblyVersion + Environment.NewLine + "DATE:\t"
                                     + DateTime.Now.ToString("dd-MMM-yyyy") + Environment.NewLine + "TIME:\t"
                                     + DateTime.Now.ToString("hh:mm:ss tt") + Environment.NewLine + "PART NUMBER:\t"
                                     + PartNumber() + Environment.NewLine + "TEST INFO\tID\tTEST\tRESULT\tUNITS\tPASS/FAIL\tSTATUS\tPOL\t+/-\tPOL RESULT\tTIME" + Environment.NewLine;
            }

            // The port name comes from the saved Port setting. The using declaration disposes the
            // port when the method returns or throws. Open throws when the port cannot be opened,
            // and the run then ends with that error.
            using var serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port);
            serialPort.Open();
            // RunBySerialPort returns the tester's whole reply as one string. The parsing below
            // splits it on \n and strips \r from every field it reads, so lines ending in \r\n are
            // handled.
            var strRes =
                RunProgramService.RunBySerialPort(serialPort, default);
            // A tester with no program answers A_NO_PROG_E and no results: the run ends here.
            if (strRes.Contains("A_NO_PROG_E"))
                throw new Exception(Resources.NoProgram);
            var output = string.Empty;
            // Writes on this port get no timeout, so the duration query waits as long as the write
            // takes.
            serialPort.WriteTimeout = SerialPort.InfiniteTimeout;
            // The port is opened again if it is no longer open before the duration query is sent.
            if (!serialPort.IsOpen)
            {
                serialPort.Open();
            }

            // The duration query is answered by one line. It holds either comma-separated
            // durations, read as one per test in the order of the result lines, or a line whose
            // first field is A_STAT.
            string strOut = ":PROG:DUR:USR" + Environment.NewLine;
            serialPort.Write(strOut);
            output = serialPort.ReadLine();

            // ReadLine returns the text up to the port's NewLine. TrimEnd then removes trailing
            // whitespace such as \r, so the last field converts cleanly.
            string[] arrSplit = output.TrimEnd().Split(',');
            var iLen = arrSplit.Length;
            var arrtime = new string[iLen];
            var notime = false;
            for (var i = 0; i < iLen; i++)
            {
                // When the first field is A_STAT there are no durations. Only arrtime[0] is set,
                // notime gives every result row "--" below, and the loop stops at once.
                if (arrSplit[0] == "A_STAT")
                {
                    arrtime[i] = "--";
                    notime = true;
                    break;
                }
                // Every other field must be a whole number of milliseconds, or Convert.ToInt32
                // throws. Below 1000 the value stays in milliseconds, so 250 becomes "250ms". From
                // 1000 up it becomes seconds, so 1500 becomes "1.5s", written with the current
                // culture's decimal separator. float.Parse reads it back below in the same
                // culture.
                if (Convert.ToInt32(arrSplit[i]) < 1000)
                {
                    arrtime[i] = arrSplit[i] + "ms";
                }
                else
                {
                    var totalSeconds = TimeSpan.FromMilliseconds(Convert.ToDouble(arrSplit[i])).TotalSeconds;
                    arrtime[i] = Convert.ToString(totalSeconds) + "s";
                }
            }

            // RemoveEmptyEntries drops blank entries, so only lines with content remain. A line
            // may still end in \r.
            var res = strRes.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Only lines containing A_RES_E,0, are per-test results. The overall time is taken
            // later from the A_RES_E,2, line.
            var term2 = res.Where(x => x.Contains(@"A_RES_E,0,")).ToList();
            var e = term2.Count;
            // Durations are matched to result lines by position, the i-th duration to the i-th
            // A_RES_E,0, line, and appended as a tenth field. When durations are present, arrtime
            // needs at least as many entries as there are result lines, or the indexing throws.
            for (var i = 0; i < e; i++)
            {
                if (notime)
                {
                    term2[i] = term2[i] + ",--";
                }
                else
                {
                    term2[i] = term2[i] + "," + arrtime[i];
                }
            }

            // One RunProgramDetail is built per result line, in reply order. That order decides
            // which test description and which printout entry each result is paired with.
            var runProgramDetails = new List<RunProgramDetail>();
            foreach (var item in term2)
            {
                // Field positions read below: 2 is the test index, 3 the test name, 4 the subtype,
                // 5 a hexadecimal code decoded by PassFails, 6 a second code shown as the status,
                // 7 the measured value, 8 the polarity sign and 9 the appended duration. The
                // duration is read from field 9, so a result line needs nine fields before it.
                var itemSplit = item.Split(',').ToArray();
                string dur;
                // "ms" is tested before "s" because every millisecond value also contains an s.
                // Milliseconds are divided by 1000 and shown with two decimals, so "250ms" becomes
                // 0.25 and then "0.25".
                if (itemSplit[9].Replace("\r", "").Contains("ms"))
                {
                    string str1 = itemSplit[9].Replace("ms", "").Replace("\r", "");
                    dur = ((Convert.ToDouble(str1) / 1000).ToString());
                    dur = float.Parse(dur).ToString("N2");
                }
                else
                {
                    // Second values lose their s and are shown with two decimals, so "1.5s" gives
                    // "1.50". The "--" from the A_STAT case is kept as it is, because float.Parse
                    // would throw on it.
                    var str = itemSplit[9].Replace("s", "").Replace("\r", "");
                    dur = str;
                    if (dur == "--")
                    {
                        dur = "--";
                    }
                    else
                    {
                        dur = float.Parse(dur).ToString("N2");
                    }
                }

                // PassFails decodes the hexadecimal code in field 5. It returns the result verdict
                // and gives the polarity verdict through bpol.
                var bresult = PassFails(itemSplit[5].Replace("\r", ""), out var bpol);
                // Result and UnitPrefix come from the same invariant-culture reading of field 7,
                // split into a scaled number and its SI prefix: 0.0047 gives Result "4.70000" and
                // UnitPrefix "m". A NaN reading becomes the culture's NaN text, which the row
                // building below compares with "NaN".
                runProgramDetails.Add(new RunProgramDetail
                {
                    Index = int.Parse(itemSplit[2].Replace("\r", "")),
                    TestName = itemSplit[3].Replace("\r", ""),
                    SubType = itemSplit[4].Replace("\r", ""),
                    PassFail = bresult
                        ? EnumPassFail.PASS
                        : EnumPassFail.FAIL,
                    PassFailHex = itemSplit[6].Replace("\r", ""),
                    Result = FormatNumber(
                        Convert.ToDouble(itemSplit[7].Replace("\r", ""), System.Globalization.CultureInfo.InvariantCulture)),
                    UnitPrefix = FormatNumberUnitPrefix(
                        Convert.ToDouble(itemSplit[7].Replace("\r", ""), System.Globalization.CultureInfo.InvariantCulture)),
                    Sign = itemSplit[8].Replace("\r", ""),
                    Duration = dur,
                    PolResults = bpol
                        ? EnumPolPassFail.PASS
                        : EnumPolPassFail.FAIL
                });
            }

            // passfailstring and polpassfailstring end as the overall verdicts. The valid flags
            // make them sticky, so once any row fails they stay "FAIL" for the rest of the loop.
            // With no result rows both stay empty, and PassOrFail then gives an empty overall
            // verdict.
            var passfailstring = string.Empty;
            var polpassfailstring = string.Empty;
            var validpassfail = true;
            var validpolpassfail = true;
            // genok, auditok and diaok record which description list has been used up. i2 is the
            // position inside the list currently being consumed.
            var genok = false;
            var auditok = false;
            var diaok = false;
            var i2 = 0;
            foreach (var Info in runProgramDetails)
            {
                // The unit is looked up by the trimmed test name and joined to the SI prefix, so a
                // resistance with prefix k reads "kOhm". Names that GetTestBaseUnit does not list
                // get no unit.
                string itemunit = GetTestBaseUnit(Info.TestName.Trim());
                if ((Info.PassFail == EnumPassFail.PASS) && (validpassfail))
                {
                    passfailstring = "PASS";
                }
                else
                {
                    passfailstring = "FAIL";
                    validpassfail = false;
                }

                // The polarity verdict counts toward the overall result for every row, whether or
                // not its sign marks it as a polarity test.
                if ((Info.PolResults == EnumPolPassFail.PASS) && (validpolpassfail))
                {
                    polpassfailstring = "PASS";
                }
                else
                {
                    polpassfailstring = "FAIL";
                    validpolpassfail = false;
                }

                var pol = string.Empty;
                var sign = string.Empty;
                var polresult = string.Empty;


                // Only a sign of + or - fills the Polarity, Sign and PolPassFail columns; other
                // rows leave all three empty. A NaN result still shows POL, but shows dashes for
                // the sign.
                if (Info.Sign == "-" | Info.Sign == "+")
                {
                    if (Info.Result == "NaN")
                    {
                        sign = "--------";
                    }
                    else
                    {
                        sign = Info.Sign;
                    }

                    if (Info.PolResults == EnumPolPassFail.PASS)
                    {
                        polresult = "PASS";
                    }
                    else
                    {
                        polresult = "FAIL";
                    }

                    pol = "POL";
                }

                // A NaN result keeps the index and test name and fills the other nine columns with
                // dashes. The row therefore still has the eleven sub-items that InitResults and
                // the printing code index.
                if (Info.Result == "NaN")
                {
                    var temp = new[]
                    {
                        Info.Index.ToString(), Info.TestName.ToString(),
                        "--------", "--------", "--------", "--------", "--------", "--------", "--------","--------","--------"
                    };
                    var listtemp = new ListViewItem(temp);
                    _lsViewItem.Add(listtemp);
                }
                else
                {
                    // Values are given in lstDetails column order. The SubType column receives
                    // Info.SubType and the DSP Status column receives the second code,
                    // PassFailHex. Here the unit keeps GetTestBaseUnit's padding spaces.
                    var temp = new[]
                    {
                        Info.Index.ToString(), Info.TestName.ToString(),
                        Info.Result, Info.UnitPrefix + itemunit, Info.PassFail.ToString(), Info.SubType,
                        Info.PassFailHex, pol, sign, polresult, Info.Duration
                    };
                    var listtemp = new ListViewItem(temp);
                    _lsViewItem.Add(listtemp);
                }
                // Each row's description is taken by position. Rows are paired first with the
                // General list, then Audit, then Diagnostic, with i2 walking each list and
                // returning to 0 when it is used up. Empty lists are skipped, and rows beyond all
                // three lists get an empty description. The tester must therefore report results
                // in that same order.
                var saves = string.Empty;
                if ((genok == false) && (GlobalVariableService.TestTakenListGeneral.Count > 0))
                {
                    saves = GlobalVariableService.TestTakenListGeneral[i2].UIOutput;
                    saves = ToReturn(GlobalVariableService.TestTakenListGeneral[i2].EnmTestType, saves);
                    i2++;
                    if (i2 == GlobalVariableService.TestTakenListGeneral.Count)
                    {
                        genok = true;
                        i2 = 0;
                    }
                }
                else if ((auditok == false) && (GlobalVariableService.TestTakenListAudit.Count > 0))
                {
                    saves = GlobalVariableService.TestTakenListAudit[i2].UIOutput;
                    saves = ToReturn(GlobalVariableService.TestTakenListAudit[i2].EnmTestType, saves);
                    i2++;
                    if (i2 == GlobalVariableService.TestTakenListAudit.Count)
                    {
                        auditok = true;
                        i2 = 0;
                    }
                }
                else if ((diaok == false) && (GlobalVariableService.TestTakenListDiagnostic.Count > 0))
                {
                    saves = GlobalVariableService.TestTakenListDiagnostic[i2].UIOutput;
                    saves = ToReturn(GlobalVariableService.TestTakenListDiagnostic[i2].EnmTestType, saves);
                    i2++;
                    if (i2 == GlobalVariableService.TestTakenListDiagnostic.Count)
                    {
                        diaok = true;
                        i2 = 0;
                    }
                }

                var separator = " ; ";
                const string numberOflineReturned = "6";
                const RegexOptions options = RegexOptions.None;
                var regex = new Regex("[ ]{" + numberOflineReturned + ",}", options);


                // Res is the description written into the first CSV field. Tabs and each pair of
                // spaces are removed, which collapses indentation and turns ToReturn's "  ; "
                // markers into "; ". Line breaks remain inside the quoted field.
                var Res = saves.Replace("\t", "").Replace("".PadRight(2), "");
                Res = regex.Replace(Res, separator);

                // sCopy repeats the same clean-up for the first field of the TSV line.
                var sCopy = Res.Replace("\t", "").Replace("".PadRight(2), "");
                sCopy = regex.Replace(sCopy, separator);

                // For a NaN result the CSV and TSV rows keep the description, index, name and POL
                // marker, and write dashes in every other column.
                if (Info.Result == "NaN")
                {
                    _strDataToSaveCsv += '"' + Res + '"' + ',' + '"' + Info.Index + '"' + ',' + '"' + Info.TestName + '"' + ',' + '"' +
                                         "--------" + '"' + ',' + '"' + "--------" + '"' + ',' + '"' + "--------" + '"' + ',' + '"' + "--------" + '"' + ',' + '"' + pol + '"' + ',' + '"' + "--------" + '"' + ',' +
                                         '"' +
                                         "--------" +
                                         '"' + ',' + '"' + "--------" + '"' +
                                         Environment.NewLine;
                    _strDataToSaveTsv += '"' + sCopy + '"' + "\t" + Info.Index + "\t" + Info.TestName + "\t" + "--------" +
                                         "\t" + "--------" + "\t" + "--------" + "\t" +
                                         "--------" + "\t" + pol + "\t" + "--------" + "\t" + "--------" + "\t" + "--------" +
                                         Environment.NewLine;
                }
                else
                {
                    // Field order follows the CSV header: description, index, name, result, prefix
                    // plus unit with padding spaces removed, pass/fail, status code, POL marker,
                    // sign, polarity verdict and duration in seconds. That makes eleven quoted
                    // fields, matching the header.
                    _strDataToSaveCsv += '"' + Res + '"' + ',' + '"' + Info.Index + '"' + ',' + '"' + Info.TestName + '"' + ',' + '"' +
                                         Info.Result + '"' + ',' + '"' + Info.UnitPrefix + itemunit.Replace(" ", "") + '"' + ',' + '"' +
                                         Info.PassFail + '"' + ',' + '"' + Info.PassFailHex + '"' + ',' + '"' + pol + '"' + ',' + '"' + sign +
                                         '"' + ',' +
                                         '"' + polresult + '"' + ',' + '"' +
                                         Info.Duration + '"' + Environment.NewLine;
                    // The TSV row has the same eleven fields separated by tabs. Only the
                    // description is wrapped in quotes.
                    _strDataToSaveTsv += '"' + sCopy + '"' + "\t" + Info.Index + "\t" + Info.TestName + "\t" + Info.Result +
                                         "\t" + Info.UnitPrefix + itemunit.Replace(" ", "") + "\t" + Info.PassFail + "\t" +
                                         Info.PassFailHex + "\t" + pol + "\t" + sign + "\t" + polresult + "\t" +
                                         Info.Duration +
                                         Environment.NewLine;
                }
            }

            // The overall time is field 2 of the first line containing A_RES_E,2,. The reply must
            // contain such a line: otherwise FirstOrDefault gives null, Split throws, and the run
            // ends with an error. The field must also parse as a float in the current culture.
            var strTimeFirstOrDefault = res
                .FirstOrDefault(x => x.Contains(@"A_RES_E,2,")).Split(',')[2];

            // The OVERALL row puts the combined verdict from PassOrFail in the Pass/Fail column
            // and the overall time, to two decimals, in the Time column. Every other column stays
            // empty.
            var stroverallresults = new[]
            {
                "", "OVERALL", "", "", PassOrFail(passfailstring, polpassfailstring), "", "", "", "", "",
                float.Parse(strTimeFirstOrDefault).ToString("N2")
            };
            var listview = new ListViewItem(stroverallresults);
            _lsViewItem.Add(listview);
            // An all-empty row follows. Rows appended later by a re-run are therefore set apart
            // from this run's rows in the list.
            var stroverallresults2 = new[] { "", "", "", "", "", "", "", "", "", "", "" };
            listview = new ListViewItem(stroverallresults2);
            _lsViewItem.Add(listview);
            var output2 = "OVERALL";
            // In the CSV the OVERALL label sits in the TEST column, the verdict under PASS/FAIL
            // and the time under TIME, matching the header's eleven fields. A line of eleven empty
            // quoted fields follows it.
            _strDataToSaveCsv += "\"\",\"\",\"" + output2 + "\",\"\",\"\",\"" +
                                 PassOrFail(passfailstring, polpassfailstring) + "\",\"\",\"\",\"\",\"\",\"" +
                                 float.Parse(strTimeFirstOrDefault).ToString("N2") + "\"" +
                                 Environment.NewLine;
            _strDataToSaveCsv += "\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            // The TSV overall line and blank line keep the same positions: ten tabs give eleven
            // fields, OVERALL in the third, the verdict in the sixth and the time in the last.
            _strDataToSaveTsv += "\t\t" + output2 + "\t\t\t" + PassOrFail(passfailstring, polpassfailstring) + "\t\t\t\t\t" +
                                 float.Parse(strTimeFirstOrDefault).ToString("N2") + Environment.NewLine;
            _strDataToSaveTsv += "\t\t\t\t\t\t\t\t\t\t" + Environment.NewLine;
        }

        #endregion

        #region Format result to pass or fail

        /// <summary>
        /// Passes the or fail.
        /// </summary>
        /// <param name="PassFail">The pass fail.</param>
        /// <param name="PolPassFail">The pol pass fail.</param>
        /// <returns></returns>
        private string PassOrFail(string PassFail, string PolPassFail)
        {
            // Combines the overall pass/fail and polarity strings. Either one equal to FAIL, in
            // any letter case, gives "FAIL"; otherwise the answer is "PASS". When both are empty,
            // as after a run with no result rows, the final check gives an empty answer. For
            // example, ("PASS", "FAIL") gives "FAIL" and ("PASS", "PASS") gives "PASS".
            var bPassfail = true;
            var bpolPassfail = true;
            var sResult = "PASS";
            if (string.Equals("FAIL", PassFail, StringComparison.OrdinalIgnoreCase))
            {
                bPassfail = false;
            }

            if (string.Equals("FAIL", PolPassFail, StringComparison.OrdinalIgnoreCase))
            {
                bpolPassfail = false;
            }

            if (!bPassfail | !bpolPassfail)
            {
                sResult = "FAIL";
            }

            if (PassFail == "" && PolPassFail == "")
            {
                sResult = "";
            }
            return sResult;
        }

        #endregion

        #region Pass and Fail results

        /// <summary>
        /// Passes the fails.
        /// </summary>
        /// <param name="Hex">The hexadecimal.</param>
        /// <param name="PolResult">The pol result.</param>
        /// <returns></returns>
        private bool PassFails(string Hex, out bool PolResult)
        {
            var bIssue = true;
            var bpol = true;
            // The hexadecimal code is converted to binary and padded to four digits, so "5"
            // becomes "0101". bin[0] is then the 8 bit, bin[1] the 4, bin[2] the 2 and bin[3] the
            // 1. A code above F gives more digits, and only the first four, the highest ones, are
            // read. Text that is not hexadecimal throws.
            var binval = Convert.ToString(Convert.ToInt32(Hex, 16), 2).PadLeft(4, '0');
            var bin = binval.ToCharArray();

            // A set 8 bit fails both verdicts, and the later checks keep those failures.
            if (bin[0].ToString() == "1")
            {
                bIssue = false;
                bpol = false;
            }
            else
            {
                bIssue = true;
                bpol = true;
            }

            // With the 8 bit clear, the 4 bit or the 2 bit fails the result verdict. Neither of
            // them touches the polarity verdict.
            if (bIssue)
            {
                if (bin[1].ToString() == "1")
                {
                    bIssue = false;
                }
                else
                {
                    bIssue = true;
                }
            }

            if (bIssue)
            {
                if (bin[2].ToString() == "1")
                {
                    bIssue = false;
                }
                else
                {
                    bIssue = true;
                }
            }

            // The 1 bit fails only the polarity verdict. Worked cases: "2" is 0010, giving result
            // FAIL and polarity PASS; "1" is 0001, giving result PASS and polarity FAIL; "0"
            // passes both; "8" fails both.
            if (bpol)
            {
                if (bin[3].ToString() == "1")
                {
                    bpol = false;
                }
                else
                {
                    bpol = true;
                }
            }
            PolResult = bpol;
            return bIssue;
        }

        #endregion

        #region Part number

        /// <summary>
        /// Partnumbers this instance.
        /// </summary>
        /// <returns></returns>
        private string PartNumber()
        {
            // The part number is the first non-empty line after a line that is exactly "[Part]".
            // The result is "UNTITLED" when there is no such line or nothing follows it. Lines are
            // split on \r\n or \n.
            string s = "UNTITLED";
            string[] ss = Regex.Split(GlobalVariableService.FileOutput, "\r?\n");
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] == "[Part]")
                {
                    for (int ip = i + 1; ip < ss.Length; ip++)
                    {
                        if (ss[ip] != "")
                        {
                            s = ss[ip];
                            break;
                        }
                    }

                    // break out of for i
                    break;
                }
            }

            return s;
        }

        #endregion

        #region Format number
        /// <summary>
        /// Formats the number.
        /// </summary>
        /// <param name="num">
        /// The number.
        /// </param>
        /// <returns>
        /// A string.
        /// </returns>
        private string FormatNumber(double num)
        {
            // Returns the magnitude scaled into one SI range, from atto to exa, with five
            // decimals, and puts a minus sign back in front for negative input.
            // FormatNumberUnitPrefix picks the matching prefix from the same thresholds. For
            // example, 12345 gives "12.34500" (k), 0.0047 gives "4.70000" (m) and -0.5 gives
            // "-500.00000" (m).
            var blnNegative = false;
            double dblRemainder;


            if (num == -1e-15)
            {
                dblRemainder = (Math.Pow(10, Math.Max(0, Math.Log10(num) - 2)));
                num = (num / dblRemainder) * dblRemainder;
            }
            else
            {
                string str = num.ToString();
                var left = str[..1];
                if (left == "-")
                {
                    blnNegative = true;
                    str = str.Remove(0, 1);
                    num = Convert.ToDouble(str);
                }

                dblRemainder = (Math.Pow(10, Math.Max(0, Math.Log10(num) - 2)));
                num = (num / dblRemainder) * dblRemainder;
            }

            // Thresholds are tested from largest to smallest, so the first one reached sets the
            // scale. 2.2E-9 fails every test down to 0.000000001 and is printed divided by it, as
            // "2.20000".
            if (num >= 1000000000000000000)
            {
                return blnNegative ==
                       true
                    ? "-" + (num / 1000000000000000000).ToString("0.00000") + ""
                    : (num / 1000000000000000000).ToString("0.00000") + "";
            }

            if (num >= 1000000000000000)
            {
                return blnNegative ==
                       true
                    ? "-" + (num / 1000000000000000).ToString("0.00000") + ""
                    : (num / 1000000000000000).ToString("0.00000") + "";
            }

            if (num >= 1000000000000)
            {
                return blnNegative ==
                       true
                    ? "-" + (num / 1000000000000).ToString("0.00000") + ""
                    : (num / 1000000000000).ToString("0.00000") + "";
            }

            if (num >= 1000000000)
            {
                return blnNegative ==
                       true
                    ? "-" + (num / 1000000000).ToString("0.00000") + ""
                    : (num / 1000000000).ToString("0.00000") + "";
            }

            if (num >= 1000000)
            {
                return blnNegative == true
                    ? "-" + (num / 1000000).ToString("0.00000") + ""
                    : (num / 1000000).ToString("0.00000") + "";
            }

            if (num >= 1000)
            {
                return blnNegative == true
                    ? "-" + (num / 1000).ToString("0.00000") + ""
                    : (num / 1000).ToString("0.00000") + "";
            }

            // From 1 up to just below 1000 the value is printed unscaled, so 47 gives "47.00000"
            // with no prefix.
            if (num >= 100)
            {
                return blnNegative == true ? "-" + num.ToString("0.00000") + "" : num.ToString("0.00000") + "";
            }

            if (num >= 10)
            {
                return blnNegative == true ? "-" + num.ToString("0.00000") + "" : num.ToString("0.00000") + "";
            }

            if (num >= 1)
            {
                return blnNegative == true ? "-" + num.ToString("0.00000") + "" : num.ToString("0.00000") + "";
            }

            if (num >= 0.001)
            {
                return blnNegative == true ? "-" + (num / 0.001).ToString("0.00000") + "" : (num / 0.001).ToString("0.00000") + "";
            }

            if (num >= 0.000001)
            {
                return blnNegative == true
                    ? "-" + (num / 0.000001).ToString("0.00000") + ""
                    : (num / 0.000001).ToString("0.00000") + "";
            }

            if (num >= 0.000000001)
            {
                return blnNegative == true
                    ? "-" + (num / 0.000000001).ToString("0.00000") + ""
                    : (num / 0.000000001).ToString("0.00000") + "";
            }

            if (num >= 0.000000000001)
            {
                return blnNegative == true
                    ? "-" + (num / 0.000000000001).ToString("0.00000") + ""
                    : (num / 0.000000000001).ToString("0.00000") + "";
            }

            if (num >= 0.000000000000001)
            {
                return blnNegative == true
                    ? "-" + (num / 0.000000000000001).ToString("0.00000") + ""
                    : (num / 0.000000000000001).ToString("0.00000") + "";
            }

            if (num >= 0.000000000000000001)
            {
                return blnNegative == true
                    ? "-" + (num / 0.000000000000000001).ToString("0.00000") + ""
                    : (num / 0.000000000000000001).ToString("0.00000") + "";
            }

            // Zero, values below 1E-18 and NaN fail every threshold and reach this line. Zero and
            // tiny values print as "0", and NaN prints as the culture's NaN text.
            return num.ToString("#,0");
        }

        #endregion

        #region Format number and set unit

        /// <summary>
        /// Formats the number unit prefix.
        /// </summary>
        /// <param name="num">The number.</param>
        /// <returns></returns>
        private string FormatNumberUnitPrefix(double num)
        {
            // Gives the SI prefix letter for the magnitude of num, using the same thresholds as
            // FormatNumber so that both describe one scale; the two methods must be changed
            // together. Micro is written "u". Values from 1 to below 1000, zero, values below
            // 1E-18 and NaN get no prefix.
            double dblRemainder;

            if (num == -1e-15)
            {
                dblRemainder = (Math.Pow(10, Math.Max(0, Math.Log10(num) - 2)));
                num = (num / dblRemainder) * dblRemainder;
            }
            else
            {
                string str = num.ToString();
                var left = str[..1];
                // The sign is dropped in the same way as in FormatNumber, so negative readings get
                // the prefix of their magnitude.
                if (left == "-")
                {
                    str = str.Remove(0, 1);
                    num = Convert.ToDouble(str);
                }
                dblRemainder = (Math.Pow(10, Math.Max(0, Math.Log10(num) - 2)));
                num = (num / dblRemainder) * dblRemainder;
            }
            
            if (num >= 1000000000000000000)
            {
                return "E";
            }

            if (num >= 1000000000000000)
            {
                return "P";
            }

            if (num >= 1000000000000)
            {
                return "T";
            }

            if (num >= 1000000000)
            {
                return "G";
            }

            if (num >= 1000000)
            {
                return "M";
            }

            if (num >= 1000)
            {
                return "k";
            }

            if (num >= 100)
            {
                return "";
            }

            if (num >= 10)
            {
                return "";
            }

            if (num >= 1)
            {
                return "";
            }

            // Below 1 the prefixes run m, u, n, p, f and a in steps of a thousand, so 0.0047 gives
            // "m" and 3E-12 gives "p".
            if (num >= 0.001)
            {
                return "m";
            }

            if (num >= 0.000001)
            {
                return "u";
            }

            if (num >= 0.000000001)
            {
                return "n";
            }

            if (num >= 0.000000000001)
            {
                return "p";
            }

            if (num >= 0.000000000000001)
            {
                return "f";
            }

            if (num >= 0.000000000000000001)
            {
                return "a";
            }

            return "";
        }

        #endregion

        #region Get base unit of test

        /// <summary>
        /// Gets the test base unit.
        /// </summary>
        /// <param name="testName">Name of the test.</param>
        /// <returns></returns>
        private string GetTestBaseUnit(string testName)
        {
            // Maps a test name to the base unit used in the Unit column and the CSV UNITS field.
            // Many units are padded with spaces to three characters; lstDetails shows the padding,
            // while the CSV and TSV rows strip it.
            string strBaseUnit = "";

            // Names are matched exactly, including letter case. A name not listed leaves the unit
            // empty, and several listed names also map to blank units.
            switch (testName)
            {
                case "CTY": //continuity
                    strBaseUnit = "Ohm";
                    break;
                case "R": //resistance
                    strBaseUnit = "Ohm";
                    break;
                case "R2": //resistance 2
                    strBaseUnit = "   ";
                    break;
                case "LS":
                    strBaseUnit = "H  ";
                    break;
                case "LP":
                    strBaseUnit = "H  ";
                    break;
                case "QL": //quality
                    strBaseUnit = "   ";
                    break;
                case "D":
                    strBaseUnit = "   ";
                    break;
                case "RLS":
                    strBaseUnit = "Ohm";
                    break;
                case "RLP":
                    strBaseUnit = "Ohm";
                    break;
                case "LL":
                    strBaseUnit = "H  ";
                    break;
                case "C": //capacitance
                    strBaseUnit = "F  ";
                    break;
                case "TR":
                    strBaseUnit = "   ";
                    break;
                case "TRL":
                    strBaseUnit = "   ";
                    break;
                case "MAGI":
                    strBaseUnit = "A  ";
                    break;
                case "MAGX":
                    strBaseUnit = "A  ";
                    break;
                case "MAGP":
                    strBaseUnit = "A  ";
                    break;
                // VOC's "V" has no padding, while VOCX and VOCP use "V  ". After the CSV strips
                // spaces, all three read "V".
                case "VOC":
                    strBaseUnit = "V";
                    break;
                case "VOCX":
                    strBaseUnit = "V  ";
                    break;
                case "VOCP":
                    strBaseUnit = "V  ";
                    break;
                case "LVOC":
                    strBaseUnit = "V  ";
                    break;
                case "IR":
                    strBaseUnit = "Ohm";
                    break;
                case "HPDC":
                    strBaseUnit = "A  ";
                    break;
                case "HPAC":
                    strBaseUnit = "A  ";
                    break;
                case "LSB":
                    strBaseUnit = "H  ";
                    break;
                case "LPB":
                    strBaseUnit = "H  ";
                    break;
                case "WATT":
                    strBaseUnit = "W  ";
                    break;
                case "WATX":
                    strBaseUnit = "W  ";
                    break;
                case "WATP":
                    strBaseUnit = "W  ";
                    break;
                case "SURG":
                    strBaseUnit = "Vsec";
                    break;
                case "STRW":
                    strBaseUnit = "W  ";
                    break;
                case "STRX":
                    strBaseUnit = "W  ";
                    break;
                case "STRP":
                    strBaseUnit = "W  ";
                    break;
                case "C2": //capacitance2
                    strBaseUnit = "   ";
                    break;
                case "GBAL": //gain
                    strBaseUnit = "dB ";
                    break;
                case "LBAL":
                    strBaseUnit = "dB ";
                    break;
                case "ILOS": // insert loss
                    strBaseUnit = "dB ";
                    break;
                case "RESP":
                    strBaseUnit = "dB";
                    break;
                case "RLOS":
                    strBaseUnit = "dB";
                    break;
                case "Z": //impedance
                    strBaseUnit = "Ohm";
                    break;
                case "ZB": //impedance
                    strBaseUnit = "Ohm";
                    break;
                case "OUT":
                    strBaseUnit = " ";
                    break;
                case "ANGL":
                case "PHAS":
                case "CTP":
                    strBaseUnit = "Degs";
                    break;
                case "ILK":
                    strBaseUnit = "A  ";
                    break;
                case "LSBX":
                    strBaseUnit = "H  ";
                    break;
                case "LPBX":
                    strBaseUnit = "H  ";
                    break;
                case "ZBX":
                    strBaseUnit = "Ohm";
                    break;
                case "ACRT":
                    strBaseUnit = "V  ";
                    break;
                case "DCRT":
                    strBaseUnit = "V  ";
                    break;
                case "ACVB":
                    strBaseUnit = "V  ";
                    break;
                case "DCVB":
                    strBaseUnit = "V  ";
                    break;
                case "PWRF":
                    strBaseUnit = "   ";
                    break;
                case "HPF":
                    strBaseUnit = "A  ";
                    break;
                case "IRF":
                    strBaseUnit = "Ohm";
                    break;
                case "VS":
                    strBaseUnit = "Vs ";
                    break;
                    
            }

            return strBaseUnit;
        }

        #endregion

        #region Cancel progress

        /// <summary>
        /// Cancels the progress.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void CancelProgress(object sender, EventArgs e)
        {
            // Handles the progress window's Canceled event. When the worker accepts cancellation,
            // CancelAsync sets its CancellationPending flag and the progress window is closed.
            if (backgroundWorker1.WorkerSupportsCancellation)
            {
                backgroundWorker1.CancelAsync();
                _progress.Close();
            }

            // The list is scrolled to its last row whether or not cancellation was possible.
            AutoScrollDown();
        }

        #endregion

        #endregion

        #region Event

        #region Text Change - txtDetails_TextChanged

        /// <summary>
        /// Handles the TextChanged event of the txtDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void txtDetails_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Load - FrmRunProgram_Load

        /// <summary>
        /// Handles the Load event of the FrmRunProgram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FrmRunProgram_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region ReRunTest

        /// <summary>
        /// Handles the Click event of the btnReRunTest control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnReRunTest_Click(object sender, EventArgs e)
        {
            // A re-run skips the CSV and TSV header lines and starts a fresh _lsViewItem, so
            // RunWorkerCompleted adds only the new rows. Rows already in lstDetails and text saved
            // from earlier runs are kept, and the new rows follow them.
            _bReRun = false;
            _lsViewItem.Clear();
            Execute();
        }

        #endregion

        #region Click - btnPrint_Click

        /// <summary>
        /// Handles the Click event of the btnPrint control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnPrint_Click(object sender, EventArgs e)
        {
            // The menu opens with its top left at the button's bottom left corner.
            contextMenuStrip1.Show(btnPrint, new Point(0, btnPrint.Height));
        }

        #endregion

        #region Printing - Result Method

        #region Init. Print Values - InitPrintValues

        /// <summary>
        /// Initializes the print values.
        /// </summary>
        private void InitPrintValues()
        {
            // Resets the position and progress of the result-only printout. Each print then starts
            // at y 55 on a fresh first page, prints the date and part number again and begins from
            // the first list row.
            _iBodyHeight = 55;
            _iCounter = 0;
            _bContinue = true;
            _bCheckIfFit = true;
            _bInitDateAndPartNum = true;
        }

        #endregion

        #region Printing - Printing

        /// <summary>
        /// Printing this instance.
        /// </summary>
        private void Printing()
        {
            // StandardPrintController prints without the status dialog of the default controller.
            // The print goes to the printer chosen in the dialog, and nothing is printed when the
            // dialog is cancelled.
            PrintController printController = new StandardPrintController();
            _pDocument.PrintController = printController;
            _pDialog.Document = _pDocument;
            if (_pDialog.ShowDialog() == DialogResult.OK)
            {
                _pDocument.Print();
            }
        }

        #endregion

        #region Sub conceiving the Page - Document_PrintPage

        /// <summary>
        /// Mono's libgdiplus puts text on a printer page in points whatever the page unit, so the
        /// page is drawn in points scaled to hundredths of an inch, where text and lines meet as
        /// they do in the preview. Its pages share one Graphics, hence the reset.
        /// </summary>
        internal static void DrawInHundredthsOnMonoPrinter(PrintPageEventArgs e, PrintDocument document)
        {
            if (Type.GetType("Mono.Runtime") != null && !document.PrintController.IsPreview)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                e.Graphics.ResetTransform();
                // Scaling by 0.72 turns hundredths of an inch into points, because an inch is both
                // 72 points and 100 hundredths. The frame's right edge at 800 lands at 576 points,
                // eight inches in, just as it does in hundredths.
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
        }

        /// <summary>
        /// Mono's DrawToBitmap paints the control alone; the fixture node boxes and the other
        /// controls on the schematic canvas are painted into the bitmap here, back to front.
        /// </summary>
        internal static void DrawChildrenToBitmap(Control parent, Bitmap bitmap, Point at)
        {
            // Controls are walked from the last index to the first because index 0 is the top of
            // the z-order. Lower controls are therefore painted first and the ones above cover
            // them, and each child's own children are drawn right after it.
            for (var i = parent.Controls.Count - 1; i >= 0; i--)
            {
                var child = parent.Controls[i];
                // Positions add up through the nesting: a child at (10, 20) inside a parent drawn
                // at (5, 5) goes to (15, 25) in the bitmap.
                var location = new Point(at.X + child.Left, at.Y + child.Top);
                child.DrawToBitmap(bitmap, new Rectangle(location, child.Size));
                DrawChildrenToBitmap(child, bitmap, location);
            }
        }

        /// <summary>
        /// Documents the print page.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The Mono adjustment has to come before any drawing, because it sets the unit and
            // transform that InitializePrinting draws in.
            DrawInHundredthsOnMonoPrinter(e, _pDocument);
            InitializePrinting(e);

            // _bContinue turns false only when InitializePrinting reaches the last list entry.
            // Until then the next page starts again at y 55 and another page is requested.
            if ((_iBodyHeight > 900 || _iBodyHeight < 900) && _bContinue)
            {
                _iBodyHeight = 55;
                e.HasMorePages = false;
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        #endregion

        #region Initialization of the print - InitializePrinting

        /// <summary>
        /// Initializes the printing.
        /// </summary>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void InitializePrinting(PrintPageEventArgs e)
        {
            // Draws one page of the result-only printout in hundredths of an inch, the printer
            // page's default unit. It draws a frame from (50, 50) to (800, 1050), the date and
            // part number on the first page, and then list rows from _iCounter onward while they
            // fit above y 1050. _iBodyHeight and _iCounter carry over from page to page.
            var sf = new SizeF();
            const int iX = 800;
            const int iY = 1050;
            var p = new Pen(Color.Black, 1);
            Point pointA = new Point(50, 50), pointB = new Point(50, iY);
            e.Graphics.DrawLine(p, pointA, pointB);

            var pointC = new Point(iX, 50);
            var pointD = new Point(iX, iY);
            e.Graphics.DrawLine(p, pointC, pointD);

            var pointE = new Point(50, 50);
            var pointF = new Point(iX, 50);
            e.Graphics.DrawLine(p, pointE, pointF);

            var pointG = new Point(50, iY);
            var pointH = new Point(iX, iY);
            e.Graphics.DrawLine(p, pointG, pointH);

            var pt = new Font("Arial", 10, FontStyle.Regular);

            // The date and part number are drawn only on the first page; InitPrintValues sets the
            // flag again. Each of these lines moves _iBodyHeight down by its measured height plus
            // a gap, 10 after the date and 30 after the part number.
            if (_bInitDateAndPartNum)
            {
                var strDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                e.Graphics.DrawString("DATE TIME:", pt, Brushes.Black, 60, _iBodyHeight);
                e.Graphics.DrawString(strDate, pt, Brushes.Black, 170, _iBodyHeight);
                sf = e.Graphics.MeasureString("DATE TIME:" + strDate, pt);
                _iBodyHeight += Convert.ToInt32(sf.Height) + 10;
                // The part number here comes from TestProgramService's Part, not from PartNumber.
                // When Part is null, the label is printed without a value.
                var temp = new TestProgramService(GlobalVariableService.FileOutput);
                e.Graphics.DrawString("PART NUMBER:", pt, Brushes.Black, 60, _iBodyHeight);
                if (temp.Part != null)
                {
                    e.Graphics.DrawString(temp.Part.Value, pt, Brushes.Black, 170, _iBodyHeight);
                }

                sf = e.Graphics.MeasureString("PART NUMBER:" + temp.Part?.Value, pt);
                _iBodyHeight += Convert.ToInt32(sf.Height) + 30;
                _bInitDateAndPartNum = false;
            }

            // Rows are rebuilt from lstDetails on every page by joining the first ten sub-items
            // with commas. The Time column, sub-item 10, is not printed, and a comma inside a cell
            // would be printed as an extra column.
            var list = new List<string>();
            for (var i = 0; i < lstDetails.Items.Count; i++)
            {
                list.Add(lstDetails.Items[i].SubItems[0].Text + "," + lstDetails.Items[i].SubItems[1].Text + "," +
                         lstDetails.Items[i].SubItems[2].Text + "," + lstDetails.Items[i].SubItems[3].Text + "," +
                         lstDetails.Items[i].SubItems[4].Text + "," + lstDetails.Items[i].SubItems[5].Text + "," +
                         lstDetails.Items[i].SubItems[6].Text + "," + lstDetails.Items[i].SubItems[7].Text + "," +
                         lstDetails.Items[i].SubItems[8].Text + "," + lstDetails.Items[i].SubItems[9].Text + Environment.NewLine);
            }

            while (_iBodyHeight < iY)
            {
                // _iCounter is the next row to draw. Once it is past the end of the list, the page
                // is finished.
                if (list.Count - 1 >= _iCounter)
                {
                    // The row's height is added to test whether it fits. iTemp then restores the
                    // position, so the row is drawn where it started.
                    int iTemp = _iBodyHeight;
                    sf = e.Graphics.MeasureString(list[_iCounter], pt);
                    _iBodyHeight += Convert.ToInt32(sf.Height);
                    _bCheckIfFit = true;

                    if (_iBodyHeight < iY)
                    {
                        _iBodyHeight = iTemp;
                        sf = e.Graphics.MeasureString(list[_iCounter], pt);
                        var splitResult = list[_iCounter].TrimEnd().Split(',');

                        // Columns are placed at fixed offsets from x 50. The next column starts 60
                        // further after column 0, 130 after column 1, 100 after column 2, 80 after
                        // column 3 and 60 after each later one. That gives x 50, 110, 240, 340,
                        // 420, 480, 540, 600, 660 and 720.
                        var shiftRowFill = 0;
                        for (var i = 0; i < splitResult.Length; i++)
                        {
                            e.Graphics.DrawString(splitResult[i], pt, Brushes.Black, 50 + shiftRowFill, _iBodyHeight);
                            if (i == 1)
                                shiftRowFill = shiftRowFill + 130;
                            else if (i == 2)
                                shiftRowFill = shiftRowFill + 100;
                            else if (i == 3)
                                shiftRowFill = shiftRowFill + 80;
                            else
                                shiftRowFill = shiftRowFill + 60;
                        }

                        _iBodyHeight += Convert.ToInt32(sf.Height);
                        _iCounter += 1;
                        // Drawing stops once _iCounter reaches the last list entry, the all-empty
                        // row added after OVERALL, so that row is never drawn. _bContinue then
                        // tells Document_PrintPage to end the printout.
                        if (_iCounter == list.Count - 1)
                        {
                            _bContinue = false;
                            break;
                        }
                    }
                    else
                    {
                        // A row that would reach y 1050 is left for the next page. _iBodyHeight is
                        // now at or past the limit, which ends the while loop.
                        _bCheckIfFit = false;
                    }

                    if (_iBodyHeight > iY || !_bCheckIfFit)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        #endregion

        #region Button 'Click' - Save CSV

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // With a path remembered from an earlier save and SaveCsv set, the file is rewritten
            // without asking. The whole accumulated CSV text, covering every run since the form
            // opened, replaces its content. A file held open elsewhere stops the save with an
            // error message.
            if (SaveCsv && FilePathName != "" && FilePathName != null)
            {
                if (IsFileLocked(FilePathName))
                {
                    MessageBox.Show(Properties.Resources.FileIsOpen, "Editor", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // The old file is deleted and created again with the full text.
                File.Delete(FilePathName);
                using (var sw = new StreamWriter(FilePathName))
                {
                    sw.Write(_strDataToSaveCsv);
                }

                MessageBox.Show(Properties.Resources.RunProgramSuccessfulySave,
                    Properties.Resources.CaptionSuccess, MessageBoxButtons.OK);
            }
            else
            {
                // Without a remembered path, a save dialog asks for a .csv file.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "Run program file (*.csv)|*.csv"
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // IsFileLocked opens the file with OpenOrCreate, so a new name chosen in the
                    // dialog is created as an empty file before the text is written. A locked file
                    // clears SaveCsv, so the next click asks for a path again.
                    if (IsFileLocked(saveFileDialog.FileName))
                    {
                        SaveCsv = false;
                        MessageBox.Show(Properties.Resources.FileIsOpen, "Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The chosen path and SaveCsv are remembered, so later clicks rewrite this
                        // file directly.
                        FilePathName = saveFileDialog.FileName;
                        SaveCsv = true;
                        using (var sw = new StreamWriter(saveFileDialog.FileName))
                        {
                            sw.Write(_strDataToSaveCsv);
                        }

                        MessageBox.Show(Properties.Resources.RunProgramSuccessfulySave,
                            Properties.Resources.CaptionSuccess, MessageBoxButtons.OK);
                    }
                }
            }
        }

        #endregion

        #region Button 'Click' - Save TSV
        /// <summary>
        /// Handles the Click event of the btnSaveTSV control.
        /// If the SaveTsv property is true and the FilePathNameTsv is not empty, it checks if the file is locked.
        /// If the file is locked, it shows a message box and does not save the file.
        /// Otherwise, it deletes the file, and writes the data to the file.
        /// If the SaveTsv is false or the FilePathNameTsv is empty, it shows the save file dialog.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnSaveTSV_Click(object sender, EventArgs e)
        {
            // Follows the same flow as the CSV save, using FilePathNameTsv, SaveTsv and the TSV
            // text.
            if (SaveTsv && FilePathNameTsv != "" && FilePathNameTsv != null)
            {
                if (IsFileLocked(FilePathNameTsv))
                {
                    MessageBox.Show(Resources.FileIsOpen, "Editor", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                File.Delete(FilePathNameTsv);
                using (var sw = new StreamWriter(FilePathNameTsv))
                {
                    sw.Write(_strDataToSaveTsv);
                }

                MessageBox.Show(Resources.RunProgramSuccessfulySave,
                    Resources.CaptionSuccess, MessageBoxButtons.OK);
            }
            else
            {
                // The TSV text is offered under a .txt filter.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "Run program file (*.txt)|*.txt"
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (IsFileLocked(saveFileDialog.FileName))
                    {
                        SaveTsv = false;
                        MessageBox.Show(Resources.FileIsOpen, "Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        FilePathNameTsv = saveFileDialog.FileName;
                        SaveTsv = true;
                        using (var sw = new StreamWriter(saveFileDialog.FileName))
                        {
                            sw.Write(_strDataToSaveTsv);
                        }

                        MessageBox.Show(Resources.RunProgramSuccessfulySave,
                            Resources.CaptionSuccess, MessageBoxButtons.OK);
                    }
                }
            }
        }
        #endregion

        #region Locked File - IsFileLocked

        /// <summary>
        /// Determines whether [is file locked] [the specified filename].
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <returns>
        /// The is file locked.
        /// </returns>
        private bool IsFileLocked(string filename)
        {
            // Reports whether the file can be opened with exclusive read-write access. An
            // IOException, such as a sharing violation from a program holding the file, counts as
            // locked. Other failures, such as UnauthorizedAccessException, are not caught and
            // reach the caller.
            var locked = false;

            try
            {
                // OpenOrCreate creates the file when it does not exist, so checking a new path
                // leaves an empty file there.
                var fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                fs.Close();
            }
            catch (IOException)
            {
                locked = true;
            }

            return locked;
        }

        #endregion


        #region Open CSV Results - OpenResultsCSV
        /// <summary>
        /// Opens the results CSV.
        /// </summary>
        /// <param name="ResultsFile">The results file.</param>
        /// <returns></returns>
        private StreamWriter OpenResultsCSV(string ResultsFile)
        {
            FileOptions options = FileOptions.None;
            StreamWriter WriteResultsBuffer = null;
            for (int Count = 0; Count < 50; Count++)
            {
                try
                {
                    FileStream CSVStream = new FileStream(ResultsFile, FileMode.Append, FileAccess.Write,
                        FileShare.ReadWrite, 4096, options);
                    WriteResultsBuffer = new StreamWriter(CSVStream, System.Text.Encoding.ASCII);
                    System.Threading.Thread.Sleep(100);
                }
                catch
                {
                    WriteResultsBuffer = null;

                    continue;
                }

                break;
            }

            return WriteResultsBuffer == null
                ? null
                : WriteResultsBuffer;
        }
        #endregion

        #region Close Window- btnclose_Click

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #endregion

        #region Cancel Progress

          
        /// <summary>
        /// Handles the DoWork event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. RunProgramBySerialPort only fills fields and uses
            // services, touching no control, and its rows reach lstDetails through
            // RunWorkerCompleted. An exception thrown here, such as the no-program case, arrives
            // there in e.Error.
            var worker = sender as BackgroundWorker;
            worker.ReportProgress(0);
            RunProgramBySerialPort();
            worker.ReportProgress(100);
        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the backgroundWorker1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread that started the worker, so it may touch controls. The
            // progress window is closed first, whichever way the run ended.
            _progress.Close();
            // A failed run shows the exception text and adds no rows. Text appended to the CSV and
            // TSV strings before the failure stays in them.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // _lsViewRes is replaced with this run's rows only, including the OVERALL and
                // empty rows. It holds the same ListViewItem objects as lstDetails, and
                // InitResults reads it for the program printout.
                _lsViewRes = new List<ListViewItem>();
                for (var i = 0; i < _lsViewItem.Count; i++)
                {
                    lstDetails.Items.Add(_lsViewItem[i]);
                    _lsViewRes.Add(_lsViewItem[i]);
                }

                lstDetails.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                lstDetails.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                // The form is shown once results have arrived, whether or not it was visible
                // before Execute.
                Show();
            }

            AutoScrollDown();
        }

        /// <summary>
        /// Autoes the scroll down.
        /// </summary>
        private void AutoScrollDown()
        {
            // Scrolls lstDetails to its last row. An empty list gives -1 and is left alone.
            int visibleItems = lstDetails.Items.Count - 1;
            if (visibleItems > -1)
            {
                this.lstDetails.Items[lstDetails.Items.Count - 1].EnsureVisible();
            }
        }

        #endregion

        #region After Form Shown

        /// <summary>
        /// Handles the Shown event of the FrmRunProgram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FrmRunProgram_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            // Starts a run unless one is still going; RunWorkerAsync would throw on a busy worker.
            // Each run gets a new progress window whose Canceled event is wired to CancelProgress,
            // and the window is shown before the work starts.
            if (!backgroundWorker1.IsBusy)
            {
                _progress = new FrmProgress();
                // _progress is replaced on every run, so RunWorkerCompleted and CancelProgress
                // close the window of the latest run.
                _progress.FormClosing += Progress_FormClosing;
                _progress.Canceled += CancelProgress;
                _progress.Show();
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Progresses the form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FormClosingEventArgs"/> instance containing the event data.</param>
        private void Progress_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion


        #endregion

        /// <summary>
        /// Handles the FormClosed event of the FrmRunProgram control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosedEventArgs"/> instance containing the event data.</param>
        private void FrmRunProgram_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The accumulated CSV and TSV text is discarded when the form closes.
            _strDataToSaveCsv = string.Empty;  
            _strDataToSaveTsv = string.Empty;
        }

        /// <summary>
        /// Initializes the back to normal.
        /// </summary>
        private void InitializeBackToNormal()
        {
            // Resets every field that Document_PrintPageProg and the long InitializePrinting
            // overload advance while printing. That covers page flags, section titles, per-section
            // indexes and finish flags, page counters, the test number and _i, the shared index
            // into the result lists.
            _b1stPage = true;
            _b2ndPage = true;
            // 555 is the y where tests start on the options page, just below its separator rule at
            // 550. Later pages start at 135.
            _iSecondPageLimit_Y = 555;
            _bGeneralHeader = true;
            _bAuditHeader = true;
            _bDiagnosticHeader = true;
            _iIndexGeneralTest = 0;
            _iIndexAuditTest = 0;
            _iIndexDiagnosticTest = 0;
            _iCurrentPagesGeneral = 1;
            _iCurrentPagesAudit = 1;
            _iCurrentPagesDiagnostic = 1;
            _bTestFinishGeneral = false;
            _bTestFinishAudit = false;
            _bTestFinishDiagnostic = false;
            _iPastPageGeneral = 0;
            _iPastPageAudit = 0;
            _iPastPageDiagnostic = 0;
            _bDetectLastTestGeneral = false;
            _bDetectLastTestAudit = false;
            _bDetectLastTestDiagnostic = false;
            _iTestNumber = 1;
            _i = 0;
        }

        /// <summary>
        /// Gets the page count.
        /// </summary>
        /// <param name="printDocument">The print document.</param>
        /// <returns></returns>
        public int GetPageCount(PrintDocument printDocument)
        {
            // Counts the pages of a document by printing it once through PreviewPrintController,
            // which renders the pages in memory without a printer. The lambda added here counts
            // each page. The document's own PrintPage handler also runs, so its state must be
            // reset afterwards, as Print does.
            var count = 0;
            printDocument.PrintController = new PreviewPrintController();
            printDocument.PrintPage += (sender, e) => { count++; };
            printDocument.Print();
            return count;
        }

        /// <summary>
        /// Initializes the results.
        /// </summary>
        private void InitResults()
        {
            // Rebuilds three lists from the last run's rows: the result with its unit from columns
            // 2 and 3, pass/fail from column 4 and the status code from column 6. The printout
            // reads them with _i in the order General, Audit, Diagnostic. The OVERALL and empty
            // rows come after all test rows.
            _lsResults.Clear();
            _lsPassFail.Clear();
            _lsStatus.Clear();
            for (var i = 0; i < _lsViewRes.Count; i++)
            {
                _lsResults.Add(_lsViewRes[i].SubItems[2].Text + " " + _lsViewRes[i].SubItems[3].Text);
                _lsPassFail.Add(_lsViewRes[i].SubItems[4].Text);
                _lsStatus.Add(_lsViewRes[i].SubItems[6].Text);
            }
        }

        /// <summary>
        /// Prints this instance.
        /// </summary>
        private void Print()
        {
            // The order matters. Results are loaded, page state is reset, the page count comes
            // from a full trial print, and the state is reset again because the trial print
            // advanced it. Only then does the real print start.
            InitResults();
            InitializeBackToNormal();
            // _iMaxPage is the total shown as "of N" in every page header.
            _iMaxPage = GetPageCount(_pDocumentProg);
            InitializeBackToNormal();

            // The trial print left a PreviewPrintController on the document, so it is replaced
            // before printing to paper.
            PrintController printController = new StandardPrintController();
            _pDocumentProg.PrintController = printController;
            _pDialogProg.Document = _pDocumentProg;
            if (_pDialogProg.ShowDialog() == DialogResult.OK)
            {
                _pDocumentProg.Print();
            }
        }

        /// <summary>
        /// Documents the print page prog.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void Document_PrintPageProg(object sender, PrintPageEventArgs e)
        {
            DrawInHundredthsOnMonoPrinter(e, _pDocumentProg);
            // The first page holds the header box and the schematic; InitializePrinting picks that
            // content because all three page counters are 1. More pages always follow it.
            if (_b1stPage)
            {
                InitializePrinting(e, _iCurrentPagesGeneral.ToString(), _iCurrentPagesAudit.ToString(),
                    _iCurrentPagesDiagnostic.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral,
                    ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic);
                e.HasMorePages = true;
                _b1stPage = false;
                _iCurrentPagesGeneral++;
                _iCurrentPagesAudit++;
                _iCurrentPagesDiagnostic++;
            }
            else if (_b2ndPage)
            {
                // The second page holds the options and as many tests as fit below y 555.
                // HasMorePages keeps whatever the section loops left. From then on, tests start at
                // y 135 on each page.
                InitializePrinting(e, _iCurrentPagesGeneral.ToString(), _iCurrentPagesAudit.ToString(),
                    _iCurrentPagesDiagnostic.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral,
                    ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic);
                _b2ndPage = false;
                _iCurrentPagesGeneral++;
                _iCurrentPagesAudit++;
                _iCurrentPagesDiagnostic++;
                _iSecondPageLimit_Y = 135;
            }
            else
            {
                // On later pages, when all three sections have already ended, nothing more is
                // drawn and printing stops.
                if (_bDetectLastTestGeneral && _bDetectLastTestAudit && _bDetectLastTestDiagnostic)
                {
                    e.HasMorePages = false;
                }
                else
                {
                    // Otherwise the next part of the tests is drawn. While any section remains
                    // unfinished, the page counters advance and the position goes back to 135 for
                    // the following page.
                    InitializePrinting(e, _iCurrentPagesGeneral.ToString(), _iCurrentPagesAudit.ToString(),
                        _iCurrentPagesDiagnostic.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral,
                        ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic);
                    if ((_iSecondPageLimit_Y > 900 || _iSecondPageLimit_Y < 900) &&
                        ((_bDetectLastTestGeneral && _bDetectLastTestAudit) == false ||
                        _bDetectLastTestDiagnostic == false))
                    {
                        _iSecondPageLimit_Y = 135;
                        _iCurrentPagesGeneral++;
                        _iCurrentPagesAudit++;
                        _iCurrentPagesDiagnostic++;
                        e.HasMorePages = false;
                        e.HasMorePages = true;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the printing.
        /// </summary>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        /// <param name="CurrentPageGeneral">The current page general.</param>
        /// <param name="CurrentPageAudit">The current page audit.</param>
        /// <param name="CurrentPageDiagnostic">The current page diagnostic.</param>
        /// <param name="MaxPage">The maximum page.</param>
        /// <param name="EndTestGeneral">if set to <c>true</c> [end test general].</param>
        /// <param name="EndTestAudit">if set to <c>true</c> [end test audit].</param>
        /// <param name="EndTestDiagnostic">if set to <c>true</c> [end test diagnostic].</param>
        private void InitializePrinting(PrintPageEventArgs e, string CurrentPageGeneral, string CurrentPageAudit,
            string CurrentPageDiagnostic, string MaxPage, ref bool EndTestGeneral, ref bool EndTestAudit,
            ref bool EndTestDiagnostic)
        {
            // Draws one page of the program-and-results printout: the header box on every page,
            // the schematic on page 1, the options and first tests on page 2, and continuing tests
            // after that. The page counters, which Document_PrintPageProg keeps equal, choose the
            // content. Progress across pages lives in fields and in the End flags passed by ref.
            var lsTestGeneral = GlobalVariableService.TestTakenListGeneral;
            var lsTestAudit = GlobalVariableService.TestTakenListAudit;
            var lsTestDiagnostic = GlobalVariableService.TestTakenListDiagnostic;

            // A null list is treated as an empty one.
            if (lsTestGeneral == null)
                lsTestGeneral = new List<Model.TestProgram.TestTakenGeneral>();

            if (lsTestAudit == null)
                lsTestAudit = new List<Model.TestProgram.TestTakenAudit>();

            if (lsTestDiagnostic == null)
                lsTestDiagnostic = new List<Model.TestProgram.TestTakenDiagnostic>();

            // An empty section counts as ended from the start, so Document_PrintPageProg does not
            // wait for it.
            if (lsTestGeneral.Count == 0)
            {
                EndTestGeneral = true;
            }

            if (lsTestAudit.Count == 0)
            {
                EndTestAudit = true;
            }

            if (lsTestDiagnostic.Count == 0)
            {
                EndTestDiagnostic = true;
            }

            // The frame spans (50, 50) to (800, 1050). Horizontal rules at 75, 110 and 130 and a
            // divider at x 425 form the header box, with part number and fixture ID on the left
            // and date, page and file name on the right.
            var sf = new SizeF();
            const int iX = 800;
            const int iY = 1050;
            var p = new Pen(Color.Black, 1);
            Point pointA = new Point(50, 50), pointB = new Point(50, iY);
            e.Graphics.DrawLine(p, pointA, pointB);

            var pointC = new Point(iX, 50);
            var pointD = new Point(iX, iY);
            e.Graphics.DrawLine(p, pointC, pointD);

            var pointE = new Point(50, 50);
            var pointF = new Point(iX, 50);
            e.Graphics.DrawLine(p, pointE, pointF);

            var pointG = new Point(50, iY);
            var pointH = new Point(iX, iY);
            e.Graphics.DrawLine(p, pointG, pointH);

            var pointI = new Point(50, 75);
            var pointJ = new Point(iX, 75);
            e.Graphics.DrawLine(p, pointI, pointJ);

            // The part number and file name come from TestProgramService's Part; a null Part
            // leaves both values blank.
            var temp = new TestProgramService(GlobalVariableService.FileOutput);

            var pt = new Font("Arial", 10, FontStyle.Regular);
            
            e.Graphics.DrawString("Part Number:", pt, Brushes.Black, 60, 75);
            if (temp.Part != null)
            {
                e.Graphics.DrawString(temp.Part.Value, pt, Brushes.Black, 150, 75);
            }

            e.Graphics.DrawString("Fixture ID", pt, Brushes.Black, 60, 90);
            e.Graphics.DrawString(GlobalVariableService.ProgramOption.FixtureId, pt, Brushes.Black, 150, 90);

            var pointK = new Point(50, 110);
            var pointL = new Point(iX, 110);
            e.Graphics.DrawLine(p, pointK, pointL);
            e.Graphics.DrawString("Version output",pt,Brushes.Black,60,110);

            var pointM = new Point(50, 130);
            var pointN = new Point(iX, 130);
            e.Graphics.DrawLine(p,pointM,pointN);

            
            int X = 425;
            var pointO = new Point(X, 75);
            var pointP = new Point(X, 130);
            
            e.Graphics.DrawLine(p,pointO,pointP);

            // The date is read when each page is drawn, so pages drawn in different seconds can
            // show different times.
            var strDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            e.Graphics.DrawString("Date:", pt, Brushes.Black, X+10, 75);
            e.Graphics.DrawString(strDate, pt, Brushes.Black, X+80, 75);

            var toPage = _pDocumentProg.PrinterSettings.ToPage.ToString();
            e.Graphics.DrawString("Page:", pt, Brushes.Black, X+10, 90);
            // The page number comes from the General counter. All three counters advance together,
            // so any of them would give the same number.
            e.Graphics.DrawString(CurrentPageGeneral + " of " + MaxPage, pt, Brushes.Black, X+80, 90);

            // The file name shown is the part number plus ".atp".
            e.Graphics.DrawString("Filename:",pt,Brushes.Black,X+10,110);
            if (temp.Part != null)
            {
                e.Graphics.DrawString(temp.Part.Value + ".atp",pt,Brushes.Black,X+80,110);
            }


            // All three counters at 1 mark the first page and all at 2 the second. Any other value
            // means the page only continues the tests.
            if ((Convert.ToInt32(CurrentPageGeneral) == 1) && (Convert.ToInt32(CurrentPageAudit) == 1) &&
                (Convert.ToInt32(CurrentPageDiagnostic) == 1))
            {
                var fontschem = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Schematic", fontschem, Brushes.Black, 60, 135);

                // A new MasterCanvas is rendered to a bitmap of its own size and then scaled into
                // a 740 by 875 box at (55, 170). The box's right and bottom edges at 795 and 1045
                // stay inside the frame.
                MasterCanvas masterCanvas = new MasterCanvas();
                Bitmap b = new Bitmap(masterCanvas.Width, masterCanvas.Height);
                masterCanvas.DrawToBitmap(b, masterCanvas.ClientRectangle);
                // Under Mono, DrawToBitmap paints the canvas alone, so DrawChildrenToBitmap adds
                // its child controls.
                if (Type.GetType("Mono.Runtime") != null)
                    DrawChildrenToBitmap(masterCanvas, b, Point.Empty);
                e.Graphics.DrawImage(b, 55, 170, 740, 875);
            }
            else if ((Convert.ToInt32(CurrentPageGeneral) == 2) && (Convert.ToInt32(CurrentPageAudit) == 2) &&
                     (Convert.ToInt32(CurrentPageDiagnostic) == 2))
            {
                // Page 2 lists the program options in two columns, labels at x 60 and values at x
                // 425, one row every 15 from y 170. "Results Printing" is always printed as Off.
                var fonttest = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Options", fonttest, Brushes.Black, 60, 135);
                var fontoption = new Font("Arial", 10, FontStyle.Regular);
                e.Graphics.DrawString("Results Printing:", fontoption, Brushes.Black, 60, 170);
                e.Graphics.DrawString("Off", fontoption, Brushes.Black, X, 170);

                // Boolean options are printed through Options as On or Off.
                var optionshow = GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering;
                e.Graphics.DrawString("Operator Numbering:", fontoption, Brushes.Black, 60, 185);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 185);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering;
                e.Graphics.DrawString("Batch Numbering:", fontoption, Brushes.Black, 60, 200);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 200);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering;
                e.Graphics.DrawString("Serial Numbering:", fontoption, Brushes.Black, 60, 215);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 215);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer;
                e.Graphics.DrawString("Send Results To Server:", fontoption, Brushes.Black, 60, 230);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 230);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer;
                e.Graphics.DrawString("Send Retry Results To Server:", fontoption, Brushes.Black, 60, 245);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 245);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.StopOnFail;
                e.Graphics.DrawString("Stop On Fail:", fontoption, Brushes.Black, 60, 260);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 260);

                optionshow = GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports;
                e.Graphics.DrawString("Date And Time On Reports:", fontoption, Brushes.Black, 60, 275);
                e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 275);

                // Aql sets numberofpartvalue and percentpartvalue to "Off" when AQL is disabled or
                // a value is missing. Otherwise they stay empty, and the number or percentage
                // itself is printed.
                optionshow = GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable;
                var numberofpart = GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts;
                var percentpart = GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts;
                string numberofpartvalue = string.Empty;
                string percentpartvalue = string.Empty;

                Aql(optionshow, ref numberofpart, ref percentpart, ref numberofpartvalue, ref percentpartvalue);
                e.Graphics.DrawString("AQL Number Of Parts:", fontoption, Brushes.Black, 60, 290);
                if (numberofpartvalue != "Off")
                {
                    var partvalue = numberofpart.ToString();
                    e.Graphics.DrawString(partvalue, fontoption, Brushes.Black, X, 290);
                }
                else
                {
                    e.Graphics.DrawString(numberofpartvalue, fontoption, Brushes.Black, X, 290);
                }

                e.Graphics.DrawString("AQL Percentage Of Parts:", fontoption, Brushes.Black, 60, 305);
                if (percentpartvalue != "Off")
                {
                    var percvalue = percentpart.ToString();
                    e.Graphics.DrawString(percvalue, fontoption, Brushes.Black, X, 305);
                }
                else
                {
                    e.Graphics.DrawString(percentpartvalue, fontoption, Brushes.Black, X, 305);
                }

                // The audit interval and the external source type are printed with their default
                // text.
                string programrunvalue = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString();
                e.Graphics.DrawString("Program Runs Between Audit:", fontoption, Brushes.Black, 60, 320);
                e.Graphics.DrawString(programrunvalue, fontoption, Brushes.Black, X, 320);
                
                string sourceis = GlobalVariableService.ExternalSource.SourceType;
                e.Graphics.DrawString("External Source:", fontoption, Brushes.Black, 60, 335);
                e.Graphics.DrawString(sourceis, fontoption, Brushes.Black, X, 335);

                // With custom text enabled, its lines are listed at x 175, starting at y 390 and
                // 15 apart. None are listed when it is off.
                optionshow = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT;
                var gettextvalue = GlobalVariableService.ProgramOption.CustomTextOption.Values;
                e.Graphics.DrawString("Display Text On AT:", fontoption, Brushes.Black, 60, 350);
                if (optionshow == true)
                {
                    e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 350);
                    var displayrunit = 15;
                    for (var i = 0; i < gettextvalue.Length; i++)
                    {
                        e.Graphics.DrawString(gettextvalue[i], fontoption, Brushes.Black, 175, (375 + displayrunit));
                        displayrunit = displayrunit + 15;
                    }
                }
                else
                {
                    e.Graphics.DrawString(Options(optionshow), fontoption, Brushes.Black, X, 350);
                }

                // The rule at y 550 closes the options. Tests start at y 555, the starting value
                // of _iSecondPageLimit_Y.
                var pointU = new Point(50, 550);
                var pointV = new Point(iX, 550);
                e.Graphics.DrawLine(p, pointU, pointV);

                // On page 2 the sections are drawn in the order General, Audit, Diagnostic, each
                // starting only after the one before it has finished. Each loop sets HasMorePages
                // after every test.
                if (!_bTestFinishGeneral)
                {
                    if (lsTestGeneral.Count > 0)
                    {
                        bool breload = false;

                        // Tests are drawn until the position reaches y 1050 or a test does not
                        // fit, which sets breload.
                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestGeneral.Count - 1 >= _iIndexGeneralTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                // Each test block is its number and a tab, the test's UIOutput
                                // text, then Result, P/F and Stat lines taken from the result
                                // lists at index _i. For example, the Result line reads "Result"
                                // followed by tabs and "4.70000 mOhm".
                                string Output = _iTestNumber + "." + "\t" + lsTestGeneral[_iIndexGeneralTest].UIOutput +
                                                "\t" + "Result" + "\t\t" + _lsResults[_i] +
                                                "\r\n" + "\t" + "P/F" + "\t\t" +
                                                _lsPassFail[_i] + "\r\n" + "\t" + "Stat" + "\t\t" + _lsStatus[_i];
                                // The first line of the block is drawn in bold as the test name.
                                // RestOfOutput removes that line to leave the rest.
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                string restOfOutput = RestOfOutput(TestName, Output);

                                // The fit check moves _iSecondPageLimit_Y to where the test would
                                // end. temp2 keeps the start so it can be restored when the test
                                // is drawn.
                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                // A test that would end at or past y 1050 is kept for the next
                                // page. The position stays at the projected end, which also stops
                                // the loop.
                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    // The section title takes 30 units above its first test, the
                                    // same 30 that the fit check adds while a title is pending.
                                    if (_bGeneralHeader)
                                    {
                                        var fonttest2 = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", fonttest2, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bGeneralHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    // The position moves past both parts, a dashed rule is drawn
                                    // 10 below, and 20 more leaves room before the next test. A
                                    // name of height 16 and a body of 48 starting at 555 put the
                                    // rule at 629 and the next test at 639.
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    float[] dashValues = { 4, 4 };
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    // _i is shared by the three sections, so results must arrive
                                    // in the order General, Audit, Diagnostic, the same pairing
                                    // RunProgramBySerialPort used.
                                    _i += 1;
                                    // After the section's last test, the section is marked
                                    // finished and its End flag is set for Document_PrintPageProg.
                                    if (_iIndexGeneralTest == lsTestGeneral.Count - 1)
                                    {
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;
                                        break;
                                    }

                                    _iIndexGeneralTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                // An index already past the end also finishes the section.
                                _bTestFinishGeneral = true;
                                EndTestGeneral = true;
                                break;
                            }

                            // More pages are needed when the position has passed the page bottom
                            // or a test was held back.
                            if (_iSecondPageLimit_Y > iY | breload)
                            {
                                e.HasMorePages = true;
                            }
                            else
                            {
                                e.HasMorePages = false;
                            }
                        }
                    }
                }

                // Audit tests follow once General is finished or has no tests.
                if ((_bTestFinishGeneral && !_bTestFinishAudit) || (lsTestGeneral.Count == 0 && !_bTestFinishAudit))
                {
                    if (lsTestAudit.Count > 0)
                    {
                        var breload = false;

                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestAudit.Count - 1 >= _iIndexAuditTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                string Output = _iTestNumber + "." + "\t" + lsTestAudit[_iIndexAuditTest].UIOutput + "\t" +
                                                "Result" + "\t\t" + _lsResults[_i] + "\r\n" + "\t" +
                                                "P/F" + "\t\t" + _lsPassFail[_i] + "\r\n" + "\t" + "Stat" + "\t\t" +
                                                _lsStatus[_i];
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                var restOfOutput = RestOfOutput(TestName, Output);

                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    if (_bAuditHeader)
                                    {
                                        var fonttest2 = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", fonttest2, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bAuditHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    var dashValues = new float[] { 4, 4 };
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    _i += 1;
                                    if (_iIndexAuditTest == lsTestAudit.Count - 1)
                                    {
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;
                                        break;
                                    }

                                    _iIndexAuditTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                _bTestFinishAudit = true;
                                EndTestAudit = true;
                                break;
                            }

                            if (_iSecondPageLimit_Y > iY | breload)
                            {
                                e.HasMorePages = true;
                            }
                            else
                            {
                                e.HasMorePages = false;
                            }
                        }
                    }
                }


                // Diagnostic tests follow once General and Audit are finished, or when either of
                // those lists is empty.
                if ((_bTestFinishGeneral && _bTestFinishAudit && !_bTestFinishDiagnostic) || ((lsTestGeneral.Count == 0 ||
                                                                                               lsTestAudit.Count == 0) &&
                                                                                              (!_bTestFinishDiagnostic)))
                {
                    if (lsTestDiagnostic.Count > 0)
                    {
                        var breload = false;

                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestDiagnostic.Count - 1 >= _iIndexDiagnosticTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                string Output = _iTestNumber + "." + "\t" + lsTestDiagnostic[_iIndexDiagnosticTest].UIOutput +
                                                "\t" + "Result" + "\t\t" + _lsResults[_i] + "\r\n" + "\t" +
                                                "P/F" + "\t\t" + _lsPassFail[_i] + "\r\n" + "\t" + "Stat" + "\t\t" +
                                                _lsStatus[_i];
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                var restOfOutput = RestOfOutput(TestName, Output);

                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    if (_bDiagnosticHeader)
                                    {
                                        var fonttest2 = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", fonttest2, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bDiagnosticHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    var dashValues = new float[] { 4, 4 };
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    _i += 1;
                                    if (_iIndexDiagnosticTest == lsTestDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;
                                        break;
                                    }

                                    _iIndexDiagnosticTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;
                                break;
                            }

                            if (_iSecondPageLimit_Y > iY | breload)
                            {
                                e.HasMorePages = true;
                            }
                            else
                            {
                                e.HasMorePages = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // On pages after the second, the same three section loops continue from the saved
                // indexes, starting at y 135. They do not set HasMorePages; Document_PrintPageProg
                // decides it.
                if (!_bTestFinishGeneral)
                {
                    if (lsTestGeneral.Count > 0)
                    {
                        var breload = false;

                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestGeneral.Count - 1 >= _iIndexGeneralTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                string Output = _iTestNumber + "." + "\t" + lsTestGeneral[_iIndexGeneralTest].UIOutput +
                                                "\t" + "Result" + "\t\t" + _lsResults[_i] + "\r\n" +
                                                "\t" + "P/F" + "\t\t" + _lsPassFail[_i] +
                                                "\r\n" + "\t" + "Stat" + "\t\t" + _lsStatus[_i];
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                var restOfOutput = RestOfOutput(TestName, Output);

                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    if (_bGeneralHeader)
                                    {
                                        var fonttest = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", fonttest, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _iPastPageGeneral = Convert.ToInt32(CurrentPageGeneral);
                                        _bGeneralHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    var dashValues = new float[] { 4, 4 };
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    _i += 1;
                                    if (_iIndexGeneralTest == lsTestGeneral.Count - 1)
                                    {
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;
                                        break;
                                    }

                                    _iIndexGeneralTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                _bTestFinishGeneral = true;
                                EndTestGeneral = true;
                                break;
                            }
                        }
                    }
                }

                if ((_bTestFinishGeneral && !_bTestFinishAudit) || (lsTestGeneral.Count == 0 && !_bTestFinishAudit))
                {
                    if (lsTestAudit.Count > 0)
                    {
                        var breload = false;

                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestAudit.Count - 1 >= _iIndexAuditTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                string Output = _iTestNumber + "." + "\t" + lsTestAudit[_iIndexAuditTest].UIOutput + "\t" +
                                                "Result" + "\t\t" + _lsResults[_i] + "\r\n" + "\t" +
                                                "P/F" + "\t\t" + _lsPassFail[_i] + "\r\n" + "\t" + "Stat" + "\t\t" +
                                                _lsStatus[_i];
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                var restOfOutput = RestOfOutput(TestName, Output);

                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    if (_bAuditHeader)
                                    {
                                        var fonttest = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", fonttest, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _iPastPageAudit = Convert.ToInt32(CurrentPageAudit);
                                        _bAuditHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    var dashValues = new float[] { 4, 4 };
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    _i += 1;
                                    if (_iIndexAuditTest == lsTestAudit.Count - 1)
                                    {
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;
                                        break;
                                    }

                                    _iIndexAuditTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                _bTestFinishAudit = true;
                                EndTestAudit = true;
                                break;
                            }
                        }
                    }
                }

                if ((_bTestFinishGeneral && _bTestFinishAudit && !_bTestFinishDiagnostic) || ((lsTestGeneral.Count == 0 ||
                                                                                    lsTestAudit.Count == 0) && (!_bTestFinishDiagnostic)))
                {
                    if (lsTestDiagnostic.Count > 0)
                    {
                        var breload = false;

                        while (_iSecondPageLimit_Y < iY && !breload)
                        {
                            if (lsTestDiagnostic.Count - 1 >= _iIndexDiagnosticTest)
                            {
                                int temp2 = _iSecondPageLimit_Y;
                                string Output = _iTestNumber + "." + "\t" + lsTestDiagnostic[_iIndexDiagnosticTest].UIOutput +
                                                "\t" + "Result" + "\t\t" + _lsResults[_i] + "\r\n" + "\t" +
                                                "P/F" + "\t\t" + _lsPassFail[_i] + "\r\n" + "\t" + "Stat" + "\t\t" +
                                                _lsStatus[_i];
                                var TestName = GetTestName(Output) + Environment.NewLine;
                                var restOfOutput = RestOfOutput(TestName, Output);

                                var height = CheckTestFitOnPage(TestName, restOfOutput, e);
                                breload = false;

                                if (height < iY)
                                {
                                    _iSecondPageLimit_Y = temp2;
                                    if (_bDiagnosticHeader)
                                    {
                                        var fonttest = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", fonttest, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _iPastPageDiagnostic = Convert.ToInt32(CurrentPageDiagnostic);
                                        _bDiagnosticHeader = false;
                                    }

                                    var ft = new Font("Arial", 10, FontStyle.Bold);
                                    sf = e.Graphics.MeasureString(TestName, ft);
                                    e.Graphics.DrawString(TestName, ft, Brushes.Black, 60, _iSecondPageLimit_Y);

                                    var iFirst = sf.Height;
                                    var fn = new Font("Arial", 10, FontStyle.Regular);
                                    sf = e.Graphics.MeasureString(restOfOutput, fn);
                                    e.Graphics.DrawString(restOfOutput, fn, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + iFirst);

                                    var dashValues = new float[] { 4, 4 };
                                    _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
                                    p.DashPattern = dashValues;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber += 1;
                                    _i += 1;
                                    if (_iIndexDiagnosticTest == lsTestDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;
                                        break;
                                    }

                                    _iIndexDiagnosticTest += 1;
                                }
                                else
                                {
                                    breload = true;
                                }
                            }
                            else
                            {
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Options the specified value.
        /// </summary>
        /// <param name="Value">if set to <c>true</c> [value].</param>
        /// <returns></returns>
        private string Options(bool Value)
        {
            // Turns a flag into the "On" or "Off" text shown on the options page.
            if (Value == true)
            {
                return "On";
            }
            else
            {
                return "Off";
            }
        }

        /// <summary>
        /// Gets the name of the test.
        /// </summary>
        /// <param name="Output">The output.</param>
        /// <returns></returns>
        internal static string GetTestName(string Output)
        {
            // Returns the text before the first \r or \n. It returns the whole text when there is
            // no line break, and an empty string for empty text.
            var Analyse = Output;
            var TestName = Analyse.Split(new[] {'\r', '\n'}).FirstOrDefault();
            return TestName;
        }
        
        /// <summary>
        /// Checks the test fit on page.
        /// </summary>
        /// <param name="TestName">Name of the test.</param>
        /// <param name="Output">The output.</param>
        /// <returns></returns>
        private int CheckTestFitOnPage(string TestName, string Output, PrintPageEventArgs e)
        {
            // Returns the projected end and also stores it in _iSecondPageLimit_Y, which the
            // callers rely on: they restore the start from temp2 when the test fits and otherwise
            // leave the position past the page bottom. A title counts as pending while any of the
            // three section titles is still undrawn.
            return _iSecondPageLimit_Y = CheckTestFitOnPage(TestName, Output, e, _iSecondPageLimit_Y,
                (_bGeneralHeader || _bAuditHeader) || _bDiagnosticHeader);
        }

        /// <summary>
        /// The same for any printout: _iSecondPageLimit_Y is the position before the test,
        /// headerPending whether a section header is still to come.
        /// </summary>
        internal static int CheckTestFitOnPage(string TestName, string Output, PrintPageEventArgs e, int _iSecondPageLimit_Y, bool headerPending)
        {
            // Projects where a test would end without drawing it. It adds the bold name's height,
            // the regular body's height, 20 for the rule and gap, and 30 when a section title is
            // pending. From 555, with heights 16 and 48 and a title pending, that gives 669.
            var TestN = TestName;
            var Out = Output;

            var ft = new Font("Arial", 10, FontStyle.Bold);
            var sf = e.Graphics.MeasureString(TestN, ft);

            var iFirst = sf.Height;
            var fn = new Font("Arial", 10, FontStyle.Regular);
            sf = e.Graphics.MeasureString(Out, fn);

            _iSecondPageLimit_Y += Convert.ToInt32(iFirst + sf.Height);
            var dashValues = new float[] { 4, 4 };
            var p = new Pen(Color.Black, 1);
            p.DashPattern = dashValues;
            _iSecondPageLimit_Y += 20;

            if (headerPending)
            {
                _iSecondPageLimit_Y += 30;
            }

            return _iSecondPageLimit_Y;
        }

        /// <summary>
        /// Rests the of output.
        /// </summary>
        /// <param name="TestName">Name of the test.</param>
        /// <param name="Output">The output.</param>
        /// <returns></returns>
        internal static string RestOfOutput(string TestName, string Output)
        {
            // Removes every occurrence of TestName from Output, not only the first. TestName
            // always ends with a line break, so it is never the empty string that Replace rejects.
            var Analyse = Output;
            var TN = TestName;
            var RestOfOutput = Analyse.Replace(TN, "");
            return RestOfOutput;
        }
        
        /// <summary>
        /// Aqls the specified number.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <param name="aqlNumber">The aql number.</param>
        /// <param name="aqlPercent">The aql percent.</param>
        /// <param name="AqlNumberValue">The aql number value.</param>
        /// <param name="AqlPercentValue">The aql percent value.</param>
        private void Aql(bool Value, ref int? AqlNumber, ref double? AqlPercent, ref string AqlNumberValue,
            ref string AqlPercentValue)
        {
            // Only the two Value strings change. Each becomes "Off" when AQL is disabled or its
            // number is null, and otherwise stays as passed in. The number and percentage are
            // written back unchanged.
            var aqlNumberOld = AqlNumber;
            var aqlPercentOld = AqlPercent;

            if (Value == true)
            {
                if (aqlNumberOld != null)
                {
                    AqlNumber = aqlNumberOld;
                }
                else
                {
                    AqlNumberValue = "Off";
                }

                if (aqlPercentOld != null)
                {
                    AqlPercent = aqlPercentOld;
                }
                else
                {
                    AqlPercentValue = "Off";
                }
            }
            else
            {
                AqlNumber = aqlNumberOld;
                AqlPercent = aqlPercentOld;
                AqlNumberValue = "Off";
                AqlPercentValue = "Off";
            }
        }

        #region Print - Result only
        /// <summary>
        /// Handles the Click event of the resultToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ResultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The result-only printout state is reset first, so a second print starts again at the
            // top.
            InitPrintValues();
            Printing();
        }
        #endregion

        #region Print - Program and Result

        /// <summary>
        /// Handles the Click event of the programAndResultToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ProgramAndResultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the full report: the schematic, the options and every test with its result.
            Print();
        }
        #endregion

        #region Some formatting - ToReturn
        /// <summary>
        /// Converts to return.
        /// </summary>
        /// <param name="TyepTest">The TYPE test.</param>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string ToReturn(Model.Enums.EnumTestType TyepTest, string ToSave)
        {
            // Line breaks become "\r\n", the form the markers below look for, whatever the
            // platform writes. Then the last four characters, the two closing line breaks, are
            // dropped before reformatting. Text shorter than four characters throws.
            ToSave = ToSave.Replace("\r\n", "\n").Replace("\n", "\r\n");
            ToSave = ToSave.Remove(ToSave.Length - 4);
            int startIndex;
            int endIndex;
            int length;
            // Each group of test types gets a helper that inserts "  ; " before the labels where a
            // new part of that test's description begins. DCVB, ACVB, IR and IRF instead have
            // their terminal lists rewritten by Terminal.
            switch (TyepTest)
            {
                case Model.Enums.EnumTestType.CTY:
                case Model.Enums.EnumTestType.HPDC:
                case Model.Enums.EnumTestType.HPAC:
                case Model.Enums.EnumTestType.DCRT:
                case Model.Enums.EnumTestType.ACRT:
                case Model.Enums.EnumTestType.HPF:
                case Model.Enums.EnumTestType.ILK:
                case Model.Enums.EnumTestType.R:
                case Model.Enums.EnumTestType.VS:
                case Model.Enums.EnumTestType.C:
                case Model.Enums.EnumTestType.C2:
                case Model.Enums.EnumTestType.SURG:
                case Model.Enums.EnumTestType.ANGL:
                case Model.Enums.EnumTestType.LS:
                case Model.Enums.EnumTestType.LP:
                case Model.Enums.EnumTestType.LSB:
                case Model.Enums.EnumTestType.LPB:
                case Model.Enums.EnumTestType.ZB:
                case Model.Enums.EnumTestType.LSBX:
                case Model.Enums.EnumTestType.LPBX:
                case Model.Enums.EnumTestType.ZBX:
                case Model.Enums.EnumTestType.QL:
                case Model.Enums.EnumTestType.D:
                case Model.Enums.EnumTestType.RLS:
                case Model.Enums.EnumTestType.RLP:
                case Model.Enums.EnumTestType.MAGX:
                case Model.Enums.EnumTestType.MAGP:
                case Model.Enums.EnumTestType.WATX:
                case Model.Enums.EnumTestType.WATP:
                case Model.Enums.EnumTestType.MAGI:
                case Model.Enums.EnumTestType.PWRF:
                case Model.Enums.EnumTestType.Z:
                case Model.Enums.EnumTestType.WATT:
                case Model.Enums.EnumTestType.STRW:
                case Model.Enums.EnumTestType.STRX:
                case Model.Enums.EnumTestType.STRP:
                    // These helpers insert "  ; " before the listed labels. Once the caller strips
                    // tabs and pairs of spaces, "X    ; Low Terminal:" reads "X; Low Terminal:".
                    return InsertSeparatorForSpecificTest(ToSave);

                case Model.Enums.EnumTestType.LVOC:
                case Model.Enums.EnumTestType.VOC:
                case Model.Enums.EnumTestType.VOCX:
                case Model.Enums.EnumTestType.VOCP:
                    return InsertSeparatorForSpecTest(ToSave);

                case Model.Enums.EnumTestType.TR:
                case Model.Enums.EnumTestType.TRL:
                case Model.Enums.EnumTestType.CTM:
                case Model.Enums.EnumTestType.PHAS:
                case Model.Enums.EnumTestType.CTP:
                    return InsertSeparatorForTest(ToSave);

                case Model.Enums.EnumTestType.RLOS:
                    return InsertSepForTest(ToSave);

                case Model.Enums.EnumTestType.ILOS:
                    return InsertSeparatorForILOS(ToSave);
                case Model.Enums.EnumTestType.R2:
                    return InsertSepForR2(ToSave);
                case Model.Enums.EnumTestType.LBAL:
                case Model.Enums.EnumTestType.RESP:
                    return InsertSepForLBALRESP(ToSave);
                case Model.Enums.EnumTestType.GBAL:
                    return InsertSepForGBAL(ToSave);

                case Model.Enums.EnumTestType.DCVB:
                case Model.Enums.EnumTestType.ACVB:
                    // Get the Index, Length and String
                    var endSurgeDual = string.Empty;
                    // For DCVB and ACVB, the span from "High Terminals:" up to the first value
                    // line found by ToReturnRefEnd is replaced by a one-line "High Terminals:…;
                    // Low Terminals:…" form. The text must contain "High Terminals:"; otherwise
                    // startIndex is -1 and the rewrite throws.
                    startIndex = ToSave.IndexOf("High Terminals:");
                    endIndex = ToReturnRefEnd(ToSave, out endSurgeDual);
                    length = (endIndex - startIndex);
                    return Terminal(ToSave, "Low Terminals:\r\n\t", endSurgeDual, "High Terminals:", "Low Terminals:",
                        startIndex, length);
                case Model.Enums.EnumTestType.IR:
                case Model.Enums.EnumTestType.IRF:
                    // For IR and IRF the rewritten span ends at the "\r\n\tMinimum Resistance"
                    // line instead.
                    startIndex = ToSave.IndexOf("High Terminals:");
                    endIndex = ToSave.IndexOf("\r\n\tMinimum Resistance");
                    length = (endIndex - startIndex);
                    return Terminal(ToSave, "Low Terminals:\r\n\t", "\r\n\tMinimum Resistance", "High Terminals:", "Low Terminals:",
                        startIndex, length);
                case Model.Enums.EnumTestType.L2:
                    return InsertSepForL2(ToSave);
                case Model.Enums.EnumTestType.LL:
                    return InsertSepForLL(ToSave);
                // Types without an entry keep their description as normalised and shortened above.
                default:
                    return ToSave;
            }
        }

        /// <summary>
        /// Inserts "  ; " before the first occurrence of the label; text without the label is
        /// returned unchanged.
        /// </summary>
        private static string InsertSeparatorBefore(string ToSave, string label)
        {
            var index = ToSave.IndexOf(label);
            return index < 0 ? ToSave : ToSave.Insert(index, "  ; ");
        }

        /// <summary>
        /// Inserts the separator for specific test.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSeparatorForSpecificTest(string ToSave)
        {
            // When both a Minimum Value and a Maximum Value appear, only "Low Terminal:" and
            // "Maximum Value:" get separators, and the method returns.
            if (ToSave.Contains("Minimum Value:"))
            {
                if (ToSave.Contains("Maximum Value:"))
                {
                    ToSave = InsertSeparatorBefore(ToSave, "Low Terminal:");
                    return InsertSeparatorBefore(ToSave, "Maximum Value:");
                }
            }
            // The plural label is checked first because "Low Terminal:" does not occur inside "Low
            // Terminals:", where an s stands before the colon. The text decides which of the two
            // is marked.
            if (ToSave.Contains("Low Terminals"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Low Terminals:");
            }
            else
            {
                ToSave = InsertSeparatorBefore(ToSave, "Low Terminal:");
            }
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }
        /// <summary>
        /// Marks "Energized Low:", "Measured Low:" and, when present, "Maximum Error:". Labels that
        /// are absent are skipped by InsertSeparatorBefore.
        /// </summary>
        private static string InsertSeparatorForSpecTest(string ToSave)
        {
            ToSave = InsertSeparatorBefore(ToSave, "Energized Low:");
            ToSave = InsertSeparatorBefore(ToSave, "Measured Low:");
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }

        /// <summary>
        /// Inserts the separator for test.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSeparatorForTest(string ToSave)
        {
            if (ToSave.Contains("Minimum Value:"))
            {
                if (ToSave.Contains("Maximum Value:"))
                {
                    ToSave = InsertSeparatorBefore(ToSave, "Maximum Value:");
                }
            }
            // Both spellings, Energised and Energized, are accepted, and only the first one found
            // is marked.
            if (ToSave.Contains("Energised Low:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Energised Low:");
            }
            else if (ToSave.Contains("Energized Low:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Energized Low:");
            }

            // "Primary Low:" and "Secondary Low:" are then marked whatever came before; labels
            // that are missing change nothing.
            ToSave = InsertSeparatorBefore(ToSave, "Primary Low:");
            ToSave = InsertSeparatorBefore(ToSave, "Secondary Low:");

            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }

        ///<summary>
        /// Inserts the sep for test.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForTest(string ToSave)
        {
            // For RLOS, "Low Terminal:" and "Imaginary Impedance" are marked. "Maximum Value:" is
            // then marked when both limits are present, and otherwise "Maximum Error:" when it
            // appears.
            if (ToSave.Contains("Minimum Value:"))
            {
                if (ToSave.Contains("Maximum Value:"))
                {
                    ToSave = InsertSeparatorBefore(ToSave, "Low Terminal:");
                    ToSave = InsertSeparatorBefore(ToSave, "Imaginary Impedance");
                    return InsertSeparatorBefore(ToSave, "Maximum Value:");
                }
            }

            ToSave = InsertSeparatorBefore(ToSave, "Low Terminal:");
            ToSave = InsertSeparatorBefore(ToSave, "Imaginary Impedance");
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }
        
        /// <summary>
        /// Inserts the separator for ILOS.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSeparatorForILOS(string ToSave)
        {
            // ILOS marks its low input, low output and load-resistance labels. It then marks
            // "Maximum Value:" when both limits are present, or "Maximum Error:" otherwise.
            if (ToSave.Contains("Minimum Value:"))
            {
                if (ToSave.Contains("Maximum Value:"))
                {
                    ToSave = InsertSeparatorBefore(ToSave, "Low Input Terminal:");
                    ToSave = InsertSeparatorBefore(ToSave, "Low Output Terminal:");
                    ToSave = InsertSeparatorBefore(ToSave, "Load resistance:");
                    return InsertSeparatorBefore(ToSave, "Maximum Value:");
                }
            }
            ToSave = InsertSeparatorBefore(ToSave, "Low Input Terminal:");
            ToSave = InsertSeparatorBefore(ToSave, "Low Output Terminal:");
            ToSave = InsertSeparatorBefore(ToSave, "Load resistance:");
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }

            return ToSave;
        }

        /// <summary>
        /// Inserts the sep for r2.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForR2(string ToSave)
        {
            // R2 always marks both low-terminal labels, "Y Resistance:" and "Maximum Error:"; any
            // that are absent are left alone.
            ToSave = InsertSeparatorBefore(ToSave, "Low Terminal(X):");
            ToSave = InsertSeparatorBefore(ToSave, "Low Terminal(Y):");
            ToSave = InsertSeparatorBefore(ToSave, "Y Resistance:");
            ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            return ToSave;
        }
        /// <summary>
        /// Inserts the sep for l2.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForL2(string ToSave)
        {
            // L2 does the same, with "Positive Error:" in place of "Y Resistance:".
            ToSave = InsertSeparatorBefore(ToSave, "Low Terminal(X):");
            ToSave = InsertSeparatorBefore(ToSave, "Low Terminal(Y):");
            ToSave = InsertSeparatorBefore(ToSave, "Positive Error:");
            ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            return ToSave;
        }

        /// <summary>
        /// Inserts the sep for l.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForLL(string ToSave)
        {
            // LL marks only the primary and secondary low-terminal labels.
            ToSave = InsertSeparatorBefore(ToSave, "Primary Low:");
            ToSave = InsertSeparatorBefore(ToSave, "Secondary Low:");
            return ToSave;
        }

        /// <summary>
        /// Inserts the sep for lbalresp.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForLBALRESP(string ToSave)
        {
            // LBAL and RESP mark the input and output low-terminal labels, then "Maximum Error:"
            // when present.
            ToSave = InsertSeparatorBefore(ToSave, "Input Low Terminal:");
            ToSave = InsertSeparatorBefore(ToSave, "Output Low Terminal:");
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }

        /// <summary>
        /// Inserts the sep for gbal.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <returns></returns>
        private static string InsertSepForGBAL(string ToSave)
        {
            // GBAL marks only "Maximum Error:", and only when it is present.
            if (ToSave.Contains("Maximum Error:"))
            {
                ToSave = InsertSeparatorBefore(ToSave, "Maximum Error:");
            }
            return ToSave;
        }

        /// <summary>
        /// Returns to returnend.
        /// </summary>
        /// <param name="ToSave">To save.</param>
        /// <param name="EndString">The end string.</param>
        /// <returns></returns>
        private static int ToReturnRefEnd(string ToSave, out string EndString)
        {
            // Chooses where a terminal span ends: the first of Minimum Value, Maximum Value and
            // Nominal Value that the text contains. It returns the index of that label with its
            // preceding "\r\n\t" and gives the marker string through EndString. With none present,
            // it returns the index of the Nominal marker, which is -1.
            if (ToSave.Contains("Minimum Value"))
            {
                EndString = "\r\n\tMinimum Value";
                return ToSave.IndexOf("\r\n\tMinimum Value");
            }
            else if (ToSave.Contains("Maximum Value"))
            {
                EndString = "\r\n\tMaximum Value";
                return ToSave.IndexOf("\r\n\tMaximum Value");
            }
            else
            {
                EndString = "\r\n\tNominal Value";
                return ToSave.IndexOf("\r\n\tNominal Value");
            }
        }

        /// <summary>
        /// Terminal.
        /// </summary>
        /// <param name="ToSaveTest">To save test.</param>
        /// <param name="Start">The start.</param>
        /// <param name="End">The end.</param>
        /// <param name="StartToChange">The start to change.</param>
        /// <param name="EndToChange">The end to change.</param>
        /// <param name="StartIndex">Index of the start.</param>
        /// <param name="Length">The length.</param>
        /// <returns></returns>
        private static string Terminal(string ToSaveTest, string Start, string End, string StartToChange,
            string EndToChange, int StartIndex, int Length)
        {
            // Takes the text between Start and End, turns tabs into ";", removes line breaks and
            // spaces, and splits on ";". Entries before the first empty entry, which appears where
            // two separators meet, become high terminals; the rest become low terminals.
            var str = getBetween(ToSaveTest, Start, End);
            var strSplit = str.Replace("\t", ";").Replace("\r\n", "").Replace(" ", "");
            var strArray = strSplit.Split(';');
            var strLow = new StringBuilder();
            var strHigh = new StringBuilder();
            var ibool = false;
            foreach (var itemSplit in strArray)
            {
                if (itemSplit == "")
                {
                    ibool = true;
                }

                if (ibool == false)
                {
                    if (itemSplit != "")
                    {
                        strHigh.Append(itemSplit + ";");
                    }
                }
                else
                {
                    if (itemSplit != "")
                    {
                        strLow.Append(itemSplit + ";");
                    }
                }
            }

            StringBuilder strTerminalHigh = new StringBuilder();
            strTerminalHigh.Append(StartToChange);
            // The high list is joined with ";" and closed by " ; " before EndToChange; the low
            // list is joined with ";" with nothing after it. High 1 and 2 with low 3 give "High
            // Terminals:1;2 ; Low Terminals:3". The last item is found by value, so an earlier
            // item equal to it gets the same ending.
            string[] HighArray = strHigh.ToString().Split(';').Where(x => !string.IsNullOrEmpty(x)).ToArray();
            foreach (string itemSplitHigh in HighArray)
            {
                if (itemSplitHigh.Equals(HighArray.Last()))
                {
                    strTerminalHigh.Append(itemSplitHigh + " ; ");
                }
                else
                {
                    strTerminalHigh.Append(itemSplitHigh + ";");
                }
            }

            strTerminalHigh.Append(EndToChange);
            string[] LowArray = strLow.ToString().Split(';').Where(x => !string.IsNullOrEmpty(x)).ToArray();
            foreach (string itemSplitLow in LowArray)
            {
                if (itemSplitLow.Equals(LowArray.Last()))
                {
                    strTerminalHigh.Append(itemSplitLow);
                }
                else
                {
                    strTerminalHigh.Append(itemSplitLow + ";");
                }
            }

            // The built text replaces Length characters at StartIndex in the original, that is,
            // from "High Terminals:" up to the end marker, which itself stays in place.
            StringBuilder sb = new StringBuilder(ToSaveTest);
            sb.Remove(StartIndex, Length);
            sb.Insert(StartIndex, strTerminalHigh.ToString());
            string s = sb.ToString();
            return s.ToString();
        }

        /// <summary>
        /// Gets the between.
        /// </summary>
        /// <param name="ToSaveTest">To save test.</param>
        /// <param name="strStart">The STR start.</param>
        /// <param name="strEnd">The STR end.</param>
        /// <returns></returns>
        public static string getBetween(string ToSaveTest, string strStart, string strEnd)
        {
            // Returns the text between the first strStart and the next strEnd after it, or an
            // empty string when either one is missing. If strEnd appears only before strStart,
            // IndexOf gives -1 and Substring throws.
            if (ToSaveTest.Contains(strStart) && ToSaveTest.Contains(strEnd))
            {
                var start = ToSaveTest.IndexOf(strStart, 0) + strStart.Length;
                var end = ToSaveTest.IndexOf(strEnd, start);
                return ToSaveTest.Substring(start, end - start);
            }

            return "";
        }

        ///<summary>
        /// Terminal.
        /// </summary>
        /// <param name="ToSaveTest">To save test.</param>
        /// <param name="StartIndex">Index of the start.</param>
        /// <param name="Length">The length.</param>
        /// <param name="ToInsert">To insert.</param>
        /// <returns></returns>
        private static string Terminal(string ToSaveTest, int StartIndex, int Length, string ToInsert)
        {
            StringBuilder sb = new StringBuilder(ToSaveTest);
            sb.Remove(StartIndex, Length);
            sb.Insert(StartIndex, ToInsert);
            string s = sb.ToString();
            return s.ToString();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container, which owns contextMenuStrip1, before
            // the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Initialization

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRunProgram));
            this.pnlForButtons = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnReRunTest = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSaveTSV = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lstDetails = new System.Windows.Forms.ListView();
            this.ID = new System.Windows.Forms.ColumnHeader();
            this.TestType = new System.Windows.Forms.ColumnHeader();
            this.Result = new System.Windows.Forms.ColumnHeader();
            this.Unit = new System.Windows.Forms.ColumnHeader();
            this.PassFail = new System.Windows.Forms.ColumnHeader();
            this.SubType = new System.Windows.Forms.ColumnHeader();
            this.DSPStatus = new System.Windows.Forms.ColumnHeader();
            this.Polarity = new System.Windows.Forms.ColumnHeader();
            this.Sign = new System.Windows.Forms.ColumnHeader();
            this.PolPassFail = new System.Windows.Forms.ColumnHeader();
            this.Time = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programAndResultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlForButtons.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForButtons
            // 
            this.pnlForButtons.Controls.Add(this.tableLayoutPanel2);
            this.pnlForButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForButtons.Location = new System.Drawing.Point(3, 249);
            this.pnlForButtons.Name = "pnlForButtons";
            this.pnlForButtons.Size = new System.Drawing.Size(674, 38);
            this.pnlForButtons.TabIndex = 7;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.Controls.Add(this.btnReRunTest, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPrint, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSave, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSaveTSV, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(674, 38);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // btnReRunTest
            // 
            this.btnReRunTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnReRunTest.Location = new System.Drawing.Point(3, 3);
            this.btnReRunTest.Name = "btnReRunTest";
            this.btnReRunTest.Size = new System.Drawing.Size(128, 32);
            this.btnReRunTest.TabIndex = 6;
            this.btnReRunTest.Text = "Re-Run Test";
            this.btnReRunTest.UseVisualStyleBackColor = true;
            this.btnReRunTest.Click += new System.EventHandler(this.BtnReRunTest_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrint.Location = new System.Drawing.Point(137, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(128, 32);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.BtnPrint_Click);
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Location = new System.Drawing.Point(271, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(128, 32);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save CSV";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClose.Location = new System.Drawing.Point(539, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(132, 32);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnSaveTSV
            // 
            this.btnSaveTSV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaveTSV.Location = new System.Drawing.Point(405, 3);
            this.btnSaveTSV.Name = "btnSaveTSV";
            this.btnSaveTSV.Size = new System.Drawing.Size(128, 32);
            this.btnSaveTSV.TabIndex = 10;
            this.btnSaveTSV.Text = "Save TSV";
            this.btnSaveTSV.UseVisualStyleBackColor = true;
            this.btnSaveTSV.Click += new System.EventHandler(this.BtnSaveTSV_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lstDetails, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlForButtons, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(680, 290);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // lstDetails
            // 
            this.lstDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID,
            this.TestType,
            this.Result,
            this.Unit,
            this.PassFail,
            this.SubType,
            this.DSPStatus,
            this.Polarity,
            this.Sign,
            this.PolPassFail,
            this.Time});
            this.lstDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDetails.Location = new System.Drawing.Point(3, 3);
            this.lstDetails.Name = "lstDetails";
            this.lstDetails.Size = new System.Drawing.Size(674, 240);
            this.lstDetails.TabIndex = 8;
            this.lstDetails.UseCompatibleStateImageBehavior = false;
            this.lstDetails.View = System.Windows.Forms.View.Details;
            // 
            // ID
            // 
            this.ID.Text = "ID";
            this.ID.Width = 57;
            // 
            // TestType
            // 
            this.TestType.Text = "Test Type";
            this.TestType.Width = 78;
            // 
            // Result
            // 
            this.Result.Text = "Result";
            this.Result.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Unit
            // 
            this.Unit.Text = "Unit";
            // 
            // PassFail
            // 
            this.PassFail.Text = "Pass/Fail";
            // 
            // SubType
            // 
            this.SubType.Text = "SubType";
            // 
            // DSPStatus
            // 
            this.DSPStatus.Text = "DSP Status";
            this.DSPStatus.Width = 74;
            // 
            // Polarity
            // 
            this.Polarity.Text = "Polarity";
            this.Polarity.Width = 47;
            // 
            // Sign
            // 
            this.Sign.Text = "Sign";
            this.Sign.Width = 44;
            // 
            // PolPassFail
            // 
            this.PolPassFail.Text = "PolPassFail";
            this.PolPassFail.Width = 68;
            // 
            // Time
            // 
            this.Time.Text = "Time";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resultToolStripMenuItem,
            this.programAndResultToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(179, 48);
            // 
            // resultToolStripMenuItem
            // 
            this.resultToolStripMenuItem.Name = "resultToolStripMenuItem";
            this.resultToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.resultToolStripMenuItem.Text = "Result";
            this.resultToolStripMenuItem.Click += new System.EventHandler(this.ResultToolStripMenuItem_Click);
            // 
            // programAndResultToolStripMenuItem
            // 
            this.programAndResultToolStripMenuItem.Name = "programAndResultToolStripMenuItem";
            this.programAndResultToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.programAndResultToolStripMenuItem.Text = "Program and Result";
            this.programAndResultToolStripMenuItem.Click += new System.EventHandler(this.ProgramAndResultToolStripMenuItem_Click);
            // 
            // FrmRunProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 290);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRunProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run Program";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmRunProgram_FormClosed);
            this.pnlForButtons.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
