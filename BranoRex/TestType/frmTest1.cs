/*
 * A modal Windows Forms dialog that edits one test in place through six user controls. On load,
 * each control is filled from the matching part of _test. Save and Measure both call
 * GetInitialTest, which writes every control's values back into that same instance. Save then
 * builds an output record for the selected tab and closes with OK. Measure turns the test into a
 * command, runs the measurement dialog, and feeds its value into the limit control. The
 * _bMeasurementMode flag is the only state the two buttons share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using BranoRex.UserControl;
using Service.TestOuput;

namespace BranoRex.TestType
{
    public class frmTest1 : FormTest
    {
        #region Private/Protected Fields

        /// <summary>
        /// The test type is passed to the controls both as the enum and as its ToString() name.
        /// </summary>
        private readonly EnumTestType _testType;

        /// <summary>
        /// Edits are written into this instance in place. Cancelling after a Measure click leaves
        /// the copied values in it.
        /// </summary>
        private readonly ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// Only "GeneralTests" and "AuditTests" are matched exactly; any other value, including
        /// null, falls through to the diagnostic output.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;

        /// <summary>
        /// This is false during Save, so GetLimitMinMax reads the limits normally there.
        /// </summary>
        private bool _bMeasurementMode = false;

        #endregion Private/Protected Fields

        #region Public Constructors

        /// <summary>
        /// The controls are created here but stay empty until the Load event runs Init.
        /// </summary>
        public frmTest1(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        #endregion Public Constructors

        #region Private/Protected Methods

        private void frmTest1_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            // The windings are read once and handed only to the terminal control.
            var windings = TerminalWindings;

            //Initialize UserControls
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            // The parameter control gets an empty string as its second argument and the test type
            // name as its third.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, windings);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Save goes ahead only when the terminal control's out flag comes back false; true
                // keeps the dialog open with nothing saved.
                bool changeRequested = GetInitialTest();

                // If the check fails, no output property is assigned, yet _test has already been
                // overwritten by GetInitialTest.
                if(!changeRequested) //Test Valid
                {
                    //Include the current tab being used for the test
                    if (_strSelectedTab == "GeneralTests")
                    {
                        // Each save assigns exactly one of the three TestTaken properties, chosen
                        // by the tab.
                        TestTakenGeneral = TestTakenOutput.GT1(_testType, _test);
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = TestTakenOutput.GT1Audit(_testType, _test);
                    }
                    else
                    {
                        TestTakenDiagnostic = TestTakenOutput.GT1Diagnostic(_testType, _test);
                    }
                    
                    string[] TestType = GlobalVariableService.FileOutput.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).ToArray();
                    // Set before Close so the caller of ShowDialog sees OK. Cancel closes without
                    // it, which reports Cancel.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exception)
            {
                // Any exception from the controls or the output builders lands here and leaves the
                // dialog open; any _test properties assigned before the throw keep their new
                // values.
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Checks to see if the user made a selection
        /// </summary>
        /// <returns></returns>
        private bool GetInitialTest()
        {
            // All six getters run, in this order, before changeRequested is returned, so _test is
            // updated even when the result blocks the save.
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool changeRequested, _testType);
            // Passes true only during a Measure click, because btnMeasure_Click sets the flag
            // before calling here.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return changeRequested;
        }
        /// <summary>
        /// Closes the Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here, so the modal caller sees Cancel.
            Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Must be set before GetInitialTest runs, so the limit control reads in measurement
            // mode.
            _bMeasurementMode = true;
            
            try
            {
                //Measurement Dialogue
                frmMeasurementDialogue frmMeasurement = new frmMeasurementDialogue() { ComPort = Properties.Settings.Default.Port};

                bool changeRequested = GetInitialTest();
                if(!changeRequested)// Test has valid form and user input
                {
                    // The command is built from the test values that GetInitialTest has just
                    // written into _test.
                    string strCommand = MeasureService.GT1(_testType, _test);

                    frmMeasurement.MeasureCommand = strCommand;
                    DialogResult frm = frmMeasurement.ShowDialog();
                    // Read whatever the result is, but used only when the dialog returns OK.
                    float strMeasure = frmMeasurement.MeasureValue;

                    if(frm == DialogResult.OK)
                    {
                        // The float is passed as text in the current culture.
                        limitMinMaxUserControl.SetMeasureValues(strMeasure.ToString(), _testType);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This runs after the catch, so the flag goes back to false whether or not the
            // measurement threw.
            _bMeasurementMode = false;
        }

        #endregion Private/Protected Methods

        /// <summary>
        /// This releases the designer's component container, if one was created, before the base
        /// form disposes.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest1));
            btnCancel = new Button();
            parameterUserControl = new ParameterUserControl();
            terminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            btnSave = new Button();
            btnMeasure = new Button();
            integrationUserControl = new IntegrationUserControl();
            limitMinMaxUserControl = new LimitMinMaxUserControl();
            userOffsetUserControl = new UserOffsetUserControl();
            compensationAnyUserControl = new CompensationAnyUserControl();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(480, 513);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(58, 27);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // parameterUserControl
            // 
            parameterUserControl.Location = new System.Drawing.Point(14, 58);
            parameterUserControl.Margin = new Padding(4, 3, 4, 3);
            parameterUserControl.Name = "parameterUserControl";
            parameterUserControl.Parameter = null;
            parameterUserControl.Size = new System.Drawing.Size(526, 107);
            parameterUserControl.TabIndex = 9;
            // 
            // terminalHighAndLowUserControl
            // 
            terminalHighAndLowUserControl.Location = new System.Drawing.Point(14, 169);
            terminalHighAndLowUserControl.Margin = new Padding(4, 3, 4, 3);
            terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            terminalHighAndLowUserControl.Size = new System.Drawing.Size(526, 93);
            terminalHighAndLowUserControl.TabIndex = 8;
            terminalHighAndLowUserControl.TerminalHighAndLow = null;
            terminalHighAndLowUserControl.Windings = null;
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(352, 513);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(58, 27);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnMeasure
            // 
            btnMeasure.Location = new System.Drawing.Point(416, 513);
            btnMeasure.Name = "btnMeasure";
            btnMeasure.Size = new System.Drawing.Size(58, 27);
            btnMeasure.TabIndex = 13;
            btnMeasure.Text = "Measure";
            btnMeasure.UseVisualStyleBackColor = true;
            btnMeasure.Click += new EventHandler(btnMeasure_Click);
            // 
            // integrationUserControl
            // 
            integrationUserControl.Integration = null;
            integrationUserControl.Location = new System.Drawing.Point(14, 12);
            integrationUserControl.Margin = new Padding(4, 3, 4, 3);
            integrationUserControl.Name = "integrationUserControl";
            integrationUserControl.Size = new System.Drawing.Size(526, 46);
            integrationUserControl.TabIndex = 14;
            // 
            // limitMinMaxUserControl
            // 
            limitMinMaxUserControl.LimitMinMax = null;
            limitMinMaxUserControl.Location = new System.Drawing.Point(12, 268);
            limitMinMaxUserControl.Margin = new Padding(4, 3, 4, 3);
            limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            limitMinMaxUserControl.Size = new System.Drawing.Size(528, 96);
            limitMinMaxUserControl.TabIndex = 15;
            // 
            // userOffsetUserControl
            // 
            userOffsetUserControl.Location = new System.Drawing.Point(12, 444);
            userOffsetUserControl.Margin = new Padding(4, 3, 4, 3);
            userOffsetUserControl.Name = "userOffsetUserControl";
            userOffsetUserControl.Size = new System.Drawing.Size(526, 63);
            userOffsetUserControl.TabIndex = 16;
            userOffsetUserControl.UserOffset = null;
            // 
            // compensationAnyUserControl
            // 
            compensationAnyUserControl.CompensationAny = null;
            compensationAnyUserControl.Location = new System.Drawing.Point(12, 370);
            compensationAnyUserControl.Margin = new Padding(4, 3, 4, 3);
            compensationAnyUserControl.Name = "compensationAnyUserControl";
            compensationAnyUserControl.Size = new System.Drawing.Size(526, 68);
            compensationAnyUserControl.TabIndex = 17;
            // 
            // frmTest1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(552, 546);
            Controls.Add(compensationAnyUserControl);
            Controls.Add(userOffsetUserControl);
            Controls.Add(limitMinMaxUserControl);
            Controls.Add(integrationUserControl);
            Controls.Add(btnMeasure);
            Controls.Add(btnCancel);
            Controls.Add(parameterUserControl);
            Controls.Add(terminalHighAndLowUserControl);
            Controls.Add(btnSave);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "frmTest1";
            StartPosition = FormStartPosition.CenterParent;
            Text = "frmTest1";
            Load += new EventHandler(frmTest1_Load);
            ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
        private Button btnSave;
        private TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private ParameterUserControl parameterUserControl;
        private Button btnCancel;
        private Button btnMeasure;
        private IntegrationUserControl integrationUserControl;
        private LimitMinMaxUserControl limitMinMaxUserControl;
        private UserOffsetUserControl userOffsetUserControl;
        private CompensationAnyUserControl compensationAnyUserControl;
        /// <summary>
        /// This stays null unless the designer adds components, which is why Dispose checks it for
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
