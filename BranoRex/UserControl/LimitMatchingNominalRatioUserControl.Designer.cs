namespace BranoRex.UserControl
{
    partial class LimitMatchingNominalRatioUserControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbLimit;
        private System.Windows.Forms.Label lblPositive;
        private System.Windows.Forms.Label lblNegativePercent;
        private System.Windows.Forms.TextBox txtPositive;
        private System.Windows.Forms.TextBox txtNegative;
        private System.Windows.Forms.TextBox txtNominal;
        private System.Windows.Forms.Label lblNegative;
        private System.Windows.Forms.Label lblNominal;
        private System.Windows.Forms.Label lblPositivePercent;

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
            this.lblPositivePercent = new System.Windows.Forms.Label();
            this.lblPositive = new System.Windows.Forms.Label();
            this.lblNegativePercent = new System.Windows.Forms.Label();
            this.txtPositive = new System.Windows.Forms.TextBox();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.txtNominal = new System.Windows.Forms.TextBox();
            this.lblNegative = new System.Windows.Forms.Label();
            this.lblNominal = new System.Windows.Forms.Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.lblPositivePercent);
            this.gbLimit.Controls.Add(this.lblPositive);
            this.gbLimit.Controls.Add(this.lblNegativePercent);
            this.gbLimit.Controls.Add(this.txtPositive);
            this.gbLimit.Controls.Add(this.txtNegative);
            this.gbLimit.Controls.Add(this.txtNominal);
            this.gbLimit.Controls.Add(this.lblNegative);
            this.gbLimit.Controls.Add(this.lblNominal);
            this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLimit.Location = new System.Drawing.Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new System.Drawing.Size(528, 100);
            this.gbLimit.TabIndex = 3;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Limits";
            // 
            // lblPositivePercent
            // 
            this.lblPositivePercent.AutoSize = true;
            this.lblPositivePercent.Location = new System.Drawing.Point(441, 61);
            this.lblPositivePercent.Name = "lblPositivePercent";
            this.lblPositivePercent.Size = new System.Drawing.Size(15, 13);
            this.lblPositivePercent.TabIndex = 17;
            this.lblPositivePercent.Text = "%";
            // 
            // lblPositive
            // 
            this.lblPositive.AutoSize = true;
            this.lblPositive.Location = new System.Drawing.Point(273, 62);
            this.lblPositive.Name = "lblPositive";
            this.lblPositive.Size = new System.Drawing.Size(69, 13);
            this.lblPositive.TabIndex = 8;
            this.lblPositive.Text = "Positive Error";
            // 
            // lblNegativePercent
            // 
            this.lblNegativePercent.AutoSize = true;
            this.lblNegativePercent.Location = new System.Drawing.Point(209, 62);
            this.lblNegativePercent.Name = "lblNegativePercent";
            this.lblNegativePercent.Size = new System.Drawing.Size(15, 13);
            this.lblNegativePercent.TabIndex = 7;
            this.lblNegativePercent.Text = "%";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new System.Drawing.Point(353, 58);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new System.Drawing.Size(78, 20);
            this.txtPositive.TabIndex = 6;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new System.Drawing.Point(124, 58);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(78, 20);
            this.txtNegative.TabIndex = 5;
            // 
            // txtNominal
            // 
            this.txtNominal.Location = new System.Drawing.Point(124, 24);
            this.txtNominal.Name = "txtNominal";
            this.txtNominal.Size = new System.Drawing.Size(78, 20);
            this.txtNominal.TabIndex = 4;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Location = new System.Drawing.Point(19, 63);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new System.Drawing.Size(75, 13);
            this.lblNegative.TabIndex = 2;
            this.lblNegative.Text = "Negative Error";
            // 
            // lblNominal
            // 
            this.lblNominal.AutoSize = true;
            this.lblNominal.Location = new System.Drawing.Point(18, 29);
            this.lblNominal.Name = "lblNominal";
            this.lblNominal.Size = new System.Drawing.Size(101, 13);
            this.lblNominal.TabIndex = 1;
            this.lblNominal.Text = "Nominal Ratio (X/Y)";
            // 
            // LimitMatchingNominalRatioUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LimitMatchingNominalRatioUserControl";
            this.Size = new System.Drawing.Size(528, 100);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
