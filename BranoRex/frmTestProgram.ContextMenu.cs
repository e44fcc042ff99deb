/*
 * Builds the current test program's text for saving or comparison, edits the error code and color
 * attached to a selected test on one of three tabs, and exports the tests to a CSV file that can
 * later be compared with the current list. The test lists and error-code lists in
 * GlobalVariableService must stay index-aligned with the three list boxes, because every edit
 * replaces an item by position in both. Test numbers run across tabs: general tests first, then
 * audit, then diagnostic, so audit and diagnostic numbers are offset by the counts of the earlier
 * tabs. SaveAllTest records the exported rows in AfterTestSave, and CheckIfTestIsSameAsBefore
 * rebuilds the same rows to compare against them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using AT5600ControlLibrary;
using Service;
using Model.TestProgram;
using BranoRex.ErrorCode;
using BranoRex.Properties;
using System.ComponentModel;
using SchematicDraw;
using Model;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Returns the program text with every carriage return, line feed and space removed, so two
        /// outputs that differ only in layout or spacing compare equal. It also replaces
        /// _testProgramService with a freshly mapped instance as a side effect.
        /// </summary>
        public string Output()
        {
            _testProgramService = Map();

            // With no saved path the part name is "UNTITLED"; otherwise the extension is stripped
            // twice, so "C:\progs\PUMP.bak.atp" and "C:\progs\PUMP.atp" both give "PUMP".
            if (GlobalVariableService.Saved.Fullpath == null)
                _testProgramService.Part.Value = "UNTITLED";
            else
                _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath));

            // Spaces inside values are removed as well, not only line breaks.
            var fileContents = _testProgramService.GetTestProgramOutput().Replace("\r", String.Empty).Replace("\n", String.Empty).Replace(" ", String.Empty);

            return fileContents;
        }

        /// <summary>
        /// Saved.Fullpath must be set before this is called, because the FileInfo constructor
        /// throws on a null path. A read-only file is passed to CloseSaveReadOnly and is not
        /// written here.
        /// </summary>
        public void SaveIfChangesMadeWithTheSameFileName()
        {
            FileInfo info = new FileInfo(GlobalVariableService.Saved.Fullpath);

            bool IsReadOnly = info.IsReadOnly;

            if (IsReadOnly)
            {
                CloseSaveReadOnly();
            }
            else
            {
                _testProgramService = Map();
                // Only ".atp" and ".ATP" are removed, anywhere in the path, before the directory
                // is dropped. For example, "C:\progs\PUMP.atp" gives "PUMP", but "PUMP.Atp" keeps
                // its extension in the part name.
                _testProgramService.Part.Value = Path.GetFileName(GlobalVariableService.Saved.Fullpath.Replace(".atp", "").Replace(".ATP", ""));

                var fileContents = _testProgramService.GetTestProgramOutput();

                // The unstripped text is kept in FileOutput, which PartNumber later parses for its
                // [Part] section.
                GlobalVariableService.FileOutput = fileContents;

                // WriteAllText overwrites the existing file in full.
                File.WriteAllText(GlobalVariableService.Saved.Fullpath, fileContents);
            }

        }

        #region Save All Test Info

        /// <summary>
        /// Dispatches on SelectedTab: "GeneralTests", "AuditTests", and any other value is treated
        /// as the diagnostic tab. With TestIndex at -1 (no selection), only the sort and the
        /// unsaved-change notice at the end run.
        /// </summary>
        private void SetErrorCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedTab == "GeneralTests")
            {
                if (TestIndex > -1)
                {
                    bool HaveError = false;
                    int Index = 0;
                    // A dialog built with false stands for "no existing entry". It is replaced
                    // below if the selected test already has an error code.
                    frmErrorCode errorCode = new frmErrorCode(false);

                    // Takes the first error-code entry whose TestNumber matches the selected test.
                    // Later duplicates are left untouched.
                    for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // General test numbers are the 1-based list position: index 0 is test 1.
                        int testTakenNum = TestIndex + 1;

                        if (testTakenNum == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            errorCode = new frmErrorCode(GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode, true);
                            Index = i;
                            HaveError = true;
                            break;
                        }
                    }

                    var result = errorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        int TestNum = TestIndex + 1;

                        // An existing entry is removed and the new one appended, so the list is
                        // out of order until SortErrorCode runs at the end.
                        if (HaveError)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(Index);
                            // The entry is serialized as "number,color,code" and parsed back by
                            // ExtractGenErrorColorcode. For example, TestIndex 2 gives a leading
                            // "3".
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);
                            var TestTakenErrorColorcode = TestProgramService.ExtractGenErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListGenErrorColorCode.Add(TestTakenErrorColorcode);

                            // The test is rebuilt from its stored FileOutput and replaced at the
                            // same index in both the list and the list box, keeping the two
                            // aligned. Only the list-box text carries the appended error code and
                            // color lines.
                            string testFileOutput = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                            TestTakenGeneral testProgram = TestProgramService.ExtractTest(testFileOutput);
                            GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                            lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, testProgram);
                            lbxTestsTakenGeneral.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                        else
                        {
                            // Same as above, but there was no previous entry to remove.
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);
                            var TestTakenErrorColorcode = TestProgramService.ExtractGenErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListGenErrorColorCode.Add(TestTakenErrorColorcode);

                            string testFileOutput = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                            TestTakenGeneral testProgram = TestProgramService.ExtractTest(testFileOutput);
                            GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                            lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, testProgram);
                            lbxTestsTakenGeneral.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                    }
                    else
                    {
                        // For any result other than OK, the entry is dropped only when the dialog
                        // reports Enable as false and an entry existed. The list-box item then
                        // goes back to the plain UIOutput.
                        if (!errorCode.Enable)
                        {
                            if (HaveError)
                            {
                                GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(Index);
                                string testFileOutput = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                                TestTakenGeneral testProgram = TestProgramService.ExtractTest(testFileOutput);
                                GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, testProgram);
                                lbxTestsTakenGeneral.Items.Insert(TestIndex, testProgram.UIOutput);
                            }
                        }
                    }
                }
            }
            else if (SelectedTab == "AuditTests")
            {
                if (TestIndex > -1)
                {
                    bool HaveError = false;
                    int Index = 0;
                    frmErrorCode errorCode = new frmErrorCode(false);

                    for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // Audit numbers follow all general tests. With 4 general tests, audit
                        // index 0 is test 5.
                        int testTakenNum = GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 1;

                        if (testTakenNum == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            errorCode = new frmErrorCode(GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode, true);
                            Index = i;
                            HaveError = true;
                            break;
                        }
                    }

                    var result = errorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // The new number uses the general list box's item count, while the lookup
                        // above uses TestTakenListGeneral.Count. Both give the same number only
                        // while the list and the list box have equal length.
                        int TestNum = lbxTestsTakenGeneral.Items.Count + TestIndex + 1;

                        if (HaveError)
                        {
                            // As on the general tab, the old entry is removed and the replacement
                            // appended, leaving the order to SortErrorCode.
                            GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(Index);
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);
                            var TestTakenErrorColorcode = TestProgramService.ExtractAudErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListAudErrorColorCode.Add(TestTakenErrorColorcode);

                            // The audit test is rebuilt from its FileOutput and replaced at the
                            // same index in the audit list and its list box.
                            string testFileOutput = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                            TestTakenAudit testProgram = TestProgramService.ExtractTestAudit(testFileOutput);
                            GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                            lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListAudit.Insert(TestIndex, testProgram);
                            lbxTestsTakenAudit.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                        else
                        {
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);
                            var TestTakenErrorColorcode = TestProgramService.ExtractAudErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListAudErrorColorCode.Add(TestTakenErrorColorcode);

                            string testFileOutput = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                            TestTakenAudit testProgram = TestProgramService.ExtractTestAudit(testFileOutput);
                            GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                            lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListAudit.Insert(TestIndex, testProgram);
                            lbxTestsTakenAudit.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                    }
                    else
                    {
                        // Dropping an audit entry follows the same rule as on the general tab:
                        // only when Enable is false and an entry was found.
                        if (!errorCode.Enable)
                        {
                            if (HaveError)
                            {
                                GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(Index);
                                string testFileOutput = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                                TestTakenAudit testProgram = TestProgramService.ExtractTestAudit(testFileOutput);
                                GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListAudit.Insert(TestIndex, testProgram);
                                lbxTestsTakenAudit.Items.Insert(TestIndex, testProgram.UIOutput);
                            }
                        }
                    }
                }
            }
            else
            {
                if (TestIndex > -1)
                {
                    bool HaveError = false;
                    int Index = 0;
                    frmErrorCode errorCode = new frmErrorCode(false);

                    for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Diagnostic numbers follow general and audit tests. With 4 general and 3
                        // audit tests, diagnostic index 1 is test 9.
                        int testTakenNum = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + TestIndex + 1;

                        if (testTakenNum == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            errorCode = new frmErrorCode(GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode, true);
                            Index = i;
                            HaveError = true;
                            break;
                        }
                    }

                    var result = errorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // This relies on the general and audit list boxes having the same counts
                        // as their lists, matching the lookup offset above.
                        int TestNum = lbxTestsTakenGeneral.Items.Count + lbxTestsTakenAudit.Items.Count + TestIndex + 1;

                        if (HaveError)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(Index);
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);

                            var TestTakenErrorColorcode = TestProgramService.ExtractDiagErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListDiagErrorColorCode.Add(TestTakenErrorColorcode);

                            // The diagnostic test is rebuilt and replaced in place, so list and
                            // list box indexes stay aligned.
                            string testFileOutput = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                            TestTakenDiagnostic testProgram = TestProgramService.ExtractTestDiagnostic(testFileOutput);
                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                            lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, testProgram);
                            lbxTestsTakenDiagnostic.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                        else
                        {
                            string ErrorString = string.Format("{0},{1},{2}", TestNum, errorCode.HexColor, errorCode.ErrorCode);

                            var TestTakenErrorColorcode = TestProgramService.ExtractDiagErrorColorcode(ErrorString);
                            GlobalVariableService.TestTakenListDiagErrorColorCode.Add(TestTakenErrorColorcode);

                            string testFileOutput = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                            TestTakenDiagnostic testProgram = TestProgramService.ExtractTestDiagnostic(testFileOutput);
                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                            lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, testProgram);
                            lbxTestsTakenDiagnostic.Items.Insert(TestIndex, testProgram.UIOutput + "\tError Code: " + TestTakenErrorColorcode.ErrorCode + "\r\n" + "\tColor: " + TestTakenErrorColorcode.HexColor + "\r\n\r\n");
                        }
                    }
                    else
                    {
                        if (!errorCode.Enable)
                        {
                            if (HaveError)
                            {
                                // Removes the diagnostic entry and restores the list-box text
                                // without the error code and color lines.
                                GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(Index);
                                string testFileOutput = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                                TestTakenDiagnostic testProgram = TestProgramService.ExtractTestDiagnostic(testFileOutput);
                                GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, testProgram);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex, testProgram.UIOutput);
                            }
                        }
                    }
                }
            }

            // Runs on every path, including cancel and no selection, so the error-code lists are
            // always ordered by TestNumber afterwards.
            SortErrorCode();

            // The owner is notified on every call, even when the dialog was cancelled and nothing
            // changed.
            OwnerObjectTestProgram.UnsaveChanges();
        }

        /// <summary>
        /// Each list is replaced by a new sorted list instead of being sorted in place. Any
        /// reference held to the old list instance does not see the new order. OrderBy is stable,
        /// so entries with equal TestNumber keep their relative order.
        /// </summary>
        private void SortErrorCode()
        {
            var GenList = new List<TestTakenGenErrorColorCode>();
            GenList.AddRange(GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));
            GlobalVariableService.TestTakenListGenErrorColorCode = GenList;

            var AudList = new List<TestTakenAudErrorColorCode>();
            AudList.AddRange(GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));
            GlobalVariableService.TestTakenListAudErrorColorCode = AudList;

            var DiagList = new List<TestTakenDiagErrorColorCode>();
            DiagList.AddRange(GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));
            GlobalVariableService.TestTakenListDiagErrorColorCode = DiagList;
        }

        /// <summary>
        /// Exports all tests through SaveAllTest. The SaveCsv, FilePathName and AfterTestSave
        /// properties are updated as a result.
        /// </summary>
        private void SaveAllTestInfoToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAllTest();
        }

        private static string AssemblyVersion
        {
            get
            {
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                return version[0] + "." + version[1] + "." + version[2];
            }
        }
        public string FilePathNameTsv { get; set; }
        public string FilePathName { get; set; }
        /// <summary>
        /// Set to true only after a CSV path is chosen and found unlocked; set to false on cancel
        /// or a locked file.
        /// </summary>
        public bool SaveCsv { get; set; }
        public bool SaveTsv { get; set; }
        /// <summary>
        /// Holds the data rows of the last CSV export. CheckIfTestIsSameAsBefore compares against
        /// it, and it stays null until the first export.
        /// </summary>
        public string AfterTestSave { get; set; }

        /// <summary>
        /// Writes a CSV header (version, date, time, part number, column titles), then one row per
        /// test. Rows are in general, audit, diagnostic order, matching the global test numbering.
        /// Each row has 11 columns, with UIOutput in the first and the other ten empty.
        /// </summary>
        private void SaveAllTest()
        {
            if (GlobalVariableService.TestTakenListGeneral.Count > 0 || GlobalVariableService.TestTakenListAudit.Count > 0 || GlobalVariableService.TestTakenListDiagnostic.Count > 0)
            {
                // The date uses day, abbreviated month name and four-digit year; the time uses a
                // 12-hour clock with an AM/PM designator. Both come from the local clock.
                string Head = "\"AT Editor Test Results\",\"V" + AssemblyVersion + "\"" + Environment.NewLine +
                              "\"DATE:\",\"" + DateTime.Now.ToString("dd-MMM-yyyy") + "\"" + Environment.NewLine +
                              "\"TIME:\",\"" + DateTime.Now.ToString("hh:mm:ss tt") + "\"" + Environment.NewLine +
                              "\"PART NUMBER:\",\"" + PartNumber() + "\"" + Environment.NewLine + Environment.NewLine +
                              "\"TEST INFO\",\"ID\",\"TEST\",\"RESULT\",\"UNITS\",\"PASS/FAIL\",\"STATUS\",\"POL\",\"+/-\",\"POL RESULT\",\"TIME\"" + Environment.NewLine;
                // Collects only the test rows, without the header. This is the exact text
                // CheckIfTestIsSameAsBefore rebuilds.
                string AfterTestSaveTemp = string.Empty;

                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    Head += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    AfterTestSaveTemp += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }

                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    Head += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    AfterTestSaveTemp += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }

                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    Head += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    AfterTestSaveTemp += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }

                SaveFileDialog vDialog = new SaveFileDialog();
                vDialog.Filter = "Run program file (*.csv)|*.csv";

                // Cancelling the dialog clears SaveCsv and leaves AfterTestSave unchanged.
                if (vDialog.ShowDialog() == DialogResult.OK)
                {
                    // The lock check opens the path with OpenOrCreate, so a new file name is
                    // created empty here before the writer overwrites it.
                    if (IsFileLocked(vDialog.FileName))
                    {
                        SaveCsv = false;
                        MessageBox.Show(Resources.FileIsOpen, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // AfterTestSave and FilePathName are assigned before the write. A failure
                        // while writing still leaves them updated.
                        AfterTestSave = AfterTestSaveTemp;
                        SaveCsv = true;
                        FilePathName = vDialog.FileName;

                        // StreamWriter replaces any existing content of the chosen file.
                        using (StreamWriter sw = new StreamWriter(vDialog.FileName))
                        {
                            sw.Write(Head);

                            // The success message is shown while the writer is still open; the
                            // text is flushed to disk when the using block disposes it after the
                            // message closes.
                            MessageBox.Show(Resources.RunProgSuccessful, Resources.CaptionSuccess, MessageBoxButtons.OK);
                        }
                    }
                }
                else
                {
                    SaveCsv = false;
                }
            }
            else
            {
                // With no tests in any of the three lists, nothing is written and SaveCsv keeps
                // its previous value.
                MessageBox.Show(Resources.AddTestFirst, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Tries an exclusive read-write open. Any IOException, not only a sharing violation,
        /// counts as locked. Exceptions of other types, such as access denied, propagate to the
        /// caller.
        /// </summary>
        private bool IsFileLocked(string filename)
        {
            bool Locked = false;
            try
            {
                FileStream fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                fs.Close();
            }
            catch (IOException)
            {
                Locked = true;
            }
            return Locked;
        }

        /// <summary>
        /// Returns the first non-empty line after a line that is exactly "[Part]", or "UNTITLED" if
        /// there is no such section or nothing follows it. For example, "[Part]\r\n\r\nPUMP\r\n"
        /// gives "PUMP". FileOutput must not be null, because Regex.Split throws on null input.
        /// </summary>
        private string PartNumber()
        {
            string Serial = "UNTITLED";
            var lines = EndOfLineRegex().Split(GlobalVariableService.FileOutput);

            for (int i = 0; i < lines.Length; i++)
            {
                // The match is exact, so a header with surrounding spaces or different casing is
                // not found.
                if (lines[i] == "[Part]")
                {
                    for (int x = i + 1; x < lines.Length; x++)
                    {
                        if (lines[x] != "")
                        {
                            Serial = lines[x];
                            break;
                        }
                    }
                    break;
                }
            }
            return Serial;
        }

        /// <summary>
        /// Rebuilds the rows exactly as SaveAllTest does and compares them with AfterTestSave.
        /// Before any export AfterTestSave is null, so the result is false even when all lists are
        /// empty, because the rebuilt string is then empty rather than null.
        /// </summary>
        public bool CheckIfTestIsSameAsBefore()
        {
            string newTestResult = string.Empty;

            for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
            {
                newTestResult += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }

            for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
            {
                newTestResult += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }

            for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
            {
                newTestResult += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }

            // An ordinal string comparison: any change in test text or order between tabs makes
            // the result false.
            if (AfterTestSave == newTestResult)
            {
                return true;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Clears the selection in all three list boxes, whichever tab is active.
        /// </summary>
        private void DeselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lbxTestsTakenGeneral.ClearSelected();
            lbxTestsTakenAudit.ClearSelected();
            lbxTestsTakenDiagnostic.ClearSelected();
        }

        /// <summary>
        /// Accepts one or more letters, digits, whitespace characters, parentheses, periods,
        /// commas, plus and hyphen signs, so an empty string fails. The trailing hyphen in the
        /// class is literal, not a range.
        /// </summary>
        private static readonly Regex _nameCheckRegex = new Regex("^[a-zA-Z0-9\\s().,+-]+$");
        private static Regex NameCheckRegex() => _nameCheckRegex;

        /// <summary>
        /// Matches a line ending of the program output, "\r\n" or "\n".
        /// </summary>
        private static readonly Regex _endOfLineRegex = new Regex("\r?\n");
        /// <summary>
        /// Returns the single shared compiled-once instance rather than building a new Regex per
        /// call.
        /// </summary>
        private static Regex EndOfLineRegex() => _endOfLineRegex;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(), not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
