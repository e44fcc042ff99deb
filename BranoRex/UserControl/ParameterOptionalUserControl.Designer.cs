namespace BranoRex.UserControl
{
    partial class ParameterOptionalUserControl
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
            this.gbParameter = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.gbParameter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParameter
            // 
            this.gbParameter.AutoSize = true;
            this.gbParameter.Controls.Add(this.lblNote);
            this.gbParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParameter.Location = new System.Drawing.Point(0, 0);
            this.gbParameter.Name = "gbParameter";
            this.gbParameter.Size = new System.Drawing.Size(452, 110);
            this.gbParameter.TabIndex = 0;
            this.gbParameter.TabStop = false;
            this.gbParameter.Text = "Test Parameters";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblNote.Location = new System.Drawing.Point(3, 94);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 0;
            // 
            // ParameterOptionalUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbParameter);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "ParameterOptionalUserControl";
            this.Size = new System.Drawing.Size(452, 110);
            this.gbParameter.ResumeLayout(false);
            this.gbParameter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbParameter;
        private System.Windows.Forms.Label lblNote;
    }
}
