/*
 * Edits one test built from integration, parameter, input terminal with common, output terminal,
 * min/max limit, user offset and compensation parts, each shown in its own user control. On load,
 * Init copies every part of the test into its control. Save and Measure both read the controls
 * back into the same test object through GetInitialTest, so the object handed to the constructor
 * is changed in place, even if the form is later cancelled. Save checks the terminal choices
 * first, then builds a file record and a UI string and stores them in one of three result members
 * chosen by the tab name. Measure sends a measurement command over the configured COM port and
 * puts the reading into the limit control.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BranoRex.TestType
{
    /// <summary>
    /// Derives from FormTest, which supplies TerminalWindings and the TestTakenGeneral,
    /// TestTakenAudit and TestTakenDiagnostic members this form sets on save.
    /// </summary>
    public class frmTest18 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// The test being edited. Init reads each of its parts, and GetInitialTest replaces each
        /// part, so edits go straight into the caller's object.
        /// </summary>
        private readonly ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        /// <summary>
        /// Compared only with "GeneralTests" and "AuditTests" in btnSave_Click. Any other value
        /// selects the diagnostic result.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl outputTerminalHighAndLowUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private BranoRex.UserControl.TerminalHighAndLowWithCommonUserControl inputTerminalHighAndLowWithCommonUserControl;


        #region Constructor
        /// <summary>
        /// InitializeComponent must run first so the controls exist. The controls are filled later,
        /// in the Load handler, not here.
        /// </summary>
        public frmTest18(string SelectedTab, EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        #endregion Constructor

        #region Events

        private void frmTest18_Load(object? sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Both terminal controls get the same winding list, so input and output terminals are
        /// picked from one set. The test type goes to the parameter and limit controls as text and
        /// to the compensation control as the enum.
        /// </summary>
        private void Init()
        {
            List<Winding> windings = TerminalWindings;
            ITerminalHighAndLowWithCommon inputTerminalHighAndLowWithCommon = _test.InputTerminalWithCommon;
            ITerminalHighAndLow outputTerminalHighAndLow = _test.OutputTerminal;

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, string.Empty, _testType.ToString());
            inputTerminalHighAndLowWithCommonUserControl.Initialize_ITerminal(inputTerminalHighAndLowWithCommon, windings);
            outputTerminalHighAndLowUserControl.Initialize_ITerminal(outputTerminalHighAndLow, windings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Steps run in a fixed order. The terminal rules are checked first. Then GetInitialTest
        /// copies the controls into _test. A record is built and the form closes only if neither
        /// terminal control requested a change. Any exception is shown in a message box and the
        /// form stays open.
        /// </summary>
        public void btnSave_Click(object? sender, EventArgs e)
        {
            try
            {
                // InAndOutTerminal returns No when every terminal rule passes and OK after it has
                // shown an error. Here OK means stop, not success.
                DialogResult dialogResult = InAndOutTerminal();

                if (dialogResult == DialogResult.No)
                {
                    // By this point the controls have already been written into _test, even when a
                    // change is requested and nothing is saved.
                    bool changeRequested = GetInitialTest();
                    if (!changeRequested)
                    {
                        System.Text.StringBuilder FileOutput = new System.Text.StringBuilder();

                        // The record starts with the enum name of the test type, followed by each
                        // part's text in a fixed order. The limit-related text appears twice, once
                        // through SecondArgumentOutputService and once through LimitOutputService.
                        FileOutput.Append(_testType);
                        FileOutput.Append(SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, _test.Limit, _test.UserOffset));
                        FileOutput.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                        FileOutput.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                        FileOutput.Append(TerminalOutputService.ITerminalHighAndLowWithCommonFileOutput(_test.InputTerminalWithCommon));
                        FileOutput.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.OutputTerminal));
                        FileOutput.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                        FileOutput.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
                        if (_test.Compensation.CompensationObjects != null)
                        {
                            // Compensation text is added only when the list exists and its first
                            // entry is not marked with the literal "DisableLoadComp". An empty but
                            // non-null list makes the [0] access throw, and the catch below
                            // reports that.
                            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                            {
                                FileOutput.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                            }
                        }
                        // Every record ends with this fixed marker.
                        FileOutput.Append(", **********");

                        // Exactly one of the three result members is set per save. The UI string
                        // and the file text are the same for each of them.
                        if (_strSelectedTab == "GeneralTests")
                        {
                            TestTakenGeneral = new Model.TestProgram.TestTakenGeneral()
                            {
                                EnmTestType = _testType,
                                Test = _test,
                                UIOutput = UIOutputService.GT18(_testType, _test),
                                FileOutput = FileOutput.ToString()
                            };
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = new Model.TestProgram.TestTakenAudit()
                            {
                                EnmTestType = _testType,
                                Test = _test,
                                UIOutput = UIOutputService.GT18(_testType, _test),
                                FileOutput = FileOutput.ToString()
                            };
                        }
                        else
                        {
                            TestTakenDiagnostic = new Model.TestProgram.TestTakenDiagnostic()
                            {
                                EnmTestType = _testType,
                                Test = _test,
                                UIOutput = UIOutputService.GT18(_testType, _test),
                                FileOutput = FileOutput.ToString()
                            };
                        }

                        // Setting DialogResult to OK makes ShowDialog return OK to whoever opened
                        // this modal form.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every control is read back into _test regardless of the outcome. The return value is
        /// true when either terminal control set its out flag. The limit control receives
        /// _bMeasurementMode, which is true only while btnMeasure_Click runs.
        /// </summary>
        private bool GetInitialTest()
        {
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();

            _test.InputTerminalWithCommon = inputTerminalHighAndLowWithCommonUserControl.GetTerminalHighAndLowWithCommon(out bool inputChangeRequested, _testType); ;
            _test.OutputTerminal = outputTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool outputChangeRequested, _testType);
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            if (inputChangeRequested || outputChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        /// <summary>
        /// Close leaves DialogResult unset, so a modal ShowDialog returns Cancel. Changes already
        /// copied into _test by an earlier Save or Measure stay in the object.
        /// </summary>
        private void btnCancel_Click(object? sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unlike Save, this path skips the InAndOutTerminal checks. It measures with whatever
        /// terminals the controls hold, as long as neither terminal control requests a change.
        /// </summary>
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before GetInitialTest so that the limit control is read in measurement mode. It
            // is reset after the catch, so a caught exception still clears it.
            _bMeasurementMode = true;
            try
            {
                Service.frmMeasurementDialogue measurementDialogue = new Service.frmMeasurementDialogue()
                {
                    ComPort = BranoRex.Properties.Settings.Default.Port
                };

                // The controls must be copied into _test first, because the measure command is
                // built from _test rather than from the controls.
                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    string measureCommand = Service.Tester.MeasureService.GT18(_testType, _test);
                    measurementDialogue.MeasureCommand = measureCommand;
                    // The measurement dialog is offered load compensation for this test.
                    measurementDialogue.EnmCompensationType = new List<EnumCompensationType>() { EnumCompensationType.LoadCompensation };

                    DialogResult result = measurementDialogue.ShowDialog();
                    // The reading is taken whatever the result is, but it is only used when the
                    // dialog returns OK. It is passed on as text formatted with the current
                    // culture.
                    float value = measurementDialogue.MeasureValue;

                    if (result == DialogResult.OK)
                    {
                        limitMinMaxUserControl.SetMeasureValues(value.ToString(), _testType);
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
        /// The terminal rules compare the visible combo box text. The input pair must not equal the
        /// output pair in either order; for example, input low "1" and high "2" against output low
        /// "2" and high "1" fails. Input low and input high must also each differ from input
        /// common. The high-versus-common check runs only when low passed, because it sits in an
        /// else branch. Up to two messages can appear.
        /// </summary>
        private DialogResult InAndOutTerminal()
        {
            DialogResult result = DialogResult.No;
            bool error1 = false, error2 = false, error3 = false;

            if (inputTerminalHighAndLowWithCommonUserControl.cbxLowTerminal.Text == outputTerminalHighAndLowUserControl.cbxLowTerminal.Text && inputTerminalHighAndLowWithCommonUserControl.cbxHighTerminal.Text == outputTerminalHighAndLowUserControl.cbxHighTerminal.Text ||
               (inputTerminalHighAndLowWithCommonUserControl.cbxLowTerminal.Text == outputTerminalHighAndLowUserControl.cbxHighTerminal.Text &&
               inputTerminalHighAndLowWithCommonUserControl.cbxHighTerminal.Text == outputTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                error1 = true;
                result = MessageBox.Show(Properties.Resources.InputHi, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (inputTerminalHighAndLowWithCommonUserControl.cbxLowTerminal.Text == inputTerminalHighAndLowWithCommonUserControl.cbxCommonTerminal.Text)
            {
                error2 = true;
                result = MessageBox.Show(Properties.Resources.InputLo, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (inputTerminalHighAndLowWithCommonUserControl.cbxHighTerminal.Text == inputTerminalHighAndLowWithCommonUserControl.cbxCommonTerminal.Text)
            {
                error3 = true;
                result = MessageBox.Show(Properties.Resources.InputHi, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Any failed rule forces the result to OK, so btnSave_Click stops no matter what the
            // message box returned.
            if (error1 || error2 || error3)
            {
                result = DialogResult.OK;
            }

            return result;
        }
        #endregion Events

        #region Designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
        /// <summary>
        /// True only for the duration of a Measure click. GetInitialTest passes it to the limit
        /// control.
        /// </summary>
        private bool _bMeasurementMode = false;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components that need disposal. It
            // stays null when the designer creates none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest18));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.outputTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.inputTerminalHighAndLowWithCommonUserControl = new BranoRex.UserControl.TerminalHighAndLowWithCommonUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(357, 557);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(12, 65);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(531, 123);
            this.parameterUserControl.TabIndex = 9;
            // 
            // outputTerminalHighAndLowUserControl
            // 
            this.outputTerminalHighAndLowUserControl.Location = new System.Drawing.Point(297, 194);
            this.outputTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputTerminalHighAndLowUserControl.Name = "outputTerminalHighAndLowUserControl";
            this.outputTerminalHighAndLowUserControl.Size = new System.Drawing.Size(246, 115);
            this.outputTerminalHighAndLowUserControl.TabIndex = 8;
            this.outputTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.outputTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(531, 47);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(485, 557);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 488);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(531, 63);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 315);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(531, 98);
            this.limitMinMaxUserControl.TabIndex = 12;
            // 
            // inputTerminalHighAndLowWithCommonUserControl
            // 
            this.inputTerminalHighAndLowWithCommonUserControl.Location = new System.Drawing.Point(12, 194);
            this.inputTerminalHighAndLowWithCommonUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.inputTerminalHighAndLowWithCommonUserControl.Name = "inputTerminalHighAndLowWithCommonUserControl";
            this.inputTerminalHighAndLowWithCommonUserControl.Size = new System.Drawing.Size(251, 115);
            this.inputTerminalHighAndLowWithCommonUserControl.TabIndex = 15;
            this.inputTerminalHighAndLowWithCommonUserControl.TerminalHighAndLowWithCommon = null;
            this.inputTerminalHighAndLowWithCommonUserControl.Windings = null;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(421, 557);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 16;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 419);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(531, 63);
            this.compensationAnyUserControl.TabIndex = 17;
            // 
            // frmTest18
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 592);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.inputTerminalHighAndLowWithCommonUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.outputTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest18";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest18";
            this.Load += new System.EventHandler(this.frmTest18_Load);
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code

        #endregion Designer
    }
}
