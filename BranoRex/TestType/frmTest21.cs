/*
 * Dialog that edits one test that includes a measurement. On Load it pushes each part of _test
 * into its user control, and both Save and Measure pull the controls back into _test through
 * GetInitialTest. Save then builds a comma-joined file line and a UI string from _test. It stores
 * them, with the test, in the TestTaken property that matches the selected tab, and closes with
 * DialogResult OK. Measure instead sends a command built from _test to a measurement dialog and
 * writes the returned value into the limit control. Both stop silently when the terminal control
 * requests a change, and both show any exception in a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.TestOuput;
using Service.Tester;

namespace BranoRex.TestType
{
    public partial class frmTest21 : FormTest
    {
        /// <summary>
        /// Tab name that btnSave_Click compares to choose which TestTaken property to fill; any
        /// value other than the two names checked, including empty, goes to the diagnostic one.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        /// <summary>
        /// Held by reference: the control values are written into this object, so the caller's test
        /// changes in place even though the field is readonly.
        /// </summary>
        private readonly ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test;
        /// <summary>
        /// True only while btnMeasure_Click runs, so GetInitialTest reads the limit control in
        /// measurement mode for Measure and in normal mode for Save. The reset after the catch
        /// still runs when the try throws, because every Exception is caught.
        /// </summary>
        private bool _bMeasurementMode = false;
        private IContainer components = null;

        public frmTest21(string SelectedTab, EnumTestType testType,
            ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest21_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Runs from Load, after InitializeComponent has created the controls. Each control gets
        /// its part of _test; the parameter and limit controls also get the test type's name, and
        /// the compensation control gets the enum itself.
        /// </summary>
        private void Init()
        {
            var windings = TerminalWindings;
            var terminalHighAndLow = _test.Terminals;
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            measurementUserControl.Initialize_IMeasurement(_test.Measurement);
            terminalHighAndLowUserControl.Initialize_ITerminal(terminalHighAndLow,
                windings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The output services below read from _test, so it must be filled from the
                // controls first. When the terminal control requests a change, nothing is saved
                // and the dialog stays open without a further message.
                var changeRequested = GetInitialTest();

                if (!changeRequested)
                {

                    var stb = new StringBuilder();
                    stb.Append(_testType);
                    stb.Append(", ");
                    stb.Append(SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement));
                    stb.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                    stb.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                    stb.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                    stb.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    stb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                    stb.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                    stb.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

                    // Only the first compensation object decides whether the compensation section
                    // is written. The section is skipped when the list is null or when that
                    // object's DisableLoadComp holds exactly the text DisableLoadComp. An empty
                    // list throws here and lands in the error message box.
                    if (_test.Compensation.CompensationObjects != null && _test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                    {
                        stb.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                    }

                    // Closing marker: a finished line is the test type name, ", ", the sections
                    // above, then this marker.
                    stb.Append(", **********");

                    // Exact, case-sensitive match on the tab name. Each branch stores the same
                    // test, UI text and file line; only the property set differs.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        this.TestTakenGeneral = new TestTakenGeneral()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT21(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        this.TestTakenAudit = new TestTakenAudit()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT21(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }
                    else
                    {
                        this.TestTakenDiagnostic = new TestTakenDiagnostic()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT21(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }

                    // OK tells the caller that one TestTaken property now holds this test.
                    this.DialogResult = DialogResult.OK;
                    
                    this.Close();

                }
            }
            catch (Exception ex)
            {
                // On failure nothing is stored and the dialog stays open, though _test may already
                // hold values copied from the controls.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies every control's value into _test and returns the terminal control's
        /// changeRequested flag, so true means the user asked to change the terminals. _test is
        /// changed even when the flag is true, and Cancel does not undo it.
        /// </summary>
        private bool GetInitialTest()
        {
         _test.Integration = integrationUserControl.GetIIntegration();
         _test.Parameter = parameterUserControl.GetParameter();
         _test.Measurement = measurementUserControl.GetMeasurement();

         var changeRequested = false;
         // The terminal control also receives the test type, and its out flag becomes this
         // method's result.
         _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out changeRequested, _testType);

         _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
         _test.UserOffset = userOffsetUserControl.GetUserOffset();
         _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
             

         return changeRequested;
        }
   
        /// <summary>
        /// Closes without filling any TestTaken property, so the caller does not get DialogResult
        /// OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMeasure_Click(object sender, System.EventArgs e)
        {
            _bMeasurementMode = true;
            try
            {
                // The dialog is created and given the configured COM port before the controls are
                // read; if a terminal change is requested, it is never shown.
                var frmMsrtDialogue = new Service.frmMeasurementDialogue
                {
                    ComPort = Properties.Settings.Default.Port
                };

                var changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    
                    // Built after GetInitialTest, so the command reflects the values currently on
                    // screen.
                    string commandMsrt = MeasureService.GT21(_testType, _test);

                    frmMsrtDialogue.MeasureCommand = commandMsrt;

                    frmMsrtDialogue.EnmCompensationType =  new List<EnumCompensationType>();

                    var dialogResult = frmMsrtDialogue.ShowDialog();

                    // MeasureValue is read whatever the dialog returns, but it is applied only on
                    // OK, as its ToString text, together with the test type.
                    var measurement = frmMsrtDialogue.MeasureValue;
                    if (dialogResult == DialogResult.OK)
                    {
                        limitMinMaxUserControl.SetMeasureValues(measurement.ToString(),
                            _testType);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _bMeasurementMode = false;
        }
    }
}
