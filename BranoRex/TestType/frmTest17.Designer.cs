namespace BranoRex.TestType
{
    partial class frmTest17
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest17));
            btnSave = new System.Windows.Forms.Button();
            parameterUserControl = new UserControl.ParameterUserControl();
            integrationUserControl = new UserControl.IntegrationUserControl();
            btnCancel = new System.Windows.Forms.Button();
            userOffsetUserControl = new UserControl.UserOffsetUserControl();
            limitMinMax2OptionLimitUserControl = new UserControl.LimitMinMax2OptionLimitUserControl();
            terminalHighAndLowUserControl = new UserControl.TerminalHighAndLowUserControl();
            referenceImpedanceUserControl = new UserControl.ReferenceImpedanceUserControl();
            btnMeasure = new System.Windows.Forms.Button();
            compensationAnyUserControl = new UserControl.CompensationAnyUserControl();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(355, 537);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(58, 27);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // parameterUserControl
            // 
            parameterUserControl.Location = new System.Drawing.Point(13, 75);
            parameterUserControl.Margin = new System.Windows.Forms.Padding(4);
            parameterUserControl.Name = "parameterUserControl";
            parameterUserControl.Parameter = null;
            parameterUserControl.Size = new System.Drawing.Size(528, 106);
            parameterUserControl.TabIndex = 9;
            // 
            // integrationUserControl
            // 
            integrationUserControl.Integration = null;
            integrationUserControl.Location = new System.Drawing.Point(13, 13);
            integrationUserControl.Margin = new System.Windows.Forms.Padding(4);
            integrationUserControl.Name = "integrationUserControl";
            integrationUserControl.Size = new System.Drawing.Size(528, 54);
            integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(483, 537);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(58, 27);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // userOffsetUserControl
            // 
            userOffsetUserControl.Location = new System.Drawing.Point(13, 467);
            userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4);
            userOffsetUserControl.Name = "userOffsetUserControl";
            userOffsetUserControl.Size = new System.Drawing.Size(528, 63);
            userOffsetUserControl.TabIndex = 11;
            userOffsetUserControl.UserOffset = null;
            // 
            // limitMinMax2OptionLimitUserControl
            // 
            limitMinMax2OptionLimitUserControl.LimitMinMax = null;
            limitMinMax2OptionLimitUserControl.Location = new System.Drawing.Point(13, 293);
            limitMinMax2OptionLimitUserControl.Margin = new System.Windows.Forms.Padding(4);
            limitMinMax2OptionLimitUserControl.Name = "limitMinMax2OptionLimitUserControl";
            limitMinMax2OptionLimitUserControl.Size = new System.Drawing.Size(528, 97);
            limitMinMax2OptionLimitUserControl.TabIndex = 17;
            // 
            // terminalHighAndLowUserControl
            // 
            terminalHighAndLowUserControl.Location = new System.Drawing.Point(13, 189);
            terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4);
            terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            terminalHighAndLowUserControl.Size = new System.Drawing.Size(236, 96);
            terminalHighAndLowUserControl.TabIndex = 18;
            terminalHighAndLowUserControl.TerminalHighAndLow = null;
            terminalHighAndLowUserControl.Windings = null;
            // 
            // referenceImpedanceUserControl
            // 
            referenceImpedanceUserControl.Location = new System.Drawing.Point(266, 189);
            referenceImpedanceUserControl.Margin = new System.Windows.Forms.Padding(4);
            referenceImpedanceUserControl.Name = "referenceImpedanceUserControl";
            referenceImpedanceUserControl.ReferenceImpedance = null;
            referenceImpedanceUserControl.Size = new System.Drawing.Size(275, 96);
            referenceImpedanceUserControl.TabIndex = 19;
            // 
            // btnMeasure
            // 
            btnMeasure.Location = new System.Drawing.Point(419, 537);
            btnMeasure.Name = "btnMeasure";
            btnMeasure.Size = new System.Drawing.Size(58, 27);
            btnMeasure.TabIndex = 20;
            btnMeasure.Text = "Measure";
            btnMeasure.UseVisualStyleBackColor = true;
            btnMeasure.Click += btnMeasure_Click;
            // 
            // compensationAnyUserControl
            // 
            compensationAnyUserControl.CompensationAny = null;
            compensationAnyUserControl.Location = new System.Drawing.Point(13, 397);
            compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            compensationAnyUserControl.Name = "compensationAnyUserControl";
            compensationAnyUserControl.Size = new System.Drawing.Size(528, 63);
            compensationAnyUserControl.TabIndex = 21;
            // 
            // frmTest17
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(554, 571);
            Controls.Add(compensationAnyUserControl);
            Controls.Add(btnMeasure);
            Controls.Add(referenceImpedanceUserControl);
            Controls.Add(terminalHighAndLowUserControl);
            Controls.Add(limitMinMax2OptionLimitUserControl);
            Controls.Add(userOffsetUserControl);
            Controls.Add(btnCancel);
            Controls.Add(parameterUserControl);
            Controls.Add(integrationUserControl);
            Controls.Add(btnSave);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmTest17";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "frmTest17";
            Load += frmTest17_Load;
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button btnSave;
        private UserControl.IntegrationUserControl integrationUserControl;
        private UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private UserControl.UserOffsetUserControl userOffsetUserControl;
        private UserControl.LimitMinMax2OptionLimitUserControl limitMinMax2OptionLimitUserControl;
        private UserControl.TerminalHighAndLowUserControl terminalHighAndLowUserControl;
        private UserControl.ReferenceImpedanceUserControl referenceImpedanceUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
