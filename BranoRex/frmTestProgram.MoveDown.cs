/*
 * Moves the selected test one row down in whichever tab is active: general, audit or diagnostic.
 * Each tab has three parts that line up by index: a global list of tests, a listbox, and a
 * separate list of error/color entries keyed by a 1-based TestNumber. Audit numbers continue after
 * the general tests, and diagnostic numbers continue after general plus audit. The handler swaps
 * the selected test with the one below it in both the global list and the listbox, then shifts the
 * TestNumber of any entry that belongs to either test so the entry follows its test. It rewrites
 * that entry's FileOutput line, re-sorts the entry list by TestNumber, and finally calls
 * UnsaveChanges on the owning program object.
 */
#region Using Directives

using Newtonsoft.Json;

using Service;

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace BranoRex {
    public partial class frmTestProgram : Form {
        //General method to call to move the test down one index
        private void MoveTestDownToolStripMenuItem_Click(object sender, EventArgs e) {
            // LowestIndex is the index of the last row in the active tab's list. A move happens
            // only when TestIndex is below it, so the last test, or an empty list (LowestIndex
            // -1), leaves every list unchanged.
            int LowestIndex = 0;

            // SelectedTab chooses one of three parallel branches, and any value other than
            // "GeneralTests" or "AuditTests" falls through to the diagnostic branch.
            if (SelectedTab == "GeneralTests") {
                LowestIndex = Service.GlobalVariableService.TestTakenListGeneral.Count - 1;

                // A move needs a row below the selected one to swap with. Example: with 4 general
                // tests LowestIndex is 3, so TestIndex 2 moves and TestIndex 3 does not.
                if (TestIndex < LowestIndex) {
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    // TestNumber keeps the number found for the selected test, because the swap
                    // step later compares the next entry against TestNumber + 1.
                    // FoundTestColorCodeIndex is that entry's position in the error list, and
                    // LowestIndexReached only records whether the search matched.
                    int TestNumber = 0;
                    bool LowestIndexReached = false;
                    int FoundTestColorCodeIndex = 0;

                    // Looks for the error/color entry that belongs to the selected test.
                    // TestNumber is 1-based within the general list, so row TestIndex 2 matches an
                    // entry with TestNumber 3. Only the first match is used.
                    for(int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++) {
                        int searchIndex = TestIndex + 1;

                        if(searchIndex == Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) {
                            TestNumber = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                            HexColor = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            ErrorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            FoundTestColorCodeIndex = i;
                            LowestIndexReached = true;
                            break;
                        }
                    }

                    // The selected test has an entry. That entry must move to TestNumber + 1, and
                    // an entry for the test below, if there is one, must move back by one.
                    if (LowestIndexReached) {
                        // This loop depends on the error list being ordered by TestNumber, which
                        // the sort after each move keeps true. The entry for the test directly
                        // below can only be matched at the very next position,
                        // FoundTestColorCodeIndex + 1. The loop does not break after the selected
                        // entry, so it can still reach that next position.
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++) {
                            if (i == FoundTestColorCodeIndex) {
                                // Example: with TestIndex 2, the entry numbered 3 becomes 4, which
                                // is the row the test is about to occupy.
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = 
                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber + 1;

                                // FileOutput is rebuilt as "TestNumber, HexColor, ErrorCode" so
                                // that it agrees with the new number. Without this step it would
                                // still carry the old number.
                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = newFileOutput;

                                // The test is read back from its FileOutput string through
                                // ExtractTest. The object that call returns is what gets
                                // re-inserted into the list one row further down.
                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                                Model.TestProgram.TestTakenGeneral TestAsObject = Service.TestProgramService.ExtractTest(UnformattedTestFileOutput);

                                //This moves it one way down within the list
                                Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                                // Removing at TestIndex first shifts the next test up into
                                // TestIndex, so inserting at TestIndex + 1 places the selected
                                // test right after it, which swaps the two rows. Example: A, B, C
                                // with TestIndex 0 becomes B, A, C.
                                Service.GlobalVariableService.TestTakenListGeneral.Insert(TestIndex + 1, TestAsObject);

                                // The listbox repeats the same remove-then-insert so its rows stay
                                // aligned with the global list. The new row text adds the entry's
                                // error code and color to UIOutput, each tab-indented on its own
                                // line, followed by a blank line.
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}\r\n\r\n");

                                // Selection moves with the test to its new row, and focus goes
                                // back to the listbox.
                                lbxTestsTakenGeneral.SelectedIndex = TestIndex + 1;
                                lbxTestsTakenGeneral.Focus();
                            }
                            else if (i == FoundTestColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber == TestNumber + 1) {
                                // This runs only when the entry right after the selected one is
                                // numbered for the test directly below (TestNumber + 1). That test
                                // moves up one row, so its entry drops to TestNumber. Example:
                                // entries 3 and 4 become 4 and 3, and the sort below puts them
                                // back in order.
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber =
                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber - 1;

                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = newFileOutput;

                                // After the removal and insertion above, index TestIndex holds the
                                // test that used to be below, provided TestIndex itself has not
                                // changed. Its listbox row is rebuilt with its own error code and
                                // color, so those stay with it as it moves up.
                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                                Model.TestProgram.TestTakenGeneral TestAsObject = Service.TestProgramService.ExtractTest(UnformattedTestFileOutput);

                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                lbxTestsTakenGeneral.Items.Insert(TestIndex, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}\r\n\r\n");

                                // At most one neighbouring entry needs renumbering, so the loop
                                // ends here.
                                break;
                            }
                        }

                        // The error list is replaced by a new list sorted by TestNumber, which
                        // restores the order the neighbour check depends on. OrderBy keeps entries
                        // with equal numbers in their existing order. Any reference taken to the
                        // previous list instance does not see the new order.
                        List<Model.TestProgram.TestTakenGenErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenGenErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));

                        Service.GlobalVariableService.TestTakenListGenErrorColorCode = SortedErrorList;

                    }
                    else {
                        // The selected test has no entry. The search state is cleared and the
                        // error list is searched again, this time for the test directly below.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        LowestIndexReached = false;
                        FoundTestColorCodeIndex = 0;

                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++) {
                            // TestIndex + 2 is the 1-based number of the row below the selection.
                            // Example: TestIndex 2 looks for TestNumber 4.
                            int searchIndex = TestIndex + 2;

                            if (searchIndex == Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) {
                                TestNumber = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                                HexColor = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                                ErrorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                                FoundTestColorCodeIndex = i;
                                LowestIndexReached = true;
                                break;
                            }
                        }

                        // If the test below has an entry, its number drops by one because that
                        // test moves up into the selected row. The selected test has no entry, so
                        // nothing else is renumbered. Example: entry 4 becomes 3.
                        if (LowestIndexReached) {
                            for (int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++) {
                                if (i == FoundTestColorCodeIndex) {
                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber =
                                        Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber - 1;

                                    // FileOutput is rebuilt in the same "TestNumber, HexColor,
                                    // ErrorCode" form so it matches the lowered number.
                                    string newFileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";

                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = newFileOutput;

                                    break;
                                }
                            }
                        }

                        // Sorting only touches the error list and the move below only touches the
                        // test list and listbox, so doing them in this order does not change
                        // either result.
                        List<Model.TestProgram.TestTakenGenErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenGenErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber));

                        Service.GlobalVariableService.TestTakenListGenErrorColorCode = SortedErrorList;

                        // This path takes the row from the listbox's SelectedIndex rather than
                        // TestIndex, and the list steps treat the two as the same row.
                        // SelectedIndex is read for the global list before the listbox row is
                        // removed, because removing the selected row can change the selection.
                        string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListGeneral[lbxTestsTakenGeneral.SelectedIndex].FileOutput;
                        Model.TestProgram.TestTakenGeneral TestAsObject = Service.TestProgramService.ExtractTest(UnformattedTestFileOutput);

                        //This moves it one way down within the list
                        Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        // Same remove-then-insert swap as above, so the selected test ends up one
                        // row lower.
                        Service.GlobalVariableService.TestTakenListGeneral.Insert(lbxTestsTakenGeneral.SelectedIndex + 1, TestAsObject);

                        lbxTestsTakenGeneral.Items.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        // The moved test is re-inserted with UIOutput only and no error code or
                        // color lines, since it has no entry. The test that moves up keeps its
                        // existing listbox text, including any error lines it already had.
                        lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}");

                        // Selection is set from TestIndex + 1, because the removal above may have
                        // cleared the listbox selection.
                        lbxTestsTakenGeneral.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenGeneral.Focus();
                    }
                }
            }
            else if (SelectedTab == "AuditTests") {
                // Same steps as the general branch, applied to the audit list, its listbox and the
                // audit error/color entries.
                LowestIndex = Service.GlobalVariableService.TestTakenListAudit.Count - 1;

                if (TestIndex < LowestIndex) {
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    int TestNumber = 0;
                    bool LowestIndexReached = false;
                    int FoundTestColorCodeIndex = 0;

                    for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++) {
                        // Audit TestNumbers continue after the general tests, so the selected
                        // audit row's number is the general count plus TestIndex + 1. Example:
                        // with 5 general tests, audit TestIndex 0 looks for 6.
                        int searchIndex = Service.GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 1;

                        if (searchIndex == Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) {
                            TestNumber = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                            HexColor = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                            ErrorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                            FoundTestColorCodeIndex = i;
                            LowestIndexReached = true;
                            break;
                        }
                    }

                    if (LowestIndexReached) {
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++) {
                            if (i == FoundTestColorCodeIndex) {
                                // The selected audit entry moves up one number to follow its test
                                // into the row below, as in the general branch.
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;

                                // FileOutput is rebuilt so the audit entry's line carries the new
                                // number.
                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = newFileOutput;

                                // The object ExtractTestAudit returns for this FileOutput string
                                // is what gets re-inserted, one row lower.
                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                                Model.TestProgram.TestTakenAudit TestAsObject = Service.TestProgramService.ExtractTestAudit(UnformattedTestFileOutput);

                                //This moves it one way down within the list
                                Service.GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                                // Removing first shifts the next audit test into TestIndex, so
                                // inserting at TestIndex + 1 swaps the two rows.
                                Service.GlobalVariableService.TestTakenListAudit.Insert(TestIndex + 1, TestAsObject);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                // The audit listbox mirrors the swap, and the moved row shows the
                                // entry's error code and color under UIOutput.
                                lbxTestsTakenAudit.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}\r\n\r\n");

                                lbxTestsTakenAudit.SelectedIndex = TestIndex + 1;
                                lbxTestsTakenAudit.Focus();
                            }
                            else if (i == FoundTestColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber == TestNumber + 1) {
                                // Only the entry right after the selected one, and only when it is
                                // numbered for the audit test directly below, drops by one to
                                // follow that test up. Example: with 5 general tests, entries 7
                                // and 8 become 8 and 7.
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;

                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = newFileOutput;

                                // Index TestIndex now holds the audit test that was below, so its
                                // listbox row is rebuilt with its own error code and color.
                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                                Model.TestProgram.TestTakenAudit TestAsObject = Service.TestProgramService.ExtractTestAudit(UnformattedTestFileOutput);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}\r\n\r\n");

                                break;
                            }
                        }

                        // Re-sorts the audit entries by TestNumber so the next move can again find
                        // a neighbour at the very next position.
                        List<Model.TestProgram.TestTakenAudErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenAudErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));

                        Service.GlobalVariableService.TestTakenListAudErrorColorCode = SortedErrorList;
                    }
                    else {
                        // The selected audit test has no entry, so the search now targets the row
                        // below.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        LowestIndexReached = false;
                        FoundTestColorCodeIndex = 0;

                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++) {
                            // The row below has number general count + TestIndex + 2. Example:
                            // with 5 general tests, TestIndex 0 looks for 7.
                            int searchIndex = Service.GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 2;

                            if (searchIndex == Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) {
                                TestNumber = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                                HexColor = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                                ErrorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                                FoundTestColorCodeIndex = i;
                                LowestIndexReached = true;
                                break;
                            }
                        }

                        if (LowestIndexReached) {
                            for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++) {
                                // The entry of the audit test below drops by one as that test
                                // moves up. Example: 7 becomes 6.
                                if (i == FoundTestColorCodeIndex) {
                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                                        Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;

                                    string newFileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";

                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = newFileOutput;

                                    break;
                                }
                            }
                        }

                        // Re-sorts the audit entries so they stay ordered by TestNumber.
                        List<Model.TestProgram.TestTakenAudErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenAudErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber));
                        Service.GlobalVariableService.TestTakenListAudErrorColorCode = SortedErrorList;

                        // As in the general branch, the audit list is moved using the audit
                        // listbox's SelectedIndex, read before that listbox row is removed.
                        string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListAudit[lbxTestsTakenAudit.SelectedIndex].FileOutput;
                        Model.TestProgram.TestTakenAudit TestAsObject = Service.TestProgramService.ExtractTestAudit(UnformattedTestFileOutput);

                        //This moves it one way down within the list
                        Service.GlobalVariableService.TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        Service.GlobalVariableService.TestTakenListAudit.Insert(lbxTestsTakenAudit.SelectedIndex + 1, TestAsObject);

                        lbxTestsTakenAudit.Items.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // The moved audit test gets UIOutput only, since it has no entry to show.
                        lbxTestsTakenAudit.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}");

                        lbxTestsTakenAudit.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenAudit.Focus();
                    }
                }
            }
            else {
                // Any tab other than the two above lands here and works on the diagnostic list,
                // its listbox and the diagnostic entries, with the same steps.
                LowestIndex = Service.GlobalVariableService.TestTakenListDiagnostic.Count - 1;

                if (TestIndex < LowestIndex) {
                    string HexColor = string.Empty;
                    string ErrorCode = string.Empty;
                    int TestNumber = 0;
                    bool LowestIndexReached = false;
                    int FoundTestColorCodeIndex = 0;

                    for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++) {
                        // Diagnostic numbers follow both the general and the audit tests. Example:
                        // with 5 general and 3 audit tests, diagnostic TestIndex 1 looks for 5 + 3
                        // + 1 + 1 = 10.
                        int searchIndex = Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count + TestIndex + 1;

                        if (searchIndex == Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) {
                            TestNumber = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                            HexColor = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                            ErrorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                            FoundTestColorCodeIndex = i;
                            LowestIndexReached = true;
                            break;
                        }
                    }

                    if (LowestIndexReached) {
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++) {
                            if (i == FoundTestColorCodeIndex) {
                                // The selected diagnostic entry moves up one number to follow its
                                // test into the row below. Example: 10 becomes 11.
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;

                                // FileOutput is rebuilt so the diagnostic entry's line carries the
                                // new number.
                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = newFileOutput;

                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                                // The object ExtractTestDiagnostic returns for this FileOutput
                                // string is what gets re-inserted, one row lower.
                                Model.TestProgram.TestTakenDiagnostic TestAsObject = Service.TestProgramService.ExtractTestDiagnostic(UnformattedTestFileOutput);

                                //This moves it one way down within the list
                                Service.GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                                // Removing first shifts the next diagnostic test into TestIndex,
                                // so inserting at TestIndex + 1 swaps the two rows.
                                Service.GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex + 1, TestAsObject);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                // The diagnostic listbox mirrors the swap, and the moved row shows
                                // the entry's error code and color.
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}\r\n\r\n");

                                lbxTestsTakenDiagnostic.SelectedIndex = TestIndex + 1;
                                lbxTestsTakenDiagnostic.Focus();
                            }
                            else if (i == FoundTestColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber == TestNumber + 1) {
                                // The entry for the diagnostic test directly below drops by one to
                                // follow that test up. Example: 11 becomes 10.
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;

                                string newFileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, " +
                                                       $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = newFileOutput;

                                // Index TestIndex now holds the diagnostic test that was below, so
                                // its listbox row is rebuilt with its own error code and color.
                                string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                                Model.TestProgram.TestTakenDiagnostic TestAsObject = Service.TestProgramService.ExtractTestDiagnostic(UnformattedTestFileOutput);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex, $"{TestAsObject.UIOutput}" +
                                                                  $"\tError Code: {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}\r\n" +
                                                                  $"\tColor: {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}\r\n\r\n");

                                break;
                            }
                        }

                        // Re-sorts the diagnostic entries by TestNumber so the neighbour check on
                        // the next move still holds.
                        List<Model.TestProgram.TestTakenDiagErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenDiagErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));
                        Service.GlobalVariableService.TestTakenListDiagErrorColorCode = SortedErrorList;
                    }
                    else {
                        // The selected diagnostic test has no entry, so the search now targets the
                        // row below.
                        HexColor = string.Empty;
                        ErrorCode = string.Empty;
                        TestNumber = 0;
                        LowestIndexReached = false;
                        FoundTestColorCodeIndex = 0;

                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++) {
                            // The row below has number general count + audit count + TestIndex +
                            // 2. Example: with 5 general and 3 audit tests, TestIndex 1 looks for
                            // 11.
                            int searchIndex = Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count + TestIndex + 2;

                            if (searchIndex == Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) {
                                TestNumber = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                                HexColor = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                                ErrorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                                FoundTestColorCodeIndex = i;
                                LowestIndexReached = true;
                                break;
                            }
                        }

                        if (LowestIndexReached) {
                            for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++) {
                                if (i == FoundTestColorCodeIndex) {
                                    // The entry of the diagnostic test below drops by one as that
                                    // test moves up. Example: 11 becomes 10.
                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                                        Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;

                                    string newFileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, " +
                                                           $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";

                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = newFileOutput;

                                    break;
                                }
                            }
                        }

                        // Re-sorts the diagnostic entries so they stay ordered by TestNumber.
                        List<Model.TestProgram.TestTakenDiagErrorColorCode> SortedErrorList = new List<Model.TestProgram.TestTakenDiagErrorColorCode>();
                        SortedErrorList.AddRange(Service.GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber));
                        Service.GlobalVariableService.TestTakenListDiagErrorColorCode = SortedErrorList;

                        // The diagnostic list is moved using the listbox's SelectedIndex, read
                        // before that listbox row is removed.
                        string UnformattedTestFileOutput = Service.GlobalVariableService.TestTakenListDiagnostic[lbxTestsTakenDiagnostic.SelectedIndex].FileOutput;
                        Model.TestProgram.TestTakenDiagnostic TestAsObject = Service.TestProgramService.ExtractTestDiagnostic(UnformattedTestFileOutput);

                        //This moves it one way down within the list
                        Service.GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        Service.GlobalVariableService.TestTakenListDiagnostic.Insert(lbxTestsTakenDiagnostic.SelectedIndex + 1, TestAsObject);

                        lbxTestsTakenDiagnostic.Items.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        // The moved diagnostic test gets UIOutput only, since it has no entry to
                        // show.
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, $"{TestAsObject.UIOutput}");

                        lbxTestsTakenDiagnostic.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenDiagnostic.Focus();
                    }
                }
            }

            // This call runs on every path, including when nothing moved because the selected test
            // was already last or the list was empty.
            OwnerObjectTestProgram.UnsaveChanges();
        }
    }
}
