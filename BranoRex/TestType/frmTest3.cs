/*
 * Edits a test that applies high and low terminal groups, with parameters, min/max limits, a user
 * offset and compensation. The load event fills each user control from the test object passed in.
 * Save reads the controls back, checks the two used-terminal lists against the windings and writes
 * the values into that test object. It then builds a one-line file string and a UI string, stores
 * them in the TestTaken property that matches the selected tab, and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BranoRex.UserControl;
using Model.Enums;
using Model.TestType.Interface;
using Service;
using BranoRex.Properties;
using Model.TestProgram;
using Service.TestOuput;

namespace BranoRex.TestType
{
    public class frmTest3 : FormTest
    {
        #region Private Fields

        /// <summary>
        /// Passed to the parameter, limit and compensation controls, and written first in the file
        /// output.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// Save writes the edited values back into this test object. Terminals[0] is treated as the
        /// high group and Terminals[1] as the low group.
        /// </summary>
        private readonly ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        /// <summary>
        /// Compared with "GeneralTests" and "AuditTests" on save; any other value, empty included,
        /// stores a diagnostic result.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private UserOffsetUserControl userOffsetUserControl;
        private Button btnCancel;
        private Button btnSave;
        private TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;
        private TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;
        private ParameterUserControl parameterUserControl;
        private LimitMinMaxUserControl limitMinMaxUserControl;
        private CompensationAnyUserControl compensationAnyUserControl;
        private System.ComponentModel.IContainer components = null;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Only wires events here, because the controls are empty until the Load event runs Init.
        /// </summary>
        public frmTest3(string SelectedTab,
            EnumTestType testType,
                ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            this._testType = testType;
            this._test = test;
            this._strSelectedTab = SelectedTab;

            // Each of the eight subscriptions below goes to a handler that copies one group's
            // available list into the other, so both groups offer the same terminals.
            this.highTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(OnHighTerminalAvailableAndUsedUserControlBtnAddClicked);
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += new EventHandler(OnLowTerminalAvailableAndUsedUserControlBtnAddClicked);

            this.highTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked);
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += new EventHandler(OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked);

            this.highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd);
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += new EventHandler(OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd);

            this.highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove);
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += new EventHandler(OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove);
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Clears the low group's available list and refills it item by item from the high group's
        /// list. For example, if the high side moves T2 to used and leaves T1 and T3 available, the
        /// low side then shows exactly T1 and T3. The remove and double-click handlers below repeat
        /// this copy.
        /// </summary>
        private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// Mirror of the high handler: the low group's available list replaces the high group's.
        /// </summary>
        private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        private void frmTest3_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Init needs at least two terminal entries, because index 1 is read with no check.
        /// </summary>
        private void Init()
        {
            var terminalWindings = this.TerminalWindings;
            var terminalHigh = this._test.Terminals[0];
            var terminalLow = this._test.Terminals[1];

            // The empty second argument and the test type name are passed through as the control
            // expects.
            this.parameterUserControl.Initialize_Parameters(this._test.Parameter, "", _testType.ToString());
            // Both groups get the same windings list; the available-list mirroring above keeps
            // them consistent.
            this.highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(terminalHigh, terminalWindings);
            this.lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(terminalLow, terminalWindings);
            this.limitMinMaxUserControl.Initialize_ILimit(this._test.Limit, _testType.ToString());
            this.userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            this.compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Save tests on according tabs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception in the save steps, including a failed intersection check, is shown in
            // an error box and the form stays open.
            try
            {
                // No means both used lists have items; any other result means an error box was
                // shown and nothing is saved.
                if (this.CheckIfThereAreTerminal() == System.Windows.Forms.DialogResult.No)
                {
                    // Parameter is written to the test before the intersection check, so it keeps
                    // the new value even if that check later throws.
                    this._test.Parameter = this.parameterUserControl.GetParameter();

                    var terminalHigh = this.highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

                    var terminalLow = this.lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

                    bool answer = false;

                    // Warns only when both groups still have unused terminals; if either Available
                    // string is empty, no prompt appears.
                    if (terminalHigh.Available != "" && terminalLow.Available != "")
                    {
                        var result = MessageBox.Show("Unused terminals may become charged when running High-Pot tests. It is recommended that you use all available terminals. Would you like to make changes now?", "Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Yes means the user wants to keep editing. The rest still runs, but
                            // the result is not stored and the form does not close.
                            answer = true;
                        }
                    }

                    var twindings = this.TerminalWindings;

                    // Used terminals are semicolon-joined strings and are split into lists here;
                    // an empty string yields a list with one empty entry.
                    InputValidationService.ValidateTerminalUsedIntersection(twindings, terminalHigh.Used.Split(';').ToList(), terminalLow.Used.Split(';').ToList(), _testType);

                    // The list is replaced only after the intersection check passes. If that
                    // check throws, the catch shows the message and the list stays as it was.
                    this._test.Terminals = new List<ITerminalAvailableAndUsed>();
                    this._test.Terminals.Add(terminalHigh);
                    this._test.Terminals.Add(terminalLow);

                    // Passes false to the limit control's getter.
                    this._test.Limit = this.limitMinMaxUserControl.GetLimitMinMax(false);

                    this._test.UserOffset = this.userOffsetUserControl.GetUserOffset();

                    this._test.Compensation = this.compensationAnyUserControl.GetCompensation(_testType);

                    // The file line order is: test type, limit and offset prefixes, parameters,
                    // high then low terminals, offset, limit, optional compensation, then the
                    // closing marker.
                    var argument = new StringBuilder();

                    argument.Append(_testType);
                    argument.Append(", ");

                    argument.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(this._test.Limit));
                    argument.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(this._test.UserOffset));

                    argument.Append(ParameterOutputService.ParameterFileOutput(this._test.Parameter));

                    argument.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[0]));
                    argument.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[1]));

                    argument.Append(UserOffsetOutputService.UserOffsetFileOutput(this._test.UserOffset));

                    argument.Append(LimitOutputService.LimitMinMaxFileOutput(this._test.Limit));

                    // Compensation is written only when the object list exists and its first entry
                    // is not flagged "DisableLoadComp". A non-null but empty list would throw at
                    // index 0 and reach the catch.
                    if (_test.Compensation.CompensationObjects != null)
                    {
                        if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                        {
                            argument.Append(CompensationOutputService.CompensationAnyFileOutput(this._test.Compensation));
                        }
                    }

                    // Fixed marker appended after all fields.
                    argument.Append(", **********");

                    // Reached after a No answer to the warning, or when there was no warning.
                    if (answer == false)
                    {
                        // The tab name picks which of three inherited properties gets the result;
                        // the other two are left untouched.
                        if (this._strSelectedTab == "GeneralTests")
                        {
                            // UI text comes from the GT3 formatter; file text is the argument
                            // string built above.
                            TestTakenGeneral = new TestTakenGeneral() { EnmTestType = this._testType, Test = this._test, UIOutput = UIOutputService.GT3(this._testType, this._test), FileOutput = argument.ToString() };
                        }
                        else if (this._strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = new TestTakenAudit() { EnmTestType = this._testType, Test = this._test, UIOutput = UIOutputService.GT3(this._testType, this._test), FileOutput = argument.ToString() };
                        }
                        else
                        {
                            TestTakenDiagnostic = new TestTakenDiagnostic() { EnmTestType = this._testType, Test = this._test, UIOutput = UIOutputService.GT3(this._testType, this._test), FileOutput = argument.ToString() };
                        }

                        // Setting DialogResult before Close lets a caller using ShowDialog see OK
                        // and read the stored TestTaken object.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;

                        this.Close();
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // Shows only the exception message; the controls keep the values the user entered.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Closes without writing any control values to the test object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns No when both used lists have items. Otherwise it shows an error with only an OK
        /// button and returns OK, never No.
        /// </summary>
        public DialogResult CheckIfThereAreTerminal()
        {
            // Default that stands when both lists are filled.
            DialogResult result = DialogResult.No;

            result = DialogResult.No;

            // Both groups need at least one used terminal.
            if (this.highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0 || this.lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0)
            {
                // The OK returned by this box is what makes Save stop.
                result = MessageBox.Show("The USED - " + Resources.UsedHiLoNotEmpty, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        #endregion Private Methods

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release the rest.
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
        /// Builds the layout: parameters at the top, high and low terminal groups side by side,
        /// then limits, compensation, user offset, and Save and Cancel at the bottom. Data
        /// properties start as null until Init fills them. The Load event is wired here to
        /// frmTest3_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest3));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.highTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.lowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(482, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(418, 533);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // highTerminalAvailableAndUsedUserControl
            //
            this.highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(12, 127);
            this.highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
            this.highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(236, 159);
            this.highTerminalAvailableAndUsedUserControl.TabIndex = 17;
            this.highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.highTerminalAvailableAndUsedUserControl.Windings = null;
            //
            // userOffsetUserControl
            //
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 464);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(528, 63);
            this.userOffsetUserControl.TabIndex = 13;
            this.userOffsetUserControl.UserOffset = null;
            //
            // lowTerminalAvailableAndUsedUserControl
            //
            this.lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(318, 127);
            this.lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
            this.lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(221, 159);
            this.lowTerminalAvailableAndUsedUserControl.TabIndex = 18;
            this.lowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.lowTerminalAvailableAndUsedUserControl.Windings = null;
            //
            // parameterUserControl
            //
            this.parameterUserControl.Location = new System.Drawing.Point(12, 12);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(527, 109);
            this.parameterUserControl.TabIndex = 19;
            //
            // limitMinMaxUserControl
            //
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 292);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(528, 97);
            this.limitMinMaxUserControl.TabIndex = 20;
            //
            // compensationAnyUserControl
            //
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 395);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(528, 63);
            this.compensationAnyUserControl.TabIndex = 21;
            //
            // frmTest3
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 566);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.lowTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.highTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest3";
            this.Load += new System.EventHandler(this.frmTest3_Load);
            this.ResumeLayout(false);
        }
    }
}
