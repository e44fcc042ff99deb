namespace BranoRex.UserControl
{
    partial class LimitAnyUserControl
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.GroupBox gbLimit;
        public System.Windows.Forms.Label lblNote;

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
            this.gbLimit = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.lblNote);
            this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLimit.Location = new System.Drawing.Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new System.Drawing.Size(452, 85);
            this.gbLimit.TabIndex = 0;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Test Limit";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(11, 56);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 0;
            // 
            // LimitAnyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LimitAnyUserControl";
            this.Size = new System.Drawing.Size(452, 85);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
