/*
 * Shows a small fixed-size progress window while diagnostic information is read over a serial
 * port. The constructor subscribes to the extractor's ProgressBar event, so each report it raises
 * moves the bar. ExtractDiagnosticInformation runs the extraction and closes the window when the
 * extraction returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace BranoRex.Menu.ExtractDiagnosticInformation
{
    public class frmProgressExtractDiagnosticInformation : Form
    {
        private Label labelMessage;
        private System.Windows.Forms.ProgressBar pbExtractDiagnosticInformation;

        /// <summary>
        /// Report extracted information in the Progress Bar.
        /// </summary>
        private readonly ExtractDiagnosticInformation _ExtractDiagnosticInformation = new ExtractDiagnosticInformation();

        private IContainer components = null;

        public frmProgressExtractDiagnosticInformation()
        {
            InitializeComponent();
            InitializeProgressBar();
            // The subscription is made in the constructor, before any call to
            // ExtractDiagnosticInformation, so progress raised during the extraction reaches the
            // bar.
            _ExtractDiagnosticInformation.ProgressBar += new EventHandler<ProgressBarEventArgs>(ExtractDiagnosticInformation_ProgressBarResult);
        }

        private void InitializeProgressBar()
        {
            pbExtractDiagnosticInformation.Minimum = 0;
            pbExtractDiagnosticInformation.Maximum = 100;
        }

        private void ExtractDiagnosticInformation_ProgressBarResult(object sender, ProgressBarEventArgs e)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException for any value outside the 0–100
            // range set in InitializeProgressBar.
            pbExtractDiagnosticInformation.Value = e.Progress;
        }

        /// <summary>
        /// Call ExtractDiagnosticInformation and close this form when completed.
        /// </summary>
        public void ExtractDiagnosticInformation(SerialPort serialPort)
        {
            // Close runs only if DiagnosticInformation returns normally. On an exception the
            // message is shown and the window stays open for the user to close.
            try
            {
                _ExtractDiagnosticInformation.DiagnosticInformation(serialPort);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.pbExtractDiagnosticInformation = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new Point(80, 24);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(127, 13);
            this.labelMessage.TabIndex = 5;
            this.labelMessage.Text = "In progress, please wait...";
            // 
            // pbExtractDiagnosticInformation
            // 
            this.pbExtractDiagnosticInformation.Location = new Point(38, 50);
            this.pbExtractDiagnosticInformation.Name = "pbExtractDiagnosticInformation";
            this.pbExtractDiagnosticInformation.Size = new Size(209, 23);
            this.pbExtractDiagnosticInformation.TabIndex = 4;
            // 
            // frmProgressExtractDiagnosticInformation
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 96);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.pbExtractDiagnosticInformation);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmProgressExtractDiagnosticInformation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Progress Extract Diagnostic Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
