/*
 * Edits a hi/lo terminal test in a modal form. The constructor stores the test, its type and the
 * name of the tab it came from, and links the two terminal controls so each mirrors the other's
 * available list. On load, Init fills every sub-control from the test. Save and Measure both go
 * through GetInitialTest, which copies the controls back into the test and validates the
 * terminals. Save then builds an output record for the chosen tab and closes with OK, while
 * Measure sends a command built from the test to a measurement dialog and puts the result into the
 * limit control.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;

namespace BranoRex.TestType
{
    public partial class frmTest23 : FormTest
    {
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" in btnSave_Click; any other value,
        /// including the empty default, saves a diagnostic result.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;

        private readonly EnumTestType _testType;

        private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// True only while btnMeasure_Click runs, and passed to GetLimit, so the limit is read in
        /// measurement mode only when measuring.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest23(string SelectedTab,
                         EnumTestType testType,
                         ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;

            // All eight handlers wired here do the same sync: after the source control changes its
            // lists, the other control's available list is replaced by a copy of the source's, so
            // both sides offer the same unassigned terminals.
            highTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnAddClicked);
            lowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnAddClicked);

            highTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(this.OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            lowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(this.OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked);

            highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd);
            lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd);

            highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(this.OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove);
            lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(this.OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove);
        }

        /// <summary>
        /// Clearing first is needed, or the copied items would be appended to the old ones and
        /// repeat; with high showing A,B and low showing A,B,C, low ends with A,B.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void frmTest23_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            List<Winding> windings = TerminalWindings;
            // Index 0 is the high side and 1 the low side, the same order GetInitialTest writes
            // back, so the list must hold at least two entries.
            ITerminalAvailableAndUsed highTerminat = _test.Terminals[0];
            ITerminalAvailableAndUsed lowTerminal = _test.Terminals[1];

            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(highTerminat, windings);
            lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(lowTerminal, windings);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);

            btnMeasure.Enabled = true;
            btnMeasure.Visible = true;
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving goes ahead only when both used lists have items; otherwise
                // CheckIfThereAreTerminal has already shown an error and nothing is saved.
                if (CheckIfThereAreTerminal() == DialogResult.No)
                {
                    // GetInitialTest writes the control values into _test before this check, so
                    // they stay in _test even when saving stops here.
                    bool bRemove = GetInitialTest();

                    if (bRemove)
                    {
                        return;
                    }

                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = TestTakenOutput.GT23(_testType, _test);
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = TestTakenOutput.GT23Audit(_testType, _test);
                    }
                    else
                    {
                        TestTakenDiagnostic = TestTakenOutput.GT23Diagnostic(_testType, _test);
                    }
                    // Setting DialogResult before Close makes the caller's ShowDialog return OK.
                    DialogResult = DialogResult.OK;
                    Close();

                    return;
                }
            }
            catch (Exception error)
            {
                // Validation and conversion errors end up here; the form stays open so the user
                // can correct the input and try again.
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool GetInitialTest()
        {
            _test.Parameter = parameterUserControl.GetParameter();

            var highTerminatAvailableAndUsed = highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            var lowTerminatAvailableAndUsed = lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

            bool bRemove = false;

            // The warning appears only when both sides still have available terminals; if either
            // side has none, no question is asked and bRemove stays false.
            if ((highTerminatAvailableAndUsed.Available != "") && ((lowTerminatAvailableAndUsed.Available != "")))
            {
                DialogResult result = MessageBox.Show(Resources.UnusedTerminals, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    // Yes makes btnSave_Click return without saving; btnMeasure_Click ignores this
                    // value and measures anyway.
                    bRemove = true;
                }
            }

            var windings = TerminalWindings;
            // Used is a ';'-joined string, e.g. "H1;H2" becomes ["H1", "H2"]; an empty string
            // becomes one empty entry. This runs before the list is replaced, so a throw leaves
            // Terminals as they were.
            InputValidationService.ValidateTerminalUsedIntersection(windings,
                                                                    highTerminatAvailableAndUsed.Used.Split(';').ToList(),
                                                                    lowTerminatAvailableAndUsed.Used.Split(';').ToList(),
                                                                    _testType);

            // A new list replaces the old one, high first and then low, matching the indexes Init
            // reads.
            _test.Terminals = new List<ITerminalAvailableAndUsed>();
            _test.Terminals.Add(highTerminatAvailableAndUsed);
            _test.Terminals.Add(lowTerminatAvailableAndUsed);

            // Save reaches this with _bMeasurementMode false and Measure with it true.
            _test.Limit = limitAnyUserControl.GetLimit(_bMeasurementMode, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            return bRemove;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without copying control values into _test, though an earlier Measure has
            // already copied them.
            Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            _bMeasurementMode = true;

            try
            {
                // ComPort comes from the saved settings; if GetInitialTest throws next, the dialog
                // is never shown.
                frmMeasurementDialogue measurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = Settings.Default.Port
                };

                // The return value is dropped, so answering Yes to the unused-terminal warning
                // does not stop the measurement.
                GetInitialTest();

                // The command is built from _test as just updated, so it reflects the current
                // control values.
                string cmdSCPI = MeasureService.GT23(_testType, _test);
                measurementDialogue.MeasureCommand = cmdSCPI;

                var dialogResult = measurementDialogue.ShowDialog();

                var measureValue = measurementDialogue.MeasureValue;
                // The value is applied only on OK; on any other result the limit control keeps its
                // current values.
                if (dialogResult == DialogResult.OK)
                {
                    limitAnyUserControl.SetMeasureValues(measureValue.ToString());
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reset after the try/catch, so the flag returns to false even when an exception was
            // shown.
            _bMeasurementMode = false;
        }

        public DialogResult CheckIfThereAreTerminal()
        {
            DialogResult value = DialogResult.No;

            // An empty used list on either side is an error; the box offers only OK, so the result
            // is not No and btnSave_Click skips saving.
            if (highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0 || lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0)
            {
                value = MessageBox.Show("The USED - " + Resources.UsedHiLoNotEmpty, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return value;
        }
    }
}
