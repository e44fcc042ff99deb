namespace BranoRex.UserControl
{
    partial class TerminalAvailableAndUsedUserControl
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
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

        private void InitializeComponent()
        {
            this.gpTerminal = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lbxUsed = new System.Windows.Forms.ListBox();
            this.lbxAvailable = new System.Windows.Forms.ListBox();
            this.gpTerminal.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpTerminal
            // 
            this.gpTerminal.Controls.Add(this.label2);
            this.gpTerminal.Controls.Add(this.label1);
            this.gpTerminal.Controls.Add(this.btnRemove);
            this.gpTerminal.Controls.Add(this.btnAdd);
            this.gpTerminal.Controls.Add(this.lbxUsed);
            this.gpTerminal.Controls.Add(this.lbxAvailable);
            this.gpTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpTerminal.Location = new System.Drawing.Point(0, 0);
            this.gpTerminal.Name = "gpTerminal";
            this.gpTerminal.Size = new System.Drawing.Size(217, 154);
            this.gpTerminal.TabIndex = 0;
            this.gpTerminal.TabStop = false;
            this.gpTerminal.Text = "Terminal";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(118, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Used";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Available";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(118, 122);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(78, 24);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "<- Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(15, 122);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(78, 24);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add ->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbxUsed
            // 
            this.lbxUsed.FormattingEnabled = true;
            this.lbxUsed.Location = new System.Drawing.Point(118, 35);
            this.lbxUsed.Name = "lbxUsed";
            this.lbxUsed.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxUsed.Size = new System.Drawing.Size(75, 82);
            this.lbxUsed.TabIndex = 1;
            this.lbxUsed.DoubleClick += new System.EventHandler(this.lbxUsed_DoubleClick);
            // 
            // lbxAvailable
            // 
            this.lbxAvailable.FormattingEnabled = true;
            this.lbxAvailable.Location = new System.Drawing.Point(15, 35);
            this.lbxAvailable.Name = "lbxAvailable";
            this.lbxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lbxAvailable.Size = new System.Drawing.Size(78, 82);
            this.lbxAvailable.TabIndex = 0;
            this.lbxAvailable.DoubleClick += new System.EventHandler(this.lbxAvailable_DoubleClick);
            // 
            // TerminalAvailableAndUsedUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpTerminal);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "TerminalAvailableAndUsedUserControl";
            this.Size = new System.Drawing.Size(217, 154);
            this.gpTerminal.ResumeLayout(false);
            this.gpTerminal.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.GroupBox gpTerminal;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btnRemove;
        public System.Windows.Forms.Button btnAdd;
        public System.Windows.Forms.ListBox lbxUsed;
        public System.Windows.Forms.ListBox lbxAvailable;
    }
}
