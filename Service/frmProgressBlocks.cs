/*
 * A small fixed-size progress window. Callers set ProgressValue to update the bar and percent
 * label, and Cancel raises the Canceled event for subscribers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Service;

public partial class frmProgressBlocks : Form
{
    public event EventHandler<EventArgs> Canceled;

    public frmProgressBlocks()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The label is updated first; the bar keeps its default 0–100 range, so values outside it make
    /// the bar assignment throw.
    /// </summary>
    public int ProgressValue { set { lblPercent.Text = $"{value}%"; progressBar1.Value = value; } }

    private void Cancel(object sender, EventArgs e)
    {
        Canceled?.Invoke(this, e);
    }
}

partial class frmProgressBlocks
{
    private IContainer components = null;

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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgressBlocks));
        progressBar1 = new System.Windows.Forms.ProgressBar();
        labelMessage = new System.Windows.Forms.Label();
        lblPercent = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // progressBar1
        // 
        progressBar1.Location = new System.Drawing.Point(48, 50);
        progressBar1.MarqueeAnimationSpeed = 0;
        progressBar1.Name = "progressBar1";
        progressBar1.Size = new System.Drawing.Size(195, 23);
        progressBar1.TabIndex = 3;
        // 
        // labelMessage
        // 
        labelMessage.AutoSize = true;
        labelMessage.Location = new System.Drawing.Point(45, 23);
        labelMessage.Name = "labelMessage";
        labelMessage.Size = new System.Drawing.Size(127, 13);
        labelMessage.TabIndex = 2;
        labelMessage.Text = "In progress, please wait...";
        // 
        // lblPercent
        // 
        lblPercent.AutoSize = true;
        lblPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        lblPercent.Location = new System.Drawing.Point(249, 55);
        lblPercent.Name = "lblPercent";
        lblPercent.Size = new System.Drawing.Size(25, 15);
        lblPercent.TabIndex = 4;
        lblPercent.Text = "0%";
        // 
        // frmProgressBlocks
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(284, 90);
        Controls.Add(lblPercent);
        Controls.Add(progressBar1);
        Controls.Add(labelMessage);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "frmProgressBlocks";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Progress";
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Label labelMessage;
    private System.Windows.Forms.Label lblPercent;
}
