/*
 * Shows a fixed-size, centred progress window with a marquee bar and a wait message, and reports a
 * user close through the Canceled event. The _bClosedByOwner flag tells the two kinds of close
 * apart. Close() sets it so FormClosing stays quiet, while the first user close sets it and raises
 * Canceled, so the event fires at most once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Service;

public partial class FrmProgress : Form
{
    public event EventHandler<EventArgs> Canceled;
    private bool _bClosedByOwner;

    public FrmProgress()
    {
        InitializeComponent();
        // The user closing the window cancels the job; the owner's own Close() does not.
        FormClosing += (sender, e) =>
        {
            if (e.CloseReason == CloseReason.UserClosing && !_bClosedByOwner)
            {
                _bClosedByOwner = true;
                Cancel(sender, e);
            }
        };
    }

    /// <summary>
    /// Closes the window without raising Canceled.
    /// </summary>
    public new void Close()
    {
        // This is set before base.Close() because FormClosing runs inside that call and checks
        // this flag.
        _bClosedByOwner = true;
        base.Close();
    }

    /// <summary>
    /// The bar uses Marquee style, so the value is stored but not drawn as fill. Values outside
    /// 0–100 throw.
    /// </summary>
    public int ProgressValue { set => progressBar1.Value = value; }
    private void Cancel(object sender, EventArgs e)
    {
        // Passes this form, not the closing sender, as the event sender.
        Canceled?.Invoke(this, e);
    }

    /// <summary>
    /// Resets the font to 8.25 pt Microsoft Sans Serif when the form loads.
    /// </summary>
    private void FrmProgress_Load(object sender, EventArgs e)
    {
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
    }
}

partial class FrmProgress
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgress));
        progressBar1 = new System.Windows.Forms.ProgressBar();
        labelMessage = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // progressBar1
        // 
        progressBar1.Location = new System.Drawing.Point(53, 50);
        progressBar1.Name = "progressBar1";
        progressBar1.Size = new System.Drawing.Size(195, 23);
        progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        progressBar1.TabIndex = 3;
        // 
        // labelMessage
        // 
        labelMessage.AutoSize = true;
        labelMessage.Location = new System.Drawing.Point(50, 23);
        labelMessage.Name = "labelMessage";
        labelMessage.Size = new System.Drawing.Size(127, 13);
        labelMessage.TabIndex = 2;
        labelMessage.Text = "In progress, please wait...";
        // 
        // frmProgress
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(293, 90);
        Controls.Add(progressBar1);
        Controls.Add(labelMessage);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "frmProgress";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Progress";
        Load += FrmProgress_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Label labelMessage;
}
