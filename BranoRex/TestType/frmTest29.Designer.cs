namespace BranoRex.TestType
{
    partial class frmTest29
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest29));
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.limitMinMax2OptionLimitUserControl = new BranoRex.UserControl.LimitMinMax2OptionLimitUserControl();
            this.secondaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.primaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(13, 382);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(554, 63);
            this.compensationAnyUserControl.TabIndex = 30;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(445, 522);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 29;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // limitMinMax2OptionLimitUserControl
            // 
            this.limitMinMax2OptionLimitUserControl.LimitMinMax = null;
            this.limitMinMax2OptionLimitUserControl.Location = new System.Drawing.Point(14, 279);
            this.limitMinMax2OptionLimitUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.limitMinMax2OptionLimitUserControl.Name = "limitMinMax2OptionLimitUserControl";
            this.limitMinMax2OptionLimitUserControl.Size = new System.Drawing.Size(554, 96);
            this.limitMinMax2OptionLimitUserControl.TabIndex = 28;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(307, 180);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 91);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 26;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 452);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(554, 63);
            this.userOffsetUserControl.TabIndex = 25;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(509, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(14, 64);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(554, 106);
            this.parameterUserControl.TabIndex = 23;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(14, 178);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 93);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 22;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(14, 11);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(554, 45);
            this.integrationUserControl.TabIndex = 21;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(381, 522);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmTest29
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 558);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitMinMax2OptionLimitUserControl);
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
            this.Name = "frmTest29";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest29";
            this.Load += new System.EventHandler(this.frmTest26_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.LimitMinMax2OptionLimitUserControl limitMinMax2OptionLimitUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private System.Windows.Forms.Button btnSave;
    }
}
