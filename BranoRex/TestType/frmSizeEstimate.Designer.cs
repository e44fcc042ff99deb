namespace BranoRex.TestType
{
    partial class frmSizeEstimate
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.Label lblUnderEstimate;
        public System.Windows.Forms.RadioButton rbtnUnderEstimate;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSizeEstimate));
            this.lblUnderEstimate = new System.Windows.Forms.Label();
            this.rbtnUnderEstimate = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblUnderEstimate
            // 
            this.lblUnderEstimate.AutoSize = true;
            this.lblUnderEstimate.Location = new System.Drawing.Point(12, 9);
            this.lblUnderEstimate.Name = "lblUnderEstimate";
            this.lblUnderEstimate.Size = new System.Drawing.Size(35, 13);
            this.lblUnderEstimate.TabIndex = 0;
            this.lblUnderEstimate.Text = "label1";
            // 
            // rbtnUnderEstimate
            // 
            this.rbtnUnderEstimate.AutoSize = true;
            this.rbtnUnderEstimate.Location = new System.Drawing.Point(15, 41);
            this.rbtnUnderEstimate.Name = "rbtnUnderEstimate";
            this.rbtnUnderEstimate.Size = new System.Drawing.Size(31, 17);
            this.rbtnUnderEstimate.TabIndex = 1;
            this.rbtnUnderEstimate.TabStop = true;
            this.rbtnUnderEstimate.Text = "a";
            this.rbtnUnderEstimate.UseVisualStyleBackColor = true;
            // 
            // frmSizeEstimate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.rbtnUnderEstimate);
            this.Controls.Add(this.lblUnderEstimate);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmSizeEstimate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Size Estimate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
