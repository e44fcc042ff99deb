namespace BranoRex.TestType
{
    partial class frmTest4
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest4));
            this.btnSave = new System.Windows.Forms.Button();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.terminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(359, 408);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(533, 46);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(487, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(12, 168);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(533, 96);
            this.limitMinMaxUserControl.TabIndex = 12;
            // 
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 64);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(533, 98);
            this.terminalHighAndLowUserControl.TabIndex = 13;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 339);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(533, 63);
            this.userOffsetUserControl.TabIndex = 14;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(423, 408);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 15;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 270);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(533, 63);
            this.compensationAnyUserControl.TabIndex = 16;
            // 
            // frmTest4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 440);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest4";
            this.Load += new System.EventHandler(this.frmTest4_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
