namespace BranoRex.UserControl
{
    partial class LimitMinMax2OptionLimitUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLimit = new System.Windows.Forms.GroupBox();
            this.gbMinimumOptions = new System.Windows.Forms.Panel();
            this.lblNote = new System.Windows.Forms.Label();
            this.gbLimitOptions = new System.Windows.Forms.Panel();
            this.gbNominalOptions = new System.Windows.Forms.Panel();
            this.gbMaximumOptions = new System.Windows.Forms.Panel();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.lblMinimum = new System.Windows.Forms.Label();
            this.txtMaximum = new System.Windows.Forms.TextBox();
            this.txtMinimum = new System.Windows.Forms.TextBox();
            this.lblPositive = new System.Windows.Forms.Label();
            this.txtPositive = new System.Windows.Forms.TextBox();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.txtNominal = new System.Windows.Forms.TextBox();
            this.lblNegative = new System.Windows.Forms.Label();
            this.lblNominal = new System.Windows.Forms.Label();
            this.lblNeg = new System.Windows.Forms.Label();
            this.lblPos = new System.Windows.Forms.Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.gbMinimumOptions);
            this.gbLimit.Controls.Add(this.lblNote);
            this.gbLimit.Controls.Add(this.gbLimitOptions);
            this.gbLimit.Controls.Add(this.gbNominalOptions);
            this.gbLimit.Controls.Add(this.gbMaximumOptions);
            this.gbLimit.Controls.Add(this.lblMaximum);
            this.gbLimit.Controls.Add(this.lblMinimum);
            this.gbLimit.Controls.Add(this.txtMaximum);
            this.gbLimit.Controls.Add(this.txtMinimum);
            this.gbLimit.Controls.Add(this.lblPositive);
            this.gbLimit.Controls.Add(this.txtPositive);
            this.gbLimit.Controls.Add(this.txtNegative);
            this.gbLimit.Controls.Add(this.txtNominal);
            this.gbLimit.Controls.Add(this.lblNegative);
            this.gbLimit.Controls.Add(this.lblNominal);
            this.gbLimit.Controls.Add(this.lblNeg);
            this.gbLimit.Controls.Add(this.lblPos);
            this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLimit.Location = new System.Drawing.Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new System.Drawing.Size(528, 109);
            this.gbLimit.TabIndex = 3;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Limits";
            // 
            // gbMinimumOptions
            // 
            this.gbMinimumOptions.Location = new System.Drawing.Point(252, 14);
            this.gbMinimumOptions.Name = "gbMinimumOptions";
            this.gbMinimumOptions.Size = new System.Drawing.Size(264, 30);
            this.gbMinimumOptions.TabIndex = 16;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(3, 88);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 19;
            // 
            // gbLimitOptions
            // 
            this.gbLimitOptions.Location = new System.Drawing.Point(6, 20);
            this.gbLimitOptions.Name = "gbLimitOptions";
            this.gbLimitOptions.Size = new System.Drawing.Size(99, 52);
            this.gbLimitOptions.TabIndex = 18;
            // 
            // gbNominalOptions
            // 
            this.gbNominalOptions.Location = new System.Drawing.Point(252, 17);
            this.gbNominalOptions.Name = "gbNominalOptions";
            this.gbNominalOptions.Size = new System.Drawing.Size(264, 27);
            this.gbNominalOptions.TabIndex = 15;
            // 
            // gbMaximumOptions
            // 
            this.gbMaximumOptions.Location = new System.Drawing.Point(252, 48);
            this.gbMaximumOptions.Name = "gbMaximumOptions";
            this.gbMaximumOptions.Size = new System.Drawing.Size(264, 30);
            this.gbMaximumOptions.TabIndex = 14;
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Location = new System.Drawing.Point(114, 63);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(51, 13);
            this.lblMaximum.TabIndex = 12;
            this.lblMaximum.Text = "Maximum";
            // 
            // lblMinimum
            // 
            this.lblMinimum.AutoSize = true;
            this.lblMinimum.Location = new System.Drawing.Point(114, 27);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new System.Drawing.Size(48, 13);
            this.lblMinimum.TabIndex = 11;
            this.lblMinimum.Text = "Minimum";
            // 
            // txtMaximum
            // 
            this.txtMaximum.Location = new System.Drawing.Point(168, 57);
            this.txtMaximum.Name = "txtMaximum";
            this.txtMaximum.Size = new System.Drawing.Size(78, 20);
            this.txtMaximum.TabIndex = 10;
            // 
            // txtMinimum
            // 
            this.txtMinimum.Location = new System.Drawing.Point(168, 23);
            this.txtMinimum.Name = "txtMinimum";
            this.txtMinimum.Size = new System.Drawing.Size(78, 20);
            this.txtMinimum.TabIndex = 9;
            // 
            // lblPositive
            // 
            this.lblPositive.AutoSize = true;
            this.lblPositive.Location = new System.Drawing.Point(299, 62);
            this.lblPositive.Name = "lblPositive";
            this.lblPositive.Size = new System.Drawing.Size(44, 13);
            this.lblPositive.TabIndex = 8;
            this.lblPositive.Text = "Positive";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new System.Drawing.Point(349, 58);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new System.Drawing.Size(78, 20);
            this.txtPositive.TabIndex = 6;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new System.Drawing.Point(168, 58);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(78, 20);
            this.txtNegative.TabIndex = 5;
            // 
            // txtNominal
            // 
            this.txtNominal.Location = new System.Drawing.Point(168, 24);
            this.txtNominal.Name = "txtNominal";
            this.txtNominal.Size = new System.Drawing.Size(78, 20);
            this.txtNominal.TabIndex = 4;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Location = new System.Drawing.Point(112, 63);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new System.Drawing.Size(50, 13);
            this.lblNegative.TabIndex = 2;
            this.lblNegative.Text = "Negative";
            // 
            // lblNominal
            // 
            this.lblNominal.AutoSize = true;
            this.lblNominal.Location = new System.Drawing.Point(112, 29);
            this.lblNominal.Name = "lblNominal";
            this.lblNominal.Size = new System.Drawing.Size(45, 13);
            this.lblNominal.TabIndex = 1;
            this.lblNominal.Text = "Nominal";
            // 
            // lblNeg
            // 
            this.lblNeg.AutoSize = true;
            this.lblNeg.Location = new System.Drawing.Point(252, 62);
            this.lblNeg.Name = "lblNeg";
            this.lblNeg.Size = new System.Drawing.Size(19, 13);
            this.lblNeg.TabIndex = 20;
            this.lblNeg.Text = "    ";
            // 
            // lblPos
            // 
            this.lblPos.AutoSize = true;
            this.lblPos.Location = new System.Drawing.Point(433, 62);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(22, 13);
            this.lblPos.TabIndex = 21;
            this.lblPos.Text = "     ";
            // 
            // LimitMinMax2OptionLimitUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LimitMinMax2OptionLimitUserControl";
            this.Size = new System.Drawing.Size(528, 109);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbLimit;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.Label lblMinimum;
        private System.Windows.Forms.TextBox txtMaximum;
        private System.Windows.Forms.TextBox txtMinimum;
        private System.Windows.Forms.Label lblPositive;
        private System.Windows.Forms.TextBox txtPositive;
        private System.Windows.Forms.TextBox txtNegative;
        private System.Windows.Forms.TextBox txtNominal;
        private System.Windows.Forms.Label lblNegative;
        private System.Windows.Forms.Label lblNominal;
        private System.Windows.Forms.Panel gbMaximumOptions;
        private System.Windows.Forms.Panel gbMinimumOptions;
        private System.Windows.Forms.Panel gbNominalOptions;
        private System.Windows.Forms.Panel gbLimitOptions;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblNeg;
        private System.Windows.Forms.Label lblPos;
        public System.Windows.Forms.Label lblMinUnitOption = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label lblMaxUnitOption = new System.Windows.Forms.Label();
        public System.Windows.Forms.Label lblNominalUnitOption = new System.Windows.Forms.Label();
    }
}
