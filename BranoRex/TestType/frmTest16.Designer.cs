namespace BranoRex.TestType
{
    partial class frmTest16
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest16));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.inputTerminalInputAndOutputUserControl = new BranoRex.UserControl.TerminalInputAndOutputUserControl();
            this.outputTerminalInputAndOutputUserControl = new BranoRex.UserControl.TerminalInputAndOutputUserControl();
            this.limitMinMaxUserControl = new BranoRex.UserControl.LimitMinMaxUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(353, 562);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(13, 68);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(526, 106);
            this.parameterUserControl.TabIndex = 9;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(13, 13);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(526, 47);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(481, 562);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 492);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(526, 63);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // inputTerminalInputAndOutputUserControl
            // 
            this.inputTerminalInputAndOutputUserControl.Location = new System.Drawing.Point(13, 182);
            this.inputTerminalInputAndOutputUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.inputTerminalInputAndOutputUserControl.Name = "inputTerminalInputAndOutputUserControl";
            this.inputTerminalInputAndOutputUserControl.Size = new System.Drawing.Size(251, 126);
            this.inputTerminalInputAndOutputUserControl.TabIndex = 18;
            this.inputTerminalInputAndOutputUserControl.TerminalInputAndOutput = null;
            this.inputTerminalInputAndOutputUserControl.Windings = null;
            // 
            // outputTerminalInputAndOutputUserControl
            // 
            this.outputTerminalInputAndOutputUserControl.Location = new System.Drawing.Point(287, 182);
            this.outputTerminalInputAndOutputUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outputTerminalInputAndOutputUserControl.Name = "outputTerminalInputAndOutputUserControl";
            this.outputTerminalInputAndOutputUserControl.Size = new System.Drawing.Size(252, 126);
            this.outputTerminalInputAndOutputUserControl.TabIndex = 19;
            this.outputTerminalInputAndOutputUserControl.TerminalInputAndOutput = null;
            this.outputTerminalInputAndOutputUserControl.Windings = null;
            // 
            // limitMinMaxUserControl
            // 
            this.limitMinMaxUserControl.LimitMinMax = null;
            this.limitMinMaxUserControl.Location = new System.Drawing.Point(13, 316);
            this.limitMinMaxUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.limitMinMaxUserControl.Name = "limitMinMaxUserControl";
            this.limitMinMaxUserControl.Size = new System.Drawing.Size(526, 99);
            this.limitMinMaxUserControl.TabIndex = 20;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(417, 562);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 21;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 422);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(527, 63);
            this.compensationAnyUserControl.TabIndex = 22;
            // 
            // frmTest16
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 595);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitMinMaxUserControl);
            this.Controls.Add(this.outputTerminalInputAndOutputUserControl);
            this.Controls.Add(this.inputTerminalInputAndOutputUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest16";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest16";
            this.Load += new System.EventHandler(this.frmTest16_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private BranoRex.UserControl.ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private BranoRex.UserControl.TerminalInputAndOutputUserControl inputTerminalInputAndOutputUserControl;
        private BranoRex.UserControl.TerminalInputAndOutputUserControl outputTerminalInputAndOutputUserControl;
        private BranoRex.UserControl.LimitMinMaxUserControl limitMinMaxUserControl;
        private System.Windows.Forms.Button btnMeasure;
        private BranoRex.UserControl.CompensationAnyUserControl compensationAnyUserControl;
    }
}
