namespace BranoRex.Menu.Program.AutoProgram
{
    partial class FrmAutoProgram
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// The fields are declared in FrmAutoProgram.cs and Dispose is in FrmAutoProgram.Events.cs. The
        /// step group boxes sit directly on the form, because IndexChanged hides the form's own
        /// group boxes; gbSelectHipot sits inside gbStressTestConfiguration.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerProgramExecution = new System.ComponentModel.BackgroundWorker();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbSelectPartType = new System.Windows.Forms.GroupBox();
            this.cbxPartType = new System.Windows.Forms.ComboBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.gbDrawSchematic = new System.Windows.Forms.GroupBox();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.gbInputWindingSelection = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.pnlInputWindingSelection = new System.Windows.Forms.Panel();
            this.gbStressTestConfiguration = new System.Windows.Forms.GroupBox();
            this.HiPotTextBox = new System.Windows.Forms.RichTextBox();
            this.gbSelectHipot = new System.Windows.Forms.GroupBox();
            this.rbtnHPAC = new System.Windows.Forms.RadioButton();
            this.rbtnHPDC = new System.Windows.Forms.RadioButton();
            this.pnlHpacHpdc = new System.Windows.Forms.Panel();
            this.gbLearning = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.gbShortCircuitCompensation = new System.Windows.Forms.GroupBox();
            this.richTextBox6 = new System.Windows.Forms.RichTextBox();
            this.gbOpenCircuitCompensation = new System.Windows.Forms.GroupBox();
            this.richTextBox8 = new System.Windows.Forms.RichTextBox();
            this.gbProgramExecution = new System.Windows.Forms.GroupBox();
            this.richTextBox7 = new System.Windows.Forms.RichTextBox();
            this.gbMessage = new System.Windows.Forms.GroupBox();
            this.tlpMessage = new System.Windows.Forms.TableLayoutPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOKMsg = new System.Windows.Forms.Button();
            this.gbRetryMsg = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblRetryMsg = new System.Windows.Forms.Label();
            this.btnRetry_RC = new System.Windows.Forms.Button();
            this.btnCancel_RC = new System.Windows.Forms.Button();
            this.gbProgressBar = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.panelMain.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.gbSelectPartType.SuspendLayout();
            this.gbDrawSchematic.SuspendLayout();
            this.gbInputWindingSelection.SuspendLayout();
            this.gbStressTestConfiguration.SuspendLayout();
            this.gbSelectHipot.SuspendLayout();
            this.gbLearning.SuspendLayout();
            this.gbShortCircuitCompensation.SuspendLayout();
            this.gbOpenCircuitCompensation.SuspendLayout();
            this.gbProgramExecution.SuspendLayout();
            this.gbMessage.SuspendLayout();
            this.tlpMessage.SuspendLayout();
            this.gbRetryMsg.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbProgressBar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1_RunWorkerCompleted);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tlpMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMain.Location = new System.Drawing.Point(0, 362);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(520, 48);
            this.panelMain.TabIndex = 0;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.Controls.Add(this.btnBack, 1, 0);
            this.tlpMain.Controls.Add(this.btnSkip, 2, 0);
            this.tlpMain.Controls.Add(this.btnOK, 3, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(520, 48);
            this.tlpMain.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(90, 30);
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "< Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.BtnPrevious_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(90, 30);
            this.btnSkip.TabIndex = 1;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.BtnSkip_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.Enabled = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // gbSelectPartType
            // 
            this.gbSelectPartType.Controls.Add(this.cbxPartType);
            this.gbSelectPartType.Controls.Add(this.txtMsg);
            this.gbSelectPartType.Location = new System.Drawing.Point(12, 12);
            this.gbSelectPartType.Name = "gbSelectPartType";
            this.gbSelectPartType.Size = new System.Drawing.Size(496, 340);
            this.gbSelectPartType.TabIndex = 1;
            this.gbSelectPartType.TabStop = false;
            this.gbSelectPartType.Text = "Select Part Type";
            this.gbSelectPartType.Visible = false;
            // 
            // cbxPartType
            // 
            this.cbxPartType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPartType.FormattingEnabled = true;
            this.cbxPartType.Location = new System.Drawing.Point(16, 28);
            this.cbxPartType.Name = "cbxPartType";
            this.cbxPartType.Size = new System.Drawing.Size(464, 21);
            this.cbxPartType.TabIndex = 0;
            this.cbxPartType.SelectedIndexChanged += new System.EventHandler(this.CbxPartType_SelectedIndexChanged);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new System.Drawing.Point(16, 60);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMsg.Size = new System.Drawing.Size(464, 264);
            this.txtMsg.TabIndex = 1;
            this.txtMsg.TabStop = false;
            // 
            // gbDrawSchematic
            // 
            this.gbDrawSchematic.Controls.Add(this.richTextBox3);
            this.gbDrawSchematic.Location = new System.Drawing.Point(12, 12);
            this.gbDrawSchematic.Name = "gbDrawSchematic";
            this.gbDrawSchematic.Size = new System.Drawing.Size(496, 340);
            this.gbDrawSchematic.TabIndex = 2;
            this.gbDrawSchematic.TabStop = false;
            this.gbDrawSchematic.Text = "Draw Schematic";
            this.gbDrawSchematic.Visible = false;
            // 
            // richTextBox3
            // 
            this.richTextBox3.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox3.Location = new System.Drawing.Point(16, 28);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(464, 296);
            this.richTextBox3.TabIndex = 0;
            this.richTextBox3.TabStop = false;
            this.richTextBox3.Text = "Draw the schematic of the part in the main window and connect every terminal to a tester node.\n\nThen press OK.";
            // 
            // gbInputWindingSelection
            // 
            this.gbInputWindingSelection.Controls.Add(this.richTextBox2);
            this.gbInputWindingSelection.Controls.Add(this.pnlInputWindingSelection);
            this.gbInputWindingSelection.Location = new System.Drawing.Point(12, 12);
            this.gbInputWindingSelection.Name = "gbInputWindingSelection";
            this.gbInputWindingSelection.Size = new System.Drawing.Size(496, 340);
            this.gbInputWindingSelection.TabIndex = 3;
            this.gbInputWindingSelection.TabStop = false;
            this.gbInputWindingSelection.Text = "Input Winding Selection";
            this.gbInputWindingSelection.Visible = false;
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.Location = new System.Drawing.Point(16, 22);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(464, 44);
            this.richTextBox2.TabIndex = 0;
            this.richTextBox2.TabStop = false;
            this.richTextBox2.Text = "Enter the test signal of the input winding and select its high and low terminals.";
            // 
            // pnlInputWindingSelection
            // 
            this.pnlInputWindingSelection.Location = new System.Drawing.Point(12, 72);
            this.pnlInputWindingSelection.Name = "pnlInputWindingSelection";
            this.pnlInputWindingSelection.Size = new System.Drawing.Size(474, 258);
            this.pnlInputWindingSelection.TabIndex = 1;
            // 
            // gbStressTestConfiguration
            // 
            this.gbStressTestConfiguration.Controls.Add(this.HiPotTextBox);
            this.gbStressTestConfiguration.Controls.Add(this.gbSelectHipot);
            this.gbStressTestConfiguration.Controls.Add(this.pnlHpacHpdc);
            this.gbStressTestConfiguration.Location = new System.Drawing.Point(12, 12);
            this.gbStressTestConfiguration.Name = "gbStressTestConfiguration";
            this.gbStressTestConfiguration.Size = new System.Drawing.Size(496, 340);
            this.gbStressTestConfiguration.TabIndex = 4;
            this.gbStressTestConfiguration.TabStop = false;
            this.gbStressTestConfiguration.Text = "Stress Test Configuration";
            this.gbStressTestConfiguration.Visible = false;
            // 
            // HiPotTextBox
            // 
            this.HiPotTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.HiPotTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HiPotTextBox.Location = new System.Drawing.Point(16, 22);
            this.HiPotTextBox.Name = "HiPotTextBox";
            this.HiPotTextBox.ReadOnly = true;
            this.HiPotTextBox.Size = new System.Drawing.Size(464, 44);
            this.HiPotTextBox.TabIndex = 0;
            this.HiPotTextBox.TabStop = false;
            this.HiPotTextBox.Text = "Choose the high-voltage stress test and enter its parameters.";
            // 
            // gbSelectHipot
            // 
            this.gbSelectHipot.Controls.Add(this.rbtnHPAC);
            this.gbSelectHipot.Controls.Add(this.rbtnHPDC);
            this.gbSelectHipot.Location = new System.Drawing.Point(16, 70);
            this.gbSelectHipot.Name = "gbSelectHipot";
            this.gbSelectHipot.Size = new System.Drawing.Size(464, 48);
            this.gbSelectHipot.TabIndex = 1;
            this.gbSelectHipot.TabStop = false;
            this.gbSelectHipot.Text = "Stress Test";
            // 
            // rbtnHPAC
            // 
            this.rbtnHPAC.AutoSize = true;
            this.rbtnHPAC.Location = new System.Drawing.Point(16, 20);
            this.rbtnHPAC.Name = "rbtnHPAC";
            this.rbtnHPAC.Size = new System.Drawing.Size(55, 17);
            this.rbtnHPAC.TabIndex = 0;
            this.rbtnHPAC.TabStop = true;
            this.rbtnHPAC.Text = "HPAC";
            this.rbtnHPAC.UseVisualStyleBackColor = true;
            this.rbtnHPAC.CheckedChanged += new System.EventHandler(this.RbtnHPAC_CheckedChanged);
            this.rbtnHPAC.Click += new System.EventHandler(this.RbtnHPAC_Click);
            // 
            // rbtnHPDC
            // 
            this.rbtnHPDC.AutoSize = true;
            this.rbtnHPDC.Location = new System.Drawing.Point(120, 20);
            this.rbtnHPDC.Name = "rbtnHPDC";
            this.rbtnHPDC.Size = new System.Drawing.Size(55, 17);
            this.rbtnHPDC.TabIndex = 1;
            this.rbtnHPDC.TabStop = true;
            this.rbtnHPDC.Text = "HPDC";
            this.rbtnHPDC.UseVisualStyleBackColor = true;
            this.rbtnHPDC.CheckedChanged += new System.EventHandler(this.RbtnHPDC_CheckedChanged);
            this.rbtnHPDC.Click += new System.EventHandler(this.RbtnHPDC_Click);
            // 
            // pnlHpacHpdc
            // 
            this.pnlHpacHpdc.Location = new System.Drawing.Point(12, 124);
            this.pnlHpacHpdc.Name = "pnlHpacHpdc";
            this.pnlHpacHpdc.Size = new System.Drawing.Size(474, 206);
            this.pnlHpacHpdc.TabIndex = 2;
            // 
            // gbLearning
            // 
            this.gbLearning.Controls.Add(this.richTextBox1);
            this.gbLearning.Location = new System.Drawing.Point(12, 12);
            this.gbLearning.Name = "gbLearning";
            this.gbLearning.Size = new System.Drawing.Size(496, 340);
            this.gbLearning.TabIndex = 5;
            this.gbLearning.TabStop = false;
            this.gbLearning.Text = "Generate Program";
            this.gbLearning.Visible = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(16, 28);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(464, 296);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "Connect the part to the tester.\n\nPress OK to measure the windings, generate the test program and download it to the tester.";
            // 
            // gbShortCircuitCompensation
            // 
            this.gbShortCircuitCompensation.Controls.Add(this.richTextBox6);
            this.gbShortCircuitCompensation.Location = new System.Drawing.Point(12, 12);
            this.gbShortCircuitCompensation.Name = "gbShortCircuitCompensation";
            this.gbShortCircuitCompensation.Size = new System.Drawing.Size(496, 340);
            this.gbShortCircuitCompensation.TabIndex = 6;
            this.gbShortCircuitCompensation.TabStop = false;
            this.gbShortCircuitCompensation.Text = "Short-Circuit Compensation";
            this.gbShortCircuitCompensation.Visible = false;
            // 
            // richTextBox6
            // 
            this.richTextBox6.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox6.Location = new System.Drawing.Point(16, 28);
            this.richTextBox6.Name = "richTextBox6";
            this.richTextBox6.ReadOnly = true;
            this.richTextBox6.Size = new System.Drawing.Size(464, 296);
            this.richTextBox6.TabIndex = 0;
            this.richTextBox6.TabStop = false;
            this.richTextBox6.Text = "Remove the part and short the fixture terminals.\n\nPress OK to run the short-circuit compensation, or Skip.";
            // 
            // gbOpenCircuitCompensation
            // 
            this.gbOpenCircuitCompensation.Controls.Add(this.richTextBox8);
            this.gbOpenCircuitCompensation.Location = new System.Drawing.Point(12, 12);
            this.gbOpenCircuitCompensation.Name = "gbOpenCircuitCompensation";
            this.gbOpenCircuitCompensation.Size = new System.Drawing.Size(496, 340);
            this.gbOpenCircuitCompensation.TabIndex = 7;
            this.gbOpenCircuitCompensation.TabStop = false;
            this.gbOpenCircuitCompensation.Text = "Open-Circuit Compensation";
            this.gbOpenCircuitCompensation.Visible = false;
            // 
            // richTextBox8
            // 
            this.richTextBox8.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox8.Location = new System.Drawing.Point(16, 28);
            this.richTextBox8.Name = "richTextBox8";
            this.richTextBox8.ReadOnly = true;
            this.richTextBox8.Size = new System.Drawing.Size(464, 296);
            this.richTextBox8.TabIndex = 0;
            this.richTextBox8.TabStop = false;
            this.richTextBox8.Text = "Remove the short and leave the fixture terminals open.\n\nPress OK to run the open-circuit compensation, or Skip.";
            // 
            // gbProgramExecution
            // 
            this.gbProgramExecution.Controls.Add(this.richTextBox7);
            this.gbProgramExecution.Location = new System.Drawing.Point(12, 12);
            this.gbProgramExecution.Name = "gbProgramExecution";
            this.gbProgramExecution.Size = new System.Drawing.Size(496, 340);
            this.gbProgramExecution.TabIndex = 8;
            this.gbProgramExecution.TabStop = false;
            this.gbProgramExecution.Text = "Program Execution";
            this.gbProgramExecution.Visible = false;
            // 
            // richTextBox7
            // 
            this.richTextBox7.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox7.Location = new System.Drawing.Point(16, 28);
            this.richTextBox7.Name = "richTextBox7";
            this.richTextBox7.ReadOnly = true;
            this.richTextBox7.Size = new System.Drawing.Size(464, 296);
            this.richTextBox7.TabIndex = 0;
            this.richTextBox7.TabStop = false;
            this.richTextBox7.Text = "Connect a good part to the fixture.\n\nPress OK to run the program and set the limits of every test from its results.";
            // 
            // gbMessage
            // 
            this.gbMessage.Controls.Add(this.tlpMessage);
            this.gbMessage.Location = new System.Drawing.Point(12, 12);
            this.gbMessage.Name = "gbMessage";
            this.gbMessage.Size = new System.Drawing.Size(496, 340);
            this.gbMessage.TabIndex = 9;
            this.gbMessage.TabStop = false;
            this.gbMessage.Text = "Message";
            this.gbMessage.Visible = false;
            // 
            // tlpMessage
            // 
            this.tlpMessage.ColumnCount = 1;
            this.tlpMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMessage.Controls.Add(this.lblMessage, 0, 0);
            this.tlpMessage.Controls.Add(this.btnOKMsg, 0, 1);
            this.tlpMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMessage.Name = "tlpMessage";
            this.tlpMessage.RowCount = 2;
            this.tlpMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlpMessage.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "No tester answered on the configured port.\n\nConnect the tester, check the port setting and open Auto Program again.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOKMsg
            // 
            this.btnOKMsg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOKMsg.Name = "btnOKMsg";
            this.btnOKMsg.Size = new System.Drawing.Size(90, 30);
            this.btnOKMsg.TabIndex = 1;
            this.btnOKMsg.Text = "OK";
            this.btnOKMsg.UseVisualStyleBackColor = true;
            this.btnOKMsg.Click += new System.EventHandler(this.BtnOKMsg_Click);
            // 
            // gbRetryMsg
            // 
            this.gbRetryMsg.Controls.Add(this.tableLayoutPanel2);
            this.gbRetryMsg.Location = new System.Drawing.Point(12, 12);
            this.gbRetryMsg.Name = "gbRetryMsg";
            this.gbRetryMsg.Size = new System.Drawing.Size(496, 340);
            this.gbRetryMsg.TabIndex = 10;
            this.gbRetryMsg.TabStop = false;
            this.gbRetryMsg.Text = "Compensation";
            this.gbRetryMsg.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblRetryMsg, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnRetry_RC, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel_RC, 1, 2);
            this.tableLayoutPanel2.SetColumnSpan(this.label2, 2);
            this.tableLayoutPanel2.SetColumnSpan(this.lblRetryMsg, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.TabIndex = 0;
            this.label2.Text = "The compensation did not pass.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRetryMsg
            // 
            this.lblRetryMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRetryMsg.Name = "lblRetryMsg";
            this.lblRetryMsg.TabIndex = 1;
            this.lblRetryMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRetry_RC
            // 
            this.btnRetry_RC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRetry_RC.Name = "btnRetry_RC";
            this.btnRetry_RC.Size = new System.Drawing.Size(90, 30);
            this.btnRetry_RC.TabIndex = 2;
            this.btnRetry_RC.Text = "Retry";
            this.btnRetry_RC.UseVisualStyleBackColor = true;
            this.btnRetry_RC.Click += new System.EventHandler(this.BtnRetry_RC_Click);
            // 
            // btnCancel_RC
            // 
            this.btnCancel_RC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel_RC.Name = "btnCancel_RC";
            this.btnCancel_RC.Size = new System.Drawing.Size(90, 30);
            this.btnCancel_RC.TabIndex = 3;
            this.btnCancel_RC.Text = "Cancel";
            this.btnCancel_RC.UseVisualStyleBackColor = true;
            this.btnCancel_RC.Click += new System.EventHandler(this.BtnCancel_RC_Click);
            // 
            // gbProgressBar
            // 
            this.gbProgressBar.Controls.Add(this.tableLayoutPanel1);
            this.gbProgressBar.Location = new System.Drawing.Point(12, 12);
            this.gbProgressBar.Name = "gbProgressBar";
            this.gbProgressBar.Size = new System.Drawing.Size(496, 340);
            this.gbProgressBar.TabIndex = 11;
            this.gbProgressBar.TabStop = false;
            this.gbProgressBar.Text = "Progress";
            this.gbProgressBar.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Please wait...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(440, 23);
            this.progressBar.TabIndex = 1;
            // 
            // FrmAutoProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 410);
            this.Controls.Add(this.gbSelectPartType);
            this.Controls.Add(this.gbDrawSchematic);
            this.Controls.Add(this.gbInputWindingSelection);
            this.Controls.Add(this.gbStressTestConfiguration);
            this.Controls.Add(this.gbLearning);
            this.Controls.Add(this.gbShortCircuitCompensation);
            this.Controls.Add(this.gbOpenCircuitCompensation);
            this.Controls.Add(this.gbProgramExecution);
            this.Controls.Add(this.gbMessage);
            this.Controls.Add(this.gbRetryMsg);
            this.Controls.Add(this.gbProgressBar);
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutoProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Program";
            this.panelMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.gbSelectPartType.ResumeLayout(false);
            this.gbSelectPartType.PerformLayout();
            this.gbDrawSchematic.ResumeLayout(false);
            this.gbInputWindingSelection.ResumeLayout(false);
            this.gbStressTestConfiguration.ResumeLayout(false);
            this.gbSelectHipot.ResumeLayout(false);
            this.gbSelectHipot.PerformLayout();
            this.gbLearning.ResumeLayout(false);
            this.gbShortCircuitCompensation.ResumeLayout(false);
            this.gbOpenCircuitCompensation.ResumeLayout(false);
            this.gbProgramExecution.ResumeLayout(false);
            this.gbMessage.ResumeLayout(false);
            this.tlpMessage.ResumeLayout(false);
            this.gbRetryMsg.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.gbProgressBar.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
