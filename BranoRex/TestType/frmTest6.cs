/*
 * Dialog that edits only the parameters of a test and saves them, with no terminal, limit or
 * measurement step. Init fills the parameter control. btnSave_Click reads the parameters back into
 * the test, builds a file-output string and wraps the test, that string and the UI output in the
 * taken-test result for the selected tab.
 */
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.TestOuput;
using System;
using System.Text;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest6 : FormTest
    {
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" in btnSave_Click; any other value,
        /// including empty, fills the diagnostic result.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        private readonly ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> _test;

        public frmTest6(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        /// <summary>
        /// The designer attaches this handler to the parameter control's Load event, not the
        /// form's, so Init runs when that control loads.
        /// </summary>
        private void frmTest6_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                _test.Parameter = parameterUserControl.GetParameter();
                // The string is the enum name of the test type, then the schematic text from
                // TerminalWindings, then the parameter text, then the literal ", **********"
                // suffix; no separator is inserted between the first three parts.
                StringBuilder fileOutput = new StringBuilder();
                fileOutput.Append(_testType);
                fileOutput.Append(SchematicOutputService.SchematicFileOutput(TerminalWindings));
                fileOutput.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                fileOutput.Append(", **********");
                // There is no change-request check here, so Save closes with OK whenever nothing
                // above throws.
                if (_strSelectedTab == "GeneralTests")
                {
                    TestTakenGeneral = new TestTakenGeneral()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT6( _testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }
                else if(_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = new TestTakenAudit()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT6( _testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }
                else
                {
                    TestTakenDiagnostic = new TestTakenDiagnostic()
                    {
                        EnmTestType = _testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT6( _testType, _test),
                        FileOutput = fileOutput.ToString()
                    };
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any exception from reading the parameters or building the outputs keeps the form
                // open and shows its message.
                MessageBox.Show(ex.Message, "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
