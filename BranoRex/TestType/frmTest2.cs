/*
 * A Windows Forms editor for a test with a high and a low terminal, working on the test object
 * passed to its constructor. On Load, Init fills each user control from that object;
 * GetInitialTest later copies the controls' values back into the same object, for both Save and
 * Measure. Save needs both Used lists to be non-empty, may stop at a high-voltage warning, and
 * otherwise builds the output that matches the selected tab and closes with OK. The eight terminal
 * handlers keep the two Available lists identical by copying one into the other whenever a
 * terminal control raises an add or remove event.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public class frmTest2 : FormTest
    {
        /// <summary>
        /// Compared in btnSave_Click against "GeneralTests" and "AuditTests"; any other value,
        /// including the empty default, leads to the diagnostic output.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        /// <summary>
        /// Edited in place by GetInitialTest; its Terminals list holds the high terminal at index 0
        /// and the low terminal at index 1.
        /// </summary>
        private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;
        private IntegrationUserControl integrationUserControl;
        private UserOffsetUserControl userOffsetUserControl;
        /// <summary>
        /// True only while btnMeasure_Click runs; GetInitialTest passes it on to the limit
        /// control's GetLimit.
        /// </summary>
        private bool _bMeasurementMode = false;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private LimitAnyUserControl limitAnyUserControl;
        private TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;
        private TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;
        private ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private CompensationAnyUserControl compensationAnyUserControl;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because the terminal controls whose events are
        /// subscribed below are created there.
        /// </summary>
        public frmTest2(string SelectedTab, EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
            highTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(OnHighTerminalAvailableAndUsedUserControlBtnAddClicked);
            lowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(OnLowTerminalAvailableAndUsedUserControlBtnAddClicked);
            highTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            lowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd);
            lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd);
            highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove);
            lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove);
        }

        /// <summary>
        /// Replaces the low control's Available list with a copy of whatever the high control's
        /// Available list holds when the event is raised, so both sides offer the same terminals.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Same mirroring in the other direction: the high control's Available list becomes a copy
        /// of the low control's.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Removing on the high side mirrors exactly as adding does, so the low Available list
        /// again becomes a copy of the high one.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Low-side remove; copies the low Available list into the high control.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// A double-click add is handled like the Add button: the high Available list is copied to
        /// the low control.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Low-side double-click add; copies the low Available list into the high control.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// High-side double-click remove; copies the high Available list into the low control.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Low-side double-click remove; copies the low Available list into the high control.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void frmTest2_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Indexing Terminals[0] and Terminals[1] requires the test to carry at least two
        /// terminals; with fewer, the indexer throws before any control is filled.
        /// </summary>
        private void Init()
        {
            List<Winding> windings = TerminalWindings;
            var highTerminal = _test.Terminals[0];
            var lowTerminal = _test.Terminals[1];

            // The integration panel starts hidden in InitializeComponent and is shown only for
            // tests that carry an integration.
            if (_test.Integration != null)
            {
                integrationUserControl.Visible = true;
                integrationUserControl.Initialize_IIntegration(_test.Integration);
            }
            // The parameter and limit controls both receive the test type's enum name as a string.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // Both terminal controls receive the same winding list.
            highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(highTerminal, windings);
            lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(lowTerminal, windings);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Any exception from reading or validating the controls is shown in a message box and the
        /// form stays open.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A result other than No means a Used list was empty and the error was already
                // shown, so nothing is read or saved.
                if (CheckIfThereAreTerminal() == DialogResult.No)
                {
                    var result = GetInitialTest();
                    // True means the user chose to change terminals after the high-voltage
                    // warning; the form stays open, though the values copied by GetInitialTest
                    // remain on the test.
                    if (result) 
                    { 
                    }
                    else
                    {
                        if (_strSelectedTab == "GeneralTests")
                        {
                            TestTakenGeneral = TestTakenOutput.GT2(_testType, _test);
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = TestTakenOutput.GT2Audit(_testType, _test);
                        }
                        else
                        {
                            TestTakenDiagnostic = TestTakenOutput.GT2Diagnostic(_testType, _test);
                        }

                        // Setting DialogResult before Close lets the caller see OK and read
                        // whichever TestTaken property was just filled.
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes to the high-voltage warning; otherwise
        /// false.
        /// </summary>
        private bool GetInitialTest()
        {
            if (_test.Integration != null)
            {
                _test.Integration = integrationUserControl.GetIIntegration();
            }

            _test.Parameter = parameterUserControl.GetParameter();

            var highTerminalAvailableAndUsed = highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            var lowTerminalAvailableAndUsed = lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            bool getOut = false;

            // Example: a first parameter labelled "Voltage" with value 1000, and unused terminals
            // left on both sides, raises the warning; a value of 500 or a side with an empty
            // Available string does not.
            if (_test.Parameter.ParametersObjects[0].ParameterLabel == "Voltage" && _test.Parameter.ParametersObjects[0].ParameterValue > 500 && highTerminalAvailableAndUsed.Available != "" && lowTerminalAvailableAndUsed.Available != "")
            {
                DialogResult result = MessageBox.Show("Unused terminals may become charged when running High-Pot tests. It is recommended that you use all available terminals. Would you like to make changes now?", "Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    getOut = true;
                }
            }

            var windings = TerminalWindings;

            // The Used strings are semicolon-separated and are split into lists for the
            // validation, which runs before the terminals or limits are assigned.
            InputValidationService.ValidateTerminalUsedIntersection(windings, highTerminalAvailableAndUsed.Used.Split(';').ToList(), lowTerminalAvailableAndUsed.Used.Split(';').ToList(), _testType);

            // The list is replaced only once the validation has passed, so a refused save leaves
            // the test's terminals as they were.
            _test.Terminals = new List<ITerminalAvailableAndUsed>();
            _test.Terminals.Add(highTerminalAvailableAndUsed);
            _test.Terminals.Add(lowTerminalAvailableAndUsed);

            // Limit, user offset and compensation are read only after the terminal validation has
            // passed.
            _test.Limit = limitAnyUserControl.GetLimit(_bMeasurementMode, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            return getOut;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The flag is set before the try and cleared after the catch, so it returns to false
        /// whether the measurement succeeds or throws.
        /// </summary>
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            _bMeasurementMode = true;
            try
            {
                // The COM port comes from the application's saved settings.
                frmMeasurementDialogue dialogue = new frmMeasurementDialogue
                {
                    ComPort = BranoRex.Properties.Settings.Default.Port
                };
                // Copies the controls into the test so the command reflects the values shown on
                // screen; the returned warning answer is not checked here, so the measurement goes
                // ahead either way.
                GetInitialTest();
                string command = MeasureService.GT2(_testType, _test);

                dialogue.MeasureCommand = command;

                var dialogResult = dialogue.ShowDialog();
                var measureValue = dialogue.MeasureValue;

                // The measured value is written into the limit control only when the dialog closes
                // with OK.
                if (dialogResult == DialogResult.OK)
                {
                    limitAnyUserControl.SetMeasureValues(measureValue.ToString());
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            _bMeasurementMode = false;
        }

        /// <summary>
        /// Returns No when the test may be saved.
        /// </summary>
        public DialogResult CheckIfThereAreTerminal()
        {
            // Starts as No; if either Used list is empty, the result becomes the value returned by
            // the OK-only error box, which is never No.
            DialogResult result = DialogResult.No;

            if (highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0 || lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0)
            {
                result = MessageBox.Show("The USED - " + BranoRex.Properties.Resources.UsedHiLoNotEmpty, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Disposes the designer component container when the form is disposed, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls, wires the Save, Measure and Cancel clicks and the
        /// Load event, and starts the integration control hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTest2));
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.highTerminalAvailableAndUsedUserControl = new TerminalAvailableAndUsedUserControl();
            this.limitAnyUserControl = new LimitAnyUserControl();
            this.userOffsetUserControl = new UserOffsetUserControl();
            this.integrationUserControl = new IntegrationUserControl();
            this.lowTerminalAvailableAndUsedUserControl = new TerminalAvailableAndUsedUserControl();
            this.parameterUserControl = new ParameterUserControl();
            this.btnMeasure = new Button();
            this.compensationAnyUserControl = new CompensationAnyUserControl();
            base.SuspendLayout();
            this.btnCancel.Location = new System.Drawing.Point(413, 597);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.Location = new System.Drawing.Point(285, 597);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(12, 201);
            this.highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
            this.highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(222, 161);
            this.highTerminalAvailableAndUsedUserControl.TabIndex = 17;
            this.highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.highTerminalAvailableAndUsedUserControl.Windings = null;
            this.limitAnyUserControl.LimitAny = null;
            this.limitAnyUserControl.Location = new System.Drawing.Point(12, 368);
            this.limitAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitAnyUserControl.Name = "limitAnyUserControl";
            this.limitAnyUserControl.Size = new System.Drawing.Size(459, 85);
            this.limitAnyUserControl.TabIndex = 16;
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 528);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(459, 63);
            this.userOffsetUserControl.TabIndex = 13;
            this.userOffsetUserControl.UserOffset = null;
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(459, 54);
            this.integrationUserControl.TabIndex = 9;
            this.integrationUserControl.Visible = false;
            this.lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(250, 201);
            this.lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
            this.lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(221, 161);
            this.lowTerminalAvailableAndUsedUserControl.TabIndex = 18;
            this.lowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.lowTerminalAvailableAndUsedUserControl.Windings = null;
            this.parameterUserControl.Location = new System.Drawing.Point(12, 72);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(459, 123);
            this.parameterUserControl.TabIndex = 19;
            this.btnMeasure.Location = new System.Drawing.Point(349, 597);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 20;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new EventHandler(this.btnMeasure_Click);
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 459);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(459, 63);
            this.compensationAnyUserControl.TabIndex = 21;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(483, 631);
            base.Controls.Add(this.compensationAnyUserControl);
            base.Controls.Add(this.btnMeasure);
            base.Controls.Add(this.parameterUserControl);
            base.Controls.Add(this.lowTerminalAvailableAndUsedUserControl);
            base.Controls.Add(this.highTerminalAvailableAndUsedUserControl);
            base.Controls.Add(this.limitAnyUserControl);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.userOffsetUserControl);
            base.Controls.Add(this.integrationUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Name = "frmTest2";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmTest2";
            base.Load += new EventHandler(this.frmTest2_Load);
            base.ResumeLayout(false);
        }
    }
}
