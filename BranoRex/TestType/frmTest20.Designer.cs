namespace BranoRex.TestType
{
    partial class frmTest20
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest20));
            this.outputTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.inputTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.frequencyUserControl = new BranoRex.UserControl.FrequencyUserControl();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.limitAnyUserControl = new BranoRex.UserControl.LimitAnyUserControl();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // outputTerminalHighAndLowUserControl
            // 
            this.outputTerminalHighAndLowUserControl.Location = new System.Drawing.Point(253, 281);
            this.outputTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.outputTerminalHighAndLowUserControl.Name = "outputTerminalHighAndLowUserControl";
            this.outputTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
            this.outputTerminalHighAndLowUserControl.TabIndex = 2;
            this.outputTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.outputTerminalHighAndLowUserControl.Windings = null;
            // 
            // inputTerminalHighAndLowUserControl
            // 
            this.inputTerminalHighAndLowUserControl.Location = new System.Drawing.Point(253, 177);
            this.inputTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.inputTerminalHighAndLowUserControl.Name = "inputTerminalHighAndLowUserControl";
            this.inputTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
            this.inputTerminalHighAndLowUserControl.TabIndex = 1;
            this.inputTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.inputTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(492, 43);
            this.integrationUserControl.TabIndex = 0;
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(12, 545);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(492, 63);
            this.userOffsetUserControl.TabIndex = 4;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(446, 614);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(382, 614);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frequencyUserControl
            // 
            this.frequencyUserControl.Frequency = null;
            this.frequencyUserControl.Location = new System.Drawing.Point(12, 177);
            this.frequencyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.frequencyUserControl.Name = "frequencyUserControl";
            this.frequencyUserControl.Size = new System.Drawing.Size(231, 202);
            this.frequencyUserControl.TabIndex = 13;
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(12, 61);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(492, 110);
            this.parameterUserControl.TabIndex = 14;
            // 
            // limitAnyUserControl
            // 
            this.limitAnyUserControl.LimitAny = null;
            this.limitAnyUserControl.Location = new System.Drawing.Point(12, 385);
            this.limitAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.limitAnyUserControl.Name = "limitAnyUserControl";
            this.limitAnyUserControl.Size = new System.Drawing.Size(492, 85);
            this.limitAnyUserControl.TabIndex = 15;
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 476);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(492, 63);
            this.compensationAnyUserControl.TabIndex = 16;
            // 
            // frmTest20
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 649);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.limitAnyUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.frequencyUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.outputTerminalHighAndLowUserControl);
            this.Controls.Add(this.inputTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest20";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest20";
            this.Load += new System.EventHandler(this.frmTest20_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl inputTerminalHighAndLowUserControl;
        private BranoRex.UserControl.TerminalHighAndLowUserControl outputTerminalHighAndLowUserControl;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.FrequencyUserControl frequencyUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private BranoRex.UserControl.LimitAnyUserControl limitAnyUserControl;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
