namespace BranoRex.TestType
{
    partial class frmTest12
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest12));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.primaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.secondaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.energizedTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.polarityUserControl = new BranoRex.UserControl.PolarityUserControl();
            this.limitRatioAndTurnsUserControl = new BranoRex.UserControl.LimitRatioAndTurnsUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(353, 610);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(11, 62);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(528, 78);
            this.parameterUserControl.TabIndex = 9;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 236);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 87);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 8;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(527, 44);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(481, 610);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 543);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(527, 57);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(278, 236);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 87);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 13;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // energizedTerminalHighAndLowUserControl
            // 
            this.energizedTerminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 146);
            this.energizedTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.energizedTerminalHighAndLowUserControl.Name = "energizedTerminalHighAndLowUserControl";
            this.energizedTerminalHighAndLowUserControl.Size = new System.Drawing.Size(527, 84);
            this.energizedTerminalHighAndLowUserControl.TabIndex = 14;
            this.energizedTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.energizedTerminalHighAndLowUserControl.Windings = null;
            // 
            // polarityUserControl
            // 
            this.polarityUserControl.Location = new System.Drawing.Point(12, 420);
            this.polarityUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.polarityUserControl.Name = "polarityUserControl";
            this.polarityUserControl.Polarity = null;
            this.polarityUserControl.Size = new System.Drawing.Size(527, 59);
            this.polarityUserControl.TabIndex = 16;
            // 
            // limitRatioAndTurnsUserControl
            // 
            this.limitRatioAndTurnsUserControl.LimitPrimarySecondaryRatioAndTurns = null;
            this.limitRatioAndTurnsUserControl.Location = new System.Drawing.Point(12, 329);
            this.limitRatioAndTurnsUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitRatioAndTurnsUserControl.Name = "limitRatioAndTurnsUserControl";
            this.limitRatioAndTurnsUserControl.Size = new System.Drawing.Size(527, 85);
            this.limitRatioAndTurnsUserControl.TabIndex = 17;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(417, 610);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 18;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 485);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(527, 53);
            this.compensationAnyUserControl.TabIndex = 19;
            // 
            // frmTest12
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 645);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitRatioAndTurnsUserControl);
            this.Controls.Add(this.polarityUserControl);
            this.Controls.Add(this.energizedTerminalHighAndLowUserControl);
            this.Controls.Add(this.secondaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.primaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest12";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest12";
            this.Load += new System.EventHandler(this.frmTest12_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl energizedTerminalHighAndLowUserControl;
        private BranoRex.UserControl.PolarityUserControl polarityUserControl;
        private BranoRex.UserControl.LimitRatioAndTurnsUserControl limitRatioAndTurnsUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
