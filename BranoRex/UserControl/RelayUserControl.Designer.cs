namespace BranoRex.UserControl
{
    partial class RelayUserControl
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
            gbRelay = new System.Windows.Forms.GroupBox();
            lblNote = new System.Windows.Forms.Label();
            gbRelay.SuspendLayout();
            SuspendLayout();
            // 
            // gbRelay
            // 
            gbRelay.Controls.Add(lblNote);
            gbRelay.Dock = System.Windows.Forms.DockStyle.Fill;
            gbRelay.Location = new System.Drawing.Point(0, 0);
            gbRelay.Name = "gbRelay";
            gbRelay.Size = new System.Drawing.Size(438, 229);
            gbRelay.TabIndex = 0;
            gbRelay.TabStop = false;
            gbRelay.Text = "Relay Settings";
            // 
            // lblNote
            // 
            lblNote.AutoSize=true;
            lblNote.Location = new System.Drawing.Point(11, 56);
            lblNote.Name = "lblNote";
            lblNote.Size = new System.Drawing.Size(0, 13);
            lblNote.TabIndex = 0;
            // 
            // RelayUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gbRelay);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Name = "RelayUserControl";
            Size = new System.Drawing.Size(438, 229);
            gbRelay.ResumeLayout(false);
            gbRelay.PerformLayout();
            ResumeLayout(false);
        }

        #endregion



        public System.Windows.Forms.GroupBox gbRelay;
        public System.Windows.Forms.Label lblNote;
    }
}
