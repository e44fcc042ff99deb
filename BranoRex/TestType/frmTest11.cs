/*
 * Edits one test with paired high and low terminal lists: it loads a test object handed in by the
 * caller into user controls, keeps each high/low pair's available-terminal lists in step, and
 * reads the controls back into that same object on Save or Measure. Init runs on Load and takes
 * the terminals from indexes 0 to 3 as x high, x low, y high, y low. GetInitialTest does the
 * reverse and passes each pair's used lists to a validation call. Save then builds a text record
 * and a UI output, stores them in the TestTaken that the selected tab picks, and closes with OK.
 * Measure reads the controls the same way with a measurement flag set, runs a dialog and writes an
 * accepted value into the limit control.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest11 : FormTest
    {
        /// <summary>
        /// Test type from the caller. It is written first in the file record and is also passed to
        /// the parameter, compensation, validation and output services.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// Tab name from the caller. btnSave_Click compares it with "GeneralTests" and "AuditTests"
        /// to choose which TestTaken property it fills.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// The test being edited. Init reads from this object and GetInitialTest writes the control
        /// values back into it, so the caller's object changes as soon as Save or Measure reads the
        /// form, even when a later step fails.
        /// </summary>
        private readonly ITestHiLoAvailUsed<
                IIntegration,
                IParameter,
                ITerminalAvailableAndUsed,
                ILimitMatchingNominalRatio,
                IUserOffset,
                ICompensationAny> _test;
        /// <summary>
        /// True only while btnMeasure_Click runs. GetInitialTest passes it to the limit control, so
        /// the limit is read in measurement mode during Measure and normally during Save.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest11(string SelectedTab, EnumTestType testType, 
            ITestHiLoAvailUsed<
                IIntegration,
                IParameter,
                ITerminalAvailableAndUsed,
                ILimitMatchingNominalRatio,
                IUserOffset,
                ICompensationAny> test)
        {
            // InitializeComponent builds the controls first, because the subscriptions below need
            // them to exist.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;

            // The x and y controls on one side share a handler, which tells them apart by the
            // sender's Name. Every add, remove or double-click event on a high control copies its
            // available list to the low control of the same letter, and the low-side events copy
            // the other way.
            this.xHighTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnAddClicked);
            this.xLowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnAddClicked);
            this.yHighTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnAddClicked);
            this.yLowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnAddClicked);
            this.xHighTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            this.xLowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            this.yHighTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            this.yLowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            this.xHighTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd);
            this.xLowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd);
            this.yHighTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd);
            this.yLowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd);
            this.xHighTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove);
            this.xLowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove);
            this.yHighTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new System.EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove);
            this.yLowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new System.EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove);
        }

        /// <summary>
        /// Replaces the available list of the matching low control with a copy of the high
        /// control's available list, in the same order. Example: x high shows A, C in available
        /// when the event fires, so x low's list is cleared and ends with exactly A, C, whatever it
        /// held before. The sender must be a Control, and a sender whose Name matches neither high
        /// control changes nothing.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xHighTerminalAvailableAndUsedUserControl.Name)
            {
                xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yHighTerminalAvailableAndUsedUserControl.Name)
            {
                yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Mirror of the high handler: the low control's available list is copied over the high
        /// control of the same letter, dropping that control's earlier entries.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xLowTerminalAvailableAndUsedUserControl.Name)
            {
                xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yLowTerminalAvailableAndUsedUserControl.Name)
            {
                yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Same body as the high add handler, so removing a terminal on a high control also resyncs
        /// the paired low control's available list.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xHighTerminalAvailableAndUsedUserControl.Name)
            {
                xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yHighTerminalAvailableAndUsedUserControl.Name)
            {
                yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Same body as the low add handler, so a removal on a low control overwrites the paired
        /// high control's available list.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xLowTerminalAvailableAndUsedUserControl.Name)
            {
                xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yLowTerminalAvailableAndUsedUserControl.Name)
            {
                yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Double-click adding on a high control behaves like its Add button and copies the list to
        /// the paired low control.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xHighTerminalAvailableAndUsedUserControl.Name)
            {
                xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yHighTerminalAvailableAndUsedUserControl.Name)
            {
                yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Double-click adding on a low control copies its available list onto the paired high
        /// control.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xLowTerminalAvailableAndUsedUserControl.Name)
            {
                xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yLowTerminalAvailableAndUsedUserControl.Name)
            {
                yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Double-click removal on a high control resyncs the paired low control in the same way.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xHighTerminalAvailableAndUsedUserControl.Name)
            {
                xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yHighTerminalAvailableAndUsedUserControl.Name)
            {
                yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Double-click removal on a low control resyncs the paired high control in the same way.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            if (((Control)sender).Name == xLowTerminalAvailableAndUsedUserControl.Name)
            {
                xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in xLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    xHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
            else if (((Control)sender).Name == yLowTerminalAvailableAndUsedUserControl.Name)
            {
                yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
                foreach (var item in yLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
                {
                    yHighTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Fills the controls on Load, after the constructor has stored the test, type and tab.
        /// </summary>
        private void frmTest11_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            // The same winding list is given to all four terminal controls here and to both
            // validation calls in GetInitialTest.
            List<Winding> windings = TerminalWindings;
            // Terminals needs at least four entries. Indexes 0 to 3 stand for x high, x low, y
            // high and y low, and they must match the Add order in GetInitialTest and the terminal
            // order in the file record.
            ITerminalAvailableAndUsed xHighTerminalAvailableAndUsed = _test.Terminals[0];
            ITerminalAvailableAndUsed xLowTerminalAvailableAndUsed = _test.Terminals[1];
            ITerminalAvailableAndUsed yHighTerminalAvailableAndUsed = _test.Terminals[2];
            ITerminalAvailableAndUsed yLowTerminalAvailableAndUsed = _test.Terminals[3];

            // The designer hides the integration control. It is shown and filled only when the
            // test has an integration, and GetInitialTest reads it back under the same condition.
            if (_test.Integration != null)
            {
                this.integrationUserControl.Visible = true;
                this.integrationUserControl.Initialize_IIntegration(_test.Integration);
            }
            // The parameter control receives an empty string as its second argument and the test
            // type's name as its third.
            this.parameterUserControl.Initialize_Parameters(_test.Parameter,
                    System.String.Empty, _testType.ToString());
            this.xHighTerminalAvailableAndUsedUserControl.Initialize_ITerminal(xHighTerminalAvailableAndUsed, windings);
            this.xLowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(xLowTerminalAvailableAndUsed, windings);
            this.yHighTerminalAvailableAndUsedUserControl.Initialize_ITerminal(yHighTerminalAvailableAndUsed, windings);
            this.yLowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(yLowTerminalAvailableAndUsed, windings);

            this.limitMatchingNominalRatioUserControl.Initialize_ILimit(_test.Limit);
            this.userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            this.compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// GetInitialTest reads and validates the form before anything is built. If it throws, the
        /// record is skipped, DialogResult stays unset and the form stays open after the message
        /// box. _test may already hold the integration and parameter values, since those are
        /// assigned before the first check.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                GetInitialTest();

                // The record is built in a fixed order: test type, second-argument block,
                // parameter, integration, terminals 0 to 3, user offset, limit, optional
                // compensation, then the closing marker.
                StringBuilder fileOutput = new StringBuilder();
                fileOutput.Append(this._testType);
                // This test has no min/max limit, so a null cast to ILimitMinMax is passed
                // together with the parameter and user offset.
                fileOutput
                    .Append(SecondArgumentOutputService
                        .ITestWithLimitMinMaxFileOutput(_test.Parameter, (ILimitMinMax)null, _test.UserOffset));
                fileOutput.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                fileOutput.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                fileOutput.Append(TerminalOutputService
                    .ITerminalAvailableAndUsedFileOutput(_test.Terminals[0]));
                fileOutput.Append(TerminalOutputService
                    .ITerminalAvailableAndUsedFileOutput(_test.Terminals[1]));
                fileOutput.Append(TerminalOutputService
                    .ITerminalAvailableAndUsedFileOutput(_test.Terminals[2]));
                fileOutput.Append(TerminalOutputService
                    .ITerminalAvailableAndUsedFileOutput(_test.Terminals[3]));
                fileOutput.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                fileOutput
                    .Append(LimitOutputService
                    .LimitMatchingNominalRatioFileOutput(_test.Limit));
                // Compensation text is added only when compensation objects exist and the first
                // object's DisableLoadComp is not exactly "DisableLoadComp". Only index 0 is
                // checked. An empty collection would throw at that index, and the catch below
                // would show the message.
                if (_test.Compensation.CompensationObjects != null)
                {
                    if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                    {
                        fileOutput.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));  
                    }
                }                                

                // The closing marker ends every record, whether or not compensation was written.
                fileOutput.Append(", **********");

                // The comparison is case-sensitive. Any tab value other than these two files the
                // step as diagnostic.
                if (_strSelectedTab == "GeneralTests")
                {
                    // All three branches store the same four values and differ only in the target
                    // property. UIOutput is computed from _test after GetInitialTest has updated
                    // it.
                    TestTakenGeneral = new TestTakenGeneral
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT11(_testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }
                else if (_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = new TestTakenAudit
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT11(_testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }
                else
                {
                    TestTakenDiagnostic = new TestTakenDiagnostic
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT11(_testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }

                // OK tells the caller that the tab's TestTaken is filled. It is set only after
                // every step above has succeeded.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from reading, validation or output lands here. Its message is
                // shown, and the form stays open with the user's edits.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies every control back into _test in a fixed order and runs the two pair checks. It
        /// throws on input that fails a check, and fields assigned before the throw stay assigned.
        /// </summary>
        private void GetInitialTest()
        {
            if (_test.Integration != null)
            {
                _test.Integration = this.integrationUserControl.GetIIntegration();
            }

            _test.Parameter = this.parameterUserControl.GetParameter();
            
            List<Winding> windings = TerminalWindings;
            // The x pair is read and checked before the y controls are read, so a failure in the x
            // pair stops before the y pair is touched.
            ITerminalAvailableAndUsed xHighTerminalAvailableAndUsed =
                this.xHighTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            ITerminalAvailableAndUsed xLowTerminalAvailableAndUsed =
                this.xLowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            // Used holds terminal names joined by ';', so "H1;H2" becomes ["H1","H2"] and an empty
            // string becomes a list with one empty entry. Used must be non-null for Split to run.
            InputValidationService.ValidateTerminalUsedIntersection(windings,
                xHighTerminalAvailableAndUsed.Used.Split(';').ToList(),
                xLowTerminalAvailableAndUsed.Used.Split(';').ToList(), _testType);

            ITerminalAvailableAndUsed yHighTerminalAvailableAndUsed =
                this.yHighTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            ITerminalAvailableAndUsed yLowTerminalAvailableAndUsed =
                this.yLowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            InputValidationService.ValidateTerminalUsedIntersection(windings,
                yHighTerminalAvailableAndUsed.Used.Split(';').ToList(),
                yLowTerminalAvailableAndUsed.Used.Split(';').ToList(), _testType);
            // The list is rebuilt, not edited, once both pairs have passed, so the order of the
            // Add calls below fixes the indexes 0 to 3 that Init and the file output rely on.
            _test.Terminals = new List<ITerminalAvailableAndUsed>();
            _test.Terminals.Add(xHighTerminalAvailableAndUsed);
            _test.Terminals.Add(xLowTerminalAvailableAndUsed);
            _test.Terminals.Add(yHighTerminalAvailableAndUsed);
            _test.Terminals.Add(yLowTerminalAvailableAndUsed);

            // The flag makes the limit control read in measurement mode when this runs from
            // Measure, and normally when it runs from Save.
            _test.Limit = this.limitMatchingNominalRatioUserControl.GetLimitMatchingNominalRatioC2(_bMeasurementMode);

            _test.UserOffset = this.userOffsetUserControl.GetUserOffset();
            // Compensation is read using the test type. btnSave_Click then inspects its
            // CompensationObjects to decide whether compensation text goes into the record.
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

        }

        /// <summary>
        /// Closes without reading the controls, building a TestTaken or setting DialogResult to OK.
        /// _test keeps whatever an earlier Save or Measure attempt already wrote into it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before GetInitialTest so the limit is read in measurement mode. The catch takes
            // every exception, so the reset after it runs on both paths.
            this._bMeasurementMode = true;

            try
            {
                // The COM port comes from the application settings.
                frmMeasurementDialogue measurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = BranoRex.Properties.Settings.Default.Port,
                };
                // Measure also validates the terminal pairs and writes the control values into
                // _test before the command is built from that object.
                GetInitialTest();
                string measCommand = MeasureService.GT11(_testType, _test);
                measurementDialogue.MeasureCommand = measCommand;
                // The measurement dialog is offered load compensation.
                measurementDialogue.EnmCompensationType = new List<Model.Enums.EnumCompensationType>()
                {
                    EnumCompensationType.LoadCompensation
                };
                // Shown modally, so nothing below runs until the dialog closes.
                DialogResult drMeasure = measurementDialogue.ShowDialog();

                // Read whatever the result, but applied only on OK. Cancelling leaves the limit
                // control unchanged.
                float measureValue = measurementDialogue.MeasureValue;

                if (drMeasure == System.Windows.Forms.DialogResult.OK)
                {
                    // The value goes in as text via float.ToString, which uses the current
                    // culture. For example, 1.5 becomes "1,5" under a comma-decimal culture.
                    this.limitMatchingNominalRatioUserControl.SetMeasureValues(measureValue.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors from reading, validation, building the command or the dialog are shown
                // here, and the limit control keeps its values.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Cleared so that a later Save reads the limit in normal mode.
            this._bMeasurementMode = false;
        }
    }
}
