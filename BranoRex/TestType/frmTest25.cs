/*
 * Edits a six-part test through one user control per part and either saves it as a record or
 * measures it. Load pushes each part of the test into its control; Save and Measure first read
 * every control back into that same object and stop when the terminal control asks for a change.
 * Save concatenates the parts into one file-output line, adds a UI string, stores both in the
 * record picked by the tab name and closes with OK. Measure sends a command via a modal
 * measurement dialog and, on OK, writes the measured value into the limit control.
 */
using System.Windows.Forms;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest25 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Owned by the caller and updated in place: every Save or Measure overwrites its parts,
        /// even if the form is then cancelled.
        /// </summary>
        private readonly ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            _test;

        /// <summary>
        /// Tab name picking the record Save fills; values other than "GeneralTests" and
        /// "AuditTests" select the diagnostic record.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// True only during btnMeasure_Click, so the limit read in GetInitialTest knows it serves a
        /// measurement.
        /// </summary>
        private bool _bMeasurementMode = false;


        /// <summary>
        /// Fields are set before Load fires, which is when the controls get their values.
        /// </summary>
        public frmTest25(string SelectedTab, EnumTestType testType,
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest25_Load(object sender, System.EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            // TerminalWindings comes from the FormTest base and goes to the terminal control
            // together with the terminals.
            var listTemp = TerminalWindings;
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterOptionalUserControl.Initialize_Parameters(_test.Parameter, _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, listTemp);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Succeeds only when the terminal control requests no change; then a record is stored and
        /// the form closes with OK.
        /// </summary>
        public void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reads every control into _test; a true flag skips the save and keeps the form
                // open.
                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The type is followed by a separator and three prefix parts (limit, signal
                    // parameter, user offset) before the shared part outputs, in this order.
                    sb.Append(_testType);
                    sb.Append(", ");
                    sb.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                    sb.Append(SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter));
                    sb.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                    sb.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                    sb.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    sb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                    sb.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                    sb.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

                    // Compensation is written only when the list exists and its first entry's
                    // DisableLoadComp differs from the literal "DisableLoadComp"; an empty list
                    // raises an exception reported by the catch below.
                    if (_test.Compensation.CompensationObjects != null)
                    {
                        if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                        {
                            sb.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                        }
                    }

                    // Fixed marker ending each record's file text.
                    sb.Append(", **********");

                    // Case-sensitive match: "AuditTests" fills the audit record, while
                    // "audittests" or an empty string lands in the diagnostic branch.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = new()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT25(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = new()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT25(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }
                    else
                    {
                        TestTakenDiagnostic = new()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT25(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }

                    // OK tells the caller to read the record set above.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                // Reports any failure while reading, formatting or closing; the form stays open
                // for another try.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Overwrites every part of _test regardless of the returned flag, which only tells the
        /// callers whether to stop.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterOptionalUserControl.GetParameter();
            var changeRequested = false;
            // The flag starts false and is replaced by the terminal control's out value.
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out changeRequested, _testType);
            // Passes measurement mode, which is true only when called from btnMeasure_Click.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return changeRequested;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves DialogResult unset to OK, so the caller gets no record; values read by
            // earlier clicks remain in _test.
            Close();
        }

        /// <summary>
        /// Uses the current control values to measure and copies the result into the limit control;
        /// no record is written and the form stays open.
        /// </summary>
        private void btnMeasure_Click(object sender, System.EventArgs e)
        {
            // Set before GetInitialTest so its limit read runs in measurement mode.
            _bMeasurementMode = true;

            try
            {
                // The COM port comes from saved application settings; the dialog exists even if
                // the change flag skips the measurement.
                Service.frmMeasurementDialogue frmMeasurmentErrorDialogue = new Service.frmMeasurementDialogue
                    { ComPort = Properties.Settings.Default.Port };

                var changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    // The command is built from the test just read from the controls.
                    var strMeasureCommand = Service.Tester.MeasureService.GT25(_testType, _test);
                    frmMeasurmentErrorDialogue.MeasureCommand = strMeasureCommand;
                    // Only load compensation is offered here.
                    frmMeasurmentErrorDialogue.EnmCompensationType = new()
                    {
                        EnumCompensationType.LoadCompensation
                    };
                    // Modal: blocks until the dialog closes.
                    var dr = frmMeasurmentErrorDialogue.ShowDialog();
                    var fMeasureValue = frmMeasurmentErrorDialogue.MeasureValue;
                    if (dr == DialogResult.OK)
                    {
                        // Only an OK result writes the value, converted with ToString, into the
                        // limit control.
                        limitMinMaxUserControl.SetMeasureValues(fMeasureValue.ToString(), _testType);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // After the try/catch, so a caught error also turns measurement mode off before the
            // next Save.
            _bMeasurementMode = false;
        }
    }
}
