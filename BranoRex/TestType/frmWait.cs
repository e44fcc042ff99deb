/*
 * Edits one wait step in a dialog: Load fills waitUserControl from the test's Wait, and OK reads
 * it back into the test, then records the step in the one test-taken list picked by the tab name
 * given to the constructor. Any failure on OK is shown in a message box and leaves the dialog
 * open.
 */
using System;
using System.Windows.Forms;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;

namespace BranoRex.TestType
{
    public partial class frmWait : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestWait<IWait> _test;
        readonly string _strSelectedTab = string.Empty;

        public frmWait(string SelectedTab, EnumTestType testType, ITestWait<IWait> test)
        {
            this.InitializeComponent();

            this._testType = testType;
            this._test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmWait_Load(object sender, EventArgs e)
        {
            this.waitUserControl.Initialize_IWait(this._test.Wait, this._testType);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stored before the output call so the recorded step carries the edited wait; if
                // GetWait throws, the test keeps its old value.
                _test.Wait = this.waitUserControl.GetWait(this._testType);

                // Exact, case-sensitive match: any other tab name, including an empty one, records
                // a diagnostic step.
                if (_strSelectedTab == "GeneralTests")
                {
                    TestTakenGeneral = TestTakenOutput.GT28(_testType, _test);
                }
                else if (_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = TestTakenOutput.GT28Audit(_testType, _test);
                }
                else
                {
                    TestTakenDiagnostic = TestTakenOutput.GT28Diagnostic(_testType, _test);
                }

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
            this.Close();
        }
    }
}
