namespace BranoRex.TestType
{
    partial class frmTest5
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest5));
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.terminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 356);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(528, 63);
            this.compensationAnyUserControl.TabIndex = 23;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 425);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(528, 63);
            this.userOffsetUserControl.TabIndex = 22;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 137);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(528, 98);
            this.terminalHighAndLowUserControl.TabIndex = 21;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 241);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(528, 109);
            this.limitMinMaxUserControl.TabIndex = 20;
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(12, 12);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(528, 119);
            this.parameterUserControl.TabIndex = 19;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(482, 494);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(354, 494);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(418, 494);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 24;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // frmTest5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 529);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest5";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest5";
            this.Load += new System.EventHandler(this.frmTest5_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private BranoRex.UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
        private System.Windows.Forms.Button btnMeasure;
    }
}
