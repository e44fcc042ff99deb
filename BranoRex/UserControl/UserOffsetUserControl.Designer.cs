namespace BranoRex.UserControl
{
    partial class UserOffsetUserControl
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
            this.gbUserOffset = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblUserOffsetUnit = new System.Windows.Forms.Label();
            this.txtUserOffsetValue = new System.Windows.Forms.TextBox();
            this.chkUserOffsetEnabled = new System.Windows.Forms.CheckBox();
            this.gbUserOffset.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbUserOffset
            // 
            this.gbUserOffset.Controls.Add(this.lblNote);
            this.gbUserOffset.Controls.Add(this.lblUserOffsetUnit);
            this.gbUserOffset.Controls.Add(this.txtUserOffsetValue);
            this.gbUserOffset.Controls.Add(this.chkUserOffsetEnabled);
            this.gbUserOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbUserOffset.Location = new System.Drawing.Point(0, 0);
            this.gbUserOffset.Name = "gbUserOffset";
            this.gbUserOffset.Size = new System.Drawing.Size(452, 81);
            this.gbUserOffset.TabIndex = 0;
            this.gbUserOffset.TabStop = false;
            this.gbUserOffset.Text = "User Offset";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblNote.Location = new System.Drawing.Point(3, 65);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 3;
            // 
            // lblUserOffsetUnit
            // 
            this.lblUserOffsetUnit.AutoSize = true;
            this.lblUserOffsetUnit.Location = new System.Drawing.Point(299, 28);
            this.lblUserOffsetUnit.Name = "lblUserOffsetUnit";
            this.lblUserOffsetUnit.Size = new System.Drawing.Size(0, 13);
            this.lblUserOffsetUnit.TabIndex = 2;
            // 
            // txtUserOffsetValue
            // 
            this.txtUserOffsetValue.Enabled = false;
            this.txtUserOffsetValue.Location = new System.Drawing.Point(151, 25);
            this.txtUserOffsetValue.Name = "txtUserOffsetValue";
            this.txtUserOffsetValue.Size = new System.Drawing.Size(132, 20);
            this.txtUserOffsetValue.TabIndex = 1;
            // 
            // chkUserOffsetEnabled
            // 
            this.chkUserOffsetEnabled.AutoSize = true;
            this.chkUserOffsetEnabled.Location = new System.Drawing.Point(14, 26);
            this.chkUserOffsetEnabled.Name = "chkUserOffsetEnabled";
            this.chkUserOffsetEnabled.Size = new System.Drawing.Size(121, 17);
            this.chkUserOffsetEnabled.TabIndex = 0;
            this.chkUserOffsetEnabled.Text = "User Offset Enabled";
            this.chkUserOffsetEnabled.UseVisualStyleBackColor = true;
            this.chkUserOffsetEnabled.CheckedChanged += new System.EventHandler(this.chkUserOffsetEnabled_CheckedChanged);
            // 
            // UserOffsetUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbUserOffset);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "UserOffsetUserControl";
            this.Size = new System.Drawing.Size(452, 81);
            this.gbUserOffset.ResumeLayout(false);
            this.gbUserOffset.PerformLayout();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.GroupBox gbUserOffset;
        public System.Windows.Forms.Label lblUserOffsetUnit;
        public System.Windows.Forms.TextBox txtUserOffsetValue;
        public System.Windows.Forms.CheckBox chkUserOffsetEnabled;
        public System.Windows.Forms.Label lblNote;
    }
}
