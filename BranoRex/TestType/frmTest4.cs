/*
 * Dialog that edits one test made of integration, high/low terminal, min/max limit, user offset
 * and compensation settings, then either saves it as a taken test or measures it. On load, Init
 * pushes each part of the injected test into its matching user control. GetInitialTest later
 * copies the edited values back onto that same test object. Save and Measure both call
 * GetInitialTest first and do nothing further when the terminal control reports a requested
 * change.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Interface;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest4 : FormTest
    {
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" in btnSave_Click; any other value,
        /// including empty, routes the result to the diagnostic output.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        private readonly ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// True only while btnMeasure_Click runs, so GetLimitMinMax can tell a measurement read
        /// from a save read.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest4(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest4_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Each control gets its own slice of _test; the terminal control also receives the
        /// windings list, and the limit and compensation controls receive the test type.
        /// </summary>
        private void Init()
        {
            List<Winding> terminalWindings = TerminalWindings;

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, terminalWindings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // When the terminal control sets changeRequested, nothing is saved, DialogResult
                // stays unset and the form remains open.
                bool changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = Service.TestOuput.TestTakenOutput.GT4(_testType, _test);
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = Service.TestOuput.TestTakenOutput.GT4Audit(_testType, _test);
                    }
                    else
                    {
                        TestTakenDiagnostic = Service.TestOuput.TestTakenOutput.GT4Diagnostic(_testType, _test);
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes every control value into _test before returning, so _test keeps these edits even
        /// if the user then cancels; the returned flag is the terminal control's out value.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool changeRequested, _testType);
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return changeRequested;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            _bMeasurementMode = true;

            try
            {
                Service.frmMeasurementDialogue dialogue = new Service.frmMeasurementDialogue
                {
                    ComPort = Settings.Default.Port
                };
                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    // MeasureService builds the command string for the dialogue from the test as
                    // just read back from the controls.
                    string sciCode = Service.Tester.MeasureService.GT4(_testType, _test);
                    dialogue.MeasureCommand = sciCode;

                    DialogResult dr = dialogue.ShowDialog();
                    // Read even when the dialogue is cancelled, but only applied on OK.
                    float measureValue = dialogue.MeasureValue;
                    if (dr == DialogResult.OK)
                    {
                        // float.ToString follows the current culture, so 1.5 becomes "1.5" or
                        // "1,5" depending on the decimal separator.
                        limitMinMaxUserControl.SetMeasureValues(measureValue.ToString(), _testType);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reset after the try/catch so a caught error still leaves later saves reading limits
            // in normal mode.
            _bMeasurementMode = false;
        }
    }
}
