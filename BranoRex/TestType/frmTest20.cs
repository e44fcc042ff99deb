/*
 * Edits one frequency test object in a fixed dialog and, on save, turns it into a taken-test
 * record. The constructor keeps the test, its type and the name of the calling tab. Loading the
 * form pushes each part of the test into its own user control. Saving first checks that the input
 * and output terminal pairs differ. It then reads every control back into the same test object and
 * builds a comma-joined file line from the output services. Finally it wraps everything in a
 * general, audit or diagnostic record chosen by the tab name and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.Properties;
using BranoRex.UserControl;
using System.Text;

namespace BranoRex.TestType
{
    public partial class frmTest20 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// The object being edited: Init reads from it, and btnSave_Click writes the control values
        /// back into it, replacing its Terminals list.
        /// </summary>
        private readonly ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> _test;
        /// <summary>
        /// Chooses the record built on save: "GeneralTests" gives a general record, "AuditTests" an
        /// audit record, and any other value a diagnostic one.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so the user controls exist before Load triggers Init.
        /// </summary>
        public frmTest20(string SelectedTab, EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }
        #endregion

        // General form load
        private void frmTest20_Load(object sender, EventArgs e)
        {
            Init();
        }
        /// <summary>
        /// Needs Terminals to hold at least two entries, input at index 0 and output at index 1;
        /// with fewer, the list indexer throws during load. Both terminal controls receive the same
        /// winding list.
        /// </summary>
        private void Init()
        {
            // Set all user controls' datasource.
            List<Winding> ws = TerminalWindings;
            ITerminalHighAndLow Inputterminals = _test.Terminals[0];
            ITerminalHighAndLow Outputterminals = _test.Terminals[1];

            //Initialize User Control
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            inputTerminalHighAndLowUserControl.Initialize_ITerminal(Inputterminals, ws);
            outputTerminalHighAndLowUserControl.Initialize_ITerminal(Outputterminals, ws);
            frequencyUserControl.Initialize_IFrequency(_test.Frequency);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            // The terminal check runs first, and when it shows its error box the method returns
            // before _test is touched. Any later exception from the controls or output services is
            // caught below and shown in a message box. The form then stays open, and values
            // already written into _test remain.
            try
            {
                /* DialogResult.No 
                 * Wenn nein, wurden die Terminals richtig eingetragen */
                if (InAndOutTerminal() != DialogResult.No) return;

                bool changeRequested = false;

                // Save data on user control to modified object
                _test.Integration = integrationUserControl.GetIIntegration();
                _test.Parameter = parameterUserControl.GetParameter();

                // Hight and low terminals must be initialize
                _test.Terminals = new List<ITerminalHighAndLow>();
                // The order must match Init: input at index 0, output at index 1. Each control
                // also reports through its out flag whether it requests a change.
                _test.Terminals.Add(inputTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool inputChangeRequested, _testType));
                _test.Terminals.Add(outputTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool outputChangeRequested, _testType));

                _test.Frequency = frequencyUserControl.GetFrequency();
                _test.Limit = limitAnyUserControl.GetLimit(false, _testType);
                _test.UserOffset = userOffsetUserControl.GetUserOffset();

                _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

                /* Wenn Input oder Ouput Low and High auf SH zu significant gesetzt wurde 
                    dann Skip Test auf true setzten */
                if (inputChangeRequested || outputChangeRequested)
                {
                    changeRequested = true;
                }

                // When either terminal control requests a change, the values above are already
                // written into _test, but no record is built and the form stays open.
                if (!changeRequested)
                {
                    // The finished string becomes FileOutput in whichever record is built below.
                    // It starts with the test type, then the fragments in this fixed order, and
                    // ends with ", **********".
                    StringBuilder commentBuilder = new StringBuilder("");

                    commentBuilder.Append(_testType);
                    commentBuilder.Append(", ");
                    commentBuilder.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(null));
                    commentBuilder.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                    commentBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                    commentBuilder.Append(FrequencyOutputService.FrequencyFileOutput(_test.Frequency));
                    commentBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    commentBuilder.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                    commentBuilder.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                    commentBuilder.Append(LimitOutputService.LimitAnyFileOutput(_test.Limit));
                    // Compensation text is added only when the list exists and its first entry's
                    // DisableLoadComp differs from the literal "DisableLoadComp". Only that first
                    // entry is checked, and an empty list throws into the catch block.
                    if (_test.Compensation.CompensationObjects != null)
                    {
                        // Wenn der Kompensation-Modus eingeschaltet ist und die Daten editiert wurden
                        if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                        {
                            commentBuilder.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                        }
                    }
                    commentBuilder.Append(", **********");

                    // The comparison is exact and case-sensitive, so a tab name that matches
                    // neither literal, including the empty default, produces a diagnostic record.
                    // Each branch sets only its own record property.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = new TestTakenGeneral()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT20(_testType, _test),
                            FileOutput = commentBuilder.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = new TestTakenAudit()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT20(_testType, _test),
                            FileOutput = commentBuilder.ToString()
                        };
                    }
                    else
                    {
                        TestTakenDiagnostic = new TestTakenDiagnostic()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT20(_testType, _test),
                            FileOutput = commentBuilder.ToString()
                        };
                    }
                    // This is the only place in the form that sets an OK result, so a caller can
                    // tell a completed save by it.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without reading the controls into _test and without building a record.
            Close();
        }

        /// <summary>
        /// Returns No when the pairs differ, which lets saving continue. Example: input low X1/high
        /// X2 against output low X2/high X1 matches the swapped case, so the error box appears and
        /// the save stops.
        /// </summary>
        private DialogResult InAndOutTerminal()
        {
            DialogResult dialogResult = System.Windows.Forms.DialogResult.No;

            /* Wenn Input Low ist gleich den Output Low
                und
                Input High ist gleich den Output High */
            /* Wenn Input High ist gleich den Output Low
               und
               Input Low ist geleich den Output High */
            if ((inputTerminalHighAndLowUserControl.cbxLowTerminal.Text == outputTerminalHighAndLowUserControl.cbxLowTerminal.Text
                && inputTerminalHighAndLowUserControl.cbxHighTerminal.Text == outputTerminalHighAndLowUserControl.cbxHighTerminal.Text)
                ||
                (inputTerminalHighAndLowUserControl.cbxLowTerminal.Text == outputTerminalHighAndLowUserControl.cbxHighTerminal.Text
                && inputTerminalHighAndLowUserControl.cbxHighTerminal.Text == outputTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                // The box offers only an OK button, so it returns OK. That differs from No and
                // makes btnSave_Click return.
                dialogResult = MessageBox.Show(Resources.InputHi, Resources.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            return dialogResult;
        }
    }
}
