namespace BranoRex.TestType
{
    partial class frmTest21
    {
        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private BranoRex.UserControl.MeasurementUserControl measurementUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest21));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.terminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.measurementUserControl = new BranoRex.UserControl.MeasurementUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(358, 546);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(12, 72);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(532, 123);
            this.parameterUserControl.TabIndex = 9;
            // 
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 201);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 98);
            this.terminalHighAndLowUserControl.TabIndex = 8;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(532, 54);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(486, 546);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 477);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(532, 63);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 305);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(532, 97);
            this.limitMinMaxUserControl.TabIndex = 12;
            // 
            // measurementUserControl
            // 
            this.measurementUserControl.Location = new System.Drawing.Point(296, 201);
            this.measurementUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.measurementUserControl.Measurement = null;
            this.measurementUserControl.Name = "measurementUserControl";
            this.measurementUserControl.Size = new System.Drawing.Size(248, 98);
            this.measurementUserControl.TabIndex = 13;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(422, 546);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 17;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 408);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(532, 63);
            this.compensationAnyUserControl.TabIndex = 18;
            // 
            // frmTest21
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 580);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.measurementUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest21";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest21";
            this.Load += new System.EventHandler(this.frmTest21_Load);
            this.ResumeLayout(false);
        }
    }
}
