/*
 * Shows a relay editor for one test and, on OK, writes the edited relay back into the test and
 * records a taken-test entry. The entry holds a screen summary and a comma-separated file line.
 * The Load event fills the editor from the test's relay, and btnOK_Click reads it back before
 * building the output. The tab name passed to the constructor chooses which of TestTakenGeneral,
 * TestTakenAudit or TestTakenDiagnostic is assigned.
 */
using System;
using System.Windows.Forms;
using Service;
using BranoRex.UserControl;
using Model.TestType.Interface;
using Model.TestProgram;
using Model.Enums;
using Service.TestOuput;
using System.Text;

namespace BranoRex.TestType
{
    public partial class frmOut : FormTest
    {   
        private readonly EnumTestType _testType;
        private readonly ITestRelay<Model.TestType.Interface.IRelay> _test;        
        /// <summary>
        /// Compared by exact text in btnOK_Click; anything other than "GeneralTests" or
        /// "AuditTests" is recorded as a diagnostic test.
        /// </summary>
        readonly string _strSelectedTab = string.Empty;

        public frmOut(string SelectedTab, EnumTestType testType, ITestRelay<Model.TestType.Interface.IRelay> test)
        {
            this.InitializeComponent();            

            this._testType = testType;
            this._test = test;     
            _strSelectedTab = SelectedTab;
        }

        private void frmOut_Load(object sender, EventArgs e)
        {
            this.Init();
        }

        private void Init()
        {   
            // Loads the test's current relay into the editor; btnOK_Click reads the edited values
            // back with GetRelay.
            this.relayUserControl.Initialize_IRelay(this._test.Relay);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {                
                // Written back first, so the file line and GT27 both see the edited relay.
                _test.Relay = this.relayUserControl.GetRelay();

                StringBuilder stb = new();
                stb.Append(this._testType);
                stb.Append(", ");

                stb.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput((ILimitMinMax)null));
                stb.Append(RelayOutputService.ParameterFileOutput(_test.Relay));

                stb.Append(", **********");   // Limit Extension*****

                if (_strSelectedTab == "GeneralTests")
                {
                    TestTakenGeneral = new TestTakenGeneral
                    {
                        EnmTestType = this._testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT27(_testType, _test),
                        FileOutput = stb.ToString()
                    };
                }
                else if (_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = new TestTakenAudit
                    {
                        EnmTestType = this._testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT27(_testType, _test),
                        FileOutput = stb.ToString()
                    };
                }
                else
                {
                    TestTakenDiagnostic = new TestTakenDiagnostic
                    {
                        EnmTestType = this._testType,
                        Test = _test,
                        UIOutput = UIOutputService.GT27(_testType, _test),
                        FileOutput = stb.ToString()
                    };
                }                

                // An exception anywhere above skips this, shows the message and leaves the dialog
                // open with nothing recorded.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
           // Closes without assigning DialogResult or any TestTaken value.
           this.Close();
        }
        
    }
}
