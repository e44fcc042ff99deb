using System;
using System.Windows.Forms;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;

namespace BranoRex.TestType
{
    /// <summary>
    /// The trim step: it only shows its note. The callers open it without a tab and each reads its
    /// own TestTaken property, so OK fills all three with the same step.
    /// </summary>
    public partial class frmTrim : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestTrim _test;

        public frmTrim(EnumTestType testType, ITestTrim test)
        {
            this.InitializeComponent();

            this._testType = testType;
            this._test = test;
        }

        private void frmTrim_Load(object sender, EventArgs e)
        {
            this.gbTrim.Text = this._test.TestLabel;
            this.lblNote.Text = this._test.Note;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                TestTakenGeneral = TestTakenOutput.GT26(_testType, _test);
                TestTakenAudit = TestTakenOutput.GT26Audit(_testType, _test);
                TestTakenDiagnostic = TestTakenOutput.GT26Diagnostic(_testType, _test);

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
