using BranoRex.UserControl;

namespace BranoRex.TestType
{
    partial class frmTest11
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest11));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.xHighTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.xLowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.yLowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.yHighTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
            this.limitMatchingNominalRatioUserControl = new BranoRex.UserControl.LimitMatchingNominalRatioUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(429, 622);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(301, 622);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(15, 559);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(472, 56);
            this.userOffsetUserControl.TabIndex = 13;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(15, 3);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(472, 44);
            this.integrationUserControl.TabIndex = 9;
            this.integrationUserControl.Visible = false;
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(15, 46);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(472, 71);
            this.parameterUserControl.TabIndex = 19;
            // 
            // xHighTerminalAvailableAndUsedUserControl
            // 
            this.xHighTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(15, 117);
            this.xHighTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.xHighTerminalAvailableAndUsedUserControl.Name = "xHighTerminalAvailableAndUsedUserControl";
            this.xHighTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(218, 150);
            this.xHighTerminalAvailableAndUsedUserControl.TabIndex = 21;
            this.xHighTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.xHighTerminalAvailableAndUsedUserControl.Windings = null;
            // 
            // xLowTerminalAvailableAndUsedUserControl
            // 
            this.xLowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(269, 117);
            this.xLowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.xLowTerminalAvailableAndUsedUserControl.Name = "xLowTerminalAvailableAndUsedUserControl";
            this.xLowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(218, 150);
            this.xLowTerminalAvailableAndUsedUserControl.TabIndex = 22;
            this.xLowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.xLowTerminalAvailableAndUsedUserControl.Windings = null;
            // 
            // yLowTerminalAvailableAndUsedUserControl
            // 
            this.yLowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(269, 268);
            this.yLowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.yLowTerminalAvailableAndUsedUserControl.Name = "yLowTerminalAvailableAndUsedUserControl";
            this.yLowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(218, 150);
            this.yLowTerminalAvailableAndUsedUserControl.TabIndex = 24;
            this.yLowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.yLowTerminalAvailableAndUsedUserControl.Windings = null;
            // 
            // yHighTerminalAvailableAndUsedUserControl
            // 
            this.yHighTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(15, 268);
            this.yHighTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.yHighTerminalAvailableAndUsedUserControl.Name = "yHighTerminalAvailableAndUsedUserControl";
            this.yHighTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(218, 150);
            this.yHighTerminalAvailableAndUsedUserControl.TabIndex = 23;
            this.yHighTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
            this.yHighTerminalAvailableAndUsedUserControl.Windings = null;
            // 
            // limitMatchingNominalRatioUserControl
            // 
            this.limitMatchingNominalRatioUserControl.LimitMatchingNominalRatio = null;
            this.limitMatchingNominalRatioUserControl.Location = new System.Drawing.Point(15, 420);
            this.limitMatchingNominalRatioUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.limitMatchingNominalRatioUserControl.Name = "limitMatchingNominalRatioUserControl";
            this.limitMatchingNominalRatioUserControl.Size = new System.Drawing.Size(472, 85);
            this.limitMatchingNominalRatioUserControl.TabIndex = 25;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(365, 622);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 26;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(15, 507);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(472, 49);
            this.compensationAnyUserControl.TabIndex = 27;
            // 
            // frmTest11
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 653);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitMatchingNominalRatioUserControl);
            this.Controls.Add(this.yLowTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.yHighTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.xLowTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.xHighTerminalAvailableAndUsedUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest11";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest11";
            this.Load += new System.EventHandler(this.frmTest11_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private UserOffsetUserControl userOffsetUserControl;
        private IntegrationUserControl integrationUserControl;
        private ParameterUserControl parameterUserControl;
        private TerminalAvailableAndUsedUserControl xHighTerminalAvailableAndUsedUserControl;
        private TerminalAvailableAndUsedUserControl xLowTerminalAvailableAndUsedUserControl;
        private TerminalAvailableAndUsedUserControl yLowTerminalAvailableAndUsedUserControl;
        private TerminalAvailableAndUsedUserControl yHighTerminalAvailableAndUsedUserControl;
        private LimitMatchingNominalRatioUserControl limitMatchingNominalRatioUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private CompensationAnyUserControl compensationAnyUserControl;
    }
}
