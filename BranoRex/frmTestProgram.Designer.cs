namespace BranoRex
{
    partial class frmTestProgram
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTestProgram));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tlpMainPanelCanvas = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnMaxMinSchematic = new System.Windows.Forms.Button();
            this.panelCanvas = new System.Windows.Forms.Panel();
            this.btnMaxMinTest = new System.Windows.Forms.Button();
            this.tcTests = new System.Windows.Forms.TabControl();
            this.tpGeneralTests = new System.Windows.Forms.TabPage();
            this.lbxTestsTakenGeneral = new System.Windows.Forms.ListBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTestUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveTestDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.duplicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setErrorCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllTestInfoToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tpAuditTests = new System.Windows.Forms.TabPage();
            this.lbxTestsTakenAudit = new System.Windows.Forms.ListBox();
            this.tpDiagnosticTests = new System.Windows.Forms.TabPage();
            this.lbxTestsTakenDiagnostic = new System.Windows.Forms.ListBox();
            this.lbxTestList = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tlpMainPanelCanvas.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tcTests.SuspendLayout();
            this.tpGeneralTests.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tpAuditTests.SuspendLayout();
            this.tpDiagnosticTests.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lbxTestList);
            this.splitContainer1.Size = new System.Drawing.Size(1002, 723);
            this.splitContainer1.SplitterDistance = 717;
            this.splitContainer1.TabIndex = 6;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tlpMainPanelCanvas);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.splitContainer2.Panel2.Controls.Add(this.btnMaxMinTest);
            this.splitContainer2.Panel2.Controls.Add(this.tcTests);
            this.splitContainer2.Size = new System.Drawing.Size(713, 719);
            this.splitContainer2.SplitterDistance = 466;
            this.splitContainer2.TabIndex = 0;
            // 
            // tlpMainPanelCanvas
            // 
            this.tlpMainPanelCanvas.BackColor = System.Drawing.Color.Gainsboro;
            this.tlpMainPanelCanvas.ColumnCount = 1;
            this.tlpMainPanelCanvas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainPanelCanvas.Controls.Add(this.panel2, 0, 0);
            this.tlpMainPanelCanvas.Controls.Add(this.panelCanvas, 0, 1);
            this.tlpMainPanelCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMainPanelCanvas.Location = new System.Drawing.Point(0, 0);
            this.tlpMainPanelCanvas.Name = "tlpMainPanelCanvas";
            this.tlpMainPanelCanvas.RowCount = 3;
            this.tlpMainPanelCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tlpMainPanelCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMainPanelCanvas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpMainPanelCanvas.Size = new System.Drawing.Size(713, 466);
            this.tlpMainPanelCanvas.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Gainsboro;
            this.panel2.Controls.Add(this.btnMaxMinSchematic);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(707, 21);
            this.panel2.TabIndex = 7;
            // 
            // btnMaxMinSchematic
            // 
            this.btnMaxMinSchematic.BackColor = System.Drawing.Color.White;
            this.btnMaxMinSchematic.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnMaxMinSchematic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaxMinSchematic.Location = new System.Drawing.Point(632, 0);
            this.btnMaxMinSchematic.Name = "btnMaxMinSchematic";
            this.btnMaxMinSchematic.Size = new System.Drawing.Size(75, 21);
            this.btnMaxMinSchematic.TabIndex = 3;
            this.btnMaxMinSchematic.Text = "Maximize";
            this.btnMaxMinSchematic.UseVisualStyleBackColor = false;
            this.btnMaxMinSchematic.Click += new System.EventHandler(this.BtnMaxMinSchematic_Click);
            // 
            // panelCanvas
            // 
            this.panelCanvas.AutoScroll = true;
            this.panelCanvas.BackColor = System.Drawing.Color.Gainsboro;
            this.panelCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCanvas.Location = new System.Drawing.Point(3, 30);
            this.panelCanvas.Name = "panelCanvas";
            this.panelCanvas.Size = new System.Drawing.Size(707, 428);
            this.panelCanvas.TabIndex = 6;
            // 
            // btnMaxMinTest
            // 
            this.btnMaxMinTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaxMinTest.BackColor = System.Drawing.Color.White;
            this.btnMaxMinTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaxMinTest.Location = new System.Drawing.Point(638, 1);
            this.btnMaxMinTest.Name = "btnMaxMinTest";
            this.btnMaxMinTest.Size = new System.Drawing.Size(75, 21);
            this.btnMaxMinTest.TabIndex = 8;
            this.btnMaxMinTest.Text = "Maximize";
            this.btnMaxMinTest.UseVisualStyleBackColor = false;
            this.btnMaxMinTest.Click += new System.EventHandler(this.BtnMaxMinTest_Click);
            // 
            // tcTests
            // 
            this.tcTests.Controls.Add(this.tpGeneralTests);
            this.tcTests.Controls.Add(this.tpAuditTests);
            this.tcTests.Controls.Add(this.tpDiagnosticTests);
            this.tcTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcTests.ItemSize = new System.Drawing.Size(78, 21);
            this.tcTests.Location = new System.Drawing.Point(0, 0);
            this.tcTests.Name = "tcTests";
            this.tcTests.SelectedIndex = 0;
            this.tcTests.Size = new System.Drawing.Size(713, 249);
            this.tcTests.TabIndex = 7;
            this.tcTests.SelectedIndexChanged += new System.EventHandler(this.TcTests_SelectedIndexChanged);
            // 
            // tpGeneralTests
            // 
            this.tpGeneralTests.BackColor = System.Drawing.Color.White;
            this.tpGeneralTests.Controls.Add(this.lbxTestsTakenGeneral);
            this.tpGeneralTests.Location = new System.Drawing.Point(4, 25);
            this.tpGeneralTests.Name = "tpGeneralTests";
            this.tpGeneralTests.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneralTests.Size = new System.Drawing.Size(705, 220);
            this.tpGeneralTests.TabIndex = 0;
            this.tpGeneralTests.Text = "General Tests";
            // 
            // lbxTestsTakenGeneral
            // 
            this.lbxTestsTakenGeneral.AllowDrop = true;
            this.lbxTestsTakenGeneral.BackColor = System.Drawing.Color.White;
            this.lbxTestsTakenGeneral.ContextMenuStrip = this.contextMenuStrip1;
            this.lbxTestsTakenGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTestsTakenGeneral.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbxTestsTakenGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbxTestsTakenGeneral.FormattingEnabled = true;
            this.lbxTestsTakenGeneral.IntegralHeight = false;
            this.lbxTestsTakenGeneral.Location = new System.Drawing.Point(3, 3);
            this.lbxTestsTakenGeneral.Name = "lbxTestsTakenGeneral";
            this.lbxTestsTakenGeneral.Size = new System.Drawing.Size(699, 214);
            this.lbxTestsTakenGeneral.TabIndex = 7;
            this.lbxTestsTakenGeneral.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbxTestsTaken_DrawItem);
            this.lbxTestsTakenGeneral.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.LbxTestsTaken_MeasureItem);
            this.lbxTestsTakenGeneral.DoubleClick += new System.EventHandler(this.LbxTestsTaken_DoubleClick);
            this.lbxTestsTakenGeneral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LbxTestsTaken_KeyDown);
            this.lbxTestsTakenGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LbxTestsTaken_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeselectToolStripMenuItem,
            this.moveTestUpToolStripMenuItem,
            this.moveTestDownToolStripMenuItem,
            this.duplicaToolStripMenuItem,
            this.setErrorCodeToolStripMenuItem,
            this.saveAllTestInfoToCSVToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(204, 136);
            // 
            // DeselectToolStripMenuItem
            // 
            this.DeselectToolStripMenuItem.Name = "DeselectToolStripMenuItem";
            this.DeselectToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.DeselectToolStripMenuItem.Text = "Deselect test";
            this.DeselectToolStripMenuItem.Click += new System.EventHandler(this.DeselectToolStripMenuItem_Click);
            // 
            // moveTestUpToolStripMenuItem
            // 
            this.moveTestUpToolStripMenuItem.Name = "moveTestUpToolStripMenuItem";
            this.moveTestUpToolStripMenuItem.ShowShortcutKeys = false;
            this.moveTestUpToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.moveTestUpToolStripMenuItem.Text = "Move test up";
            this.moveTestUpToolStripMenuItem.Click += new System.EventHandler(this.MoveTestUpToolStripMenuItem_Click);
            // 
            // moveTestDownToolStripMenuItem
            // 
            this.moveTestDownToolStripMenuItem.Name = "moveTestDownToolStripMenuItem";
            this.moveTestDownToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.moveTestDownToolStripMenuItem.Text = "Move test down";
            this.moveTestDownToolStripMenuItem.Click += new System.EventHandler(this.MoveTestDownToolStripMenuItem_Click);
            // 
            // duplicaToolStripMenuItem
            // 
            this.duplicaToolStripMenuItem.Name = "duplicaToolStripMenuItem";
            this.duplicaToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.duplicaToolStripMenuItem.Text = "Duplicate Test";
            this.duplicaToolStripMenuItem.Click += new System.EventHandler(this.DuplicaToolStripMenuItem_Click);
            // 
            // setErrorCodeToolStripMenuItem
            // 
            this.setErrorCodeToolStripMenuItem.Name = "setErrorCodeToolStripMenuItem";
            this.setErrorCodeToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.setErrorCodeToolStripMenuItem.Text = "Set Error Code";
            this.setErrorCodeToolStripMenuItem.Click += new System.EventHandler(this.SetErrorCodeToolStripMenuItem_Click);
            // 
            // saveAllTestInfoToCSVToolStripMenuItem
            // 
            this.saveAllTestInfoToCSVToolStripMenuItem.Name = "saveAllTestInfoToCSVToolStripMenuItem";
            this.saveAllTestInfoToCSVToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.saveAllTestInfoToCSVToolStripMenuItem.Text = "Save All Test info to .CSV";
            this.saveAllTestInfoToCSVToolStripMenuItem.Visible = false;
            this.saveAllTestInfoToCSVToolStripMenuItem.Click += new System.EventHandler(this.SaveAllTestInfoToCSVToolStripMenuItem_Click);
            // 
            // tpAuditTests
            // 
            this.tpAuditTests.BackColor = System.Drawing.Color.White;
            this.tpAuditTests.Controls.Add(this.lbxTestsTakenAudit);
            this.tpAuditTests.Location = new System.Drawing.Point(4, 25);
            this.tpAuditTests.Name = "tpAuditTests";
            this.tpAuditTests.Padding = new System.Windows.Forms.Padding(3);
            this.tpAuditTests.Size = new System.Drawing.Size(705, 220);
            this.tpAuditTests.TabIndex = 1;
            this.tpAuditTests.Text = "Audit Tests";
            // 
            // lbxTestsTakenAudit
            // 
            this.lbxTestsTakenAudit.AllowDrop = true;
            this.lbxTestsTakenAudit.ContextMenuStrip = this.contextMenuStrip1;
            this.lbxTestsTakenAudit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTestsTakenAudit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbxTestsTakenAudit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbxTestsTakenAudit.FormattingEnabled = true;
            this.lbxTestsTakenAudit.IntegralHeight = false;
            this.lbxTestsTakenAudit.Location = new System.Drawing.Point(3, 3);
            this.lbxTestsTakenAudit.Name = "lbxTestsTakenAudit";
            this.lbxTestsTakenAudit.Size = new System.Drawing.Size(699, 214);
            this.lbxTestsTakenAudit.TabIndex = 8;
            this.lbxTestsTakenAudit.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbxTestsTakenAudit_DrawItem);
            this.lbxTestsTakenAudit.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.LbxTestsTakenAudit_MeasureItem);
            this.lbxTestsTakenAudit.DragOver += new System.Windows.Forms.DragEventHandler(this.LbxTestsTakenAudit_DragOver);
            this.lbxTestsTakenAudit.DoubleClick += new System.EventHandler(this.LbxTestsTakenAudit_DoubleClick);
            this.lbxTestsTakenAudit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LbxTestsTakenAudit_KeyDown);
            this.lbxTestsTakenAudit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LbxTestsTakenAudit_MouseDown);
            // 
            // tpDiagnosticTests
            // 
            this.tpDiagnosticTests.BackColor = System.Drawing.Color.White;
            this.tpDiagnosticTests.Controls.Add(this.lbxTestsTakenDiagnostic);
            this.tpDiagnosticTests.Location = new System.Drawing.Point(4, 25);
            this.tpDiagnosticTests.Name = "tpDiagnosticTests";
            this.tpDiagnosticTests.Padding = new System.Windows.Forms.Padding(3);
            this.tpDiagnosticTests.Size = new System.Drawing.Size(705, 220);
            this.tpDiagnosticTests.TabIndex = 2;
            this.tpDiagnosticTests.Text = "Diagnostic Tests";
            // 
            // lbxTestsTakenDiagnostic
            // 
            this.lbxTestsTakenDiagnostic.AllowDrop = true;
            this.lbxTestsTakenDiagnostic.ContextMenuStrip = this.contextMenuStrip1;
            this.lbxTestsTakenDiagnostic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTestsTakenDiagnostic.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lbxTestsTakenDiagnostic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbxTestsTakenDiagnostic.FormattingEnabled = true;
            this.lbxTestsTakenDiagnostic.IntegralHeight = false;
            this.lbxTestsTakenDiagnostic.Location = new System.Drawing.Point(3, 3);
            this.lbxTestsTakenDiagnostic.Name = "lbxTestsTakenDiagnostic";
            this.lbxTestsTakenDiagnostic.Size = new System.Drawing.Size(699, 214);
            this.lbxTestsTakenDiagnostic.TabIndex = 8;
            this.lbxTestsTakenDiagnostic.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.LbxTestsTakenDiagnostic_DrawItem);
            this.lbxTestsTakenDiagnostic.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.LbxTestsTakenDiagnostic_MeasureItem);
            this.lbxTestsTakenDiagnostic.DragOver += new System.Windows.Forms.DragEventHandler(this.LbxTestsTakenDiagnostic_DragOver);
            this.lbxTestsTakenDiagnostic.DoubleClick += new System.EventHandler(this.LbxTestsTakenDiagnostic_DoubleClick);
            this.lbxTestsTakenDiagnostic.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LbxTestsTakenDiagnostic_KeyDown);
            this.lbxTestsTakenDiagnostic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LbxTestsTakenDiagnostic_MouseDown);
            // 
            // lbxTestList
            // 
            this.lbxTestList.BackColor = System.Drawing.Color.White;
            this.lbxTestList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTestList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lbxTestList.FormattingEnabled = true;
            this.lbxTestList.ItemHeight = 15;
            this.lbxTestList.Location = new System.Drawing.Point(0, 0);
            this.lbxTestList.Name = "lbxTestList";
            this.lbxTestList.Size = new System.Drawing.Size(277, 719);
            this.lbxTestList.TabIndex = 3;
            this.lbxTestList.DoubleClick += new System.EventHandler(this.LbxTestList_DoubleClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 729F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 729);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // frmTestProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTestProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test Program";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tlpMainPanelCanvas.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tcTests.ResumeLayout(false);
            this.tpGeneralTests.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tpAuditTests.ResumeLayout(false);
            this.tpDiagnosticTests.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
