using System.Windows.Forms;

namespace BranoRex.UserControl
{
    partial class LimitMatchingXYResistanceUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RadioButton[] rbtnXResistanceUnitOptions;
        public RadioButton[] rbtnYResistanceUnitOptions;
        private GroupBox gbLimit;
        private Label lblYResistance;
        private Label lblXResistance;
        private TextBox txtYResistance;
        private TextBox txtXResistance;
        private Label lblPositive;
        private Label lblNegativePercent;
        private TextBox txtPositive;
        private TextBox txtNegative;
        private Label lblNegative;
        private Label lblNominal;
        private Panel gbYResistanceOptions;
        private Panel gbXResistanceOptions;
        private Label lblPositivePercent;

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
            this.lblPositivePercent = new System.Windows.Forms.Label();
            this.gbXResistanceOptions = new System.Windows.Forms.Panel();
            this.gbYResistanceOptions = new System.Windows.Forms.Panel();
            this.lblYResistance = new System.Windows.Forms.Label();
            this.lblXResistance = new System.Windows.Forms.Label();
            this.txtYResistance = new System.Windows.Forms.TextBox();
            this.txtXResistance = new System.Windows.Forms.TextBox();
            this.lblPositive = new System.Windows.Forms.Label();
            this.lblNegativePercent = new System.Windows.Forms.Label();
            this.txtPositive = new System.Windows.Forms.TextBox();
            this.txtNegative = new System.Windows.Forms.TextBox();
            this.lblNegative = new System.Windows.Forms.Label();
            this.lblNominal = new System.Windows.Forms.Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.lblPositivePercent);
            this.gbLimit.Controls.Add(this.gbXResistanceOptions);
            this.gbLimit.Controls.Add(this.gbYResistanceOptions);
            this.gbLimit.Controls.Add(this.lblYResistance);
            this.gbLimit.Controls.Add(this.lblXResistance);
            this.gbLimit.Controls.Add(this.txtYResistance);
            this.gbLimit.Controls.Add(this.txtXResistance);
            this.gbLimit.Controls.Add(this.lblPositive);
            this.gbLimit.Controls.Add(this.lblNegativePercent);
            this.gbLimit.Controls.Add(this.txtPositive);
            this.gbLimit.Controls.Add(this.txtNegative);
            this.gbLimit.Controls.Add(this.lblNegative);
            this.gbLimit.Controls.Add(this.lblNominal);
            this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLimit.Location = new System.Drawing.Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new System.Drawing.Size(528, 157);
            this.gbLimit.TabIndex = 3;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Matching Limits";
            // 
            // lblPositivePercent
            // 
            this.lblPositivePercent.AutoSize = true;
            this.lblPositivePercent.Location = new System.Drawing.Point(422, 96);
            this.lblPositivePercent.Name = "lblPositivePercent";
            this.lblPositivePercent.Size = new System.Drawing.Size(15, 13);
            this.lblPositivePercent.TabIndex = 17;
            this.lblPositivePercent.Text = "%";
            // 
            // gbXResistanceOptions  
            // 
            this.gbXResistanceOptions.Location = new System.Drawing.Point(182, 13);
            this.gbXResistanceOptions.Name = "gbXResistanceOptions";
            this.gbXResistanceOptions.Size = new System.Drawing.Size(324, 30);
            this.gbXResistanceOptions.TabIndex = 16;
            // 
            // gbYResistanceOptions  
            // 
            this.gbYResistanceOptions.Location = new System.Drawing.Point(182, 50);
            this.gbYResistanceOptions.Name = "gbYResistanceOptions";
            this.gbYResistanceOptions.Size = new System.Drawing.Size(324, 30);
            this.gbYResistanceOptions.TabIndex = 14;
            // 
            // lblYResistance
            // 
            this.lblYResistance.AutoSize = true;
            this.lblYResistance.Location = new System.Drawing.Point(17, 62);
            this.lblYResistance.Name = "lblYResistance";
            this.lblYResistance.Size = new System.Drawing.Size(70, 13);
            this.lblYResistance.TabIndex = 12;
            this.lblYResistance.Text = "Y Resistance";
            // 
            // lblXResistance
            // 
            this.lblXResistance.AutoSize = true;
            this.lblXResistance.Location = new System.Drawing.Point(17, 27);
            this.lblXResistance.Name = "lblXResistance";
            this.lblXResistance.Size = new System.Drawing.Size(70, 13);
            this.lblXResistance.TabIndex = 11;
            this.lblXResistance.Text = "X Resistance";
            // 
            // txtYResistance
            // 
            this.txtYResistance.Location = new System.Drawing.Point(99, 59);
            this.txtYResistance.Name = "txtYResistance";
            this.txtYResistance.Size = new System.Drawing.Size(78, 20);
            this.txtYResistance.TabIndex = 10;
            // 
            // txtXResistance
            // 
            this.txtXResistance.Location = new System.Drawing.Point(99, 23);
            this.txtXResistance.Name = "txtXResistance";
            this.txtXResistance.Size = new System.Drawing.Size(78, 20);
            this.txtXResistance.TabIndex = 9;
            // 
            // lblPositive
            // 
            this.lblPositive.AutoSize = true;
            this.lblPositive.Location = new System.Drawing.Point(264, 94);
            this.lblPositive.Name = "lblPositive";
            this.lblPositive.Size = new System.Drawing.Size(69, 13);
            this.lblPositive.TabIndex = 8;
            this.lblPositive.Text = "Positive Error";
            // 
            // lblNegativePercent
            // 
            this.lblNegativePercent.AutoSize = true;
            this.lblNegativePercent.Location = new System.Drawing.Point(184, 94);
            this.lblNegativePercent.Name = "lblNegativePercent";
            this.lblNegativePercent.Size = new System.Drawing.Size(15, 13);
            this.lblNegativePercent.TabIndex = 7;
            this.lblNegativePercent.Text = "%";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new System.Drawing.Point(339, 92);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new System.Drawing.Size(78, 20);
            this.txtPositive.TabIndex = 6;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new System.Drawing.Point(99, 90);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new System.Drawing.Size(78, 20);
            this.txtNegative.TabIndex = 5;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Location = new System.Drawing.Point(16, 95);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new System.Drawing.Size(75, 13);
            this.lblNegative.TabIndex = 2;
            this.lblNegative.Text = "Negative Error";
            // 
            // lblNominal
            // 
            this.lblNominal.AutoSize = true;
            this.lblNominal.Location = new System.Drawing.Point(43, 29);
            this.lblNominal.Name = "lblNominal";
            this.lblNominal.Size = new System.Drawing.Size(45, 13);
            this.lblNominal.TabIndex = 1;
            this.lblNominal.Text = "Nominal";
            // 
            // LimitMatchingXYResistanceUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LimitMatchingXYResistanceUserControl";
            this.Size = new System.Drawing.Size(528, 157);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
