namespace BranoRex.UserControl;

partial class WaitUserControl
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox gbWait;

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
        this.gbWait = new System.Windows.Forms.GroupBox();
        this.SuspendLayout();
        // 
        // gbWait
        // 
        this.gbWait.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gbWait.Location = new System.Drawing.Point(0, 0);
        this.gbWait.Name = "gbWait";
        this.gbWait.Size = new System.Drawing.Size(355, 179);
        this.gbWait.TabIndex = 0;
        this.gbWait.TabStop = false;
        this.gbWait.Text = "Wait Settings";
        // 
        // WaitUserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gbWait);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.Name = "WaitUserControl";
        this.Size = new System.Drawing.Size(355, 179);
        this.ResumeLayout(false);
    }
}
