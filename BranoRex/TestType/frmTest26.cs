/*
 * Edits a two-terminal test object that the caller passes in. On load, each user control is filled
 * from _test. Save and Measure both copy every control's current value back into _test through
 * GetInitialTest. Save first warns when the primary and secondary terminals form the same pair,
 * then builds an output result chosen by the tab name and closes with OK. Measure sends a command
 * built from the updated _test to a measurement dialog and writes the returned value into the
 * limit control.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BranoRex.Properties;

namespace BranoRex.TestType
{
    public partial class frmTest26 : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// Changed in place by GetInitialTest, so the caller's object holds the edited values even
        /// when the form is cancelled afterwards.
        /// </summary>
        readonly ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// True only while BtnMeasure_Click runs; GetInitialTest passes it to GetLimitMinMax, so
        /// limits are read differently for a measurement than for a save.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest26(string SelectedTab, EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter,
                                              ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        #region Gui Event Handlers
        private void FrmTest26_Load(object sender, EventArgs e)
        {

            Init();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes ahead only on No: either the terminal pairs differ, or they match and the
                // user chose not to change them. Yes leaves the form open for editing.
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    var changeRequested = GetInitialTest();

                    if (!changeRequested)
                    {
                        // Any tab name other than these two, including the empty default, fills
                        // the diagnostic result.
                        if (_strSelectedTab == "GeneralTests")
                        {
                            TestTakenGeneral = TestTakenOutput.GT29(_testType, _test);
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = TestTakenOutput.GT29Audit(_testType, _test);
                        }
                        else
                        {
                            TestTakenDiagnostic = TestTakenOutput.GT29Diagnostic(_testType, _test);
                        }

                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception leaves the form open and DialogResult unchanged.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void BtnMeasure_Click(object sender, EventArgs e)
        {
            // Set before GetInitialTest runs, because that call reads the flag when it collects
            // the limit values.
            _bMeasurementMode = true;
            try
            {
                Service.frmMeasurementDialogue frmMeasure = new Service.frmMeasurementDialogue
                {
                    ComPort = Properties.Settings.Default.Port
                };

                var changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    // Built after GetInitialTest, so the command uses the values currently shown
                    // in the controls.
                    frmMeasure.MeasureCommand = Service.Tester.MeasureService.GT26(_testType, _test);

                    DialogResult dlgResult = frmMeasure.ShowDialog();
                    // Read whatever the dialog result is, but used only when the result is OK.
                    float fMeasurement = frmMeasure.MeasureValue;

                    if (dlgResult == DialogResult.OK)
                    {
                        limitMinMax2OptionLimitUserControl.SetMeasureValues(fMeasurement.ToString());
                    }

                }
            }
            catch (Exception ex)
            { 
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK , MessageBoxIcon.Error);
            }

            // Reached both after success and after a caught exception, so later saves see the flag
            // as false.
            _bMeasurementMode = false;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Misc Methods
        private void Init()
        {
            // Both terminal controls get the same windings list. _test.Terminals must hold at
            // least two entries, because indexes 0 and 1 are read.
            List<Winding> windings = TerminalWindings;
            ITerminalHighAndLow t1 = _test.Terminals[0];
            ITerminalHighAndLow t2 = _test.Terminals[1];

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(t1, windings);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(t2, windings);
            limitMinMax2OptionLimitUserControl.Initialize_ILimit(_test.Limit, "CTP");
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        private bool GetInitialTest()
        {
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // The list is rebuilt as primary then secondary, the same order as indexes 0 and 1 in
            // Init.
            _test.Terminals = new List<ITerminalHighAndLow>()
                {primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out var primaryChangeRequested, _testType),
                secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out var secondaryChangeRequested, _testType)};
            _test.Limit = limitMinMax2OptionLimitUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // Both terminal controls have already been read and _test already overwritten by this
            // point, so a requested terminal change still leaves _test holding the values read;
            // only the save or measure step is skipped.
            if (primaryChangeRequested | secondaryChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        private DialogResult PrimarySecondaryTerminal()
        {
            var userChoice = DialogResult.No;
            // Matches when the pairs are equal in either orientation. For example, primary low A /
            // high B against secondary low B / high A counts as the same. The combo box text is
            // compared, so two controls with empty selections also match.
            if ((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text &&
                        primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) ||
                        (primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text &&
                        primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))

            {
                userChoice = MessageBox.Show(Resources.PriSecTheSame + Environment.NewLine
                + Resources.WishToMakeChanges, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }

            return userChoice;
        }

        #endregion
    }
}
