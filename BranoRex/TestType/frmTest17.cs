/*
 * Edits one test of a type that carries a reference impedance. On load, each user control is
 * filled from the matching part of the supplied test object. Save and Measure both call
 * GetInitialTest, which writes the controls' values straight back into that same object, so the
 * caller's test is updated even when the form later closes without OK. Save then builds a
 * file-output string and UI output and stores them in the taken-test slot picked by the selected
 * tab. Measure sends a command built from the test to a measurement dialogue and feeds the
 * returned value into the limit control.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestOuput;
using System.Text;
using BranoRex.Properties;

namespace BranoRex.TestType
{
    public partial class frmTest17 : FormTest
    {
        #region Declarations
        private readonly EnumTestType _testType;
        /// <summary>
        /// The caller's test object itself; GetInitialTest assigns its properties in place rather
        /// than working on a copy.
        /// </summary>
        private readonly ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> _test;
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" in btnSave_Click; any other value,
        /// including the empty default, stores the result as a diagnostic test.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// True only while btnMeasure_Click runs, and passed to GetLimitMinMax so the limit control
        /// can read its values differently for a measurement.
        /// </summary>
        private bool _bMeasurementMode = false;

        #endregion

        #region Constructor
        public frmTest17(String SelectedTab, EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        #endregion

        #region Load and Init...     
        private void frmTest17_Load(object sender, EventArgs e)
        {
            Init();
        }
        private void Init()
        {
           
            // TerminalWindings comes from the FormTest base and supplies the winding choices for
            // the terminal control.
            var lstWinding = TerminalWindings;

            var terminal = _test.Terminals;

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            // The test type's enum name is passed to the parameter and limit controls.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
          
            terminalHighAndLowUserControl.Initialize_ITerminal(terminal, lstWinding);
            limitMinMax2OptionLimitUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            referenceImpedanceUserControl.Initialize_IReferenceImpedance(_test.ReferenceImpedance);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }
        #endregion

        #region UI Events
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // If the terminal control reports a change request, nothing is built or stored and
                // the form stays open.
                var changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    //Get File value here...
                    StringBuilder sb = new StringBuilder();
                    // The output is the test type name and ", ", then fixed segments in this
                    // order, then ", **********" as the closing marker.
                    sb.Append(_testType);
                    sb.Append(", ");
                    sb.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                    sb.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                    sb.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                    sb.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    sb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                    sb.Append(ReferenceImpedanceOutputService.ReferenceImpedanceFileOutput(_test.ReferenceImpedance));
                    sb.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                    sb.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
                    if (_test.Compensation.CompensationObjects != null)
                    {
                        // The compensation segment is written only when the list exists and its
                        // first entry is not marked "DisableLoadComp"; an empty list throws here
                        // and the error is shown by the catch below.
                        if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                        {
                            sb.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                        }
                    }
                    sb.Append(", **********");
                    if (_strSelectedTab == "GeneralTests")
                    {
                        // Exactly one of the three TestTaken properties is set, and UIOutput and
                        // FileOutput are both derived from the test as it was just read from the
                        // controls.
                        TestTakenGeneral = new TestTakenGeneral
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT17(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = new TestTakenAudit
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT17(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }
                    else
                    {
                        TestTakenDiagnostic = new TestTakenDiagnostic
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT17(_testType, _test),
                            FileOutput = sb.ToString()
                        };
                    }

                    // OK tells the caller to read whichever TestTaken property was filled.
                    DialogResult = DialogResult.OK;

                    Close();
                }
            }
            catch (Exception ex)
            {
                // On any exception the message is shown, no dialog result is set and the form
                // stays open; _test may already hold partly read values.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Copies every control's value into _test. The returned flag comes only from the terminal
        /// control's out parameter, and the limit is read under the current measurement mode.
        /// </summary>
        private bool GetInitialTest()
        {
            // Get values from form...
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();

            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool changeRequested, _testType);
            _test.Limit = limitMinMax2OptionLimitUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.ReferenceImpedance = referenceImpedanceUserControl.GetReferenceImpendance();
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            
            return changeRequested;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Close Form.
            Close();
        }
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before the try and reset after the catch, so the flag is false again once the
            // handler returns, whether or not a step failed.
            _bMeasurementMode = true;
            try
            {
                // The COM port is taken from saved application settings.
                var oMesureDialogue = new frmMeasurementDialogue
                {
                   ComPort = Settings.Default.Port
                };
                var changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    var strCommand = MeasureService.GT17(_testType, _test);

                    // Load Measure Dialogue...
                    oMesureDialogue.MeasureCommand = strCommand;
                    // Open-circuit and short-circuit are the compensation types offered in the
                    // dialogue.
                    oMesureDialogue.EnmCompensationType = new List<EnumCompensationType> { EnumCompensationType.OpenCircuit, EnumCompensationType.ShortCircuit };
                    //Show dialogue...
                    var result = oMesureDialogue.ShowDialog();
                    // The value is read whatever the result, but it is applied only when the
                    // dialogue returns OK.
                    var dRtn = oMesureDialogue.MeasureValue;
                    //Set measure value...
                    if (result == DialogResult.OK)
                    {
                        // The measured value is handed to the limit control as text from ToString.
                        limitMinMax2OptionLimitUserControl.SetMeasureValues(dRtn.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _bMeasurementMode = false;
        }
        #endregion
    }
}
