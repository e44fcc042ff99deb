namespace BranoRex.TestType
{
    partial class frmTest23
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest23));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.highTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.limitAnyUserControl = new BranoRex.UserControl.LimitAnyUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.lowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(407, 540);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(279, 540);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // highTerminalAvailableAndUsedUserControl
            // 
            this.highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(12, 141);
            this.highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
            this.highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(222, 161);
            this.highTerminalAvailableAndUsedUserControl.TabIndex = 17;
            this.highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.highTerminalAvailableAndUsedUserControl.Windings = null;
            // 
            // limitAnyUserControl
            // 
            this.limitAnyUserControl.LimitAny = null;
            this.limitAnyUserControl.Location = new System.Drawing.Point(12, 308);
            this.limitAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitAnyUserControl.Name = "limitAnyUserControl";
            this.limitAnyUserControl.Size = new System.Drawing.Size(452, 85);
            this.limitAnyUserControl.TabIndex = 16;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 468);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(452, 63);
            this.userOffsetUserControl.TabIndex = 13;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // lowTerminalAvailableAndUsedUserControl
            // 
            this.lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(243, 141);
            this.lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
            this.lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(221, 161);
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
            this.parameterUserControl.Size = new System.Drawing.Size(452, 123);
            this.parameterUserControl.TabIndex = 19;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(343, 540);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 20;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 399);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(452, 63);
            this.compensationAnyUserControl.TabIndex = 21;
            // 
            // frmTest23
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 575);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.lowTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.highTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.limitAnyUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest23";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest23";
            this.Load += new System.EventHandler(this.frmTest23_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private UserControl.UserOffsetUserControl userOffsetUserControl;
        private UserControl.LimitAnyUserControl limitAnyUserControl;
        private UserControl.TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;
        private UserControl.TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;
        private UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
