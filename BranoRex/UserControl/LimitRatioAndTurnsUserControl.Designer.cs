namespace BranoRex.UserControl
{
    partial class LimitRatioAndTurnsUserControl
    {
        public System.Windows.Forms.RadioButton[] rbtnLimitOptions;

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
            this.gbLimit = new System.Windows.Forms.GroupBox();
            this.lblPriSecRatio = new System.Windows.Forms.Label();
            this.lblSecTurnsPosNeg = new System.Windows.Forms.Label();
            this.lblPriTurnsPosNeg = new System.Windows.Forms.Label();
            this.txtSecondaryTurnsPosNeg = new System.Windows.Forms.TextBox();
            this.txtSecondaryTurns = new System.Windows.Forms.TextBox();
            this.lblSecondaryTurns = new System.Windows.Forms.Label();
            this.txtPrimaryTurnsPosNeg = new System.Windows.Forms.TextBox();
            this.txtPrimaryTurns = new System.Windows.Forms.TextBox();
            this.lblPrimaryTurns = new System.Windows.Forms.Label();
            this.txtSecondary = new System.Windows.Forms.TextBox();
            this.gbLimitOptions = new System.Windows.Forms.Panel();
            this.lblPositivePercent = new System.Windows.Forms.Label();
            this.lblPositive = new System.Windows.Forms.Label();
            this.lblNegativePercent = new System.Windows.Forms.Label();
            this.txtPositive = new System.Windows.Forms.TextBox();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.txtPrimary = new System.Windows.Forms.TextBox();
            this.lblNegative = new System.Windows.Forms.Label();
            this.lblPrimarySecondary = new System.Windows.Forms.Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.lblPriSecRatio);
            this.gbLimit.Controls.Add(this.lblSecTurnsPosNeg);
            this.gbLimit.Controls.Add(this.lblPriTurnsPosNeg);
            this.gbLimit.Controls.Add(this.txtSecondaryTurnsPosNeg);
            this.gbLimit.Controls.Add(this.txtSecondaryTurns);
            this.gbLimit.Controls.Add(this.lblSecondaryTurns);
            this.gbLimit.Controls.Add(this.txtPrimaryTurnsPosNeg);
            this.gbLimit.Controls.Add(this.txtPrimaryTurns);
            this.gbLimit.Controls.Add(this.lblPrimaryTurns);
            this.gbLimit.Controls.Add(this.txtSecondary);
            this.gbLimit.Controls.Add(this.gbLimitOptions);
            this.gbLimit.Controls.Add(this.lblPositivePercent);
            this.gbLimit.Controls.Add(this.lblPositive);
            this.gbLimit.Controls.Add(this.lblNegativePercent);
            this.gbLimit.Controls.Add(this.txtPositive);
            this.gbLimit.Controls.Add(this.txtNegative);
            this.gbLimit.Controls.Add(this.txtPrimary);
            this.gbLimit.Controls.Add(this.lblNegative);
            this.gbLimit.Controls.Add(this.lblPrimarySecondary);
            this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLimit.Location = new System.Drawing.Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new System.Drawing.Size(472, 104);
            this.gbLimit.TabIndex = 3;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Limits";
            // 
            // lblPriSecRatio
            // 
            this.lblPriSecRatio.AutoSize = true;
            this.lblPriSecRatio.Location = new System.Drawing.Point(261, 23);
            this.lblPriSecRatio.Name = "lblPriSecRatio";
            this.lblPriSecRatio.Size = new System.Drawing.Size(10, 13);
            this.lblPriSecRatio.TabIndex = 28;
            this.lblPriSecRatio.Text = ":";
            // 
            // lblSecTurnsPosNeg
            // 
            this.lblSecTurnsPosNeg.AutoSize = true;
            this.lblSecTurnsPosNeg.Location = new System.Drawing.Point(255, 51);
            this.lblSecTurnsPosNeg.Name = "lblSecTurnsPosNeg";
            this.lblSecTurnsPosNeg.Size = new System.Drawing.Size(21, 13);
            this.lblSecTurnsPosNeg.TabIndex = 27;
            this.lblSecTurnsPosNeg.Text = "+/-";
            // 
            // lblPriTurnsPosNeg
            // 
            this.lblPriTurnsPosNeg.AutoSize = true;
            this.lblPriTurnsPosNeg.Location = new System.Drawing.Point(256, 24);
            this.lblPriTurnsPosNeg.Name = "lblPriTurnsPosNeg";
            this.lblPriTurnsPosNeg.Size = new System.Drawing.Size(21, 13);
            this.lblPriTurnsPosNeg.TabIndex = 26;
            this.lblPriTurnsPosNeg.Text = "+/-";
            // 
            // txtSecondaryTurnsPosNeg
            // 
            this.txtSecondaryTurnsPosNeg.Location = new System.Drawing.Point(279, 47);
            this.txtSecondaryTurnsPosNeg.Name = "txtSecondaryTurnsPosNeg";
            this.txtSecondaryTurnsPosNeg.Size = new System.Drawing.Size(78, 20);
            this.txtSecondaryTurnsPosNeg.TabIndex = 25;
            // 
            // txtSecondaryTurns
            // 
            this.txtSecondaryTurns.Location = new System.Drawing.Point(174, 47);
            this.txtSecondaryTurns.Name = "txtSecondaryTurns";
            this.txtSecondaryTurns.Size = new System.Drawing.Size(78, 20);
            this.txtSecondaryTurns.TabIndex = 24;
            // 
            // lblSecondaryTurns
            // 
            this.lblSecondaryTurns.AutoSize = true;
            this.lblSecondaryTurns.Location = new System.Drawing.Point(68, 52);
            this.lblSecondaryTurns.Name = "lblSecondaryTurns";
            this.lblSecondaryTurns.Size = new System.Drawing.Size(88, 13);
            this.lblSecondaryTurns.TabIndex = 23;
            this.lblSecondaryTurns.Text = "Secondary Turns";
            // 
            // txtPrimaryTurnsPosNeg
            // 
            this.txtPrimaryTurnsPosNeg.Location = new System.Drawing.Point(279, 20);
            this.txtPrimaryTurnsPosNeg.Name = "txtPrimaryTurnsPosNeg";
            this.txtPrimaryTurnsPosNeg.Size = new System.Drawing.Size(78, 20);
            this.txtPrimaryTurnsPosNeg.TabIndex = 22;
            // 
            // txtPrimaryTurns
            // 
            this.txtPrimaryTurns.Location = new System.Drawing.Point(174, 20);
            this.txtPrimaryTurns.Name = "txtPrimaryTurns";
            this.txtPrimaryTurns.Size = new System.Drawing.Size(78, 20);
            this.txtPrimaryTurns.TabIndex = 21;
            // 
            // lblPrimaryTurns
            // 
            this.lblPrimaryTurns.AutoSize = true;
            this.lblPrimaryTurns.Location = new System.Drawing.Point(68, 26);
            this.lblPrimaryTurns.Name = "lblPrimaryTurns";
            this.lblPrimaryTurns.Size = new System.Drawing.Size(71, 13);
            this.lblPrimaryTurns.TabIndex = 20;
            this.lblPrimaryTurns.Text = "Primary Turns";
            // 
            // txtSecondary
            // 
            this.txtSecondary.Location = new System.Drawing.Point(279, 20);
            this.txtSecondary.Name = "txtSecondary";
            this.txtSecondary.Size = new System.Drawing.Size(78, 20);
            this.txtSecondary.TabIndex = 19;
            // 
            // gbLimitOptions
            // 
            this.gbLimitOptions.Location = new System.Drawing.Point(8, 20);
            this.gbLimitOptions.Name = "gbLimitOptions";
            this.gbLimitOptions.Size = new System.Drawing.Size(54, 53);
            this.gbLimitOptions.TabIndex = 18;
            // 
            // lblPositivePercent
            // 
            this.lblPositivePercent.AutoSize = true;
            this.lblPositivePercent.Location = new System.Drawing.Point(433, 54);
            this.lblPositivePercent.Name = "lblPositivePercent";
            this.lblPositivePercent.Size = new System.Drawing.Size(15, 13);
            this.lblPositivePercent.TabIndex = 17;
            this.lblPositivePercent.Text = "%";
            // 
            // lblPositive
            // 
            this.lblPositive.AutoSize = true;
            this.lblPositive.Location = new System.Drawing.Point(276, 55);
            this.lblPositive.Name = "lblPositive";
            this.lblPositive.Size = new System.Drawing.Size(69, 13);
            this.lblPositive.TabIndex = 8;
            this.lblPositive.Text = "Positive Error";
            // 
            // lblNegativePercent
            // 
            this.lblNegativePercent.AutoSize = true;
            this.lblNegativePercent.Location = new System.Drawing.Point(259, 55);
            this.lblNegativePercent.Name = "lblNegativePercent";
            this.lblNegativePercent.Size = new System.Drawing.Size(15, 13);
            this.lblNegativePercent.TabIndex = 7;
            this.lblNegativePercent.Text = "%";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new System.Drawing.Point(351, 47);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new System.Drawing.Size(78, 20);
            this.txtPositive.TabIndex = 6;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new System.Drawing.Point(174, 47);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(78, 20);
            this.txtNegative.TabIndex = 5;
            // 
            // txtPrimary
            // 
            this.txtPrimary.Location = new System.Drawing.Point(174, 20);
            this.txtPrimary.Name = "txtPrimary";
            this.txtPrimary.Size = new System.Drawing.Size(78, 20);
            this.txtPrimary.TabIndex = 4;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Location = new System.Drawing.Point(69, 51);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new System.Drawing.Size(75, 13);
            this.lblNegative.TabIndex = 2;
            this.lblNegative.Text = "Negative Error";
            // 
            // lblPrimarySecondary
            // 
            this.lblPrimarySecondary.AutoSize = true;
            this.lblPrimarySecondary.Location = new System.Drawing.Point(68, 25);
            this.lblPrimarySecondary.Name = "lblPrimarySecondary";
            this.lblPrimarySecondary.Size = new System.Drawing.Size(101, 13);
            this.lblPrimarySecondary.TabIndex = 1;
            this.lblPrimarySecondary.Text = "Primary : Secondary";
            // 
            // LimitRatioAndTurnsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LimitRatioAndTurnsUserControl";
            this.Size = new System.Drawing.Size(472, 104);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbLimit;
        private System.Windows.Forms.Label lblPositive;
        private System.Windows.Forms.Label lblNegativePercent;
        private System.Windows.Forms.TextBox txtPositive;
        private System.Windows.Forms.TextBox txtNegative;
        private System.Windows.Forms.TextBox txtPrimary;
        private System.Windows.Forms.Label lblNegative;
        private System.Windows.Forms.Label lblPrimarySecondary;
        private System.Windows.Forms.Label lblPositivePercent;
        private System.Windows.Forms.Panel gbLimitOptions;
        private System.Windows.Forms.Label lblSecTurnsPosNeg;
        private System.Windows.Forms.Label lblPriTurnsPosNeg;
        private System.Windows.Forms.TextBox txtSecondaryTurnsPosNeg;
        private System.Windows.Forms.TextBox txtSecondaryTurns;
        private System.Windows.Forms.Label lblSecondaryTurns;
        private System.Windows.Forms.TextBox txtPrimaryTurnsPosNeg;
        private System.Windows.Forms.TextBox txtPrimaryTurns;
        private System.Windows.Forms.Label lblPrimaryTurns;
        private System.Windows.Forms.TextBox txtSecondary;
        private System.Windows.Forms.Label lblPriSecRatio;
    }
}
