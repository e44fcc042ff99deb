namespace BranoRex.ErrorCode
{
    partial class frmErrorCode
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErrorCode));
            this.tlpECC = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.tlpErrorColorCode = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableErrorColorCode = new System.Windows.Forms.CheckBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblErrorMsg = new System.Windows.Forms.Label();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.txtErrorMsg = new System.Windows.Forms.TextBox();
            this.tlpECC.SuspendLayout();
            this.tlpErrorColorCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpECC
            // 
            this.tlpECC.ColumnCount = 1;
            this.tlpECC.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpECC.Controls.Add(this.btnSave, 0, 2);
            this.tlpECC.Controls.Add(this.tlpErrorColorCode, 0, 1);
            this.tlpECC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpECC.Location = new System.Drawing.Point(0, 0);
            this.tlpECC.Name = "tlpECC";
            this.tlpECC.RowCount = 3;
            this.tlpECC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpECC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpECC.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpECC.Size = new System.Drawing.Size(336, 128);
            this.tlpECC.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Location = new System.Drawing.Point(258, 101);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tlpErrorColorCode
            // 
            this.tlpErrorColorCode.ColumnCount = 2;
            this.tlpErrorColorCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpErrorColorCode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpErrorColorCode.Controls.Add(this.chkEnableErrorColorCode, 0, 0);
            this.tlpErrorColorCode.Controls.Add(this.lblColor, 0, 2);
            this.tlpErrorColorCode.Controls.Add(this.lblErrorMsg, 0, 3);
            this.tlpErrorColorCode.Controls.Add(this.cbColor, 1, 2);
            this.tlpErrorColorCode.Controls.Add(this.txtErrorMsg, 1, 3);
            this.tlpErrorColorCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpErrorColorCode.Location = new System.Drawing.Point(3, 8);
            this.tlpErrorColorCode.Name = "tlpErrorColorCode";
            this.tlpErrorColorCode.RowCount = 4;
            this.tlpErrorColorCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpErrorColorCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpErrorColorCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpErrorColorCode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpErrorColorCode.Size = new System.Drawing.Size(330, 87);
            this.tlpErrorColorCode.TabIndex = 2;
            // 
            // chkEnableErrorColorCode
            // 
            this.chkEnableErrorColorCode.AutoSize = true;
            this.chkEnableErrorColorCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkEnableErrorColorCode.Location = new System.Drawing.Point(3, 3);
            this.chkEnableErrorColorCode.Name = "chkEnableErrorColorCode";
            this.chkEnableErrorColorCode.Size = new System.Drawing.Size(94, 19);
            this.chkEnableErrorColorCode.TabIndex = 0;
            this.chkEnableErrorColorCode.Text = "Enable";
            this.chkEnableErrorColorCode.UseVisualStyleBackColor = true;
            this.chkEnableErrorColorCode.CheckedChanged += new System.EventHandler(this.chkEnableErrorColorCode_CheckedChanged);
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblColor.Location = new System.Drawing.Point(3, 35);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(94, 25);
            this.lblColor.TabIndex = 1;
            this.lblColor.Text = "Color";
            this.lblColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblErrorMsg
            // 
            this.lblErrorMsg.AutoSize = true;
            this.lblErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblErrorMsg.Location = new System.Drawing.Point(3, 60);
            this.lblErrorMsg.Name = "lblErrorMsg";
            this.lblErrorMsg.Size = new System.Drawing.Size(94, 27);
            this.lblErrorMsg.TabIndex = 2;
            this.lblErrorMsg.Text = "Error Message";
            this.lblErrorMsg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbColor
            // 
            this.cbColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColor.FormattingEnabled = true;
            this.cbColor.Location = new System.Drawing.Point(103, 38);
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(224, 21);
            this.cbColor.TabIndex = 3;
            this.cbColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);
            // 
            // txtErrorMsg
            // 
            this.txtErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorMsg.Location = new System.Drawing.Point(103, 63);
            this.txtErrorMsg.MaxLength = 6;
            this.txtErrorMsg.Name = "txtErrorMsg";
            this.txtErrorMsg.Size = new System.Drawing.Size(224, 20);
            this.txtErrorMsg.TabIndex = 4;
            this.txtErrorMsg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtErrorMsg_KeyPress);
            // 
            // frmErrorCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 128);
            this.Controls.Add(this.tlpECC);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmErrorCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error Code";
            this.tlpECC.ResumeLayout(false);
            this.tlpErrorColorCode.ResumeLayout(false);
            this.tlpErrorColorCode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpECC;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpErrorColorCode;
        private System.Windows.Forms.CheckBox chkEnableErrorColorCode;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.Label lblErrorMsg;
        private System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.TextBox txtErrorMsg;

    }
}
