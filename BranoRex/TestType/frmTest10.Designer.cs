namespace BranoRex.TestType
{
    using System.ComponentModel;
    using System.Linq;

    using BranoRex.UserControl;

    #region Class: frmTest10

    /// <summary>
    /// Defines the <see cref="frmTest10" />
    /// </summary>
    public class frmTest10 : FormTest
    {
        #region Fields

        /// <summary>
        /// Defines the _bMeasurementMode
        /// </summary>
        private bool _bMeasurementMode = false;

        /// <summary>
        /// Defines the _strSelectedTab
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;

        /// <summary>
        /// Defines the _testType
        /// </summary>
        private readonly Model.Enums.EnumTestType _testType;

        /// <summary>
        /// Defines the components
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Defines the _test
        /// </summary>
        private readonly Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration,
            Model.TestType.Interface.IParameter,
            Model.TestType.Interface.ITerminalAvailableAndUsed,
            Model.TestType.Interface.ILimitMinMax,
            Model.TestType.Interface.IUserOffset,
            Model.TestType.Interface.ICompensationAny> _test;

        /// <summary>
        /// Defines the btnCancel
        /// </summary>

        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Defines the btnMeasure
        /// </summary>
        private System.Windows.Forms.Button btnMeasure;

        /// <summary>
        /// Defines the btnSave
        /// </summary>
        private System.Windows.Forms.Button btnSave;

        /// <summary>
        /// Defines the compensationAnyUserControl
        /// </summary>
        private CompensationAnyUserControl compensationAnyUserControl;

        /// <summary>
        /// Defines the highTerminalAvailableAndUsedUserControl
        /// </summary>
        private TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;

        /// <summary>
        /// Defines the integrationUserControl
        /// </summary>
        private IntegrationUserControl integrationUserControl;

        /// <summary>
        /// Defines the limitMinMaxUserControl
        /// </summary>
        private LimitMinMaxUserControl limitMinMaxUserControl;

        /// <summary>
        /// Defines the lowTerminalAvailableAndUsedUserControl
        /// </summary>
        private TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;

        /// <summary>
        /// Defines the parameterUserControl
        /// </summary>
        private ParameterUserControl parameterUserControl;

        /// <summary>
        /// Defines the userOffsetUserControl
        /// </summary>
        private UserOffsetUserControl userOffsetUserControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="frmTest10"/> class.
        /// </summary>
        /// <param name="SelectedTab">The SelectedTab<see cref="string"/></param>
        /// <param name="testType">The testType<see cref="Model.Enums.EnumTestType"/></param>
        /// <param name="test">The test<see cref="Model.TestType.Interface.ITestHiLoAvailUsed{Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny}"/></param>
        public frmTest10(string SelectedTab,
            Model.Enums.EnumTestType testType,
            Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitMinMax, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> test)
        {
            InitializeComponent();
            this._testType = testType;
            this._test = test;
            this._strSelectedTab = SelectedTab;

            this.highTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += OnHighTerminalAvailableAndUsedUserControlBtnAddClicked;
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += OnLowTerminalAvailableAndUsedUserControlBtnAddClicked;
            this.highTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked;
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked;

            this.highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd;
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd;
            this.highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove;
            this.lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove;
        }

        /// <summary>
        /// The OnHighTerminalAvailableAndUsedUserControlBtnAddClicked
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, System.EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnLowTerminalAvailableAndUsedUserControlBtnAddClicked
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, System.EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, System.EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, System.EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, System.EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, System.EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, System.EventArgs e)
        {
            this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, System.EventArgs e)
        {
            this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
            foreach (var item in this.lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                this.highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
            }
        }

        /// <summary>
        /// The frmTest10_Load
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void frmTest10_Load(object sender, System.EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// The Init
        /// </summary>
        private void Init()
        {
            //Init Winding
            var winding = this.TerminalWindings;
            var high = this._test.Terminals[0];
            var low = this._test.Terminals[1];

            if (this._test.Integration != null)
            {
                this.integrationUserControl.Visible = true;
                this.integrationUserControl.Initialize_IIntegration(this._test.Integration);
            }

            this.parameterUserControl.Initialize_Parameters(this._test.Parameter, "", this._testType.ToString());
            //Init UserControl for High and Low
            this.highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(high, winding);
            this.lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(low, winding);
            this.limitMinMaxUserControl.Initialize_ILimit(this._test.Limit, this._testType.ToString());
            this.userOffsetUserControl.Initialize_UserOffset(this._test.UserOffset);
            this.compensationAnyUserControl.Initialize_ICompensation(this._test.Compensation, this._testType);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The btnSave_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        public void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.GetInitialTest();

                if (_strSelectedTab == "GeneralTests")
                    this.TestTakenGeneral = Service.TestOuput.TestTakenOutput.GT10(this._testType, this._test);
                else if (_strSelectedTab == "AuditTests")
                    this.TestTakenAudit = Service.TestOuput.TestTakenOutput.GT10Audit(this._testType, this._test);
                else
                    this.TestTakenDiagnostic = Service.TestOuput.TestTakenOutput.GT10Diagnostic(this._testType, this._test);



                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (System.Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// The GetInitialTest
        /// </summary>
        private void GetInitialTest()
        {
            if (this._test.Integration != null)
            {
                this._test.Integration = this.integrationUserControl.GetIIntegration();
            }

            this._test.Parameter = this.parameterUserControl.GetParameter();

            var high = this.highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
            var low = this.lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

            //***check C for HighC/LowC test type-----------------
            Service.InputValidationService.ValidateUsedCInterwinding(high.Used, low.Used);

            var winding = this.TerminalWindings;
            Service.InputValidationService.ValidateTerminalUsedIntersection(winding,
                high.Used.Split(';').ToList(),
                low.Used.Split(';').ToList(),
                this._testType);
            // The list is replaced only once the checks have passed, so a refused save leaves the
            // test's terminals as they were.
            this._test.Terminals = new System.Collections.Generic.List<Model.TestType.Interface.ITerminalAvailableAndUsed>();
            this._test.Terminals.Add(high);
            this._test.Terminals.Add(low);

            this._test.Limit = this.limitMinMaxUserControl.GetLimitMinMax(this._bMeasurementMode);
            this._test.UserOffset = this.userOffsetUserControl.GetUserOffset();
            this._test.Compensation = this.compensationAnyUserControl.GetCompensation(this._testType);
        }

        /// <summary>
        /// The btnCancel_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The btnMeasure_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="System.EventArgs"/></param>
        private void btnMeasure_Click(object sender, System.EventArgs e)
        {
            this._bMeasurementMode = true;
            try
            {
                var frmMeasurementDialogue = new Service.frmMeasurementDialogue
                {
                    ComPort = BranoRex.Properties.Settings.Default.Port
                };
                this.GetInitialTest();
                var measureCommand = Service.Tester.MeasureService.GT10(this._testType, this._test);

                frmMeasurementDialogue.EnmCompensationType = new System.Collections.Generic.List<Model.Enums.EnumCompensationType>();
                frmMeasurementDialogue.MeasureCommand = measureCommand;
                var result = frmMeasurementDialogue.ShowDialog();
                float value = frmMeasurementDialogue.MeasureValue;

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.limitMinMaxUserControl.SetMeasureValues(value.ToString(), this._testType);
                }

            }
            catch (System.Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            this._bMeasurementMode = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BranoRex.TestType.frmTest10));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.highTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.lowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(481, 584);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnSave
            //
            this.btnSave.Location = new System.Drawing.Point(353, 584);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // userOffsetUserControl
            //
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 514);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(528, 63);
            this.userOffsetUserControl.TabIndex = 13;
            this.userOffsetUserControl.UserOffset = null;
            //
            // parameterUserControl
            //
            this.parameterUserControl.Location = new System.Drawing.Point(11, 56);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(528, 123);
            this.parameterUserControl.TabIndex = 19;
            //
            // btnMeasure
            //
            this.btnMeasure.Location = new System.Drawing.Point(417, 584);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 23;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            //
            // integrationUserControl
            //
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(11, 8);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(528, 46);
            this.integrationUserControl.TabIndex = 24;
            //
            // highTerminalAvailableAndUsedUserControl
            //
            this.highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(11, 186);
            this.highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
            this.highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(221, 154);
            this.highTerminalAvailableAndUsedUserControl.TabIndex = 25;
            this.highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.highTerminalAvailableAndUsedUserControl.Windings = null;
            //
            // lowTerminalAvailableAndUsedUserControl
            //
            this.lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(322, 186);
            this.lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
            this.lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(217, 154);
            this.lowTerminalAvailableAndUsedUserControl.TabIndex = 26;
            this.lowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.lowTerminalAvailableAndUsedUserControl.Windings = null;
            //
            // limitMinMaxUserControl
            //
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(11, 341);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(528, 96);
            this.limitMinMaxUserControl.TabIndex = 20;
            //
            // compensationAnyUserControl
            //
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(11, 444);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(528, 63);
            this.compensationAnyUserControl.TabIndex = 27;
            //
            // frmTest10
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 617);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.lowTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.highTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest10";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest10";
            this.Load += new System.EventHandler(this.frmTest10_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion
}
