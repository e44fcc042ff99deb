/*
 * Edits one test made of integration, parameter, two terminal sets (X and Y), min/max limits, a
 * user offset and compensation, with a dialog that loads the shared test object into six user
 * controls. Save and Measure both first warn when X and Y show the same four terminals, then read
 * every control back into that same object. Save also builds a comma-separated file line and a UI
 * summary, stores them in one of three taken-test properties chosen by the tab name, and closes
 * with OK. Measure sends a command built from the test to a measurement dialog and writes an
 * accepted reading into the limit control.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    /// <summary>
    /// TerminalWindings and the TestTakenGeneral, TestTakenAudit and TestTakenDiagnostic properties
    /// are inherited from FormTest.
    /// </summary>
    public class frmTest19 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Edited in place: GetInitialTest overwrites its members, so the caller's object holds the
        /// form's values even if the form is later cancelled.
        /// </summary>
        private readonly ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private UserControl.IntegrationUserControl integrationUserControl;
        private Button btnCancel;
        private Button btnSave;
        private UserControl.Terminal2HighAndLowWithOptionalUserControl xTerminal2HighAndLowWithOptionalUserControl;
        private UserControl.ParameterUserControl parameterUserControl;
        private UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private UserControl.Terminal2HighAndLowWithOptionalUserControl yTerminal2HighAndLowWithOptionalUserControl;
        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
        private Button btnMeasure;
        /// <summary>
        /// Any value other than "GeneralTests" or "AuditTests", empty included, makes Save store a
        /// diagnostic test.
        /// </summary>
        private readonly String _strSelectedTab = string.Empty;
        /// <summary>
        /// True only while btnMeasure_Click runs; GetInitialTest passes it to GetLimitMinMax.
        /// </summary>
        private bool _bMeasurementMode = false;
        private IContainer components = null;

        public frmTest19(String SelectedTab, EnumTestType testType,
            ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Controls are created here but filled only in Init on Load, after _test is assigned
            // below.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest19_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Terminals must hold at least two entries: index 0 feeds the X control and index 1 the Y
        /// control, both with the same windings.
        /// </summary>
        private void Init()
        {
            var windings = TerminalWindings; 
            var xTerminal = _test.Terminals[0];
            var yTerminal = _test.Terminals[1];

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "",_testType.ToString());
            xTerminal2HighAndLowWithOptionalUserControl.Initialize_ITerminal(xTerminal, windings);
            yTerminal2HighAndLowWithOptionalUserControl.Initialize_ITerminal(yTerminal, windings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        #region Save & Cancel & Measure

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes on only on No: either the terminals differ or the user answered No to the
                // duplicate warning; Yes leaves the form open unsaved.
                if (XandYTerminals() != DialogResult.No) return;
                // True means invalid terminals: nothing is stored and the form stays open, though
                // _test already holds the control values.
                if (!GetInitialTest())
                {
                    // For Output
                    System.Text.StringBuilder strOutput = new System.Text.StringBuilder();
                    // Order: test type, three prefix sections, then parameter, integration,
                    // terminals, compensation and limit sections, closed by asterisks.
                    strOutput.Append(_testType + ", ");
                    strOutput.Append(SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter));
                    strOutput.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                    strOutput.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));
                    strOutput.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                    strOutput.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    strOutput.Append(TerminalOutputService.ITerminal2HighAndLowWithOptionalFileOutput(_test.Terminals));
                    strOutput.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                    strOutput.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
                    strOutput.Append(", **********");

                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = new TestTakenGeneral
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT19(_testType, _test),
                            FileOutput = strOutput.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = new TestTakenAudit
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT19(_testType, _test),
                            FileOutput = strOutput.ToString()
                        };
                    }
                    else
                    {
                        TestTakenDiagnostic = new TestTakenDiagnostic
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = UIOutputService.GT19(_testType, _test),
                            FileOutput = strOutput.ToString()
                        };
                    }
                    // OK tells a ShowDialog caller that one of the TestTaken properties was set.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    return;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies every control's value into _test and returns true when a terminal control reports
        /// invalid terminals.
        /// </summary>
        private bool GetInitialTest()
        {
            bool bAnyError = false;
            {
                _test.Integration = integrationUserControl.GetIIntegration();
                _test.Parameter = parameterUserControl.GetParameter();
                // A fresh list keeps X at index 0 and Y at index 1, matching Init.
                _test.Terminals = new List<ITerminal2HighAndLowWithOptional>();
                _test.Terminals.Add(xTerminal2HighAndLowWithOptionalUserControl.GetTerminalHighAndLowWithCommon(out bool bInvalidHighTerminals, _testType, out bool bInvalidOptionalTerminals, false));
                var XterminalBoolsHaveError = false;
                if (bInvalidOptionalTerminals || bInvalidHighTerminals)
                {
                    XterminalBoolsHaveError = true;
                }
                // The Y control gets true when either X flag was set; its optional flag overwrites
                // bInvalidOptionalTerminals.
                _test.Terminals.Add(yTerminal2HighAndLowWithOptionalUserControl.GetTerminalHighAndLowWithCommon(out bool bInvalidTerminals, _testType, out bInvalidOptionalTerminals, XterminalBoolsHaveError));
                _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
                _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

                // Combines X's high-terminal flag with Y's first out flag; the optional flags only
                // feed the Y call above.
                if (bInvalidHighTerminals | bInvalidTerminals)
                {
                    bAnyError = true;
                }
            }
            return bAnyError;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before GetInitialTest so the limits are read in measurement mode.
            _bMeasurementMode = true;

            try
            {
                // The port comes from the application settings.
                var formSignalTestMeasurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = Properties.Settings.Default.Port
                };

                // Same duplicate check and read-back as Save; on Yes or invalid terminals nothing
                // is measured.
                if (XandYTerminals() != DialogResult.No) return;
                if (!GetInitialTest())
                {
                    string strCommand = MeasureService.GT19(_testType, _test);

                    formSignalTestMeasurementDialogue.MeasureCommand = strCommand;
                    // The measurement dialog is offered no compensation.
                    formSignalTestMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType>();
                    var resultForm = formSignalTestMeasurementDialogue.ShowDialog();
                    // Read whatever the result but used only on OK, written as text in the current
                    // culture, e.g. 2.5f becomes "2.5" or "2,5".
                    float value = formSignalTestMeasurementDialogue.MeasureValue;
                    if (resultForm == DialogResult.OK)
                    {
                        limitMinMaxUserControl.SetMeasureValues(value.ToString(), _testType);
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The flag is cleared, also after an early return, so that a later Save reads
                // the limits in normal mode.
                _bMeasurementMode = false;
            }
        }
        #endregion

        /// <summary>
        /// This function check same terinals are selected or not in X and Y controls
        /// </summary>
        private DialogResult XandYTerminals()
        {
            // No means go ahead; only when all four boxes match in X and Y, empty ones included,
            // is the user asked Yes/No.
            DialogResult result = DialogResult.No;

            if (xTerminal2HighAndLowWithOptionalUserControl.cbxHighTerminal1.Text == yTerminal2HighAndLowWithOptionalUserControl.cbxHighTerminal1.Text
                && xTerminal2HighAndLowWithOptionalUserControl.cbxHighTerminal2.Text == yTerminal2HighAndLowWithOptionalUserControl.cbxHighTerminal2.Text
                && xTerminal2HighAndLowWithOptionalUserControl.cbxLowTerminal1.Text == yTerminal2HighAndLowWithOptionalUserControl.cbxLowTerminal1.Text
                && xTerminal2HighAndLowWithOptionalUserControl.cbxLowTerminal2.Text == yTerminal2HighAndLowWithOptionalUserControl.cbxLowTerminal2.Text)
            {
                result = MessageBox.Show(Resources.XandYTerminals, Resources.Title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);
            }
            return result;
        }


        /// <summary>
        /// Releases the designer's component container when disposing, then lets the base form
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Integration on top, parameters below, X and Y terminals side by side at x 12 and 308,
        /// then limits, compensation, and the buttons along the bottom; Load runs Init.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTest19));
            integrationUserControl = new UserControl.IntegrationUserControl();
            btnCancel = new Button();
            btnSave = new Button();
            xTerminal2HighAndLowWithOptionalUserControl = new UserControl.Terminal2HighAndLowWithOptionalUserControl();
            parameterUserControl = new UserControl.ParameterUserControl();
            limitMinMaxUserControl = new UserControl.LimitMinMaxUserControl();
            yTerminal2HighAndLowWithOptionalUserControl = new UserControl.Terminal2HighAndLowWithOptionalUserControl();
            compensationAnyUserControl = new UserControl.CompensationAnyUserControl();
            btnMeasure = new Button();
            SuspendLayout();
            // 
            // integrationUserControl
            // 
            integrationUserControl.Integration = null;
            integrationUserControl.Location = new Point(12, 12);
            integrationUserControl.Margin = new Padding(4, 3, 4, 3);
            integrationUserControl.Name = "integrationUserControl";
            integrationUserControl.Size = new Size(591, 45);
            integrationUserControl.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(545, 541);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(58, 27);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.Location = new Point(417, 541);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(58, 27);
            btnSave.TabIndex = 11;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // xTerminal2HighAndLowWithOptionalUserControl
            // 
            xTerminal2HighAndLowWithOptionalUserControl.Location = new Point(12, 179);
            xTerminal2HighAndLowWithOptionalUserControl.Margin = new Padding(4, 3, 4, 3);
            xTerminal2HighAndLowWithOptionalUserControl.Name = "xTerminal2HighAndLowWithOptionalUserControl";
            xTerminal2HighAndLowWithOptionalUserControl.Size = new Size(290, 172);
            xTerminal2HighAndLowWithOptionalUserControl.TabIndex = 13;
            xTerminal2HighAndLowWithOptionalUserControl.Terminal2HighAndLowWithOptional = null;
            xTerminal2HighAndLowWithOptionalUserControl.Windings = null;
            // 
            // parameterUserControl
            // 
            parameterUserControl.Location = new Point(12, 63);
            parameterUserControl.Margin = new Padding(4, 3, 4, 3);
            parameterUserControl.Name = "parameterUserControl";
            parameterUserControl.Parameter = null;
            parameterUserControl.Size = new Size(592, 110);
            parameterUserControl.TabIndex = 14;
            // 
            // limitMinMaxUserControl
            // 
            limitMinMaxUserControl.LimitMinMax = null;
            limitMinMaxUserControl.Location = new Point(12, 357);
            limitMinMaxUserControl.Margin = new Padding(4, 3, 4, 3);
            limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            limitMinMaxUserControl.Size = new Size(592, 109);
            limitMinMaxUserControl.TabIndex = 15;
            // 
            // yTerminal2HighAndLowWithOptionalUserControl
            // 
            yTerminal2HighAndLowWithOptionalUserControl.Location = new Point(308, 179);
            yTerminal2HighAndLowWithOptionalUserControl.Margin = new Padding(4, 3, 4, 3);
            yTerminal2HighAndLowWithOptionalUserControl.Name = "yTerminal2HighAndLowWithOptionalUserControl";
            yTerminal2HighAndLowWithOptionalUserControl.Size = new Size(296, 172);
            yTerminal2HighAndLowWithOptionalUserControl.TabIndex = 16;
            yTerminal2HighAndLowWithOptionalUserControl.Terminal2HighAndLowWithOptional = null;
            yTerminal2HighAndLowWithOptionalUserControl.Windings = null;
            // 
            // compensationAnyUserControl
            // 
            compensationAnyUserControl.CompensationAny = null;
            compensationAnyUserControl.Location = new Point(12, 472);
            compensationAnyUserControl.Margin = new Padding(4, 3, 4, 3);
            compensationAnyUserControl.Name = "compensationAnyUserControl";
            compensationAnyUserControl.Size = new Size(592, 63);
            compensationAnyUserControl.TabIndex = 17;
            // 
            // btnMeasure
            // 
            btnMeasure.Location = new Point(481, 541);
            btnMeasure.Name = "btnMeasure";
            btnMeasure.Size = new Size(58, 27);
            btnMeasure.TabIndex = 18;
            btnMeasure.Text = "Measure";
            btnMeasure.UseVisualStyleBackColor = true;
            btnMeasure.Click += btnMeasure_Click;
            // 
            // frmTest19
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(615, 573);
            Controls.Add(btnMeasure);
            Controls.Add(compensationAnyUserControl);
            Controls.Add(yTerminal2HighAndLowWithOptionalUserControl);
            Controls.Add(limitMinMaxUserControl);
            Controls.Add(parameterUserControl);
            Controls.Add(xTerminal2HighAndLowWithOptionalUserControl);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(integrationUserControl);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmTest19";
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmTest19";
            Load += frmTest19_Load;
            ResumeLayout(false);
        }


        #endregion

    }
}
