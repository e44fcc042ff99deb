namespace BranoRex.TestType
{
    partial class frmTest13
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest13));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.primaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.secondaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.polarityUserControl = new BranoRex.UserControl.PolarityUserControl();
            this.limitRatioAndTurnsUserControl = new BranoRex.UserControl.LimitRatioAndTurnsUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(314, 596);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(13, 66);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(487, 106);
            this.parameterUserControl.TabIndex = 9;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(13, 180);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(244, 85);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 8;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(13, 13);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(487, 45);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(442, 596);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 526);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(487, 63);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(265, 180);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(235, 85);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 13;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // polarityUserControl
            // 
            this.polarityUserControl.Location = new System.Drawing.Point(14, 364);
            this.polarityUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.polarityUserControl.Name = "polarityUserControl";
            this.polarityUserControl.Polarity = null;
            this.polarityUserControl.Size = new System.Drawing.Size(487, 85);
            this.polarityUserControl.TabIndex = 16;
            // 
            // limitRatioAndTurnsUserControl
            // 
            this.limitRatioAndTurnsUserControl.LimitPrimarySecondaryRatioAndTurns = null;
            this.limitRatioAndTurnsUserControl.Location = new System.Drawing.Point(13, 273);
            this.limitRatioAndTurnsUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.limitRatioAndTurnsUserControl.Name = "limitRatioAndTurnsUserControl";
            this.limitRatioAndTurnsUserControl.Size = new System.Drawing.Size(487, 83);
            this.limitRatioAndTurnsUserControl.TabIndex = 17;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(378, 596);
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
            this.compensationAnyUserControl.Location = new System.Drawing.Point(13, 456);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(488, 63);
            this.compensationAnyUserControl.TabIndex = 19;
            // 
            // frmTest13
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(513, 629);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitRatioAndTurnsUserControl);
            this.Controls.Add(this.polarityUserControl);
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
            this.Name = "frmTest13";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest13";
            this.Load += new System.EventHandler(this.frmTest13_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.PolarityUserControl polarityUserControl;
        private BranoRex.UserControl.LimitRatioAndTurnsUserControl limitRatioAndTurnsUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
