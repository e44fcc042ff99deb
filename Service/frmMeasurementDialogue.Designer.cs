namespace Service;

partial class frmMeasurementDialogue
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMeasurementDialogue));
        btnOK = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        groupBox1 = new System.Windows.Forms.GroupBox();
        rbtnWithComponentFixture = new System.Windows.Forms.RadioButton();
        rbtnWithoutComponentFixture = new System.Windows.Forms.RadioButton();
        textBox1 = new System.Windows.Forms.TextBox();
        groupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // btnOK
        // 
        btnOK.Location = new System.Drawing.Point(17, 94);
        btnOK.Name = "btnOK";
        btnOK.Size = new System.Drawing.Size(50, 22);
        btnOK.TabIndex = 4;
        btnOK.Text = "OK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        // 
        // btnCancel
        // 
        btnCancel.Location = new System.Drawing.Point(91, 94);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(138, 22);
        btnCancel.TabIndex = 5;
        btnCancel.Text = "Disable Compensation";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(rbtnWithComponentFixture);
        groupBox1.Controls.Add(rbtnWithoutComponentFixture);
        groupBox1.Location = new System.Drawing.Point(8, 2);
        groupBox1.Margin = new System.Windows.Forms.Padding(2);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new System.Windows.Forms.Padding(2);
        groupBox1.Size = new System.Drawing.Size(227, 77);
        groupBox1.TabIndex = 6;
        groupBox1.TabStop = false;
        groupBox1.UseCompatibleTextRendering = true;
        // 
        // rbtnWithComponentFixture
        // 
        rbtnWithComponentFixture.AutoSize = true;
        rbtnWithComponentFixture.Location = new System.Drawing.Point(11, 48);
        rbtnWithComponentFixture.Name = "rbtnWithComponentFixture";
        rbtnWithComponentFixture.Size = new System.Drawing.Size(192, 17);
        rbtnWithComponentFixture.TabIndex = 3;
        rbtnWithComponentFixture.Text = "Measure with Fixture Compensation";
        rbtnWithComponentFixture.UseVisualStyleBackColor = true;
        rbtnWithComponentFixture.CheckedChanged += rbtnWithComponentFixture_CheckedChanged;
        // 
        // rbtnWithoutComponentFixture
        // 
        rbtnWithoutComponentFixture.AutoSize = true;
        rbtnWithoutComponentFixture.Location = new System.Drawing.Point(12, 16);
        rbtnWithoutComponentFixture.Name = "rbtnWithoutComponentFixture";
        rbtnWithoutComponentFixture.Size = new System.Drawing.Size(207, 17);
        rbtnWithoutComponentFixture.TabIndex = 2;
        rbtnWithoutComponentFixture.Text = "Measure without Fixture Compensation";
        rbtnWithoutComponentFixture.UseVisualStyleBackColor = true;
        rbtnWithoutComponentFixture.CheckedChanged += rbtnWithoutComponentFixture_CheckedChanged;
        // 
        // textBox1
        // 
        textBox1.BackColor = System.Drawing.SystemColors.ControlLight;
        textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
        textBox1.Location = new System.Drawing.Point(2, 130);
        textBox1.Margin = new System.Windows.Forms.Padding(2);
        textBox1.Multiline = true;
        textBox1.Name = "textBox1";
        textBox1.Size = new System.Drawing.Size(239, 36);
        textBox1.TabIndex = 8;
        textBox1.Text = "(If compensation disabled, it can be enaled again by selecting preferences from the setup menu)";
        // 
        // frmMeasurementDialogue
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(242, 167);
        Controls.Add(textBox1);
        Controls.Add(groupBox1);
        Controls.Add(btnCancel);
        Controls.Add(btnOK);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "frmMeasurementDialogue";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Measure";
        FormClosing += frmMeasurementDialogue_FormClosing;
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.RadioButton rbtnWithComponentFixture;
    private System.Windows.Forms.RadioButton rbtnWithoutComponentFixture;
}
