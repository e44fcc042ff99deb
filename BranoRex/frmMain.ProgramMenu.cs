using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex
{
    partial class frmMain
    {
        private void MnuProgramEditTest_Click(object sender, EventArgs e)
        {
            // The three tabs repeat one flow over their own list box and list. The list box index
            // is used directly as the index into the matching TestTakenList, so each box must keep
            // the same order and length as its list.
            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                //Edit general tab
                if (mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex < 0) { return; }
                var testIndex = mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex;
                var enmTest = (int)Service.GlobalVariableService.TestTakenListGeneral[testIndex].EnmTestType;
                var existTestCode = (Model.Enums.EnumTestType)enmTest;


                // Cases match enum member names as text, so renaming a member of EnumTestType
                // drops it from these checks without any compile error.
                switch (existTestCode.ToString())
                {
                    case "MAGX":
                    case "VOCX":
                    case "WATX":
                    case "STRX":
                        {
                            // The warning only informs. The edit below runs whether or not an
                            // external source is set.
                            if (Service.GlobalVariableService.ExternalSource.SourceType is "" or null)
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalSource1 + "\n" + BranoRex.Properties.Resources.NoExternalSource2 + "\n" + BranoRex.Properties.Resources.NoExternalSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }
                    case "MAGP":
                    case "VOCP":
                    case "WATP":
                    case "STRP":
                        {
                            // Both halves reduce to one rule: SourceType is null or empty and Type
                            // is not "3". For example, SourceType "" with Type "3" shows no
                            // warning.
                            if (Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3"
                                || Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3")
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalProgACSource1 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource2 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;
                }

                var currentEditTest = Service.GlobalVariableService.TestTakenListGeneral[testIndex];
                mfrmTestProgram.AddOrEditTestGeneral(EnumTestAction.Edit, enmTest, currentEditTest, testIndex);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                //Edit audit tab
                if (mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex < 0) { return; }
                var testIndex = mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex;
                var enmTest = (int)Service.GlobalVariableService.TestTakenListAudit[testIndex].EnmTestType;
                var existTestCode = (Model.Enums.EnumTestType)enmTest;

                switch (existTestCode.ToString())
                {
                    case "MAGX":
                    case "VOCX":
                    case "WATX":
                    case "STRX":
                        {
                            if (Service.GlobalVariableService.ExternalSource.SourceType is "" or null)
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalSource1 + "\n" + BranoRex.Properties.Resources.NoExternalSource2 + "\n" + BranoRex.Properties.Resources.NoExternalSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }
                    case "MAGP":
                    case "VOCP":
                    case "WATP":
                    case "STRP":
                        {
                            if (Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3"
                                || Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3")
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalProgACSource1 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource2 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;
                }

                var currentEditTest = Service.GlobalVariableService.TestTakenListAudit[testIndex];
                mfrmTestProgram.AddOrEditTestAudit(EnumTestAction.Edit, enmTest, currentEditTest, testIndex);
            }
            else
            {
                //Edit diagnostic tab
                if (mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex < 0) { return; }
                var testIndex = mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex;
                var enmTest = (int)Service.GlobalVariableService.TestTakenListDiagnostic[testIndex].EnmTestType;
                var existTestCode = (Model.Enums.EnumTestType)enmTest;

                switch (existTestCode.ToString())
                {
                    case "MAGX":
                    case "VOCX":
                    case "WATX":
                    case "STRX":
                        {
                            if (Service.GlobalVariableService.ExternalSource.SourceType is "" or null)
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalSource1 + "\n" + BranoRex.Properties.Resources.NoExternalSource2 + "\n" + BranoRex.Properties.Resources.NoExternalSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }
                    case "MAGP":
                    case "VOCP":
                    case "WATP":
                    case "STRP":
                        {
                            if (Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3"
                                || Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3")
                            {
                                MessageBox.Show(BranoRex.Properties.Resources.NoExternalProgACSource1 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource2 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;
                }

                var currentEditTest = Service.GlobalVariableService.TestTakenListDiagnostic[testIndex];
                mfrmTestProgram.AddOrEditTestDiagnostic(EnumTestAction.Edit, enmTest, currentEditTest, testIndex);
            }
        }

        private void MnuProgramInsertTest_Click(object sender, EventArgs e)
        {
            // The list position is cast straight to EnumTestType, so lbxTestList must list the
            // tests in the enum's numeric order.
            var enmTest = (mfrmTestProgram.lbxTestList.SelectedIndex);
            var test = (Model.Enums.EnumTestType)enmTest;

            switch (test.ToString())
            {
                case "MAGX":
                case "VOCX":
                case "WATX":
                case "STRX":
                    {
                        if (Service.GlobalVariableService.ExternalSource.SourceType is "" or null)
                        {
                            MessageBox.Show(BranoRex.Properties.Resources.NoExternalSource1 + "\n" + BranoRex.Properties.Resources.NoExternalSource2 + "\n" + BranoRex.Properties.Resources.NoExternalSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    }
                case "MAGP":
                case "VOCP":
                case "WATP":
                case "STRP":
                    {
                        if (Service.GlobalVariableService.ExternalSource.SourceType?.Length == 0 && Service.GlobalVariableService.ExternalSource.Type != "3"
                            || Service.GlobalVariableService.ExternalSource.SourceType == null && Service.GlobalVariableService.ExternalSource.Type != "3")
                        {
                            MessageBox.Show(BranoRex.Properties.Resources.NoExternalProgACSource1 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource2 + "\n" + BranoRex.Properties.Resources.NoExternalProgACSource3, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;
            }

            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                // A null test and index -1 mark a new entry, with nothing existing to edit.
                mfrmTestProgram.AddOrEditTestGeneral(EnumTestAction.Add, enmTest, null, -1);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                mfrmTestProgram.AddOrEditTestAudit(EnumTestAction.Add, enmTest, null, -1);
            }
            else
            {
                mfrmTestProgram.AddOrEditTestDiagnostic(EnumTestAction.Add, enmTest, null, -1);
            }
        }

        private void MnuProgramDeleteTest_Click(object sender, EventArgs e)
        {
            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                if (mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex < 0) { return; }
                // The index is captured before the item leaves the list box, because after that
                // SelectedIndex no longer points at it.
                var intStartIndex = mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex;
                Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenGeneral.Items.Remove(mfrmTestProgram.lbxTestsTakenGeneral.SelectedItem);
                frmTestProgram.RemoveErrorCodeFromGenAndRefreshTestNumber(intStartIndex);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                if (mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex < 0) { return; }
                int intIndex = mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex;
                Service.GlobalVariableService.TestTakenListAudit.RemoveAt(mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenAudit.Items.Remove(mfrmTestProgram.lbxTestsTakenAudit.SelectedItem);
                // Test numbers run across the tabs: audit tests follow all general ones, and
                // diagnostic tests follow both. For example, 5 general tests and audit index 2
                // give start index 7.
                int intStartIndex = mfrmTestProgram.lbxTestsTakenGeneral.Items.Count + intIndex;
                frmTestProgram.RemoveErrorCodeFromAudAndRefreshTestNumber(intStartIndex);
            }
            else
            {
                if (mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex < 0) { return; }
                int intIndex = mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex;
                Service.GlobalVariableService.TestTakenListDiagnostic.RemoveAt(mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenDiagnostic.Items.Remove(mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedItem);
                // For example, 5 general tests, 3 audit tests and diagnostic index 2 give start
                // index 10.
                int intStartIndex = mfrmTestProgram.lbxTestsTakenGeneral.Items.Count + mfrmTestProgram.lbxTestsTakenAudit.Items.Count + intIndex;
                frmTestProgram.RemoveErrorCodeFromDiagAndRefreshTestNumber(intStartIndex);
            }

            UnsaveChanges();
            RefreshListBox();
        }

        private void RefreshListBox()
        {
            // ShowOrActiveForm may return a different instance, so the field is reassigned before
            // Init and UpdateControls use it.
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram; //open as new or re-active
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        public void SchematicDeleteWinCorScr()
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor; //open as new or re-active

            // Only winding, core and screen parts are deleted, each after a Yes. Any other value
            // does nothing.
            switch (Service.GlobalVariableService.SchematicPartForDeletionOrRename)
            {
                case null:
                    MessageBox.Show(BranoRex.Properties.Resources.NoItemSelectedDelete);
                    break;

                case SchematicDefinition.SchematicWinding:
                    {
                        DialogResult action = MessageBox.Show(BranoRex.Properties.Resources.DeleteWindingWarning + Environment.NewLine + BranoRex.Properties.Resources.WishToContinue, BranoRex.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (action == DialogResult.Yes)
                        {
                            mSchemaEditor.Action(SchematicDraw.MasterCanvas.Tool.Delete, Service.GlobalVariableService.SchematicPartForDeletionOrRename, false);
                        }
                        break;
                    }
                case SchematicDefinition.SchematicCore:
                    {
                        DialogResult action = MessageBox.Show(BranoRex.Properties.Resources.DeleteCoreWarning + Environment.NewLine + BranoRex.Properties.Resources.WishToContinue, BranoRex.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (action == DialogResult.Yes)
                        {
                            mSchemaEditor.Action(SchematicDraw.MasterCanvas.Tool.Delete, Service.GlobalVariableService.SchematicPartForDeletionOrRename, false);
                        }
                        break;
                    }
                case SchematicDefinition.SchematicScreen:
                    {
                        DialogResult action = MessageBox.Show(BranoRex.Properties.Resources.DeleteScreenWarning + Environment.NewLine + BranoRex.Properties.Resources.WishToContinue, BranoRex.Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (action == DialogResult.Yes)
                        {
                            mSchemaEditor.Action(SchematicDraw.MasterCanvas.Tool.Delete, Service.GlobalVariableService.SchematicPartForDeletionOrRename, false);
                        }
                        break;
                    }
            }
            // The pending part is cleared on every path, including No and unmatched kinds, so a
            // later call starts with no selection.
            Service.GlobalVariableService.SchematicPartForDeletionOrRename = null;
        }

        private void MnuBatchView_Click(object sender, EventArgs e)
        {
            // Only the folder dialog is disposed here. The BatchView form is modeless and outlives
            // this block.
            using (var openFileDialog = new FolderBrowserDialog())
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var form = new BranoRex.Menu.Part.BatchView
                    {
                        Font = SetFont()
                    };
                    form.ShowData(openFileDialog.SelectedPath);
                    form.Show();
                    form.AutoResizeCol();
                }
            }
        }

        public void UnsaveChanges()
        {
            // Carriage returns, line feeds and spaces are stripped so that layout differences
            // alone never mark the program as changed. Output() is compared against this stripped
            // text.
            var fileOutput = Service.GlobalVariableService.FileOutput.Replace("\r", "").Replace("\n", "").Replace(" ", "");
            if (mfrmTestProgram.Output() == fileOutput)
            {
                Text = PartName + " - Mellato Test Program Editor";
            }
            else
            {
                // A leading "*" in the title marks unsaved changes.
                Text = "*" + PartName + " - Mellato Test Program Editor";
            }
        }

        /// <summary>
        /// Builds a modal prompt for the part and fixture names. OK returns DialogResult.OK. The
        /// button labelled "Open" returns Cancel, and so do Escape and closing the window.
        /// </summary>
        private static DialogResult InputBoxOnLaunch(ref string Partname, ref string Fixturename)
        {
            Form form = new Form();
            Label labelPartName = new Label();
            Label labelFixtureName = new Label();
            TextBox textboxPartName = new TextBox();
            TextBox textboxFixtureName = new TextBox();
            Button btnOk = new Button();
            Button btnCancel = new Button();

            form.Text = "Editor";
            labelPartName.Text = "Part Name: ";
            labelFixtureName.Text = "Fixture Name: ";
            textboxPartName.Text = Partname;
            textboxFixtureName.Text = Fixturename;
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.Text = "Open";
            btnCancel.DialogResult = DialogResult.Cancel;

            labelPartName.SetBounds(12, 37, 80, 13);
            labelFixtureName.SetBounds(12, 73, 80, 13);
            textboxPartName.SetBounds(90, 36, 195, 20);
            textboxFixtureName.SetBounds(90, 72, 195, 20);
            btnCancel.SetBounds(130, 108, 75, 23);
            btnOk.SetBounds(210, 108, 75, 23);

            labelPartName.AutoSize = true;
            labelFixtureName.AutoSize = true;
            textboxPartName.Anchor |= AnchorStyles.Left;
            textboxFixtureName.Anchor |= AnchorStyles.Left;
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            form.ClientSize = new Size(396, 150);
            form.Controls.AddRange(new Control[] { labelPartName, labelFixtureName, textboxPartName, textboxFixtureName, btnOk, btnCancel });
            // Math.Max(300, 10) is always 300, so the client width ends at 300 instead of the 396
            // set above. The OK button's right edge, at 210 + 75 = 285, still fits.
            form.ClientSize = new Size(Math.Max(300, 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = btnOk;
            form.CancelButton = btnCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The typed names are written back whatever the result, so the caller sees the edits
            // even after Cancel.
            Partname = textboxPartName.Text;
            Fixturename = textboxFixtureName.Text;
            return dialogResult;
        }

        /// <summary>
        /// Returns true when any row of a listing starts with a hidden test code. With ShowAllTest
        /// set, or with a null or empty listing, it returns false.
        /// </summary>
        public static bool FindHiddenTest(string listingValue)
        {
            bool boolResult = false;

            if (!Service.GlobalVariableService.ShowAllTest)
            {
                if (listingValue != null && listingValue != "")
                {
                    // Rows are split on Environment.NewLine, so on Windows only "\r\n" separates
                    // rows. Blank and whitespace-only rows are dropped.
                    string[] testDataRows = listingValue.Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries)
                    .Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                    foreach (string testDataRow in testDataRows)
                    {
                        string[] testData = testDataRow.TrimEnd().Split(',');
                        // Only the first comma field, the test code, is compared. For example,
                        // "HPF,1,2" matches.
                        switch (testData[0])
                        {
                            case "MAGP":
                            case "VOCP":
                            case "WATP":
                            case "STRP":
                            case "HPF":
                            case "IRF":
                                boolResult = true;
                                break;
                        }
                        if (boolResult)
                        {
                            break;
                        }
                    }
                }
            }


            return boolResult;
        }

        /// <summary>
        /// A missing listing counts as having no hidden tests. The result is true if any of the
        /// three listings has one.
        /// </summary>
        private static bool CheckHiddenTest(Service.TestProgramService testProgram)
        {
            var booplistGeneralTest = false;
            var booplistAuditTest = false;
            var booplistDiagnosticTest = false;

            if (testProgram.ListingGeneral != null)
            {
                booplistGeneralTest = FindHiddenTest(testProgram.ListingGeneral.Value);
            }

            if (testProgram.ListingAudit != null)
            {
                booplistAuditTest = FindHiddenTest(testProgram.ListingAudit.Value);
            }

            if (testProgram.ListingDiagnostic != null)
            {
                booplistDiagnosticTest = FindHiddenTest(testProgram.ListingDiagnostic.Value);
            }


            return booplistGeneralTest || booplistAuditTest || booplistDiagnosticTest;
        }

        /// <summary>
        /// Listings are checked only when the external source type is "2". With no external source,
        /// or any other type, it returns false and an empty Test.
        /// </summary>
        private bool CheckIfThereIsSTRXorWATX(Service.TestProgramService testProgram, out string Test)
        {
            string intListingTest = string.Empty;
            bool boolResult = false;
            if (testProgram.ExternalSource != null)
            {
                string strSourcetype = testProgram.ExternalSource.Type;
                if (strSourcetype == "2")
                {
                    bool boolListingGeneralTest = false;
                    bool boolListingAuditTest = false;
                    bool boolListingDiagnosticTest = false;

                    if (testProgram.ListingGeneral != null)
                    {
                        boolListingGeneralTest = FindSTRXWATXTest(testProgram.ListingGeneral.Value, out intListingTest);
                    }

                    if (testProgram.ListingAudit != null)
                    {
                        boolListingAuditTest = FindSTRXWATXTest(testProgram.ListingAudit.Value, out intListingTest);
                    }

                    if (testProgram.ListingDiagnostic != null)
                    {
                        boolListingDiagnosticTest = FindSTRXWATXTest(testProgram.ListingDiagnostic.Value, out intListingTest);
                    }

                    boolResult = boolListingGeneralTest || boolListingAuditTest || boolListingDiagnosticTest;
                }
            }

            Test = intListingTest;
            return boolResult;
        }

        /// <summary>
        /// Finds the first STRX or WATX row whose value exceeds 40 and returns its code in Test.
        /// Every such row needs at least 9 comma fields, because field 8 is always read.
        /// </summary>
        public bool FindSTRXWATXTest(string listingValue, out string Test)
        {
            Test = string.Empty;
            bool boolResult = false;
            if (listingValue != null && listingValue != "")
            {
                string[] testDataRows = listingValue.Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries)
                .Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

                foreach (string testDataRow in testDataRows)
                {
                    string[] testData = testDataRow.TrimEnd().Split(',');
                    if (testData[0] == "STRX")
                    {
                        // Field 8 holds a number followed by unit text. The two parts are split
                        // here and combined by RealValue before the comparison.
                        string strVal = GetAlphaStringOnly(testData[8]);
                        string strReal = GetFloatNumberOnly(testData[8]).ToString();

                        double DefaultVal = RealValue(strReal, strVal);
                        // The check is strictly greater, so exactly 40 gives no warning.
                        if (DefaultVal > 40.0) //if over 40V will display warning
                        {
                            Test = testData[0];
                            boolResult = true;
                            break;
                        }
                    }
                    if (testData[0] == "WATX")
                    {
                        // Rows with more than 10 fields carry a second value in field 9. Either
                        // value over 40 triggers the warning.
                        if (testData.Length > 10)
                        {
                            string strVal1 = GetAlphaStringOnly(testData[8]);
                            string strVal2 = GetAlphaStringOnly(testData[9]);
                            string strReal1 = GetFloatNumberOnly(testData[8]).ToString();
                            string strReal2 = GetFloatNumberOnly(testData[9]).ToString();

                            double DefaultVal1 = RealValue(strReal1, strVal1);
                            double DefaultVal2 = RealValue(strReal2, strVal2);
                            if (DefaultVal1 > 40.0 || DefaultVal2 > 40.0) //if over 40V will display warning
                            {
                                Test = testData[0];
                                boolResult = true;
                                break;
                            }
                        }
                        else
                        {
                            string strVal1 = GetAlphaStringOnly(testData[8]);
                            string strReal1 = GetFloatNumberOnly(testData[8]).ToString();

                            double DefaultVal1 = RealValue(strReal1, strVal1);
                            if (DefaultVal1 > 40.0) //if over 40V will display warning
                            {
                                Test = testData[0];
                                boolResult = true;
                                break;
                            }
                        }
                    }
                }
            }
            return boolResult;
        }
    }
}
