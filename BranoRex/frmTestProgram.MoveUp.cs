/*
 * Moves the selected test one place up in whichever of three test lists (general, audit or
 * diagnostic) belongs to the active tab. It keeps three things in step: the shared data list in
 * GlobalVariableService, the tab's list box, and a separate list of error-code/color entries.
 * Those entries refer to tests by a 1-based TestNumber that counts across all three lists in
 * order: general, then audit, then diagnostic. When the moved test or the test directly above it
 * has an entry, that entry's TestNumber is shifted by one, its FileOutput line is rebuilt, and the
 * entry list is re-sorted. The moved test's record is re-parsed from its own FileOutput through
 * TestProgramService and reinserted one slot higher, and the owner's UnsaveChanges is called at
 * the end of every click.
 */
using AT5600ControlLibrary;
using Model;
using Model.TestProgram;
using Service;
using System.Linq;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        #region Methods
        #region to Move test up
        /// <summary>
        /// TestIndex is used throughout as the zero-based position of the selected row in the
        /// active tab's list, so 0 is the top row.
        /// </summary>
        private void MoveTestUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tab name chooses which data list, list box, entry list and TestNumber offset are
            // used; any tab other than "GeneralTests" and "AuditTests" falls to the diagnostic
            // branch.
            if (SelectedTab == "GeneralTests")
            {
                // The top row has nothing above it, so at TestIndex 0 nothing moves and only the
                // final UnsaveChanges call runs.
                if (TestIndex > 0)
                {
                    // Lookup results: index is the position of the matching entry in the entry
                    // list, and TestNumber is that entry's 1-based test number.
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    int TestNumber = 0;
                    bool IsErroCode = false;
                    int index = 0;

                    for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // General tests are numbered from 1, so the row at zero-based TestIndex 2
                        // has TestNumber 3.
                        int testindex = TestIndex + 1;
                        if (testindex == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                            HexColor = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            index = i;
                            IsErroCode = true;
                            break;
                        }
                    }
                    // The selected test has its own error-code entry, so it and possibly the entry
                    // of the test above are renumbered.
                    if (IsErroCode)
                    {
                        // The entry list is kept sorted by TestNumber, so the entry at index-1 is
                        // visited before the one at index, and the branch for index ends the loop.
                        for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                        {
                            if (i == index)
                            {
                                // The selected test's entry moves up one number, e.g. 3 becomes 2.
                                GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber - 1;

                                // The stored line is rebuilt as number, color and code separated
                                // by ", ", so after the change above it starts with "2, " and
                                // carries the new number.
                                string FileOutput = $"{GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = FileOutput;

                                // The record is re-parsed from its own FileOutput, and the parsed
                                // object, not the original one, is what goes back into the list.
                                string Output = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;

                                TestTakenGeneral UIResult = Service.TestProgramService.ExtractTest(Output);

                                // Remove, then insert one slot higher: with A at 1, B at 2 and
                                // TestIndex 2, the list becomes B at 1 and A at 2, and A's record
                                // is not touched.
                                GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListGeneral.Insert(TestIndex - 1, UIResult);

                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                // The list box row is rebuilt from the parsed text with the error
                                // code and color appended, mirroring the data list move.
                                lbxTestsTakenGeneral.Items.Insert(TestIndex - 1, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}\r\n\r\n");

                                // Removing the row clears its selection, so the moved row is
                                // selected again at its new position and the list takes focus
                                // back.
                                lbxTestsTakenGeneral.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenGeneral.Focus();
                                break;
                            }
                            else if (i == (index - 1) && GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber == TestNumber - 1)
                            {
                                // The test above will move down a place, so its number goes up by
                                // one, e.g. 2 becomes 3.
                                GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber + 1;

                                string FileOutput = $"{GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = FileOutput;

                                // This rewrites the row at TestIndex with the selected test's text
                                // and this entry's code and color. When the loop reaches index,
                                // that row is removed again and the moved test is inserted one
                                // slot higher.
                                string Output = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;

                                TestTakenGeneral UIResult = Service.TestProgramService.ExtractTest(Output);

                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                lbxTestsTakenGeneral.Items.Insert(TestIndex, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}\r\n\r\n");
                            }
                        }

                        // Renumbering leaves the entries out of order: entries A=2 and B=3, with B
                        // selected, become A=3 and B=2. Building a new list ordered by TestNumber
                        // restores B, A, which the index-1 neighbour check relies on next time.
                        // The new list then replaces the shared reference.
                        List<TestTakenGenErrorColorCode> TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
                        TestTakenListGenErrorColorCode.AddRange(GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListGenErrorColorCode = TestTakenListGenErrorColorCode;
                    }
                    else 
                    {
                        // The selected test has no error-code entry, so the lookup state is
                        // cleared before searching for an entry belonging to the row above.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        IsErroCode = false;
                        index = 0;

                        for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                        {

                            // TestNumber equal to TestIndex is the 1-based number of the row
                            // directly above, e.g. TestIndex 2 looks for TestNumber 2, which is
                            // row 1.
                            if (TestIndex == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                            {
                                TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                                HexColor = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                                ErrorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                                index = i;
                                IsErroCode = true;
                                break;
                            }
                        }
                        if (IsErroCode)
                        {
                            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                            {
                                // The row above moves down a place, so its entry's number rises by
                                // one and its FileOutput line is rebuilt to match, e.g. 2 becomes
                                // 3.
                                if (i == index)
                                {
                                    GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber + 1;

                                    string FileOutput = $"{GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                    GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = FileOutput;

                                    break;
                                }
                            }

                        }

                        // The list is re-sorted and replaced whether or not an entry was
                        // renumbered.
                        List<TestTakenGenErrorColorCode> TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
                        TestTakenListGenErrorColorCode.AddRange(GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListGenErrorColorCode = TestTakenListGenErrorColorCode;

                        // Positions here come from the list box's SelectedIndex. The data list is
                        // changed before the list box, so SelectedIndex still points at the
                        // selected row for both RemoveAt and Insert.
                        string Output = GlobalVariableService.TestTakenListGeneral[lbxTestsTakenGeneral.SelectedIndex].FileOutput;

                        TestTakenGeneral UIResult = Service.TestProgramService.ExtractTest(Output);

                        GlobalVariableService.TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        GlobalVariableService.TestTakenListGeneral.Insert(lbxTestsTakenGeneral.SelectedIndex - 1, UIResult);

                        // The moved test has no error code, so its row shows only UIOutput without
                        // the code and color text.
                        lbxTestsTakenGeneral.Items.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        lbxTestsTakenGeneral.Items.Insert(TestIndex - 1, UIResult.UIOutput);

                        // The moved row is selected again at its new position, and focus returns
                        // to the list box.
                        lbxTestsTakenGeneral.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenGeneral.Focus();



                    }
                }


            }
            else if (SelectedTab == "AuditTests")
            {
                // The audit branch mirrors the general one, but its TestNumbers are offset by the
                // count of general tests.
                if (TestIndex > 0)
                {
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    int TestNumber = 0;
                    bool IsErroCode = false;
                    int index = 0;

                    for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // Audit numbers continue after the general tests: with 5 general tests,
                        // the audit row at TestIndex 2 has TestNumber 5 + 2 + 1 = 8.
                        int testindex = GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 1;
                        if (testindex == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                            HexColor = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                            index = i;
                            IsErroCode = true;
                            break;
                        }
                    }
                    // The selected audit test has an entry, so the same renumbering walk as for
                    // general tests runs over the audit entry list.
                    if (IsErroCode)
                    {
                        for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                        {
                            if (i == index)
                            {
                                // The selected entry drops one number, e.g. 8 becomes 7, and its
                                // line is rebuilt.
                                GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;

                                string FileOutput = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = FileOutput;

                                // The audit record is re-parsed with ExtractTestAudit and moved
                                // one slot higher in both the data list and the list box.
                                string Output = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;

                                TestTakenAudit UIResult = Service.TestProgramService.ExtractTestAudit(Output);

                                GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListAudit.Insert(TestIndex - 1, UIResult);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex - 1, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}\r\n\r\n");

                                // The moved row is selected again at its new position, and the
                                // walk stops here.
                                lbxTestsTakenAudit.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenAudit.Focus();
                                break;
                            }
                            else if (i == (index - 1) && GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber == TestNumber - 1)
                            {
                                // The audit test above moves down, so its number rises by one,
                                // e.g. 7 becomes 8.
                                GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;

                                string FileOutput = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = FileOutput;

                                // The row at TestIndex is rewritten here and then replaced when
                                // the walk reaches index.
                                string Output = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;

                                TestTakenAudit UIResult = Service.TestProgramService.ExtractTestAudit(Output);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}\r\n\r\n");
                            }
                        }

                        // The audit entries are re-sorted by TestNumber after the swap, and the
                        // new list replaces the shared one.
                        List<TestTakenAudErrorColorCode> TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
                        TestTakenListAudErrorColorCode.AddRange(GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListAudErrorColorCode = TestTakenListAudErrorColorCode;
                    }
                    else 
                    {
                        // The selected audit test has no entry, so the search looks for one
                        // belonging to the audit row above.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        IsErroCode = false;
                        index = 0;
                        for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                        {
                            // Number of the audit row above: with 5 general tests and TestIndex 2,
                            // this is 7.
                            int testindex = GlobalVariableService.TestTakenListGeneral.Count + TestIndex;
                            if (testindex == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                            {
                                TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                                HexColor = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                                ErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                                index = i;
                                IsErroCode = true;
                                break;
                            }
                        }
                        if (IsErroCode)
                        {
                            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                            {
                                if (i == index)
                                {
                                    // That entry's test moves down one place, so its number goes
                                    // up by one and its line is rebuilt.
                                    GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;

                                    string FileOutput = $"{GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                    GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = FileOutput;

                                    break;
                                }
                            }

                        }

                        // The audit entries are re-sorted and replaced even when none was
                        // renumbered.
                        List<TestTakenAudErrorColorCode> TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
                        TestTakenListAudErrorColorCode.AddRange(GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListAudErrorColorCode = TestTakenListAudErrorColorCode;

                        // The audit data list is moved using the list box's SelectedIndex, which
                        // is unchanged until the list box itself is edited below.
                        string Output = GlobalVariableService.TestTakenListAudit[lbxTestsTakenAudit.SelectedIndex].FileOutput;

                        TestTakenAudit UIResult = Service.TestProgramService.ExtractTestAudit(Output);

                        GlobalVariableService.TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        GlobalVariableService.TestTakenListAudit.Insert(lbxTestsTakenAudit.SelectedIndex - 1, UIResult);

                        lbxTestsTakenAudit.Items.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // The row is reinserted without error-code text and then selected again.
                        lbxTestsTakenAudit.Items.Insert(TestIndex - 1, UIResult.UIOutput);

                        lbxTestsTakenAudit.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenAudit.Focus();



                    }
                }
            }
            else
            {
                // The diagnostic branch mirrors the others, with TestNumbers offset by both the
                // general and the audit counts.
                if (TestIndex > 0)
                {
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    int TestNumber = 0;
                    bool IsErroCode = false;
                    int index = 0;

                    for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Diagnostic numbers follow the general and audit tests: with 5 general
                        // and 4 audit tests, TestIndex 2 gives 5 + 4 + 2 + 1 = 12.
                        int testindex = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + TestIndex + 1;
                        if (testindex == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                            HexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                            ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                            index = i;
                            IsErroCode = true;
                            break;
                        }
                    }
                    // The selected diagnostic test has an entry, so it and possibly the entry of
                    // the test above are renumbered.
                    if (IsErroCode)
                    {
                        for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                        {
                            if (i == index)
                            {
                                // The selected entry drops one number, e.g. 12 becomes 11, and its
                                // line is rebuilt.
                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;

                                string FileOutput = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;


                                // The record is re-parsed with ExtractTestDiagnostic, then moved
                                // one slot higher in both the data list and the list box.
                                string Output = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;

                                TestTakenDiagnostic UIResult = Service.TestProgramService.ExtractTestDiagnostic(Output);

                                GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                                GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex - 1, UIResult);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex - 1, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}\r\n\r\n");

                                // The moved row is reselected and focused, and the walk ends.
                                lbxTestsTakenDiagnostic.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenDiagnostic.Focus();
                                break;
                            }
                            else if (i == (index - 1) && GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber == TestNumber - 1)
                            {
                                // The diagnostic test above moves down, so its number rises by
                                // one.
                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;

                                string FileOutput = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;

                                // The row at TestIndex is rewritten here and replaced again when
                                // the walk reaches index.
                                string Output = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;

                                TestTakenDiagnostic UIResult = Service.TestProgramService.ExtractTestDiagnostic(Output);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex, $"{UIResult.UIOutput}\tError Code: {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}\r\n\tColor: {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}\r\n\r\n");
                            }
                        }

                        // The diagnostic entries are put back in TestNumber order so the index-1
                        // neighbour check holds on the next move.
                        List<TestTakenDiagErrorColorCode> TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
                        TestTakenListDiagErrorColorCode.AddRange(GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListDiagErrorColorCode = TestTakenListDiagErrorColorCode;
                    }
                    else 
                    {
                        // The selected diagnostic test has no entry, so the search looks for one
                        // belonging to the diagnostic row above.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        IsErroCode = false;
                        index = 0;
                        for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                        {
                            // Number of the diagnostic row above: with 5 general and 4 audit tests
                            // and TestIndex 2, this is 11.
                            int testindex = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + TestIndex;
                            if (testindex == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                            {
                                TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                                HexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                                ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                                index = i;
                                IsErroCode = true;
                                break;
                            }
                        }
                        if (IsErroCode)
                        {
                            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                            {
                                if (i == index)
                                {
                                    // That entry's test moves down one place, so its number goes
                                    // up by one and its line is rebuilt.
                                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;

                                    string FileOutput = $"{GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;

                                    break;
                                }
                            }

                        }

                        // The diagnostic entries are re-sorted and replaced even when none was
                        // renumbered.
                        List<TestTakenDiagErrorColorCode> TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
                        TestTakenListDiagErrorColorCode.AddRange(GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));

                        GlobalVariableService.TestTakenListDiagErrorColorCode = TestTakenListDiagErrorColorCode;

                        // The data list is moved using the list box's SelectedIndex before the
                        // list box is edited, so both steps see the same position.
                        string Output = GlobalVariableService.TestTakenListDiagnostic[lbxTestsTakenDiagnostic.SelectedIndex].FileOutput;

                        TestTakenDiagnostic UIResult = Service.TestProgramService.ExtractTestDiagnostic(Output);

                        GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        GlobalVariableService.TestTakenListDiagnostic.Insert(lbxTestsTakenDiagnostic.SelectedIndex - 1, UIResult);

                        lbxTestsTakenDiagnostic.Items.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        // The row is shown without error-code text because the moved test has no
                        // entry.
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex - 1, UIResult.UIOutput);

                        lbxTestsTakenDiagnostic.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenDiagnostic.Focus();



                    }
                }
            }
            // This runs after every click, including when TestIndex is 0 and nothing moved.
            OwnerObjectTestProgram.UnsaveChanges();
        }
        #endregion
        #endregion
    }
}
