/*
 * Asks the user for a part name in a small fixed-size dialog. OK copies the upper-cased text box
 * contents into PartName and sets DialogResult to OK before closing, while Cancel only closes. A
 * caller should therefore check for an OK result before reading PartName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex
{
    /// <summary>
    /// Shows up when user clicks Server > Upload from Server
    /// </summary>
    public class ServerUploadEnterPartName : Form
    {
        private PictureBox pictureBox1;
        private Label label1;
        private Label label2;
        private TextBox txtPartName;
        private Button btnCancel;
        private Button btnOk;

        /// <summary>
        /// Stays empty until OK is pressed. The text box upper-cases typing, so a name typed in
        /// lower case arrives in capitals.
        /// </summary>
        public string PartName { get; set; } = "";

        private System.ComponentModel.IContainer components = null;

        public ServerUploadEnterPartName()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            PartName = txtPartName.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Leaves PartName and DialogResult untouched, so PartName keeps its empty default.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerUploadEnterPartName));
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPartName = new TextBox();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.EDITOR;
            this.pictureBox1.Location = new Point(25, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(73, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(254, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enter the Part Name for the program that is to be\r\nuploaded from the AT Server. The Server must have\r\nthis program in its current working directory.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(45, 93);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Part Name:";
            // 
            // txtPartName
            // 
            this.txtPartName.CharacterCasing = CharacterCasing.Upper;
            this.txtPartName.Location = new Point(111, 90);
            this.txtPartName.Name = "txtPartName";
            this.txtPartName.Size = new Size(166, 20);
            this.txtPartName.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(202, 143);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(111, 143);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // ServerUploadEnterPartName
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(349, 187);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtPartName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ServerUploadEnterPartName";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Part Name";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
