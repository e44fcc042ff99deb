/*
 * Keeps three shared test lists (General, Audit, Diagnostic) and three matching lists of
 * error-code/color entries aligned with the form's list boxes. Test numbers run on without a break
 * across the sections: General tests come first, Audit numbers are offset by the General count,
 * and Diagnostic numbers by the General plus Audit counts. List-box handlers open the add or edit
 * dialog after warning about a missing external source, delete tests and renumber the error-code
 * entries, and measure and draw numbered rows. SaveTestProgramInformation regenerates the program
 * text through _testProgramService, then either writes it through a save dialog or only refreshes
 * the cached FileOutput.
 */
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace BranoRex;

public partial class frmTestProgram : Form
{
    #region Test Program Methdos

    /// <summary>
    /// Increments the test numbers of the Audit and Diagnostic error code entries by one
    /// and rebuilds their file output lines.
    /// </summary>
    private void RefreshAuditAndDiagnosticTestNumber()
    {
        // Audit Test
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
        {
            // Every Audit entry moves up by one whatever its number. Audit numbers sit after all
            // General tests, so one extra test ahead of the section shifts every Audit entry by
            // one.
            Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber + 1;
            // FileOutput is rebuilt after the increment so the stored line carries the new number.
            // An entry that was 6 becomes 7 and its line starts "7, ".
            var fileOutput = string.Format("{0}, {1}, {2}",
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor,
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
            Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
        }
        // Diagnostic Test
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
        {
            // Diagnostic numbers follow both the General and Audit sections, so they get the same
            // one-step shift.
            Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
            // Rebuilt from the incremented number, as in the Audit loop, so TestNumber and
            // FileOutput never disagree.
            var fileOutput = string.Format("{0}, {1}, {2}",
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor,
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
            Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
        }
    }

    /// <summary>
    /// Increments the test numbers of the Diagnostic error code entries by one
    /// and rebuilds their file output lines.
    /// </summary>
    private void RefreshDiagnosticTestNumber()
    {
        // Diagnostic Test
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
        {
            // Only Diagnostic entries are shifted here and Audit entries are left alone. This
            // suits a change that moves only tests ahead of the Diagnostic section.
            Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber + 1;
            // Keeps FileOutput in the "number, color, code" layout with the updated number.
            var fileOutput = string.Format("{0}, {1}, {2}",
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor,
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
            Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
        }
    }

    /// <summary>
    /// Takes a zero-based index into the General list and returns a two-line "Error Code / Color"
    /// block for the first error-code entry with the matching 1-based number. It returns an empty
    /// string when no entry matches or the list is empty.
    /// </summary>
    private string RefreshEditGenTestNumber(int TestNum)
    {
        // All three strings start empty, so a miss returns string.Empty and never null.
        var TestText = string.Empty;
        var Color = string.Empty;
        var ErrorCode = string.Empty;
        // The flag records a match, because Color or ErrorCode could legitimately be empty even on
        // a hit.
        var blTestTakenListGenErrorColorCode = false;

        for (var i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
        {
            // General tests need no offset, only the shift to 1-based. TestNum 2 looks for
            // TestNumber 3.
            var intTestNum = TestNum + 1;
            if (intTestNum == Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
            {
                Color = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                ErrorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                blTestTakenListGenErrorColorCode = true;
                // Only the first matching entry is used. Any duplicate number later in the list is
                // ignored.
                break;
            }
        }

        if (blTestTakenListGenErrorColorCode)
        {
            // Each line is tab-indented and the block ends with a blank line (CRLF CRLF), so
            // consecutive blocks stay visually separate.
            TestText = $"\tError Code: {ErrorCode}\r\n\tColor: {Color}\r\n\r\n";
        }
        return TestText;
    }

    /// <summary>
    /// Same lookup as the General version, except the index is relative to the Audit list and is
    /// shifted past all General tests before matching.
    /// </summary>
    private string RefreshEditAudTestNumber(int TestNum)
    {
        var TestText = string.Empty;
        var Color = string.Empty;
        var ErrorCode = string.Empty;
        var blTestTakenListAudErrorColorCode = false;

        for (var i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
        {
            // With 4 General tests, Audit index 0 maps to test number 5. The value is recomputed
            // each pass but is constant.
            var intTestNum = Service.GlobalVariableService.TestTakenListGeneral.Count + TestNum + 1;
            if (intTestNum == Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
            {
                Color = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                ErrorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                blTestTakenListAudErrorColorCode = true;
                break;
            }
        }

        // With no matching entry the method returns an empty string, so callers can append the
        // result unconditionally.
        if (blTestTakenListAudErrorColorCode)
        {
            TestText = $"\tError Code: {ErrorCode}\r\n\tColor: {Color}\r\n\r\n";
        }
        return TestText;
    }

    /// <summary>
    /// Diagnostic lookup: the index is shifted past both earlier sections before matching.
    /// </summary>
    private string RefreshEditDiagTestNumber(int TestNum)
    {
        var TestText = string.Empty;
        var Color = string.Empty;
        var ErrorCode = string.Empty;
        var blTestTakenListDiagErrorColorCode = false;

        for (var i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
        {
            // With 4 General and 3 Audit tests, Diagnostic index 1 maps to 4 + 3 + 1 + 1 = 9.
            var intTestNum = Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count + TestNum + 1;
            if (intTestNum == Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
            {
                Color = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                ErrorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                blTestTakenListDiagErrorColorCode = true;
                break;
            }
        }

        // The returned text format matches the General and Audit versions exactly.
        if (blTestTakenListDiagErrorColorCode)
        {
            TestText = $"\tError Code: {ErrorCode}\r\n\tColor: {Color}\r\n\r\n";
        }
        return TestText;
    }

    /// <summary>
    /// Adds a new test from the catalogue list into whichever tab is active. The list position is
    /// cast straight to EnumTestType, so the catalogue order must match the enum's numeric values.
    /// </summary>
    private void LbxTestList_DoubleClick(object sender, EventArgs e)
    {
        var idxTestEnumIndex = lbxTestList.SelectedIndex;
        // SelectedIndex is -1 when a double-click lands with nothing selected, and casting that
        // would give an invalid test type.
        if (idxTestEnumIndex < 0)
        {
            return;
        }
        var testType = (Model.Enums.EnumTestType)idxTestEnumIndex;
        // Comparing the names this way has the same effect as comparing the enum values for these
        // four members.
        if (testType.ToString() == Model.Enums.EnumTestType.MAGX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.VOCX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.WATX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.STRX.ToString())
        {
            // The X-group tests warn when no external source type is set at all (null or empty).
            // The warning does not block the add, because the dialog below still opens.
            if (Service.GlobalVariableService.ExternalSource.SourceType is null or "")
            {
                MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" + Properties.Resources.NoExternalSource2 +
                "\n" + Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            }
        }
        if (testType.ToString() == Model.Enums.EnumTestType.MAGP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.VOCP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.WATP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.STRP.ToString())
        {
            // The P-group warning needs an empty or null SourceType and also Type other than "3".
            // When Type is "3" no warning is shown, even with no SourceType.
            if (((Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3") ||
                Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3"))
            {
                MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" + Properties.Resources.NoExternalProgACSource2 +
                "\n" + Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
            }
        }
        // SelectedTab starts as "GeneralTests" and follows TcTests_SelectedIndexChanged.
        if (SelectedTab == "GeneralTests")
        {
            // null is passed because an add has no existing test object to edit.
            AddOrEditTestGeneral(EnumTestAction.Add, idxTestEnumIndex, null);
        }
        else if (SelectedTab == "AuditTests")
        {
            AddOrEditTestAudit(EnumTestAction.Add, idxTestEnumIndex, null);
        }
        else
            AddOrEditTestDiagnostic(EnumTestAction.Add, idxTestEnumIndex, null);
    }

    #region General Tests

    /// <summary>
    /// Opens the edit dialog for a General test. The test type comes from the stored test object,
    /// not from the list position.
    /// </summary>
    private void LbxTestsTaken_DoubleClick(object sender, EventArgs e)
    {
        if (lbxTestsTakenGeneral.SelectedIndex >= 0)
        {
            var idxTestTakenIndex = lbxTestsTakenGeneral.SelectedIndex;
            // The list-box index is used directly as an index into TestTakenListGeneral. The
            // delete handler keeps the two aligned by removing at the same index from both.
            var idxTestsTaken = (int)Service.GlobalVariableService.TestTakenListGeneral[idxTestTakenIndex].EnmTestType;
            var testType = (Model.Enums.EnumTestType)idxTestsTaken;
            if (testType.ToString() == Model.Enums.EnumTestType.MAGX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.VOCX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.WATX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.STRX.ToString())
            {
                // Same external-source warning as in the add path. It is informational and editing
                // proceeds either way.
                if (Service.GlobalVariableService.ExternalSource.SourceType is null or "")
                {
                    MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" + Properties.Resources.NoExternalSource2 +
                    "\n" + Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            if (testType.ToString() == Model.Enums.EnumTestType.MAGP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.VOCP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.WATP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.STRP.ToString())
            {
                // The P-group check is again skipped when ExternalSource.Type is "3".
                if (((Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3") ||
                Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3"))
                {
                    MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" + Properties.Resources.NoExternalProgACSource2 +
                    "\n" + Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            // The position is passed along with the test object so the edit can be applied to the
            // right slot in the list.
            AddOrEditTestGeneral(EnumTestAction.Edit, idxTestsTaken,
                Service.GlobalVariableService.TestTakenListGeneral[idxTestTakenIndex], idxTestTakenIndex);
        }
    }

    private void LbxTestsTaken_MeasureItem(object sender, MeasureItemEventArgs e)
    {
        // Row height is 13 pixels per text line, counting NewLine occurrences plus one. An item
        // with two line breaks gets 13 × 3 = 39. The height is also kept in the shared itemHeight
        // field.
        itemHeight = 13 * (Regex.Matches(lbxTestsTakenGeneral.Items[e.Index].ToString(), System.Environment.NewLine).Count + 1);
        e.ItemHeight = itemHeight;
    }

    /// <summary>
    /// Left side test numbers
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LbxTestsTaken_DrawItem(object sender, DrawItemEventArgs e)
    {
        // Index is -1 when the list draws with no items, so nothing is painted then.
        if (e.Index >= 0)
        {
            // Each row is prefixed with its 1-based position and a tab. General rows are numbered
            // from 1, and the Audit and Diagnostic lists continue from there.
            var items = $"{e.Index + 1}.\t{lbxTestsTakenGeneral.Items[e.Index]}";
            e.DrawBackground();
            // The text is drawn inside e.Bounds, whose height comes from MeasureItem, so
            // multi-line items show all their lines.
            e.Graphics.DrawString(items, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }
    }

    private void LbxTestsTaken_KeyDown(object sender, KeyEventArgs e)
    {
        // Only the Delete key removes a test, and only when a row is selected.
        if (e.KeyCode == Keys.Delete)
        {
            if (lbxTestsTakenGeneral.SelectedIndex >= 0)
            {
                var idxDelTest = lbxTestsTakenGeneral.SelectedIndex;
                // The test is removed from the shared list and the list box at the same index,
                // which keeps their positions aligned for the other handlers.
                Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                lbxTestsTakenGeneral.Items.RemoveAt(idxDelTest);
                // Marks the program as having unsaved changes before the error-code entries are
                // renumbered.
                OwnerObjectTestProgram.UnsaveChanges();
                #region Error Code Color
                // Call function to refresh Error Code and Color
                RemoveErrorCodeFromGenAndRefreshTestNumber(idxDelTest);
                #endregion Error Code Color
            }
        }
    }

    /// <summary>
    /// Delete Code from the SDT List and refresh Error Code and Color
    /// </summary>
    /// <param name="TestNum"></param>
    public static void RemoveErrorCodeFromGenAndRefreshTestNumber(int TestNum)
    {
        // Removes the error-code entry for a deleted General test, then closes the gap in the
        // numbering across all three sections. It works only on the shared global lists, which is
        // why it can be static.
        var blTestNo = false;
        var index = 0;
        // Check is the same TestNum in the Test Program
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
        {
            // The zero-based list index becomes the 1-based test number used by the error-code
            // entries.
            var intTestNum = TestNum + 1;
            if (intTestNum == Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
            {
                index = i;
                blTestNo = true;
                break;
            }
        }
        // Delete the entry with the same Test Number
        if (blTestNo)
        {
            // At most one entry is removed: the first one whose number matched.
            Service.GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(index);
        }

        // Refresh the Test Numbers
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
        {
            // Every entry numbered above the deleted test moves down by one. Deleting General
            // index 2 (test 3) removes entry 3, turns 4 into 3, and turns an Audit entry 8 into 7.
            if (Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber > TestNum + 1)
            {
                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber =
                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber - 1;
                // FileOutput is regenerated so the saved line shows the decremented number.
                var fileOutput = string.Format("{0}, {1}, {2}",
                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber,
                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor,
                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode);
                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;
            }
        }
        // Refresh the Test Numbers Audit
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
        {
            // Audit numbers follow the General tests, so removing a General test shifts every
            // Audit entry above it too.
            if (Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
            {
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;
                var fileOutput = string.Format("{0}, {1}, {2}",
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor,
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
            }
        }
        // Refresh the Test Numbers Diagnostic
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
        {
            // The same shift applies to Diagnostic entries, which follow both earlier sections.
            if (Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
            {
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                var fileOutput = string.Format("{0}, {1}, {2}",
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor,
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
            }
        }
    }
    #endregion General Tests

    #region File
    /// <summary>
    /// Returns true only when the user dismisses the save dialog. Save and PartValue are written
    /// back only on the first-save path, where no flag is set; otherwise the cached program text is
    /// regenerated without writing a file.
    /// </summary>
    public bool SaveTestProgramInformation(bool Open, ref bool Save, bool SaveAs, ref string PartValue)
    {
        var partValue = PartValue;
        var Sv = false;
        var Cancel = false;
        // _testProgramService is replaced from Map() before any output is produced, so both
        // branches work on current data.
        _testProgramService = Map();
        // The dialog is shown only when none of Open, Save or SaveAs is set.
        if (Open == false && Save == false && SaveAs == false)
        {
            SaveFileDialog s = new()
            {
                Filter = @"ATProgram file (*.atp)|*.atp"
            };
            if (s.ShowDialog() == DialogResult.OK)
            {
                var partOrgName = Path.GetFileNameWithoutExtension(s.FileName);
                // The name check uses the file name without extension, and the part name must also
                // be 20 characters or fewer. "ABC-1.atp" is checked as "ABC-1".
                var nameIsValid = NameCheckRegex().IsMatch(partOrgName);
                nameIsValid = nameIsValid && (partOrgName.Length <= 20);
                if (nameIsValid)
                {
                    // The writer is opened only after the name passes. The using declaration
                    // disposes it at the end of this block.
                    using var writer = new StreamWriter(s.FileName);
                    // The part name comes from the chosen file name.
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(s.FileName);
                    partValue = _testProgramService.Part.Value;
                    // An empty Fixture ID defaults to the part name, both in the global options
                    // and in the service output.
                    if ((Service.GlobalVariableService.ProgramOption.FixtureId == null || Service.GlobalVariableService.ProgramOption.FixtureId == ""))
                    {
                        Service.GlobalVariableService.ProgramOption.FixtureId = partValue;
                        _testProgramService.Fixture.Value = partValue;
                    }

                    // The generated text is cached in the global FileOutput as well as written,
                    // and the other branch later re-reads this cache.
                    var Output = _testProgramService.GetTestProgramOutput();
                    Service.GlobalVariableService.FileOutput = Output;
                    writer.Write(Output);
                    // Save state and path are recorded only after the text has been written.
                    Service.GlobalVariableService.Saved.IsSaved = true;
                    Service.GlobalVariableService.Saved.Fullpath = s.FileName;
                    Sv = true;
                }
                else
                {
                    // On a rejected name, Sv stays false and Cancel stays false, so the caller
                    // sees "not cancelled" but Save comes back false.
                    MessageBox.Show(("UNABLE TO SAVE FILE!\r\n\r\nThe part name contains invalid characters or is greater than 20 characters.\r\n\r\nAllowed characters:\r\n 0-9, a-z, A-Z, SPACE and the + - . , ( )\r\nand NOT more than 20 characters."), "Editor", MessageBoxButtons.OK,
        MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Cancel is set only when the dialog itself is dismissed.
                Cancel = true;
            }
            // The ref parameters are updated only on this path. On the other path Save keeps the
            // caller's value.
            Save = Sv;
            PartValue = partValue;
        }
        else
        {
            // No file is written here. The cached FileOutput is split into lines and the part name
            // is read from the first non-empty line after "[Part]". For lines "[Part]", "", "ABC"
            // the result is "ABC".
            var StrOut = EndOfLineRegex().Split(Service.GlobalVariableService.FileOutput);
            for (var i = 0; i < StrOut.Length; i++)
            {
                if (StrOut[i] == "[Part]")
                {
                    for (var j = i + 1; j < StrOut.Length; j++)
                    {
                        if (StrOut[j] != "")
                        {
                            _testProgramService.Part.Value = StrOut[j];
                            break;
                        }
                    }
                    // Only the first "[Part]" header is used. With no header, Part.Value keeps
                    // whatever Map() produced.
                    break;
                }
            }
            // PartValue is always written back here, even when no [Part] header was found.
            PartValue = _testProgramService.Part.Value;
            // The Fixture ID defaults to the part name in the same way as on the first-save path.
            if ((Service.GlobalVariableService.ProgramOption.FixtureId is null or ""))
            {
                Service.GlobalVariableService.ProgramOption.FixtureId = PartValue;
                _testProgramService.Fixture.Value = PartValue;
            }

            // The output is regenerated so the cache reflects the part and fixture values set
            // above.
            var fileOutput = _testProgramService.GetTestProgramOutput();
            Service.GlobalVariableService.FileOutput = fileOutput;
        }
        // This branch never sets Cancel, so it always returns false.
        return Cancel;
    }
    #endregion File

    #region Drag and Drop
    /// <summary>
    /// Holds the row picked by the last right-click. It is -1 when the list was empty at the time,
    /// and it can also be -1 when the click hits no row.
    /// </summary>
    private int TestIndex { get; set; }

    /// <summary>
    /// A right click selects the item under the pointer and stores its index in TestIndex.
    /// A single left click starts dragging the selected item.
    /// When the list is empty, TestIndex is reset to -1.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LbxTestsTaken_MouseDown(object sender, MouseEventArgs e)
    {
        // The General and Audit lists each use their own count here.
        var count = lbxTestsTakenGeneral.Items.Count;

        if (count > 0)
        {
            if (e.Button == MouseButtons.Right)
            {
                // IndexFromPoint returns -1 for a point below the last row, which clears the
                // selection.
                lbxTestsTakenGeneral.SelectedIndex = lbxTestsTakenGeneral.IndexFromPoint(e.X, e.Y);
                TestIndex = lbxTestsTakenGeneral.SelectedIndex;
            }
            else
                if (lbxTestsTakenGeneral.SelectedItem is not null && e.Clicks == 1)
            {
                // A single left click on a selected row starts a move drag. DoDragDrop does not
                // return until the drag finishes.
                lbxTestsTakenGeneral.DoDragDrop(lbxTestsTakenGeneral.SelectedItem, DragDropEffects.Move);
            }
        }
        else
        {
            TestIndex = -1;
        }
    }
    #endregion Drag and Drop
    #endregion Test Program Methods

    #region Audit Tests
    /// <summary>
    /// Set by TcTests_SelectedIndexChanged and read by the catalogue double-click to choose which
    /// section gets the new test.
    /// </summary>
    public string SelectedTab { get; set; }

    /// <summary>
    /// Three tab General, Audit and Diagnostic Tests
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TcTests_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Tab pages are matched by their control names. Any page that is neither General nor Audit
        // counts as Diagnostic.
        if (tcTests.SelectedTab == tcTests.TabPages["tpGeneralTests"])
        {
            SelectedTab = "GeneralTests";
        }
        else if (tcTests.SelectedTab == tcTests.TabPages["tpAuditTests"])
        {
            SelectedTab = "AuditTests";
        }
        else
        {
            SelectedTab = "DiagnosticTests";
        }
    }

    /// <summary>
    /// Opens the edit dialog for an Audit test, with the same warnings as the General edit.
    /// </summary>
    private void LbxTestsTakenAudit_DoubleClick(object sender, EventArgs e)
    {
        if (lbxTestsTakenAudit.SelectedIndex >= 0)
        {
            var idxTestTakenIndex = lbxTestsTakenAudit.SelectedIndex;
            // The Audit list box and TestTakenListAudit must share indexes, as with the General
            // list.
            var idxTestsTaken = (int)Service.GlobalVariableService.TestTakenListAudit[idxTestTakenIndex].EnmTestType;
            var testType = (Model.Enums.EnumTestType)idxTestsTaken;
            if (testType.ToString() == Model.Enums.EnumTestType.MAGX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.VOCX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.WATX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.STRX.ToString())
            {
                if (Service.GlobalVariableService.ExternalSource.SourceType is null or "")
                {
                    MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" + Properties.Resources.NoExternalSource2 +
                    "\n" + Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            if (testType.ToString() == Model.Enums.EnumTestType.MAGP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.VOCP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.WATP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.STRP.ToString())
            {
                // No P-group warning is shown when ExternalSource.Type is "3", even with no
                // SourceType.
                if (((Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3") ||
                Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3"))
                {
                    MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" + Properties.Resources.NoExternalProgACSource2 +
                    "\n" + Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            // The index passed here is relative to the Audit list, not the overall test number.
            AddOrEditTestAudit(EnumTestAction.Edit, idxTestsTaken,
                Service.GlobalVariableService.TestTakenListAudit[idxTestTakenIndex], idxTestTakenIndex);
        }
    }

    private void LbxTestsTakenAudit_MeasureItem(object sender, MeasureItemEventArgs e)
    {
        // Audit rows use the same 13-pixels-per-line height rule as General rows.
        itemHeight = 13 * (Regex.Matches(lbxTestsTakenAudit.Items[e.Index].ToString(), System.Environment.NewLine).Count + 1);
        e.ItemHeight = itemHeight;
    }

    /// <summary>
    /// Left side test numbers
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LbxTestsTakenAudit_DrawItem(object sender, DrawItemEventArgs e)
    {
        // Audit numbering continues after the General tests. With 4 General tests, Audit index 0
        // is drawn as "5.".
        var count = lbxTestsTakenGeneral.Items.Count;
        if (e.Index >= 0)
        {
            var items = $"{e.Index + count + 1}.\t{lbxTestsTakenAudit.Items[e.Index]}";
            e.DrawBackground();
            e.Graphics.DrawString(items, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }
    }

    private void LbxTestsTakenAudit_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            if (lbxTestsTakenAudit.SelectedIndex >= 0)
            {
                var idxDelTest = lbxTestsTakenAudit.SelectedIndex;
                // The test is removed from both the data list and the list box at the same index.
                Service.GlobalVariableService.TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                lbxTestsTakenAudit.Items.RemoveAt(idxDelTest);
                // After marking unsaved, the Audit index is moved into the shared numbering by
                // adding the General count. With 4 General tests, deleting Audit index 1 passes 5,
                // and test number 6 is removed.
                OwnerObjectTestProgram.UnsaveChanges();
                // IdxDelTest refresh to New List no blank
                var idxDelTestNew = lbxTestsTakenGeneral.Items.Count + idxDelTest;
                #region Error Code Color
                // Call function to refresh Error Code and Color
                RemoveErrorCodeFromAudAndRefreshTestNumber(idxDelTestNew);
                #endregion Error Code Color
            }
        }
    }

    /// <summary>
    /// Delete code from SDT List and Refresh Error Code and Colour
    /// </summary>
    /// <param name="TestNum"></param>
    public static void RemoveErrorCodeFromAudAndRefreshTestNumber(int TestNum)
    {
        // Removes the matching Audit error-code entry and closes the gap. General entries are
        // untouched because they all come before the deleted test.
        var blTestNo = false;
        var index = 0;
        // Check is the same TestNum in the Test Program
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
        {
            // TestNum already includes the General offset, so only the 1-based shift is added.
            var intTestNum = TestNum + 1;
            if (intTestNum == Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
            {
                index = i;
                blTestNo = true;
                break;
            }
        }
        // Delete the entry with the same Test Number
        if (blTestNo)
        {
            // Only the first entry with the matching number is removed.
            Service.GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(index);
        }

        // Refresh the Test Numbers
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
        {
            // Audit entries above the deleted number move down by one and get their FileOutput
            // rebuilt.
            if (Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
            {
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber =
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;
                var fileOutput = string.Format("{0}, {1}, {2}",
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor,
                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
            }
        }
        // Refresh the Test Numbers Diagnostic
        for (var i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
        {
            // Diagnostic entries come after all Audit tests, so every one above the deleted number
            // shifts down too.
            if (Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
            {
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber =
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                // FileOutput is built inline here, in the same "number, color, code" format as
                // elsewhere.
                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = string.Format("{0}, {1}, {2}",
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor,
                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
            }
        }
    }
    #region Drag and Drop
    /// <summary>
    /// A right click selects the item under the pointer and stores its index in TestIndex.
    /// A single left click starts dragging the selected item.
    /// When the list is empty, TestIndex is reset to -1.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void LbxTestsTakenAudit_MouseDown(object sender, MouseEventArgs e)
    {
        // The Audit list keeps its own empty check but shares TestIndex with the General list.
        var count = lbxTestsTakenAudit.Items.Count;

        if (count > 0)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on empty space below the rows gives -1 and clears the selection.
                lbxTestsTakenAudit.SelectedIndex = lbxTestsTakenAudit.IndexFromPoint(e.X, e.Y);
                TestIndex = lbxTestsTakenAudit.SelectedIndex;
            }
            else
                if (lbxTestsTakenAudit.SelectedItem is not null && e.Clicks == 1)
            {
                // The drag carries the selected item object with a Move effect.
                lbxTestsTakenAudit.DoDragDrop(lbxTestsTakenAudit.SelectedItem, DragDropEffects.Move);
            }
        }
        else
        {
            // Cleared to -1 so a later action cannot use a row index from a list that is now
            // empty.
            TestIndex = -1;
        }
    }

    /// <summary>
    /// Any data dragged over the Audit list is accepted as a move, so the move cursor is shown.
    /// </summary>
    private void LbxTestsTakenAudit_DragOver(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Move;
    }
    #endregion Drag and Drop
    #endregion Audit Tests

    #region Diagnostic Tests
    /// <summary>
    /// Opens the edit dialog for a Diagnostic test, with the same external-source warnings as the
    /// other sections.
    /// </summary>
    private void LbxTestsTakenDiagnostic_DoubleClick(object sender, EventArgs e)
    {
        if (lbxTestsTakenDiagnostic.SelectedIndex >= 0)
        {
            var idxTestTakenIndex = lbxTestsTakenDiagnostic.SelectedIndex;
            // The Diagnostic list box and TestTakenListDiagnostic must stay index-aligned.
            var idxTestsTaken = (int)Service.GlobalVariableService.TestTakenListDiagnostic[idxTestTakenIndex].EnmTestType;
            var testType = (Model.Enums.EnumTestType)idxTestsTaken;
            if (testType.ToString() == Model.Enums.EnumTestType.MAGX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.VOCX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.WATX.ToString()
                || testType.ToString() == Model.Enums.EnumTestType.STRX.ToString())
            {
                if (Service.GlobalVariableService.ExternalSource.SourceType is null or "")
                {
                    MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" + Properties.Resources.NoExternalSource2 +
                    "\n" + Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            if (testType.ToString() == Model.Enums.EnumTestType.MAGP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.VOCP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.WATP.ToString()
            || testType.ToString() == Model.Enums.EnumTestType.STRP.ToString())
            {
                // As in the other sections, Type "3" suppresses the P-group warning.
                if (((Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3") ||
                Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3"))
                {
                    MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" + Properties.Resources.NoExternalProgACSource2 +
                    "\n" + Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                }
            }
            // The Diagnostic-relative index is passed so the edit replaces the right entry.
            AddOrEditTestDiagnostic(EnumTestAction.Edit, idxTestsTaken,
                Service.GlobalVariableService.TestTakenListDiagnostic[idxTestTakenIndex], idxTestTakenIndex);
        }
    }
    #endregion Diagnostic Tests

    private void LbxTestsTakenDiagnostic_MeasureItem(object sender, MeasureItemEventArgs e)
    {
        // Diagnostic rows use the same 13-pixels-per-line height: one newline gives 26, two give
        // 39.
        itemHeight = 13 * (Regex.Matches(lbxTestsTakenDiagnostic.Items[e.Index].ToString(), System.Environment.NewLine).Count + 1);
        e.ItemHeight = itemHeight;
    }
}
