/*
 * Duplicates the selected test in the General, Audit or Diagnostic tab and keeps the three
 * error-color-code lists in step with it. Test numbers run on across the tabs: General tests come
 * first, then Audit, then Diagnostic. When a test is copied, the selected test's color entry is
 * copied too if it has one, later numbers are shifted up by one, and the copy goes right after the
 * original in both the data list and the list box. The file also holds helpers that flag Load
 * Compensation tests across all tabs, return the full test listing, and add terminals without
 * duplicates.
 */
using AT5600ControlLibrary;
using Model;
using Model.ProgramOption;
using Model.TestProgram;
using Model.TestType;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.ErrorCode;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        //Add (inset/duplicate) selected test under selected Tab
        #region Add Test
        private void DuplicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each tab has its own branch with the same steps. Only the lists used and the offset
            // that turns a tab-local index into a program-wide test number differ between them.
            if (SelectedTab == "GeneralTests")
            {
                // A TestIndex of -1 means nothing is selected, so no list is touched.
                // UnsaveChanges at the end of the handler still runs.
                if (TestIndex > -1)
                {
                    //-------------------- Get the error color code 
                    int testNumber = default;
                    string hexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    bool ErrorCodeExist = false;
                    int ErrorCodeIndex = 0;

                    BranoRex.ErrorCode.frmErrorCode frmErrorCode = new BranoRex.ErrorCode.frmErrorCode(false);

                    // Looks for the color entry whose TestNumber matches the selected test. The
                    // loop stops at the first match, so only one entry per number is copied, and
                    // ErrorCodeIndex records where that entry sits in the list.
                    for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // General tests are numbered from 1, so a local index of 2 maps to test
                        // number 3.
                        int testnumbersindex = (TestIndex) + 1;
                        if (testnumbersindex == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            testNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                            hexColor = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            ErrorCodeIndex = i;
                            ErrorCodeExist = true;
                            break;
                        }
                    }
                    // The two branches renumber in different ways. With an entry, the copy is
                    // already in the list, so the shift goes by list position. Without one, it
                    // goes by comparing test numbers.
                    if (ErrorCodeExist)
                    {

                        //Add error color code 
                        var output = $"{testNumber + 1},{hexColor},{ErrorCode}";
                        // The new entry is built by formatting the original's fields into
                        // comma-separated text and parsing it back, so it carries the number one
                        // past the original. For example, an entry for test 4 yields one for test
                        // 5.
                        TestTakenGenErrorColorCode objtakentest1 = TestProgramService.ExtractGenErrorColorcode(output);
                        // The copy's entry goes right after the original's, ahead of the next
                        // test's entry that has the same number until it is renumbered below.
                        GlobalVariableService.TestTakenListGenErrorColorCode.Insert(ErrorCodeIndex + 1, objtakentest1);

                        // OrderBy is a stable sort, so the copy and the next test's entry, which
                        // both hold the same number at this point, keep their inserted order. The
                        // index-based shift that follows depends on that order.
                        List<TestTakenGenErrorColorCode> list1 = new List<TestTakenGenErrorColorCode>();
                        list1.AddRange(GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));
                        // The global field now refers to a new list. Any code still holding the
                        // old list reference will not see this order.
                        GlobalVariableService.TestTakenListGenErrorColorCode = list1;


                        //Move test Number after duplicting a test
                        MoveTestNumberAfterDuplicate(ErrorCodeIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;

                        // The copy is rebuilt from the original's saved FileOutput text instead of
                        // reusing the original object reference. Changes to one then do not show
                        // up in the other.
                        TestTakenGeneral objtakentest = TestProgramService.ExtractTest(takentest);

                        // The data list and the list box get the copy at the same index. Keep them
                        // aligned, since TestIndex addresses both.
                        GlobalVariableService.TestTakenListGeneral.Insert(TestIndex + 1, objtakentest);
                        // With a color entry, the list box row also shows the copied error code
                        // and color, laid out over several lines.
                        lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, $"{objtakentest.UIOutput}\tError Code: {objtakentest1.ErrorCode}\r\n\tColor: {objtakentest1.HexColor}\r\n\r\n");

                    }
                    else
                    {
                        //Move test Number after duplicating a test
                        MoveTestNumberAfterDuplicate(TestIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;

                        TestTakenGeneral objtakentest = TestProgramService.ExtractTest(takentest);

                        GlobalVariableService.TestTakenListGeneral.Insert(TestIndex + 1, objtakentest);
                        // Without a color entry, the row shows only the test's own text.
                        lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, objtakentest.UIOutput);

                    }

                }
            }
            else if (SelectedTab == "AuditTests")
            {
                if (TestIndex > -1)
                {
                    //-------------------- Get the error color code 
                    int testNumber = default;
                    string hexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    bool ErrorCodeExist = false;
                    int ErrorCodeIndex = 0;

                    BranoRex.ErrorCode.frmErrorCode frmErrorCode = new BranoRex.ErrorCode.frmErrorCode(false);

                    // The search goes over the Audit color list. Because that list holds
                    // program-wide numbers, the selected index needs the General count added to
                    // it.
                    for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // The offset here is the number of General tests. With 3 General tests,
                        // Audit index 1 is test number 3 + 1 + 1 = 5.
                        int testnumbersindex = (GlobalVariableService.TestTakenListGeneral.Count) + (TestIndex) + 1;
                        if (testnumbersindex == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            testNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                            hexColor = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                            ErrorCodeIndex = i;
                            ErrorCodeExist = true;
                            break;
                        }
                    }
                    if (ErrorCodeExist)
                    {
                        //Add error color code 
                        var output = $"{testNumber + 1},{hexColor},{ErrorCode}";
                        TestTakenAudErrorColorCode objtakentest1 = TestProgramService.ExtractAudErrorColorcode(output);
                        // The copy goes right after the original's entry, and the stable sort
                        // below keeps it there.
                        GlobalVariableService.TestTakenListAudErrorColorCode.Insert(ErrorCodeIndex + 1, objtakentest1);

                        List<TestTakenAudErrorColorCode> list1 = new List<TestTakenAudErrorColorCode>();
                        list1.AddRange(GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));
                        GlobalVariableService.TestTakenListAudErrorColorCode = list1;


                        //Move test Number after duplicting a test
                        MoveTestNumberAfterDuplicate(ErrorCodeIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;

                        // The Audit parser rebuilds the copy from its saved text.
                        TestTakenAudit objtakentest = TestProgramService.ExtractTestAudit(takentest);

                        GlobalVariableService.TestTakenListAudit.Insert(TestIndex + 1, objtakentest);
                        lbxTestsTakenAudit.Items.Insert(TestIndex + 1, $"{objtakentest.UIOutput}\tError Code: {objtakentest1.ErrorCode}\r\n\tColor: {objtakentest1.HexColor}\r\n\r\n");

                    }
                    else
                    {
                        //Move test Number after duplicting a test
                        MoveTestNumberAfterDuplicate(GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;

                        TestTakenAudit objtakentest = TestProgramService.ExtractTestAudit(takentest);

                        GlobalVariableService.TestTakenListAudit.Insert(TestIndex + 1, objtakentest);
                        lbxTestsTakenAudit.Items.Insert(TestIndex + 1, objtakentest.UIOutput);

                    }
                }
            }
            else
            {
                if (TestIndex > -1)
                {
                    //-------------------- Get the error color code 
                    int testNumber = default;
                    string hexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    bool ErrorCodeExist = false;
                    int ErrorCodeIndex = 0;

                    BranoRex.ErrorCode.frmErrorCode frmErrorCode = new BranoRex.ErrorCode.frmErrorCode(false);

                    // The search covers only the Diagnostic color list.
                    for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Both earlier tabs count toward the offset. With 3 General and 2 Audit
                        // tests, Diagnostic index 0 is test number 3 + 2 + 0 + 1 = 6.
                        int testnumbersindex = (GlobalVariableService.TestTakenListGeneral.Count) + (GlobalVariableService.TestTakenListAudit.Count) + (TestIndex) + 1;
                        if (testnumbersindex == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            testNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                            hexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                            ErrorCodeIndex = i;
                            ErrorCodeExist = true;
                            break;
                        }
                    }

                    if (ErrorCodeExist)
                    {

                        //Add error color code 
                        var output = $"{testNumber + 1},{hexColor},{ErrorCode}";
                        TestTakenDiagErrorColorCode objtakentest1 = TestProgramService.ExtractDiagErrorColorcode(output);
                        // As in the other tabs, the copied entry is placed just after its source
                        // before the stable sort.
                        GlobalVariableService.TestTakenListDiagErrorColorCode.Insert(ErrorCodeIndex + 1, objtakentest1);

                        List<TestTakenDiagErrorColorCode> list1 = new List<TestTakenDiagErrorColorCode>();
                        list1.AddRange(GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));
                        GlobalVariableService.TestTakenListDiagErrorColorCode = list1;


                        //Move test Number after duplicting a test
                        MoveTestNumberAfterDuplicate(ErrorCodeIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;

                        // The Diagnostic parser rebuilds the copy from the original's FileOutput.
                        TestTakenDiagnostic objtakentest = TestProgramService.ExtractTestDiagnostic(takentest);

                        GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex + 1, objtakentest);
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, $"{objtakentest.UIOutput}\tError Code: {objtakentest1.ErrorCode}\r\n\tColor: {objtakentest1.HexColor}\r\n\r\n");

                    }
                    else
                    {
                        //Move test Number after duplicting a test
                        MoveTestNumberAfterDuplicate(GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + TestIndex + 2, SelectedTab, ErrorCodeExist);

                        //Insert new test
                        var takentest = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;

                        TestTakenDiagnostic objtakentest = TestProgramService.ExtractTestDiagnostic(takentest);

                        GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex + 1, objtakentest);
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, objtakentest.UIOutput);

                    }
                }
            }

            // This runs whichever branch ran, including when no test was selected.
            OwnerObjectTestProgram.UnsaveChanges();
        }

        /// <summary>
        /// Shifts stored test numbers up by one so that there is room for a duplicated test. The
        /// selected tab's list is shifted first, then every list for a later tab, since those
        /// numbers follow on from it. Diagnostic is last, so a duplicate there touches only its own
        /// list. When ErrorCodeExist is true, TestNumber is used as a list position in the selected
        /// tab's list. Otherwise it is a test-number threshold. Each changed entry's FileOutput is
        /// rebuilt to match its new number.
        /// </summary>
        private void MoveTestNumberAfterDuplicate(int TestNumber, string SelectedTab, bool ErrorCodeExist)
        {
            if (SelectedTab == "GeneralTests")
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                {
                    if (ErrorCodeExist)
                    {
                        // The shift goes by list position. After a copy is inserted at index k +
                        // 1, the caller passes k + 2, so only the entries behind the copy move.
                        // For example, entries numbered [1,2,3(copy),3] become [1,2,3,4].
                        if (i >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber + 1;
                            // FileOutput is rebuilt from the updated fields, so the saved text
                            // matches the new number. Here the fields are joined by a comma and a
                            // space.
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = fileoutput1;
                        }

                    }
                    else
                    {
                        // The shift goes by number. Duplicating General test 2 passes 3, so tests
                        // numbered 3 and up become 4 and up, leaving test number 3 free for the
                        // copy.
                        if (GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber + 1;
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = fileoutput1;
                        }

                    }
                }

                // Audit numbers come after all General tests, so any Audit entry at or above the
                // threshold moves up as well.
                for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;
                        var fileoutput1 = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";
                        GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileoutput1;
                    }
                }

                // Diagnostic numbers come after both earlier tabs and are shifted by the same
                // rule.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
                        var fileoutput1 = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileoutput1;
                    }
                }
            }
            else if (SelectedTab == "AuditTests")
            {
                // The Audit tab adjusts its own list first, using position or number as the flag
                // selects, and General entries stay as they are.
                for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                {
                    if (ErrorCodeExist)
                    {
                        if (i >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileoutput1;
                        }
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileoutput1;
                        }
                    }

                }

                // Only Diagnostic numbers follow Audit ones, so that list is the only other one
                // shifted.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
                        var fileoutput1 = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileoutput1;
                    }
                }
            }
            else
            {
                // Diagnostic is the last tab, so no other color list needs shifting.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (ErrorCodeExist)
                    {
                        if (i >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileoutput1;
                        }
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
                            var fileoutput1 = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileoutput1;
                        }
                    }

                }
            }

        }
        #endregion

        /// <summary>
        /// Refreshes the cached _testProgramService from the form's current state through Map, then
        /// returns that service's text for all tests. Each call replaces the field.
        /// </summary>
        public string AllTest()
        {
            _testProgramService = this.Map();
            return _testProgramService.GetAllTest();
        }

        //check load compensation enable or not
        public bool IsLoadCompEnable()
        {
            // A default ProgramOption is created when none is loaded yet, so later code can read
            // options without a null check.
            if (GlobalVariableService.ProgramOption == null)
                GlobalVariableService.ProgramOption = new ProgramOption();

            // Fresh service instances replace the form's fields before the schematic and test list
            // are reloaded.
            _programOptionService = new ProgramOptionService();

            _testService = new TestService();

            // The panel and the test list are refreshed as a side effect before the answer is
            // worked out. Callers get this reload even when they only want the result.
            LoadSchematicInPanel();

            // A list box may only be updated on the UI thread, so calls from another thread are
            // sent through Invoke. The lambda assigns DataSource, and that assignment's value is
            // the object a Func<object> has to return.
            if (this.InvokeRequired)
            {
                this.Invoke(new Func<object>(() => lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest)));
            }
            else
            {
                lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest);

            }

            //For General Tests
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // A test counts as Load Compensation when its display text contains that
                    // phrase. The match is case-sensitive and works on text only.
                    if (GlobalVariableService.TestTakenListGeneral[i].UIOutput.Contains("Load Compensation"))
                    {
                        // The method returns at the first match, so Audit and Diagnostic are only
                        // checked when no General test matches.
                        return true;
                    }
                }
            }

            //For Audit Tests
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudit[i].UIOutput.Contains("Load Compensation"))
                    {
                        return true;
                    }
                }
            }

            //For Diagnostic Tests
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagnostic[i].UIOutput.Contains("Load Compensation"))
                    {
                        return true;
                    }
                }
            }

            // The result is false when all three lists are null, empty, or hold no match.
            return false;
        }

        //Check load compensation enable or not and return as list of boolean
        public List<bool> IsLoadCompEnableForBatchLoad()
        {
            // The list holds one flag per test, in General, Audit, then Diagnostic order. Flag i
            // therefore belongs to program-wide test number i + 1 when all three lists are
            // present.
            List<bool> lst = new List<bool>();
            if (GlobalVariableService.ProgramOption == null)
                GlobalVariableService.ProgramOption = new ProgramOption();

            _programOptionService = new ProgramOptionService();

            _testService = new TestService();

            // The same reload of services, schematic and test list runs here as in
            // IsLoadCompEnable, before the flags are collected.
            LoadSchematicInPanel();

            if (this.InvokeRequired)
            {
                this.Invoke(new Func<object>(() => lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest)));
            }
            else
            {
                lbxTestList.DataSource = TestList.Get(GlobalVariableService.ShowAllTest);

            }

            //For General Tests
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                // Unlike IsLoadCompEnable, this loop records every test instead of stopping at the
                // first match.
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListGeneral[i].UIOutput.Contains("Load Compensation"))
                    {
                        lst.Add(true);
                    }
                    else
                    {
                        lst.Add(false);
                    }

                }
            }

            //For Audit Tests
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudit[i].UIOutput.Contains("Load Compensation"))
                    {
                        lst.Add(true);
                    }
                    else
                    {
                        lst.Add(false);
                    }
                }
            }

            //For Diagnostic Tests
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagnostic[i].UIOutput.Contains("Load Compensation"))
                    {
                        lst.Add(true);
                    }
                    else
                    {
                        lst.Add(false);
                    }
                }
            }

            // The list is empty when all three lists are null or empty.
            return lst;
        }

        //Add the terminal to the terminal list if it is not already there
        private void AddTerminal(string Terminal)
        {
            // Checking with Contains first means that repeated calls with the same terminal leave
            // a single entry in lsTerminals.
            if (!lsTerminals.Contains(Terminal))
            {
                lsTerminals.Add(Terminal);
            }
        }
    }
}
