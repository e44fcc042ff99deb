namespace BranoRex.UserControl
{
    partial class PolarityUserControl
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
            gbPolarity = new System.Windows.Forms.GroupBox();
            lblNote = new System.Windows.Forms.Label();
            gbPolarity.SuspendLayout();
            SuspendLayout();
            // 
            // gbPolarity
            // 
            gbPolarity.Controls.Add(lblNote);
            gbPolarity.Dock = System.Windows.Forms.DockStyle.Fill;
            gbPolarity.Location = new System.Drawing.Point(0, 0);
            gbPolarity.Name = "gbPolarity";
            gbPolarity.Size = new System.Drawing.Size(452, 91);
            gbPolarity.TabIndex = 0;
            gbPolarity.TabStop = false;
            gbPolarity.Text = "Polarity";
            // 
            // lblNote
            // 
            lblNote.AutoSize=true;
            lblNote.Location = new System.Drawing.Point(11, 56);
            lblNote.Name = "lblNote";
            lblNote.Size = new System.Drawing.Size(0, 13);
            lblNote.TabIndex = 0;
            // 
            // PolarityUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gbPolarity);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Name = "PolarityUserControl";
            Size = new System.Drawing.Size(452, 91);
            gbPolarity.ResumeLayout(false);
            gbPolarity.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.GroupBox gbPolarity;
        public System.Windows.Forms.Label lblNote;
    }
}
