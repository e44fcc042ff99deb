/*
 * Dialog that edits a test with an any-type limit and no measurement or integration section. Load
 * fills the parameter, terminal, limit, user offset and compensation controls from _test. Save
 * copies those controls back, builds a file line and UI text, and stores them with the test in the
 * TestTaken property chosen by the selected tab. Save stops silently when the terminal control
 * requests a change and shows any exception in a message box; Cancel just closes.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest22 : FormTest
    {
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        /// <summary>
        /// Edited in place: Save overwrites its parts with the control values, and this form never
        /// reads or writes the integration part.
        /// </summary>
        private readonly ITest<IIntegration, IParameter,
            ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> _test;
        private IContainer components = null;

        public frmTest22(string SelectedTab, EnumTestType testType,
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest22_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Runs on Load. The windings are passed together with the test's terminals; the parameter
        /// and limit controls get the test type's name, and the compensation control gets the enum.
        /// </summary>
        private void Init()
        {
            var windings = TerminalWindings;

            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals,
                windings);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Controls are read into _test before the changeRequested check, so _test keeps
                // the edits even when nothing is saved.
                _test.Parameter = parameterUserControl.GetParameter();

                var changeRequested = false;
                _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out changeRequested, _testType);

                // GetLimit receives false as its first argument, whereas frmTest21's limit control
                // gets the measurement-mode flag; this form has no Measure button.
                _test.Limit = limitAnyUserControl.GetLimit(false, _testType);

                _test.UserOffset = userOffsetUserControl.GetUserOffset();
                _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

                // When the terminal control requests a change, the dialog stays open and shows no
                // further message.
                if (!changeRequested)
                {
                   var stb = new StringBuilder();
                   stb.Append(_testType);
                   stb.Append(", ");
                   // This test has no min/max limit, so a null ILimitMinMax is passed for that
                   // prefix. Unlike frmTest21, there is no measurement prefix or integration
                   // section.
                   stb.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput((ILimitMinMax)null));
                   stb.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                   stb.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                   stb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                   stb.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                   stb.Append(LimitOutputService.LimitAnyFileOutput(_test.Limit));

                    // As in frmTest21, only the first compensation object is checked: a null list
                    // skips the section, and an empty one throws into the catch.
                    if (_test.Compensation.CompensationObjects != null && _test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                    {
                        stb.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                    }

                    stb.Append(", **********");

                    // Exact tab-name match; any other value, including empty, fills
                    // TestTakenDiagnostic. The UI text comes from UIOutputService.GT22 in every
                    // branch.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        this.TestTakenGeneral = new TestTakenGeneral()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT22(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        this.TestTakenAudit = new TestTakenAudit()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT22(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }
                    else
                    {
                        this.TestTakenDiagnostic = new TestTakenDiagnostic()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT22(_testType, _test),
                            FileOutput = stb.ToString()
                        };
                    }

                    // OK tells the caller to read the TestTaken property that was just set.
                    this.DialogResult = DialogResult.OK;
                    
                    this.Close();

                }
            }
            catch (Exception ex)
            {
                // Nothing is stored on failure, but _test keeps any values copied before the
                // exception.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult OK or any TestTaken property.
            this.Close();
        }
   }
}
