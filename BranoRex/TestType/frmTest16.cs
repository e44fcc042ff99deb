/*
 * Edits one test that has an input and an output terminal, integration, parameters, a min/max
 * limit, a user offset and compensation, and turns it into a saved record. On load, the user
 * controls are filled from the test passed in. Save and Measure both call GetInitialTest, which
 * writes every control value back into that same _test object, so values from a measurement stay
 * in it even if the form is then cancelled. Save checks the terminals, builds a comma-separated
 * file line and a UI line, and stores them in the TestTaken property for the selected tab.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using Service.Tester;
using System.Text;
using BranoRex.Properties;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest16 : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// True only while btnMeasure_Click runs. GetInitialTest passes it to GetLimitMinMax, so
        /// limits are read differently during a measurement than during a save.
        /// </summary>
        private bool _bMeasurementMode = false;

        /// <summary>
        /// Only stores the arguments. The controls are filled later by Init on Load, once the form
        /// exists.
        /// </summary>
        public frmTest16(
            string SelectedTab, 
            EnumTestType testType, 
            ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest16_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Expects _test.Terminals to hold at least two entries: index 0 is the input and index 1
        /// is the output. Both terminal controls get the same windings list.
        /// </summary>
        private void Init()
        {
            List<Winding> windings = TerminalWindings;

            ITerminalInputAndOutput inputTerminalHighAndLowDerive = _test.Terminals[0];
            ITerminalInputAndOutput outputTerminalHighAndLowDerive = _test.Terminals[1];

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());

            inputTerminalInputAndOutputUserControl.Initialize_ITerminal(inputTerminalHighAndLowDerive, windings);
            // Both terminal controls are the same type, so their group captions are overwritten
            // here to tell them apart.
            inputTerminalInputAndOutputUserControl.iTerminalHighAndLow.Text = "Input";

            outputTerminalInputAndOutputUserControl.Initialize_ITerminal(outputTerminalHighAndLowDerive, windings);
            outputTerminalInputAndOutputUserControl.iTerminalHighAndLow.Text = "Output";

            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // InAndOutTerminal returns No only when the terminals differ. A clash shows an
                // OK-only box, which returns OK, so Save stops there.
                if (InAndOutTerminal() != DialogResult.No) return;

                // When a terminal control asks for a change, Save returns without a message and
                // leaves the form open, but _test already holds the form values.
                bool changeRequested = GetInitialTest();

                if (changeRequested)
                {
                    return;
                }

                // The line is the test type, then limit and offset prefixes, parameter,
                // integration, both terminals, user offset, limit and optional compensation,
                // ending with the ", **********" marker, in exactly this order.
                StringBuilder sbTestFile = new StringBuilder();
                sbTestFile.Append(_testType);
                sbTestFile.Append(", ");

                sbTestFile.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                sbTestFile.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

                sbTestFile.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                sbTestFile.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

                sbTestFile.Append(TerminalOutputService.ITerminalInputAndOutputFileOutput(_test.Terminals));

                sbTestFile.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                sbTestFile.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

                if (_test.Compensation.CompensationObjects != null)
                {
                    // Only the first compensation object's DisableLoadComp value decides whether
                    // compensation is written for the whole test.
                    if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                    {
                        sbTestFile.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                    }
                }

                sbTestFile.Append(", **********");

                // Any tab name other than "GeneralTests" or "AuditTests", including an empty one,
                // produces a diagnostic record.
                if (_strSelectedTab == "GeneralTests")
                {
                    TestTakenGeneral = new TestTakenGeneral()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT16(_testType, _test),
                        FileOutput = sbTestFile.ToString()
                    };
                }
                else if (_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = new TestTakenAudit()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT16(_testType, _test),
                        FileOutput = sbTestFile.ToString()
                    };
                }
                else
                {
                    TestTakenDiagnostic = new TestTakenDiagnostic()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT16(_testType, _test),
                        FileOutput = sbTestFile.ToString()
                    };
                }

                // Setting OK before closing lets the caller tell a saved form from a cancelled one
                // and then read the matching TestTaken property.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any exception from the output services or the controls is shown, and the form
                // stays open with no record set.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Every control value is written into _test before the changeRequested flag is returned,
        /// so _test holds the form values even when this returns true. Terminals are rebuilt with
        /// input at index 0 and output at index 1, the order Init reads them in.
        /// </summary>
        private bool GetInitialTest()
        {
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();

            _test.Terminals = new List<ITerminalInputAndOutput>();

            bool inputChangeRequested = false;
            _test.Terminals.Add(inputTerminalInputAndOutputUserControl.GetTerminalInputAndOutput(out inputChangeRequested, _testType));

            bool outputChangeRequested = false;
            _test.Terminals.Add(outputTerminalInputAndOutputUserControl.GetTerminalInputAndOutput(out outputChangeRequested, _testType));

            // Passes the measurement flag, so during btnMeasure_Click the limit control is read in
            // measurement mode.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);

            _test.UserOffset = userOffsetUserControl.GetUserOffset();

            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // Either terminal's request is enough. Both terminals are still read first, so the
            // output control runs even when the input already asked for a change.
            if ((inputChangeRequested || outputChangeRequested))
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before the try and cleared after the catch, so the flag is false again whether
            // the measurement succeeds, is cancelled or throws.
            _bMeasurementMode = true;
            try
            {
                frmMeasurementDialogue dialogue = new frmMeasurementDialogue { ComPort = Properties.Settings.Default.Port };

                bool changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    // The command is built from the values just read into _test, so it matches
                    // what is on screen now.
                    string strCommand = MeasureService.GT16(_testType, _test);
                    dialogue.MeasureCommand = strCommand;
                    // The measurement dialog offers no compensation.
                    dialogue.EnmCompensationType = new List<EnumCompensationType>();

                    DialogResult dialogResult = dialogue.ShowDialog();
                    // MeasureValue is read on every outcome but only used when the dialog returns
                    // OK.
                    float fltMeasure = dialogue.MeasureValue;

                    if (dialogResult == DialogResult.OK)
                    {
                        // The value is passed as text formatted with the current culture, and the
                        // limit control fills its fields from it.
                        limitMinMaxUserControl.SetMeasureValues(fltMeasure.ToString(), _testType);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            _bMeasurementMode = false;
        }

        /// <summary>
        /// Compares only the combo box texts. A clash is the same low/high pair, either in the same
        /// order or swapped. For example, input Low=1 High=2 against output Low=2 High=1 clashes,
        /// while input 1/2 against output 1/3 does not.
        /// </summary>
        private DialogResult InAndOutTerminal()
        {
            //TWO DIFFERENT TERMINALS CANNOT HAVE THE SAME LOW AND HIGH CONNECTIONS
            DialogResult dialogResult = DialogResult.No;
            if ((inputTerminalInputAndOutputUserControl.cbxLowTerminal.Text == outputTerminalInputAndOutputUserControl.cbxLowTerminal.Text & inputTerminalInputAndOutputUserControl.cbxHighTerminal.Text == outputTerminalInputAndOutputUserControl.cbxHighTerminal.Text)
                || (inputTerminalInputAndOutputUserControl.cbxLowTerminal.Text == outputTerminalInputAndOutputUserControl.cbxHighTerminal.Text & inputTerminalInputAndOutputUserControl.cbxHighTerminal.Text == outputTerminalInputAndOutputUserControl.cbxLowTerminal.Text))
            {
                dialogResult =  MessageBox.Show(Resources.InputHiLoCannotBeTheSame, Resources.Title,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dialogResult;
        }
    }
}
