/*
 * Dialog that edits a test without integration settings (parameters, high/low terminals, min/max
 * limits, compensation and user offset) and saves it as a taken test or measures it. Init loads
 * each part into its control when the form loads. GetInitialTest copies the edited values back
 * onto the same test object before Save or Measure uses them. Both actions stop without any
 * message when the terminal control reports a requested change. A measurement accepted with OK is
 * written back into the limit control.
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
    public partial class frmTest5 : FormTest
    {
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" in btnSave_Click; any other value,
        /// including empty, routes the result to the diagnostic output.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        private readonly ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// True only while btnMeasure_Click runs, so GetLimitMinMax can tell a measurement read
        /// from a save read.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest5(string SelectedTab, EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest5_Load(object sender, EventArgs e)
        {
            Init();

        }

        private void Init()
        {
            List<Winding> terminalWindings = TerminalWindings;
            // The empty string and the test type name are passed straight through to the parameter
            // control.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, terminalWindings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool changeRequested = GetInitialTest();

                // When the terminal control sets changeRequested, nothing is saved, DialogResult
                // stays unset and the form remains open.
                if (!changeRequested)
                {
                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = Service.TestOuput.TestTakenOutput.GT5(_testType, _test);
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = Service.TestOuput.TestTakenOutput.GT5Audit(_testType, _test);
                    }
                    else
                    {
                        TestTakenDiagnostic = Service.TestOuput.TestTakenOutput.GT5Diagnostic(_testType, _test);
                    }
                    DialogResult = DialogResult.OK;
                    Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each control value is written into _test before returning, so the edits persist even if
        /// the user later cancels; compensation is read before user offset here, the reverse of
        /// Init's order.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Parameter = parameterUserControl.GetParameter();
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool changeRequested, _testType);
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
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
                // ComPort is taken from the saved application setting on each click.
                Service.frmMeasurementDialogue dialogue = new Service.frmMeasurementDialogue
                {
                    ComPort = Settings.Default.Port
                };
                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    string sciCode = Service.Tester.MeasureService.GT5(_testType, _test);
                    dialogue.MeasureCommand = sciCode;
                    // Measured with no compensation.
                    dialogue.EnmCompensationType = new List<EnumCompensationType>();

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
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reset after the try/catch so a caught error still leaves later saves reading limits
            // in normal mode.
            _bMeasurementMode = false;
        }
    }
}
