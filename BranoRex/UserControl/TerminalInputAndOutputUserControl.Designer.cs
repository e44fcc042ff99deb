namespace BranoRex.UserControl
{
    partial class TerminalInputAndOutputUserControl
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
            this.iTerminalHighAndLow = new System.Windows.Forms.GroupBox();
            this.lblOption = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblTextLabel = new System.Windows.Forms.Label();
            this.iTerminalLowLabel = new System.Windows.Forms.Label();
            this.iTerminalHighLabel = new System.Windows.Forms.Label();
            this.cbxLowTerminal = new System.Windows.Forms.ComboBox();
            this.cbxHighTerminal = new System.Windows.Forms.ComboBox();
            this.iTerminalHighAndLow.SuspendLayout();
            this.SuspendLayout();
            // 
            // iTerminalHighAndLow
            // 
            this.iTerminalHighAndLow.Controls.Add(this.lblOption);
            this.iTerminalHighAndLow.Controls.Add(this.txtValue);
            this.iTerminalHighAndLow.Controls.Add(this.lblTextLabel);
            this.iTerminalHighAndLow.Controls.Add(this.iTerminalLowLabel);
            this.iTerminalHighAndLow.Controls.Add(this.iTerminalHighLabel);
            this.iTerminalHighAndLow.Controls.Add(this.cbxLowTerminal);
            this.iTerminalHighAndLow.Controls.Add(this.cbxHighTerminal);
            this.iTerminalHighAndLow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iTerminalHighAndLow.Location = new System.Drawing.Point(0, 0);
            this.iTerminalHighAndLow.Name = "iTerminalHighAndLow";
            this.iTerminalHighAndLow.Size = new System.Drawing.Size(251, 126);
            this.iTerminalHighAndLow.TabIndex = 2;
            this.iTerminalHighAndLow.TabStop = false;
            this.iTerminalHighAndLow.Text = "Terminals";
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.Location = new System.Drawing.Point(187, 84);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(35, 13);
            this.lblOption.TabIndex = 6;
            this.lblOption.Text = "label1";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(88, 81);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(91, 20);
            this.txtValue.TabIndex = 5;
            // 
            // lblTextLabel
            // 
            this.lblTextLabel.Location = new System.Drawing.Point(10, 79);
            this.lblTextLabel.Name = "lblTextLabel";
            this.lblTextLabel.Size = new System.Drawing.Size(72, 39);
            this.lblTextLabel.TabIndex = 4;
            this.lblTextLabel.Text = "label1";
            // 
            // iTerminalLowLabel
            // 
            this.iTerminalLowLabel.AutoSize = true;
            this.iTerminalLowLabel.Location = new System.Drawing.Point(132, 24);
            this.iTerminalLowLabel.Name = "iTerminalLowLabel";
            this.iTerminalLowLabel.Size = new System.Drawing.Size(70, 13);
            this.iTerminalLowLabel.TabIndex = 3;
            this.iTerminalLowLabel.Text = "Low Terminal";
            // 
            // iTerminalHighLabel
            // 
            this.iTerminalHighLabel.AutoSize = true;
            this.iTerminalHighLabel.Location = new System.Drawing.Point(10, 24);
            this.iTerminalHighLabel.Name = "iTerminalHighLabel";
            this.iTerminalHighLabel.Size = new System.Drawing.Size(72, 13);
            this.iTerminalHighLabel.TabIndex = 2;
            this.iTerminalHighLabel.Text = "High Terminal";
            // 
            // cbxLowTerminal
            // 
            this.cbxLowTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLowTerminal.FormattingEnabled = true;
            this.cbxLowTerminal.Location = new System.Drawing.Point(135, 51);
            this.cbxLowTerminal.Name = "cbxLowTerminal";
            this.cbxLowTerminal.Size = new System.Drawing.Size(87, 21);
            this.cbxLowTerminal.TabIndex = 1;
            this.cbxLowTerminal.SelectedIndexChanged += new System.EventHandler(this.cbxLowTerminal_SelectedIndexChanged);
            // 
            // cbxHighTerminal
            // 
            this.cbxHighTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHighTerminal.FormattingEnabled = true;
            this.cbxHighTerminal.Location = new System.Drawing.Point(6, 51);
            this.cbxHighTerminal.Name = "cbxHighTerminal";
            this.cbxHighTerminal.Size = new System.Drawing.Size(87, 21);
            this.cbxHighTerminal.TabIndex = 0;
            this.cbxHighTerminal.SelectedIndexChanged += new System.EventHandler(this.cbxHighTerminal_SelectedIndexChanged);
            // 
            // TerminalInputAndOutputUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iTerminalHighAndLow);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "TerminalInputAndOutputUserControl";
            this.Size = new System.Drawing.Size(251, 126);
            this.iTerminalHighAndLow.ResumeLayout(false);
            this.iTerminalHighAndLow.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.GroupBox iTerminalHighAndLow;
        public System.Windows.Forms.Label iTerminalLowLabel;
        public System.Windows.Forms.Label iTerminalHighLabel;
        public System.Windows.Forms.ComboBox cbxLowTerminal;
        public System.Windows.Forms.ComboBox cbxHighTerminal;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblTextLabel;
        private System.Windows.Forms.Label lblOption;
    }
}
