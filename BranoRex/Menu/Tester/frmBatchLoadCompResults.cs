/*
 * Runs the tester's loaded program over the serial port on a background worker, turns the reply
 * into one grid row per test result, and on Accept rewrites the text held in
 * GlobalVariableService.FileOutput with those results. Execute opens a progress window and starts
 * the worker. DoWork calls RunProgramBySerialPort, which fills _table through Invoke because it
 * runs off the UI thread, and RunWorkerCompleted binds _table to the grid and shows the form.
 * Re-Run hides the form, clears _table and repeats that path. Accept reads column 2 of the grid
 * back through Results, which splices the values into the Listing, Audit and Diagnostic lines of
 * FileOutput, stores the new text there and passes it to OwnerObjectBatchLoad.LoadResults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Tester;
using Service;
using Service.Tester;
using BranoRex.Properties;

namespace BranoRex.Menu.Tester
{
    public partial class frmBatchLoadCompResults : Form
    {
        /// <summary>
        /// Holds one row per test result in the ten string columns added by InitGridView; rows are
        /// cleared and refilled on every run, and its column 2 is what Results reads back on
        /// Accept.
        /// </summary>
        private readonly DataTable _table = new DataTable();
        /// <summary>
        /// Sits between _table and the grid once a run completes; before that the grid is bound to
        /// _table directly.
        /// </summary>
        private readonly BindingSource _source = new BindingSource();
        /// <summary>
        /// Progress window for the current run, created anew by Execute and closed when the run
        /// ends or is cancelled; ProgressChanged and RunWorkerCompleted expect it to be set.
        /// </summary>
        private FrmProgress _progress;

        public frmBatchLoadCompResults()
        {
        // Creates the controls first, since InitGridView styles dgvResults and binds it.
        InitializeComponent();
            // Runs on the UI thread here, so the table is cleared directly; it has no rows yet at
            // this point.
            ClearDataTable();
            InitGridView();
        }
        /// <summary>
        /// Must be set before Accept is clicked: btnAccept_Click calls IsLoadCompEnableForBatchLoad
        /// and LoadResults on it, and a null owner throws NullReferenceException there.
        /// </summary>
        public frmMain OwnerObjectBatchLoad { get; set; }
        #region Event

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching GlobalVariableService.FileOutput, so the results of the run
            // are discarded.
            Close();
        }

        private void btnReRun_Click(object sender, EventArgs e)
        {
            // The form is hidden for the run and shown again only by RunWorkerCompleted on
            // success; when the run throws, the error box appears and the form stays hidden.
            Hide();
            // Clears before starting so no rows from the earlier run remain;
            // RunProgramBySerialPort clears again on the worker thread.
            ClearDataTable();
            Execute();
        }
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Results reads FileOutput as its input and the grid as the source of new values, so
            // the current text must already be in FileOutput; the rewritten text then replaces it
            // and goes to the owner.
            GlobalVariableService.FileOutput = Results(OwnerObjectBatchLoad.IsLoadCompEnableForBatchLoad());
            OwnerObjectBatchLoad.LoadResults(GlobalVariableService.FileOutput);
            Close();
        }
        public void Execute()
        {
            // A second call while a run is in progress does nothing, so no extra progress window
            // or worker run is started.
            if (!backgroundWorker1.IsBusy)
            {
                _progress = new FrmProgress();
                // Cancel in the progress window comes back through CancelProgress.
                _progress.Canceled += CancelProgress;
                _progress.Show();
                // DoWork runs on a thread-pool thread; the progress and completion events come
                // back on the UI thread because the worker is started from it.
                backgroundWorker1.RunWorkerAsync();
            }
        }
        private void CancelProgress(object sender, EventArgs e)
        {
            // CancelAsync throws InvalidOperationException when WorkerSupportsCancellation is
            // false, hence the check before calling it.
            if (backgroundWorker1.WorkerSupportsCancellation)
            {
                backgroundWorker1.CancelAsync();
                _progress.Close();
            }
        }
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only 0 and 100 are reported, at the start and the end of DoWork, so the bar goes
            // straight from empty to full.
            _progress.ProgressValue = e.ProgressPercentage;
        }
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            backgroundWorker.ReportProgress(0);
            // The whole serial exchange and all parsing happen in this one call; any exception it
            // throws ends DoWork and reaches RunWorkerCompleted as e.Error.
            RunProgramBySerialPort();
            backgroundWorker.ReportProgress(100);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closed first so the window goes away on both the error path and the success path.
            _progress.Close();
            // An exception from RunProgramBySerialPort arrives here; its message is shown and the
            // method returns before Show.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Binding goes through _source from now on, in place of the direct binding set in
            // InitGridView; the table is the same object, so the rows added during the run appear.
            _source.DataSource = _table;
            dgvResults.DataSource = _source;
            Show();
        }
        #endregion

        #region Run Program Compensation By Serial Port
        /// <summary>
        /// Runs on the worker thread from DoWork. It runs the program, asks the tester for the
        /// per-test durations, keeps only the result lines, decodes each into a RunProgramDetail
        /// and adds one formatted row per detail to _table.
        /// </summary>
        public void RunProgramBySerialPort()
        {
            // Goes through Invoke because this runs on the worker thread while _table is bound to
            // the grid.
            ClearDataTable();
            //Load prog by the testdata file on EEprom
            using (var port = GlobalVariableService.SetupCommunication( Settings.Default.Port))
            {
                // The port from SetupCommunication is opened here and disposed by the using block
                // when the method ends, also on an exception.
                port.Open();
                // The returned text holds the program's result lines separated by "\n"; they are
                // parsed after the durations are read.
                string ProgRes = RunProgramService.RunBySerialPort(port);
                string durationStatus = string.Empty;

                //Step 1 : To achieved RD_PROG_DUR_USR response
                //Step 2 : We need to split the durations into a time string array.
                port.WriteTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
                // The port is reopened if RunBySerialPort left it closed, since the duration query
                // below needs it open.
                if (!port.IsOpen)
                {
                    port.Open();
                }
                // Asks for the durations of the program just run; the reply is read as one
                // comma-separated line.
                string atCmd = ":PROG:DUR:USR" + Environment.NewLine;
                port.Write(atCmd);



                // ReadLine blocks until the port's NewLine arrives or its read timeout passes; the
                // "\n" added here is removed again by TrimEnd below.
                durationStatus = port.ReadLine() + "\n";

                // The reply is a list of millisecond counts, for example "250,1500" gives two
                // entries, or starts with A_STAT when no durations exist.
                string[] dur = durationStatus.TrimEnd().Split(',');

                int durationsLength = dur.Length;
                // durations has one slot per reply field and is read by result-line position
                // below, so the i-th duration belongs to the i-th result line.
                string[] durations = new string[durationsLength];
                // Set when the reply carries no durations; every result line then gets "--"
                // instead of an entry from durations.
                bool passFails = false;

                for (int d = 0; d < durationsLength; d++)
                {
                    // Checked on the first pass; on A_STAT only durations[0] is filled and the
                    // loop stops.
                    if (dur[0] == "A_STAT")//status was PROGAM LOADED. NO DURATIONS AVAILABLE
                    {
                        durations[d] = "--";
                        passFails = true;
                        break;
                    }
                    // Under a second the value stays in milliseconds: "250" becomes "250ms". A
                    // non-numeric field other than A_STAT throws FormatException here.
                    if ((Convert.ToInt32(dur[d])) < 1000)
                    {
                        durations[d] = dur[d] + "ms";
                    }
                    else
                    {
                        // A second or more is shown in seconds: "1500" becomes 1.5 and then
                        // "1.5s", formatted with the current culture.
                        double gges = TimeSpan.FromMilliseconds(Convert.ToDouble(dur[d])).TotalSeconds;
                        durations[d] = Convert.ToString(gges) + "s";
                    }
                }


                // Lines are split on "\n" only, so a line that ended with "\r\n" keeps its "\r" at
                // the end.
                var str = ProgRes.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // Only lines containing A_RES_E,0, are treated as results; every other line of the
                // reply is ignored.
                var passFail = str.Where(x => x.Contains("A_RES_E,0,")).ToList();
                int getIndex = passFail.Count;
                // The duration is appended as one more comma field, which becomes field 9 of a
                // result line that had fields 0 to 8. More result lines than durations throws
                // IndexOutOfRangeException.
                for (int i = 0; i < getIndex; i++)
                {
                    if (passFails == true)
                    {
                        passFail[i] = passFail[i] + "," + "--";
                    }
                    else
                    {
                        passFail[i] = passFail[i] + "," + durations[i];
                    }
                }
                List<RunProgramDetail> list = new List<RunProgramDetail>();
                foreach (var item in passFail)
                {
                    // Fields used below: 2 index, 3 test name, 4 sub type, 5 status hex decoded by
                    // PassFails, 6 DSP status text, 7 measured value, 8 sign, 9 the appended
                    // duration.
                    var strin = item.Split(',').ToArray();
                    //check last sign to determine if it need adding ms or s;
                    string duration = string.Empty;
                    // "250ms" becomes 0.25 seconds and then "0.25"; "1.5s" reaches the else branch
                    // and becomes "1.50". Both parse with the current culture.
                    if (strin[9].Contains("ms"))
                    {
                        string strRemoveMs = strin[9].Replace("ms", "");
                        duration = (Convert.ToDouble(strRemoveMs) / 1000d).ToString();//sec
                        duration = float.Parse(duration).ToString("N2");
                    }
                    else
                    {
                        // Removing "s" leaves "--" unchanged, so lines without durations keep the
                        // dashes.
                        string strRemoveS = strin[9].Replace("s", "");
                        duration = strRemoveS;
                        if (duration == "--")//file download do not has duration
                            duration = "--";
                        else
                            duration = float.Parse(duration).ToString("N2");
                    }
                    // polResult comes from the lowest of the four status bits and pass from the
                    // upper three; see PassFails.
                    bool pass = PassFails(strin[5], out var polResult);
                    // Result and UnitPrefix both read field 7 with the invariant culture and use
                    // the same thresholds, so 0.00033 gives Result "330" and UnitPrefix "u". The
                    // "\r" left by the line split is stripped from Sign here.
                    list.Add(new RunProgramDetail
                    {
                        Index = int.Parse(strin[2]),
                        TestName = strin[3],
                        SubType = strin[4],
                        PassFail = pass ? EnumPassFail.PASS : EnumPassFail.FAIL,
                        PassFailHex = strin[6],
                        Result = FormatNumber(Convert.ToDouble(strin[7], System.Globalization.CultureInfo.InvariantCulture)),
                        UnitPrefix = FormatNumberUnitPrefix(Convert.ToDouble(strin[7], System.Globalization.CultureInfo.InvariantCulture)),
                        Sign = strin[8].Replace("\r", ""),
                        Duration = duration,
                        PolResults = polResult ? EnumPolPassFail.PASS : EnumPolPassFail.FAIL
                    });
                }
                #region ******* For Report :Start *******
                var tester1 = string.Empty;
                var tester2 = string.Empty;
                // Both flags latch: after the first failing item they stay false, so tester1 and
                // tester2 read FAIL for that item and every later one.
                bool ResultPassFail = true;
                bool ResultPolPassFail = true;

                var strr = new StringBuilder();
                foreach (var item in list)
                {
                    // An unknown test name gives an empty unit; several units carry trailing
                    // spaces, which end up in the Result cell.
                    string unit = GetTestBaseUnit(item.TestName.Trim());
                    #region PassFail
                    if ((item.PassFail == EnumPassFail.PASS) && ResultPassFail)
                    {
                        tester1 = "PASS";
                    }
                    else
                    {
                        tester1 = "FAIL";
                        ResultPassFail = false;
                    }
                    if ((item.PolResults == EnumPolPassFail.PASS) && ResultPolPassFail)
                    {
                        tester2 = "PASS";
                    }
                    else
                    {
                        tester2 = "FAIL";
                        ResultPolPassFail = false;
                    }

                    #endregion

                    string strPol = string.Empty;
                    string strSign = string.Empty;
                    string strPolResult = string.Empty;

                    #region Check the polarity and add in sign and Polarity

                    // Only a "+" or "-" sign fills the Polarity, Sign and PolPassFail columns; any
                    // other sign leaves those three blank.
                    switch (item.Sign)
                    {
                        case "-":
                        case "+":
                            {
                                if (item.Result == "NaN")
                                {
                                    strSign = "--------";
                                }
                                else
                                {
                                    strSign = item.Sign;
                                }

                                if ((item.PolResults == EnumPolPassFail.PASS))
                                {
                                    strPolResult = "PASS";
                                }
                                else
                                {
                                    strPolResult = "FAIL";
                                }

                                strPol = "POL";

                                break;
                            }
                    }

                    #endregion


                    // A result formatted as "NaN" shows only the index and test name, with dashes
                    // in the other eight columns; Results later reads those dashes as 0.
                    if (item.Result == "NaN")
                    {
                        // InvokeRequired is true when this runs from DoWork; Invoke runs the add
                        // on the UI thread and waits for it, because _table is bound to the grid.
                        if (InvokeRequired)
                        {
                            Invoke((MethodInvoker)delegate ()
                            {
                                _table.Rows.Add(item.Index.ToString(),
                                                            item.TestName.ToString(),//test
                                                            $"--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------"

                                                            );
                            });
                        }
                        else
                        {
                            // Path for a call made on the UI thread; the row is the same as in the
                            // Invoke branch.
                            _table.Rows.Add(item.Index.ToString(),
                                                            item.TestName.ToString(),//test
                                                            $"--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------",
                                                            "--------"
                                                            );
                        }

                    }
                    else
                    {
                        if (InvokeRequired)
                        {
                            Invoke((MethodInvoker)delegate ()
                            {
                                // Column order matches InitGridView. The Result cell joins value,
                                // prefix and unit, so 330 with "u" for test LS reads "330 uH  ";
                                // Results later parses this text back.
                                _table.Rows.Add(item.Index.ToString(),
                                            item.TestName.ToString(),//test
                                            $"{item.Result} {item.UnitPrefix}{unit}",
                                            item.PassFail.ToString(),
                                            item.SubType,
                                            item.PassFailHex,
                                            strPol,
                                            strSign,
                                            strPolResult,
                                            item.Duration
                                            );
                            });
                        }
                        else
                        {
                            _table.Rows.Add(item.Index.ToString(),
                                            item.TestName.ToString(),//test
                                            $"{item.Result} {item.UnitPrefix}{unit}",
                                            item.PassFail.ToString(),
                                            item.SubType,
                                            item.PassFailHex,
                                            strPol,
                                            strSign,
                                            strPolResult,
                                            item.Duration
                                            );
                        }
                    }

                }


            }
            #endregion ******* For Report :Start *******


        }
        #endregion


        #region Function
        /// <summary>
        /// Reads the hex status as a 4-bit pattern, leftmost digit first. Bit 8 fails both results,
        /// bits 4 and 2 fail only the returned pass, bit 1 fails only PolResult. For example "5"
        /// gives "0101": pass is false from bit 4 and PolResult false from bit 1, while "0" passes
        /// both. Above F the binary text is longer than four digits and starts with 1, so both
        /// fail. Invalid hex throws FormatException.
        /// </summary>
        private bool PassFails(string Hex, out bool PolResult)
        {
            var passFail = true;
            var polPassFail = true;

            string intToBinary = Convert.ToString(Convert.ToInt32(Hex, 16), 2).PadLeft(4, '0');
            char[] BinArray = intToBinary.ToCharArray();

            if (BinArray[0].ToString() == "1")
            {
                passFail = false;
                polPassFail = false;
            }
            else
            {
                passFail = true;
                polPassFail = true;
            }

            if (passFail)
            {
                if (BinArray[1].ToString() == "1")
                {
                    passFail = false;
                }
                else
                {
                    passFail = true;
                }
            }

            // Bit 2 is checked only while pass still holds, since it cannot change the outcome
            // once bit 8 or bit 4 has failed it.
            if (passFail)
            {
                if (BinArray[2].ToString() == "1")
                {
                    passFail = false;
                }
                else
                {
                    passFail = true;
                }
            }

            if (polPassFail)
            {
                if (BinArray[3].ToString() == "1")
                {
                    polPassFail = false;
                }
                else
                {
                    polPassFail = true;
                }
            }

            PolResult = polPassFail;
            return passFail;
        }

        /// <summary>
        /// Scales the magnitude into an SI range and prints up to four decimals, putting any minus
        /// sign back in front; the matching prefix comes from FormatNumberUnitPrefix, which uses
        /// the same thresholds. For example 1234567 gives "1.2346" (prefix M), -0.0025 gives "-2.5"
        /// (prefix m), and 47 stays "47". Zero matches no threshold and falls to the "#,0" format,
        /// giving "0".
        /// </summary>
        private string FormatNumber(double num)
        {
            bool isNegative = false;
            double roundNum = 0;
            if (num == -1e-15)
            {
                roundNum = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
                num = (num / roundNum) * roundNum;

            }
            else
            {
                var strNum = num.ToString();
                // The sign is read from the text and the rest parsed back, so num is non-negative
                // from here on and isNegative keeps the minus.
                var neg = strNum.Substring(0, 1);
                if (neg == "-")
                { isNegative = true; strNum = strNum.Remove(0, 1); num = Convert.ToDouble(strNum); }
                roundNum = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
                num = (num / roundNum) * roundNum;

            }
            // Thresholds run from largest to smallest, so the first match picks the scale: 1e3 to
            // below 1e6 is divided by 1000, and 1 to below 1000 is printed as it is.
            if (num >= 1e18)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e18).ToString("0.####");
                }
                else
                    return (num / 1e18).ToString("0.####");
            }
            if (num >= 1e15)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e15).ToString("0.####");
                }
                else
                    return (num / 1e15).ToString("0.####");
            }
            if (num >= 1e12)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e12).ToString("0.####");
                }
                else
                    return (num / 1e12).ToString("0.####");
            }
            if (num >= 1e9)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e9).ToString("0.####");
                }
                else
                    return (num / 1e9).ToString("0.####");
            }

            if (num >= 1e6)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e6).ToString("0.####");
                }
                else
                    return (num / 1e6).ToString("0.####");
            }
            if (num >= 1e3)
            {
                if (isNegative)
                {
                    return "-" + (num / 1000d).ToString("0.####");
                }
                else
                    return (num / 1000d).ToString("0.####");
            }

            if (num >= 1e2)
            {
                if (isNegative)
                {
                    return "-" + num.ToString("0.####");
                }
                else
                    return num.ToString("0.####");
            }

            if (num >= 1e1)
            {
                if (isNegative)
                {
                    return "-" + num.ToString("0.####");
                }
                else
                    return num.ToString("0.####");
            }

            if (num >= 1e0)
            {
                if (isNegative)
                {
                    return "-" + num.ToString("0.####");
                }
                else
                    return num.ToString("0.####");
            }

            // Values from 1e-3 to below 1 are scaled up, so 0.25 becomes "250".
            if (num >= 1e-3)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-3).ToString("0.####");
                }
                else
                    return (num / 1e-3).ToString("0.####");
            }

            if (num >= 1e-6)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-6).ToString("0.####");
                }
                else
                    return (num / 1e-6).ToString("0.####");
            }

            if (num >= 1e-9)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-9).ToString("0.####");
                }
                else
                    return (num / 1e-9).ToString("0.####");
            }

            if (num >= 1e-12)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-12).ToString("0.####");
                }
                else
                    return (num / 1e-12).ToString("0.####");
            }

            if (num >= 1e-15)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-15).ToString("0.####");
                }
                else
                    return (num / 1e-15).ToString("0.####");
            }

            if (num >= 1e-18)
            {
                if (isNegative)
                {
                    return "-" + (num / 1e-18).ToString("0.####");
                }
                else
                    return (num / 1e-18).ToString("0.####");
            }

            // Reached by zero, by NaN and by magnitudes below 1e-18; "#,0" prints no decimals, so
            // a tiny value such as 1e-20 prints as "0".
            return num.ToString("#,0");
        }

        /// <summary>
        /// Returns the SI prefix letter for the scale FormatNumber picks for the same value, with
        /// "u" for micro; the sign is dropped. Values from 1 to below 1000, zero and magnitudes
        /// below 1e-18 get no prefix. A change to one threshold ladder has to be made to the other,
        /// or Result and UnitPrefix stop matching.
        /// </summary>
        private string FormatNumberUnitPrefix(double num)
        {
            double roundNum = 0;
            if (num == -1e-15)
            {
                roundNum = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
                num = (num / roundNum) * roundNum;

            }
            else
            {
                // Same sign stripping as FormatNumber, so -0.0025 and 0.0025 both give "m".
                var strNum = num.ToString();
                var neg = strNum.Substring(0, 1);
                if (neg == "-")
                { strNum = strNum.Remove(0, 1); num = Convert.ToDouble(strNum); }
                roundNum = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
                num = (num / roundNum) * roundNum;
            }

            if (num >= 1e18)
                return "E";
            if (num >= 1e15)
                return "P";
            if (num >= 1e12)
                return "T";
            if (num >= 1e9)
                return "G";
            if (num >= 1e6)
                return "M";
            if (num >= 1e3)
                return "k";
            if (num >= 1e2)
                return "";
            if (num >= 1e1)
                return "";
            if (num >= 1e0)
                return "";
            if (num >= 1e-3)
                return "m";
            if (num >= 1e-6)
                return "u";
            if (num >= 1e-9)
                return "n";
            if (num >= 1e-12)
                return "p";
            if (num >= 1e-15)
                return "f";
            if (num >= 1e-18)
                return "a";
            return "";
        }

        /// <summary>
        /// Maps a trimmed test name to its base unit. Some units are padded to three characters and
        /// some are not ("V" for VOC, "V  " for VOCX), and the padding is kept in the grid text. No
        /// unit here starts with a letter from the prefix set in GetPrefix, so Results reads a bare
        /// unit such as "Ohm" as having no prefix.
        /// </summary>
        private string GetTestBaseUnit(string testName)
        {
            //#####RETURN BASE UNIT##### 
            //#####RETURN BASE UNIT#####

            string Unit = "";
            switch (testName)
            {
                case "CTY":
                    {
                        Unit =  "Ohm";
                    }
                    break;
                case "R":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "LS":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "LP":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "QL":
                    {
                        Unit = "   ";
                    }
                    break;
                case "D":
                    {
                        Unit = "   ";
                    }
                    break;
                case "RLS":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "RLP":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "LL":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "C":
                    {
                        Unit = "F  ";
                    }
                    break;
                case "TR":
                    {
                        Unit = "   ";
                    }
                    break;
                case "TRL":
                    {
                        Unit = "   ";
                    }
                    break;
                case "MAGI":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "MAGX":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "MAGP":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "VOC":
                    {
                        Unit = "V";
                    }
                    break;
                case "VOCX":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "VOCP":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "LVOC":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "IR":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "HPDC":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "HPAC":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "LSB":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "LPB":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "WATT":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "WATX":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "WATP":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "SURG":
                    {
                        Unit = "Vsec";
                    }
                    break;
                case "STRW":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "STRX":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "STRP":
                    {
                        Unit = "W  ";
                    }
                    break;
                case "R2":
                    {
                        Unit = "   ";
                    }
                    break;
                case "C2":
                    {
                        Unit = "   ";
                    }
                    break;
                case "GBAL":
                    {
                        Unit = "dB ";
                    }
                    break;
                case "LBAL":
                    {
                        Unit = "dB ";
                    }
                    break;
                case "ILOS":
                    {
                        Unit = "dB ";
                    }
                    break;
                case "RESP":
                    {
                        Unit = "dB";
                    }
                    break;
                case "RLOS":
                    {
                        Unit = "dB";
                    }
                    break;
                case "Z":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "ZB":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "OUT":
                    {
                        Unit = " ";
                    }
                    break;
                case "ANGL":
                    {
                        Unit = "Degs";
                    }
                    break;
                case "PHAS":
                    {
                        Unit = "Degs";
                    }
                    break;
                case "ILK":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "LSBX":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "LPBX":
                    {
                        Unit = "H  ";
                    }
                    break;
                case "ZBX":
                    {
                        Unit = "Ohm";
                    }
                    break;
                case "ACRT":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "DCRT":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "ACVB":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "DCVB":
                    {
                        Unit = "V  ";
                    }
                    break;
                case "PWRF":
                    {
                        Unit = "   ";
                    }
                    break;
                case "HPF":
                    {
                        Unit = "A  ";
                    }
                    break;
                case "IRF":
                    {
                        Unit = "Ohm";
                    }
                    break;
                // Unlisted test names return an empty string, so their Result cell holds only the
                // value and prefix, as for the blank units of QL or TR.
                default:
                    break;
            }
            return Unit;

        }
        /// <summary>
        /// Column order here fixes the order of the values in every _table.Rows.Add call and the
        /// index 2 that Results reads. All columns are strings and marked read-only, so grid edits
        /// do not change what Accept writes.
        /// </summary>
        private void InitGridView()
        {
            _table.Columns.Add("ID", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Test Type", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Result", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Pass/Fail", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Sub Type", typeof(string)).ReadOnly = true;
            _table.Columns.Add("DSP Status", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Polarity", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Sign", typeof(string)).ReadOnly = true;
            _table.Columns.Add("PolPassFail", typeof(string)).ReadOnly = true;
            _table.Columns.Add("Time", typeof(string)).ReadOnly = true;

            // Direct binding until the first run completes, when RunWorkerCompleted rebinds
            // through _source.
            dgvResults.DataSource = _table;
            dgvResults.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Bold);
        }

        /// <summary>
        /// Callable from either thread: from DoWork the clear is marshalled to the UI thread
        /// because _table is bound to the grid.
        /// </summary>
        private void ClearDataTable()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate ()
                {
                    _table.Clear();
                });
            }
            else { 
                _table.Clear(); 
            }
        }


        /// <summary>
        /// Builds the new file text in three passes: collect the section body lines of FileOutput,
        /// rewrite each with the matching grid result, then walk FileOutput again and swap the
        /// rewritten lines in. IsLoadCompEnable is indexed by collected line, so it needs an entry
        /// per line, and the grid needs a row per line that has a comma; fewer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string Results(List<bool> IsLoadCompEnable)
        {
            #region Raw RunProg Results
            List<bool> isLoadCompEnable = IsLoadCompEnable;

            List<string> resultTexts = new List<string>();
            List<string> runprogComparisonResults = new List<string>();
            List<string> newResult = new List<string>();

            // AllowUserToAddRows is false, so every grid row is a result row, in the order
            // RunProgramBySerialPort added them.
            for (int i = 0; i < dgvResults.Rows.Count; i++)
            {
                resultTexts.Add(dgvResults.Rows[i].Cells[2].Value.ToString());
            }

            for (int i = 0; i < resultTexts.Count; i++)
            {
                // "330 uH  " gives letters "uH", prefix "u" and number 330, so the text becomes
                // "330u"; "12.5 Ohm" becomes "12.5" because "O" is no prefix; the dashes of a NaN
                // row become "0".
                var prefixUnit = GetPrefix(GetAlphaStringOnly(resultTexts[i]));
                resultTexts[i] = GetFloatNumberOnly(resultTexts[i]).ToString() + prefixUnit;
            }

            // Counts of collected lines per section: faults for Listing, header for Audit,
            // diagnostics for Diagnostic; the output pass uses them to move from one section to
            // the next.
            int faults = 0; int diagnostics = 0; int header = 0;
            // Blank lines are dropped, and the switch below matches section names by exact text,
            // so a section line with extra spaces is not recognised.
            var strArray = GlobalVariableService.FileOutput
                                .Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                .Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            for (int i = 0; i < strArray.Length; i++)
            {

                // Collects the body lines of the Listing, Audit and Diagnostic sections in file
                // order. Every loop stops at "[Error Codes]" or the first "[Custom Text]" line. If
                // there is no "[Custom Text]", IndexOf gives -1 and nothing is collected from any
                // section.
                switch (strArray[i])
                {
                    // Listing lines are taken until the next Audit, Diagnostic or Error Codes
                    // line.
                    case "[Listing]":
                        {
                            for (int l = (i + 1); l < Array.IndexOf(strArray, "[Custom Text]"); l++)
                            {
                                if (strArray[l] == "[Audit]" || strArray[l] == "[Diagnostic]" || strArray[l] == "[Error Codes]")
                                    break;

                                // i moves with l so the outer loop continues after the consumed
                                // lines; the line that stopped the loop is not consumed, so the
                                // outer loop sees that section name next.
                                i++;
                                runprogComparisonResults.Add(strArray[l]); ++faults;
                            }
                            break;
                        }
                    case "[Audit]":
                        {
                            // The first Audit body line is consumed but not collected; the output
                            // pass copies that same line unchanged after the [Audit] line.
                            bool First = true;
                            for (int l = (i + 1); l < Array.IndexOf(strArray, "[Custom Text]"); l++)
                            {
                                if (strArray[l] == "[Diagnostic]" || strArray[l] == "[Error Codes]")
                                    break;

                                if (First)
                                {
                                    i++;
                                    //do not display anything
                                    First = false;
                                }
                                else
                                {
                                    i++;
                                    runprogComparisonResults.Add(strArray[l]); ++header;
                                }
                            }
                            break;
                        }
                    // All three sections go into runprogComparisonResults in file order, which is
                    // also the order in which the output pass writes them back.
                    case "[Diagnostic]":
                        {
                            // This one stops at "[Error Codes]" or "[Custom Text]".
                            for (int l = (i + 1); l < Array.IndexOf(strArray, "[Custom Text]"); l++)
                            {
                                if (strArray[l] == "[Error Codes]")
                                    break;

                                i++;
                                runprogComparisonResults.Add(strArray[l]); ++diagnostics;
                            }
                            break;
                        }
                }
            }
            #endregion
            #region Load Output Comparison

            // index walks the grid results in step with the collected lines, so the n-th line with
            // a comma takes the n-th grid row.
            int index = 0;
            for (int i = 0; i < runprogComparisonResults.Count; i++)
            {
                // Every field is copied with its comma except the last two. With load compensation
                // on, the second-last field is replaced: "1,LS,10uH,POS" with result "330u"
                // becomes "1,LS, 330u,POS". With it off, the result is added after it: "1,LS,10uH,
                // 330u,POS". A line with no comma is kept as it is and takes no grid result.
                string[] arrPos = runprogComparisonResults[i].TrimEnd().Split(',');

                string x = string.Empty;
                //Search ,POS
                for (int j = 0; j < arrPos.Length; j++)
                {
                    if (j == (arrPos.Length - 1))
                    {
                        x += arrPos[j];
                        newResult.Add(x);
                    }
                    else if (j == (arrPos.Length - 2))
                    {
                        // Chosen per collected line by its position i, while the grid value comes
                        // from index.
                        if (isLoadCompEnable[i])
                        {
                            x += " " + resultTexts[index] + ",";
                            index++;
                        }
                        else
                        {
                            x += arrPos[j] + ", " + resultTexts[index] + ",";
                            index++;
                        }
                    }
                    else
                        x += arrPos[j] + ",";
                }

            }
            #endregion
            #region Output Text File

            // Third pass: copy FileOutput line by line, putting newResult entries in place of the
            // collected section lines.
            string txtAll = string.Empty;
            // replaceHeader is false while copying the lines outside a section block, each
            // followed by a blank line.
            bool replaceHeader = false;
            bool replaceFaults = false;
            bool replaceDiagnostics = false;
            int countPF = 0;
            int countD = 0;
            int countF = 0;
            // x1 is the next unused entry of newResult; countPF, countD and countF count the
            // entries written for Listing, Audit and Diagnostic.
            int x1 = 0;
            // A section with no lines to rewrite is passed over from the start, so its turn takes
            // no line of the next section.
            bool m0 = faults > 0;
            bool m1 = diagnostics > 0;
            bool m2 = header > 0;
            // s turns on only when the block was opened by a [Listing] line; a block opened by
            // [Schematic] copies its lines unchanged.
            bool s = false;
            // Set once every entry of newResult has been written.
            bool finished = false;
            for (int item = 0; item < strArray.Length; item++)
            {
                if (!replaceHeader)
                {
                    txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                    // The marker line itself has already been written, with a blank line after it.
                    if (strArray[item].Contains("[Schematic]"))
                    {
                        replaceHeader = true;
                    }
                    else if (strArray[item].Contains("[Listing]"))
                    {
                        replaceHeader = true;
                        s = true;
                    }

                }
                else
                {
                    // [Header] and [External Source] close the block, so the lines after them are
                    // copied with blank lines until the next [Schematic] or [Listing]; names here
                    // are matched with Contains, unlike the exact match of the collection pass.
                    if (strArray[item].Contains("[Header]"))
                    {
                        txtAll += Environment.NewLine;
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                        replaceHeader = false;

                    }
                    else if (strArray[item].Contains("[Audit]"))
                    {
                        txtAll += Environment.NewLine;
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                        // The next line is the Audit line skipped by the collection pass, so it is
                        // copied unchanged rather than taking a newResult entry.
                        replaceFaults = true;

                    }
                    else if (replaceFaults)
                    {
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                        replaceFaults = false;
                    }
                    else if (strArray[item].Contains("[Diagnostic]"))
                    {
                        // The Diagnostic section name is written as it is; the lines after it
                        // reach the replacement branch below.
                        txtAll += Environment.NewLine;
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;

                    }
                    else if (strArray[item].Contains("[Custom Text]"))
                    {
                        txtAll += Environment.NewLine;
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;

                        // The line after [Custom Text] is copied unchanged as well; collection
                        // stopped at [Custom Text], so no entry belongs to it.
                        replaceDiagnostics = true;


                    }
                    else if (replaceDiagnostics)
                    {
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                        replaceDiagnostics = false;

                    }
                    else if (strArray[item].Contains("[External Source]"))
                    {

                        txtAll += Environment.NewLine;
                        txtAll += strArray[item] + Environment.NewLine + Environment.NewLine;
                        replaceHeader = false;

                    }
                    else
                    {
                        // Each remaining body line takes the next newResult entry, followed by a
                        // single line break rather than a blank line.
                        if (s)
                        {
                            #region
                            // The three branches consume Listing, then Audit, then Diagnostic
                            // entries, switching when countPF, countD or countF reaches its
                            // section's count; since newResult was built in that same order, each
                            // branch writes the next entry x1.
                            if (m0 && !finished)
                            {
                                if (faults > 0)
                                {
                                    txtAll += newResult[x1] + Environment.NewLine;
                                    countPF++;
                                    if (countPF == faults)
                                    {
                                        m0 = false;

                                    }
                                    x1++;
                                }
                                else
                                {
                                    m0 = false;

                                }
                                // After the last entry, s is cleared and later plain lines are
                                // copied unchanged with single line breaks.
                                if (x1 == newResult.Count)
                                {
                                    finished = true;
                                    s = false;
                                }
                            }
                            else if (!m0 && m2 && !finished)
                            {
                                if (header > 0)
                                {
                                    txtAll += newResult[x1] + Environment.NewLine;
                                    countD++;
                                    if (countD == header)
                                    {
                                        m2 = false;
                                    }
                                    x1++;
                                }
                                else
                                {
                                    {
                                        m2 = false;
                                    }
                                }
                                if (x1 == newResult.Count)
                                {
                                    finished = true;
                                    s = false;
                                }
                            }
                            else if (!m0 && !m2 && m1 && !finished)
                            {
                                if (diagnostics > 0)
                                {
                                    txtAll += newResult[x1] + Environment.NewLine;
                                    countF++;
                                    if (countF == diagnostics)
                                    {
                                        m1 = false;
                                    }
                                    x1++;
                                }
                                else
                                {
                                    {
                                        m1 = false;
                                    }
                                }
                                if (x1 == newResult.Count)
                                {
                                    finished = true;
                                    s = false;
                                }
                            }
                            #endregion
                        }
                        else
                            txtAll += strArray[item] + Environment.NewLine;

                    }



                }
            }
            return txtAll;
            #endregion


        }
        /// <summary>
        /// Returns the first run of ASCII letters, for example "uH" from "330 uH  ", or an empty
        /// string when there is none; Results uses only its first letter.
        /// </summary>
        public string GetAlphaStringOnly(string input)
        {
            var pattern = "[a-zA-Z]+";
            return System.Text.RegularExpressions.Regex.Match(input, pattern).ToString().Trim();
        }
        /// <summary>
        /// Commas are removed first, so "1,234.5" reads as 1234.5, and the first signed number is
        /// taken, so "-330 uH" gives -330. Blank input, or input with no number such as the dashes
        /// of an unmeasured result, gives 0. The value comes back as a float, so only about seven
        /// significant digits survive.
        /// </summary>
        public float GetFloatNumberOnly(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return 0;
            else
            {
                // A decimal point needs digits on both sides, so ".5" reads as 5 and "12." as 12.
                var pattern = @"-?\d+(\.\d+)?";
                input = input.Replace(",", "");
                var number = System.Text.RegularExpressions.Regex.Match(input, pattern).ToString();
                return number == "" ? 0 : float.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
            }

        }
        /// <summary>
        /// Returns the first letter when it is one of the SI prefixes FormatNumberUnitPrefix emits,
        /// otherwise an empty string; case is told apart, so "M" is mega and "m" milli.
        /// </summary>
        private string GetPrefix(string UnitValue)
        {
            // An empty letter run, as from "--------", has no first character to take, so it
            // returns early.
            if (UnitValue == "")
                return "";

            var Prefix = UnitValue.Substring(0, 1);
            //prefixes are all lower case apart from these 5 - add more here if necessary
            switch (Prefix)
            {
                case "E":
                    return "E";
                case "P":
                    return "P";
                case "T":
                    return "T";
                case "G":
                    return "G";
                case "M":
                    return "M";
                //switch list necessary to only switch lowercase prefixes when required
                case "k":
                    return "k";
                case "m":
                    return "m";
                case "u":
                    return "u";
                case "n":
                    return "n";
                case "p":
                    return "p";
                case "f":
                    return "f";
                case "a":
                    return "a";
                default:
                    return "";
            }
        }//For Load Comparison
        #endregion

    }
}
