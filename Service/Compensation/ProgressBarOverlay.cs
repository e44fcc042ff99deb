/*
 * Shows one of eight full-size screens at a time: a progress bar with a message, and seven prompts
 * for short-circuit and open-circuit fixture compensation, their failure and success results, and
 * two notices. Each prompt has its own answer field, and three parts of the code touch it. The
 * Show method resets it to "no answer", that screen's button handlers write the choice, and the
 * public getter lets the caller read it. ExitBtn overwrites every field at once so that any
 * waiting poll can end. The only panels seen are the one a Show call picked, or the progress panel
 * before the first call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Service.Compensation
{
    /// <summary>
    /// Eight panels of the same size are stacked, each docked to fill the control. Each Show method
    /// makes one visible and clears that screen's answer. The caller then polls the matching getter
    /// until the operator presses a button.
    /// </summary>
    public class ProgressBarOverlay : UserControl 
    {
        /// <summary>
        /// Sits on the progress panel and is read and written through ActionText. Changing its text
        /// does not switch which panel is visible.
        /// </summary>
        private Label labelMessage;
        private ProgressBar progressBar1;
        private Panel pProgressBar;
        private Panel pSc;
        private Button btnCancelSc;
        private Button btnOKSc;
        private Label label1;
        private Panel pPass;
        private Button btnOKScSuccess;
        private Label label3;
        private Panel pScFailed;
        private Button btnCancelScFailed;
        private Button btnRetryScFailed;
        private Label label5;
        private Panel pOc;
        private Button btnCancelOc;
        private Button btnOKOc;
        private Label label2;
        private Panel pOcFailed;
        private Button btnCancelOcFailed;
        private Button btnRetryOcFailed;
        private Label label6;
        private Panel pNone;
        private Button btnOKNone;
        private Label label4;
        private Panel pNoComp;
        private Button btnOKNoComp;
        private Label label7;

        /// <summary>
        /// -1 means no answer yet, 1 means OK, 0 means Cancel, and -2 is set by ExitBtn.
        /// </summary>
        int _iOkCancelSc = -1;
        /// <summary>
        /// Uses the same codes as _iOkCancelSc, but for the open-circuit screen. It is reset by
        /// ShowOpenCircuit and set by the pOc buttons.
        /// </summary>
        int _iOkCancelOc = -1;
        /// <summary>
        /// Becomes true only from the success screen's OK button or from ExitBtn, and ShowPass puts
        /// it back to false.
        /// </summary>
        bool _bPass = false;
        /// <summary>
        /// Retry codes are the reverse of the OK/Cancel codes: 0 means Retry, 1 means Cancel, -1
        /// means no answer yet, and -2 is set by ExitBtn.
        /// </summary>
        public int _iRetrySc = -1;
        /// <summary>
        /// Uses the same codes as _iRetrySc, for the open-circuit failure screen. It is public like
        /// _iRetrySc, so callers can read or overwrite it without going through RetryOc.
        /// </summary>
        public int _iRetryOc = -1;
        /// <summary>
        /// Set by the OK button on the no-program screen and cleared by ShowNone.
        /// </summary>
        bool _bNone = false;
        /// <summary>
        /// Set by the OK button on the not-compensated screen and cleared by ShowNoComp.
        /// </summary>
        bool _bNoComp = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// None of the panels is hidden here. pProgressBar is added to Controls first, which puts
        /// it at the front of the z-order, so it covers the other screens until a Show method runs.
        /// </summary>
        public ProgressBarOverlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the progress panel's label changes. Call ShowProgressBar as well if another screen
        /// is currently showing.
        /// </summary>
        public string ActionText
        {
            get { return labelMessage.Text; }
            set { labelMessage.Text = value; }
        }

        /// <summary>
        /// The designer sets the bar to Marquee style, so it animates whatever Value holds. Value
        /// must still lie between Minimum and Maximum (0 to 100 by default), or ProgressBar throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int ProgressValue
        {
            // Setter only, so callers cannot read the value back through this property.
            set { progressBar1.Value = value; }
        }

        /// <summary>
        /// Every panel covers the whole control, so all the others must be hidden for this one to
        /// be seen.
        /// </summary>
        public void ShowProgressBar()
        {
            pProgressBar.Show();
            pSc.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }
        
        public void ShowShortCircuit()
        {
            // Clears the last answer before showing, so a poll cannot pick up a click from a
            // previous screen.
            _iOkCancelSc = -1;
            pSc.Show();
            pProgressBar.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }

        public void ShowPass()
        {
            // Cleared before showing, so a true left by an earlier OK or ExitBtn does not end the
            // next poll of Pass at once.
            _bPass = false;
            pPass.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }

        public void ShowShortCircuitFailed()
        {
            // Resetting to -1 means RetrySc waits for a fresh Retry or Cancel on this screen.
            _iRetrySc = -1;
            pScFailed.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pPass.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }        

        public void ShowOpenCircuit()
        {
            // Same reset as ShowShortCircuit, for the open-circuit answer read by OkCancelOc.
            _iOkCancelOc = -1;
            pOc.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOcFailed.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }

        public void ShowOpenCircuitFailed()
        {
            // Clears the last Retry/Cancel answer, so RetryOc reports -1 until this screen is
            // answered.
            _iRetryOc = -1;
            pOcFailed.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pNone.Hide();
            pNoComp.Hide();
        }

        public void ShowNone()
        {
            // Cleared so that None returns false until OK is pressed here.
            _bNone = false;
            pNone.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNoComp.Hide();
        }

        public void ShowNoComp()
        {
            // Cleared so that NoComp returns false until OK is pressed here.
            _bNoComp = false;
            pNoComp.Show();
            pProgressBar.Hide();
            pSc.Hide();
            pPass.Hide();
            pScFailed.Hide();
            pOc.Hide();
            pOcFailed.Hide();
            pNone.Hide();
        }

        /// <summary>
        /// Returns -1 until the operator presses a button on the short-circuit screen, then 1 for
        /// OK or 0 for Cancel.
        /// </summary>
        public int OkCancelSc()
        {            
            return _iOkCancelSc;
        }

        /// <summary>
        /// Ends any pending poll. Every int answer becomes -2, which matches neither choice, and
        /// Pass, None and NoComp report true.
        /// </summary>
        public void ExitBtn()
        {
            // A caller looping while the answer is -1 stops at -2. A caller that only tests for 1
            // or 0 treats it as neither OK nor Cancel, nor Retry.
            _iOkCancelSc = -2;
            _iOkCancelOc = -2;
            _iRetrySc = -2;
            _iRetryOc = -2;
            // These three answers have no separate exit code, so a caller cannot tell ExitBtn from
            // a real OK press.
            _bPass = true;
            _bNone = true;
            _bNoComp = true;
        }

        private void btnOKSc_Click(object sender, EventArgs e)
        {
            // Repeated presses overwrite the field with the same value. Pressing Cancel after OK
            // changes the answer to 0 if the caller has not read it yet.
            _iOkCancelSc = 1;
        }

        private void btnCancelSc_Click(object sender, EventArgs e)
        {
            _iOkCancelSc = 0;
        }

        /// <summary>
        /// Returns -1 until the open-circuit screen is answered, then 1 for OK or 0 for Cancel, or
        /// -2 after ExitBtn.
        /// </summary>
        public int OkCancelOc()
        {
            return _iOkCancelOc;
        }

        private void btnOKOc_Click(object sender, EventArgs e)
        {
            _iOkCancelOc = 1;
        }

        private void btnCancelOc_Click(object sender, EventArgs e)
        {
            _iOkCancelOc = 0;
        }

        /// <summary>
        /// Stays false after ShowPass until OK is pressed or ExitBtn runs.
        /// </summary>
        public bool Pass()
        {
            return _bPass;
        }

        private void btnOKScSuccess_Click(object sender, EventArgs e)
        {
            _bPass = true;
        }

        /// <summary>
        /// Returns -1 while waiting, 0 after Retry, 1 after Cancel, or -2 after ExitBtn. For
        /// example, a caller treating 1 as success would misread a Cancel press.
        /// </summary>
        public int RetrySc()
        {
            return _iRetrySc;
        }

        private void btnRetryScFailed_Click(object sender, EventArgs e)
        {
            // 0 here means Retry, unlike the OK/Cancel screens.
            _iRetrySc = 0;
        }

        private void btnCancelScFailed_Click(object sender, EventArgs e)
        {
            _iRetrySc = 1;
        }

        /// <summary>
        /// Same codes as RetrySc, read from the open-circuit failure screen.
        /// </summary>
        public int RetryOc()
        {
            return _iRetryOc;
        }

        private void btnRetryOcFailed_Click(object sender, EventArgs e)
        {
            // 0 here means Retry, unlike the OK/Cancel screens.
            _iRetryOc = 0;
        }

        private void btnCancelOcFailed_Click(object sender, EventArgs e)
        {
            _iRetryOc = 1;
        }

        /// <summary>
        /// False after ShowNone until its OK button is pressed or ExitBtn runs.
        /// </summary>
        public bool None()
        {
            return _bNone;
        }

        private void btnOKNone_Click(object sender, EventArgs e)
        {
            _bNone = true;
        }

        /// <summary>
        /// False after ShowNoComp until its OK button is pressed or ExitBtn runs.
        /// </summary>
        public bool NoComp()
        {
            return _bNoComp;
        }

        private void btnOKNoComp_Click(object sender, EventArgs e)
        {
            _bNoComp = true;
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped. base.Dispose still disposes the panels and their child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pProgressBar = new System.Windows.Forms.Panel();
            this.pSc = new System.Windows.Forms.Panel();
            this.btnCancelSc = new System.Windows.Forms.Button();
            this.btnOKSc = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pPass = new System.Windows.Forms.Panel();
            this.btnOKScSuccess = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pScFailed = new System.Windows.Forms.Panel();
            this.btnCancelScFailed = new System.Windows.Forms.Button();
            this.btnRetryScFailed = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pOc = new System.Windows.Forms.Panel();
            this.btnCancelOc = new System.Windows.Forms.Button();
            this.btnOKOc = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pOcFailed = new System.Windows.Forms.Panel();
            this.btnCancelOcFailed = new System.Windows.Forms.Button();
            this.btnRetryOcFailed = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.pNone = new System.Windows.Forms.Panel();
            this.btnOKNone = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.pNoComp = new System.Windows.Forms.Panel();
            this.btnOKNoComp = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.pProgressBar.SuspendLayout();
            this.pSc.SuspendLayout();
            this.pPass.SuspendLayout();
            this.pScFailed.SuspendLayout();
            this.pOc.SuspendLayout();
            this.pOcFailed.SuspendLayout();
            this.pNone.SuspendLayout();
            this.pNoComp.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(61, 73);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(127, 13);
            this.labelMessage.TabIndex = 3;
            this.labelMessage.Text = "In progress, please wait...";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(28, 100);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(195, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 4;
            // 
            // pProgressBar
            // 
            this.pProgressBar.Controls.Add(this.progressBar1);
            this.pProgressBar.Controls.Add(this.labelMessage);
            this.pProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pProgressBar.Location = new System.Drawing.Point(0, 0);
            this.pProgressBar.Name = "pProgressBar";
            this.pProgressBar.Size = new System.Drawing.Size(258, 206);
            this.pProgressBar.TabIndex = 5;
            // 
            // pSc
            // 
            this.pSc.Controls.Add(this.btnCancelSc);
            this.pSc.Controls.Add(this.btnOKSc);
            this.pSc.Controls.Add(this.label1);
            this.pSc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSc.Location = new System.Drawing.Point(0, 0);
            this.pSc.Name = "pSc";
            this.pSc.Size = new System.Drawing.Size(258, 206);
            this.pSc.TabIndex = 6;
            // 
            // btnCancelSc
            // 
            this.btnCancelSc.Location = new System.Drawing.Point(130, 112);
            this.btnCancelSc.Name = "btnCancelSc";
            this.btnCancelSc.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSc.TabIndex = 2;
            this.btnCancelSc.Text = "Cancel";
            this.btnCancelSc.UseVisualStyleBackColor = true;
            this.btnCancelSc.Click += new System.EventHandler(this.btnCancelSc_Click);
            // 
            // btnOKSc
            // 
            this.btnOKSc.Location = new System.Drawing.Point(49, 112);
            this.btnOKSc.Name = "btnOKSc";
            this.btnOKSc.Size = new System.Drawing.Size(75, 23);
            this.btnOKSc.TabIndex = 1;
            this.btnOKSc.Text = "OK";
            this.btnOKSc.UseVisualStyleBackColor = true;
            this.btnOKSc.Click += new System.EventHandler(this.btnOKSc_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(214, 65);
            this.label1.TabIndex = 0;
            this.label1.Text = "Short circuit fixture compensation is \r\navailable for this program. \r\n\r\nPlease fit" +
    " a shorting circuit link in place \r\nof each winding, then press OK to continue.";
            // 
            // pPass
            // 
            this.pPass.Controls.Add(this.btnOKScSuccess);
            this.pPass.Controls.Add(this.label3);
            this.pPass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPass.Location = new System.Drawing.Point(0, 0);
            this.pPass.Name = "pPass";
            this.pPass.Size = new System.Drawing.Size(258, 206);
            this.pPass.TabIndex = 7;
            // 
            // btnOKScSuccess
            // 
            this.btnOKScSuccess.Location = new System.Drawing.Point(86, 118);
            this.btnOKScSuccess.Name = "btnOKScSuccess";
            this.btnOKScSuccess.Size = new System.Drawing.Size(75, 23);
            this.btnOKScSuccess.TabIndex = 1;
            this.btnOKScSuccess.Text = "OK";
            this.btnOKScSuccess.UseVisualStyleBackColor = true;
            this.btnOKScSuccess.Click += new System.EventHandler(this.btnOKScSuccess_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(195, 52);
            this.label3.TabIndex = 0;
            this.label3.Text = "Fixture compensation successful. \r\n\r\nRe-connect the component to measure" +
    " \r\nthe test parameters.";
            // 
            // pScFailed
            // 
            this.pScFailed.Controls.Add(this.btnCancelScFailed);
            this.pScFailed.Controls.Add(this.btnRetryScFailed);
            this.pScFailed.Controls.Add(this.label5);
            this.pScFailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pScFailed.Location = new System.Drawing.Point(0, 0);
            this.pScFailed.Name = "pScFailed";
            this.pScFailed.Size = new System.Drawing.Size(258, 206);
            this.pScFailed.TabIndex = 8;
            // 
            // btnCancelScFailed
            // 
            this.btnCancelScFailed.Location = new System.Drawing.Point(133, 105);
            this.btnCancelScFailed.Name = "btnCancelScFailed";
            this.btnCancelScFailed.Size = new System.Drawing.Size(75, 23);
            this.btnCancelScFailed.TabIndex = 2;
            this.btnCancelScFailed.Text = "Cancel";
            this.btnCancelScFailed.UseVisualStyleBackColor = true;
            this.btnCancelScFailed.Click += new System.EventHandler(this.btnCancelScFailed_Click);
            // 
            // btnRetryScFailed
            // 
            this.btnRetryScFailed.Location = new System.Drawing.Point(52, 105);
            this.btnRetryScFailed.Name = "btnRetryScFailed";
            this.btnRetryScFailed.Size = new System.Drawing.Size(75, 23);
            this.btnRetryScFailed.TabIndex = 1;
            this.btnRetryScFailed.Text = "Retry";
            this.btnRetryScFailed.UseVisualStyleBackColor = true;
            this.btnRetryScFailed.Click += new System.EventHandler(this.btnRetryScFailed_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(207, 52);
            this.label5.TabIndex = 0;
            this.label5.Text = "Short circuit compensation has failed.\r\n\r\nPlease check that all windings have been" +
    " \r\nshorted properly before retrying.";
            // 
            // pOc
            // 
            this.pOc.Controls.Add(this.btnCancelOc);
            this.pOc.Controls.Add(this.btnOKOc);
            this.pOc.Controls.Add(this.label2);
            this.pOc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOc.Location = new System.Drawing.Point(0, 0);
            this.pOc.Name = "pOc";
            this.pOc.Size = new System.Drawing.Size(258, 206);
            this.pOc.TabIndex = 9;
            // 
            // btnCancelOc
            // 
            this.btnCancelOc.Location = new System.Drawing.Point(136, 117);
            this.btnCancelOc.Name = "btnCancelOc";
            this.btnCancelOc.Size = new System.Drawing.Size(75, 23);
            this.btnCancelOc.TabIndex = 2;
            this.btnCancelOc.Text = "Cancel";
            this.btnCancelOc.UseVisualStyleBackColor = true;
            this.btnCancelOc.Click += new System.EventHandler(this.btnCancelOc_Click);
            // 
            // btnOKOc
            // 
            this.btnOKOc.Location = new System.Drawing.Point(55, 117);
            this.btnOKOc.Name = "btnOKOc";
            this.btnOKOc.Size = new System.Drawing.Size(75, 23);
            this.btnOKOc.TabIndex = 1;
            this.btnOKOc.Text = "OK";
            this.btnOKOc.UseVisualStyleBackColor = true;
            this.btnOKOc.Click += new System.EventHandler(this.btnOKOc_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(39, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(185, 65);
            this.label2.TabIndex = 0;
            this.label2.Text = "Open circuit fixture compensation is \r\navailable for this program.\r\n\r\nPlease rem" +
    "ove the transformer from \r\nthe fixture, then press OK to continue.";
            // 
            // pOcFailed
            // 
            this.pOcFailed.Controls.Add(this.btnCancelOcFailed);
            this.pOcFailed.Controls.Add(this.btnRetryOcFailed);
            this.pOcFailed.Controls.Add(this.label6);
            this.pOcFailed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOcFailed.Location = new System.Drawing.Point(0, 0);
            this.pOcFailed.Name = "pOcFailed";
            this.pOcFailed.Size = new System.Drawing.Size(258, 206);
            this.pOcFailed.TabIndex = 10;
            // 
            // btnCancelOcFailed
            // 
            this.btnCancelOcFailed.Location = new System.Drawing.Point(131, 116);
            this.btnCancelOcFailed.Name = "btnCancelOcFailed";
            this.btnCancelOcFailed.Size = new System.Drawing.Size(75, 23);
            this.btnCancelOcFailed.TabIndex = 2;
            this.btnCancelOcFailed.Text = "Cancel";
            this.btnCancelOcFailed.UseVisualStyleBackColor = true;
            this.btnCancelOcFailed.Click += new System.EventHandler(this.btnCancelOcFailed_Click);
            // 
            // btnRetryOcFailed
            // 
            this.btnRetryOcFailed.Location = new System.Drawing.Point(49, 116);
            this.btnRetryOcFailed.Name = "btnRetryOcFailed";
            this.btnRetryOcFailed.Size = new System.Drawing.Size(75, 23);
            this.btnRetryOcFailed.TabIndex = 1;
            this.btnRetryOcFailed.Text = "Retry";
            this.btnRetryOcFailed.UseVisualStyleBackColor = true;
            this.btnRetryOcFailed.Click += new System.EventHandler(this.btnRetryOcFailed_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(215, 52);
            this.label6.TabIndex = 0;
            this.label6.Text = "Open circuit compensation has failed.\r\n\r\nPlease check that there is no connectio" +
    "n \r\nbetween any of the windings before retrying.";
            // 
            // pNone
            // 
            this.pNone.Controls.Add(this.btnOKNone);
            this.pNone.Controls.Add(this.label4);
            this.pNone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pNone.Location = new System.Drawing.Point(0, 0);
            this.pNone.Name = "pNone";
            this.pNone.Size = new System.Drawing.Size(258, 206);
            this.pNone.TabIndex = 11;
            // 
            // btnOKNone
            // 
            this.btnOKNone.Location = new System.Drawing.Point(88, 97);
            this.btnOKNone.Name = "btnOKNone";
            this.btnOKNone.Size = new System.Drawing.Size(75, 23);
            this.btnOKNone.TabIndex = 1;
            this.btnOKNone.Text = "OK";
            this.btnOKNone.UseVisualStyleBackColor = true;
            this.btnOKNone.Click += new System.EventHandler(this.btnOKNone_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(211, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "There is not a program to be run on the AT.";
            // 
            // pNoComp
            // 
            this.pNoComp.Controls.Add(this.btnOKNoComp);
            this.pNoComp.Controls.Add(this.label7);
            this.pNoComp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pNoComp.Location = new System.Drawing.Point(0, 0);
            this.pNoComp.Name = "pNoComp";
            this.pNoComp.Size = new System.Drawing.Size(258, 206);
            this.pNoComp.TabIndex = 12;
            // 
            // btnOKNoComp
            // 
            this.btnOKNoComp.Location = new System.Drawing.Point(91, 100);
            this.btnOKNoComp.Name = "btnOKNoComp";
            this.btnOKNoComp.Size = new System.Drawing.Size(75, 23);
            this.btnOKNoComp.TabIndex = 1;
            this.btnOKNoComp.Text = "OK";
            this.btnOKNoComp.UseVisualStyleBackColor = true;
            this.btnOKNoComp.Click += new System.EventHandler(this.btnOKNoComp_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(31, 46);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(192, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Compensation has not been performed.";
            // 
            // ProgressBarOverlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pProgressBar);
            this.Controls.Add(this.pNoComp);
            this.Controls.Add(this.pNone);
            this.Controls.Add(this.pOcFailed);
            this.Controls.Add(this.pOc);
            this.Controls.Add(this.pScFailed);
            this.Controls.Add(this.pPass);
            this.Controls.Add(this.pSc);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProgressBarOverlay";
            this.Size = new System.Drawing.Size(258, 206);
            this.pProgressBar.ResumeLayout(false);
            this.pProgressBar.PerformLayout();
            this.pSc.ResumeLayout(false);
            this.pSc.PerformLayout();
            this.pPass.ResumeLayout(false);
            this.pPass.PerformLayout();
            this.pScFailed.ResumeLayout(false);
            this.pScFailed.PerformLayout();
            this.pOc.ResumeLayout(false);
            this.pOc.PerformLayout();
            this.pOcFailed.ResumeLayout(false);
            this.pOcFailed.PerformLayout();
            this.pNone.ResumeLayout(false);
            this.pNone.PerformLayout();
            this.pNoComp.ResumeLayout(false);
            this.pNoComp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
