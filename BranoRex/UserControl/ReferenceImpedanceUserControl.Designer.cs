namespace BranoRex.UserControl
{
    partial class ReferenceImpedanceUserControl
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
            gbLimit = new System.Windows.Forms.GroupBox();
            gbXResistanceOptions = new System.Windows.Forms.Panel();
            gbYResistanceOptions = new System.Windows.Forms.Panel();
            lblYResistance = new System.Windows.Forms.Label();
            lblXResistance = new System.Windows.Forms.Label();
            txtYResistance = new System.Windows.Forms.TextBox();
            txtXResistance = new System.Windows.Forms.TextBox();
            gbLimit.SuspendLayout();
            SuspendLayout();
            // 
            // gbLimit
            // 
            gbLimit.Controls.Add(gbXResistanceOptions);
            gbLimit.Controls.Add(gbYResistanceOptions);
            gbLimit.Controls.Add(lblYResistance);
            gbLimit.Controls.Add(lblXResistance);
            gbLimit.Controls.Add(txtYResistance);
            gbLimit.Controls.Add(txtXResistance);
            gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            gbLimit.Location = new System.Drawing.Point(0, 0);
            gbLimit.Name = "gbLimit";
            gbLimit.Size = new System.Drawing.Size(277, 96);
            gbLimit.TabIndex = 3;
            gbLimit.TabStop = false;
            gbLimit.Text = "Reference Impedance";
            // 
            // gbXResistanceOptions
            // 
            gbXResistanceOptions.Location = new System.Drawing.Point(174, 13);
            gbXResistanceOptions.Name = "gbXResistanceOptions";
            gbXResistanceOptions.Size = new System.Drawing.Size(87, 30);
            gbXResistanceOptions.TabIndex = 16;
            // 
            // gbYResistanceOptions
            // 
            gbYResistanceOptions.Location = new System.Drawing.Point(174, 50);
            gbYResistanceOptions.Name = "gbYResistanceOptions";
            gbYResistanceOptions.Size = new System.Drawing.Size(87, 30);
            gbYResistanceOptions.TabIndex = 14;
            // 
            // lblYResistance
            // 
            lblYResistance.AutoSize = true;
            lblYResistance.Location = new System.Drawing.Point(17, 62);
            lblYResistance.Name = "lblYResistance";
            lblYResistance.Size = new System.Drawing.Size(52, 13);
            lblYResistance.TabIndex = 12;
            lblYResistance.Text = "Imaginary";
            // 
            // lblXResistance
            // 
            lblXResistance.AutoSize = true;
            lblXResistance.Location = new System.Drawing.Point(17, 27);
            lblXResistance.Name = "lblXResistance";
            lblXResistance.Size = new System.Drawing.Size(29, 13);
            lblXResistance.TabIndex = 11;
            lblXResistance.Text = "Real";
            // 
            // txtYResistance
            // 
            txtYResistance.Location = new System.Drawing.Point(91, 59);
            txtYResistance.Name = "txtYResistance";
            txtYResistance.Size = new System.Drawing.Size(78, 20);
            txtYResistance.TabIndex = 10;
            // 
            // txtXResistance
            // 
            txtXResistance.Location = new System.Drawing.Point(91, 23);
            txtXResistance.Name = "txtXResistance";
            txtXResistance.Size = new System.Drawing.Size(78, 20);
            txtXResistance.TabIndex = 9;
            // 
            // ReferenceImpedanceUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gbLimit);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Name = "ReferenceImpedanceUserControl";
            Size = new System.Drawing.Size(277, 96);
            gbLimit.ResumeLayout(false);
            gbLimit.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox gbLimit;
        private System.Windows.Forms.Label lblYResistance;
        private System.Windows.Forms.Label lblXResistance;
        private System.Windows.Forms.TextBox txtYResistance;
        private System.Windows.Forms.TextBox txtXResistance;
        private System.Windows.Forms.Panel gbYResistanceOptions;
        private System.Windows.Forms.Panel gbXResistanceOptions;
    }
}
