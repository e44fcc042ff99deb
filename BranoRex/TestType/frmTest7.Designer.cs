namespace BranoRex.TestType
{
    partial class frmTest7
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest7));
            this.yTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.xTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.limitMatchingXYResistanceUserControl = new BranoRex.UserControl.LimitMatchingXYResistanceUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // yTerminalHighAndLowUserControl
            // 
            this.yTerminalHighAndLowUserControl.Location = new System.Drawing.Point(289, 72);
            this.yTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.yTerminalHighAndLowUserControl.Name = "yTerminalHighAndLowUserControl";
            this.yTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
            this.yTerminalHighAndLowUserControl.TabIndex = 2;
            this.yTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.yTerminalHighAndLowUserControl.Windings = null;
            // 
            // xTerminalHighAndLowUserControl
            // 
            this.xTerminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 72);
            this.xTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.xTerminalHighAndLowUserControl.Name = "xTerminalHighAndLowUserControl";
            this.xTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
            this.xTerminalHighAndLowUserControl.TabIndex = 1;
            this.xTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.xTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(528, 54);
            this.integrationUserControl.TabIndex = 0;
            // 
            // limitMatchingXYResistanceUserControl
            // 
            this.limitMatchingXYResistanceUserControl.LimitMatchingXYResistance = null;
            this.limitMatchingXYResistanceUserControl.Location = new System.Drawing.Point(12, 176);
            this.limitMatchingXYResistanceUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitMatchingXYResistanceUserControl.Name = "limitMatchingXYResistanceUserControl";
            this.limitMatchingXYResistanceUserControl.Size = new System.Drawing.Size(528, 131);
            this.limitMatchingXYResistanceUserControl.TabIndex = 3;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 382);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(528, 63);
            this.userOffsetUserControl.TabIndex = 4;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(482, 451);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(354, 451);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(418, 451);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 14;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 313);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(528, 63);
            this.compensationAnyUserControl.TabIndex = 15;
            // 
            // frmTest7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 486);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.limitMatchingXYResistanceUserControl);
            this.Controls.Add(this.yTerminalHighAndLowUserControl);
            this.Controls.Add(this.xTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest7";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest7";
            this.Load += new System.EventHandler(this.frmTest7_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl xTerminalHighAndLowUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl yTerminalHighAndLowUserControl;
        private BranoRex.UserControl.LimitMatchingXYResistanceUserControl limitMatchingXYResistanceUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
