namespace BranoRex.TestType
{
    partial class frmTest14
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest14));
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.parameterOptionalUserControl = new BranoRex.UserControl.ParameterOptionalUserControl();
            this.measurementUserControl = new BranoRex.UserControl.MeasurementUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.polarityUserControl = new BranoRex.UserControl.PolarityUserControl();
            this.secondaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.primaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.SuspendLayout();
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(420, 586);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 20;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(483, 586);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(356, 586);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(13, 463);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(528, 49);
            this.compensationAnyUserControl.TabIndex = 21;
            // 
            // parameterOptionalUserControl
            // 
            this.parameterOptionalUserControl.Location = new System.Drawing.Point(14, 54);
            this.parameterOptionalUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.parameterOptionalUserControl.Name = "parameterOptionalUserControl";
            this.parameterOptionalUserControl.Parameter = null;
            this.parameterOptionalUserControl.Size = new System.Drawing.Size(528, 100);
            this.parameterOptionalUserControl.TabIndex = 19;
            // 
            // measurementUserControl
            // 
            this.measurementUserControl.Location = new System.Drawing.Point(339, 357);
            this.measurementUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.measurementUserControl.Measurement = null;
            this.measurementUserControl.Name = "measurementUserControl";
            this.measurementUserControl.Size = new System.Drawing.Size(202, 102);
            this.measurementUserControl.TabIndex = 18;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(13, 242);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(528, 111);
            this.limitMinMaxUserControl.TabIndex = 17;
            // 
            // polarityUserControl
            // 
            this.polarityUserControl.Location = new System.Drawing.Point(13, 357);
            this.polarityUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.polarityUserControl.Name = "polarityUserControl";
            this.polarityUserControl.Polarity = null;
            this.polarityUserControl.Size = new System.Drawing.Size(317, 102);
            this.polarityUserControl.TabIndex = 16;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(292, 158);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(249, 82);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 13;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 519);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(528, 56);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(13, 158);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(243, 82);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 8;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(13, 7);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(528, 44);
            this.integrationUserControl.TabIndex = 7;
            // 
            // frmTest14
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 619);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.parameterOptionalUserControl);
            this.Controls.Add(this.measurementUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.polarityUserControl);
            this.Controls.Add(this.secondaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.primaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest14";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest14";
            this.Load += new System.EventHandler(this.frmTest14_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private UserControl.IntegrationUserControl integrationUserControl;
        private UserControl.TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private System.Windows.Forms.Button btnCancel;
        private UserControl.UserOffsetUserControl userOffsetUserControl;
        private UserControl.TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private UserControl.PolarityUserControl polarityUserControl;
        private UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private UserControl.MeasurementUserControl measurementUserControl;
        private UserControl.ParameterOptionalUserControl parameterOptionalUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
