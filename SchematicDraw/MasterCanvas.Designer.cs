namespace SchematicDraw
{
    partial class MasterCanvas
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            czLeft = new System.Windows.Forms.PictureBox();
            czRight = new System.Windows.Forms.PictureBox();
            tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            node1 = new Node();
            node3 = new Node();
            node5 = new Node();
            node7 = new Node();
            node9 = new Node();
            node11 = new Node();
            node13 = new Node();
            node15 = new Node();
            node17 = new Node();
            node19 = new Node();
            tlpRight = new System.Windows.Forms.TableLayoutPanel();
            node2 = new Node();
            node4 = new Node();
            node6 = new Node();
            node8 = new Node();
            node10 = new Node();
            node12 = new Node();
            node14 = new Node();
            node16 = new Node();
            node18 = new Node();
            node20 = new Node();
            tmInvalidator = new System.Windows.Forms.Timer(components);
            graphicalOverlay1 = new GraphicalOverlay(components);
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)czLeft).BeginInit();
            ((System.ComponentModel.ISupportInitialize)czRight).BeginInit();
            tlpLeft.SuspendLayout();
            tlpRight.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.BackColor = System.Drawing.Color.Gainsboro;
            tlpMain.ColumnCount = 6;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            tlpMain.Controls.Add(czLeft, 2, 0);
            tlpMain.Controls.Add(czRight, 3, 0);
            tlpMain.Controls.Add(tlpLeft, 1, 0);
            tlpMain.Controls.Add(tlpRight, 4, 0);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Margin = new System.Windows.Forms.Padding(0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 1;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(1024, 768);
            tlpMain.TabIndex = 0;
            tlpMain.MouseDown += MouseDownHandler;
            tlpMain.MouseUp += MouseUpEvent;

            // 
            // czLeft
            // 
            czLeft.BackColor = System.Drawing.Color.Gainsboro;
            czLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            czLeft.ErrorImage = null;
            czLeft.InitialImage = null;
            czLeft.Location = new System.Drawing.Point(143, 0);
            czLeft.Margin = new System.Windows.Forms.Padding(0);
            czLeft.Name = "czLeft";
            czLeft.Size = new System.Drawing.Size(369, 768);
            czLeft.TabIndex = 2;
            czLeft.TabStop = false;
            czLeft.MouseDown += MouseDownHandler;
            czLeft.MouseUp += MouseUpEvent;
            // 
            // czRight
            // 
            czRight.BackColor = System.Drawing.Color.Gainsboro;
            czRight.Dock = System.Windows.Forms.DockStyle.Fill;
            czRight.ErrorImage = null;
            czRight.InitialImage = null;
            czRight.Location = new System.Drawing.Point(512, 0);
            czRight.Margin = new System.Windows.Forms.Padding(0);
            czRight.Name = "czRight";
            czRight.Size = new System.Drawing.Size(369, 768);
            czRight.TabIndex = 3;
            czRight.TabStop = false;
            czRight.MouseDown += MouseDownHandler;
            czRight.MouseUp += MouseUpEvent;
            // 
            // tlpLeft
            // 
            tlpLeft.ColumnCount = 1;
            tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpLeft.Controls.Add(node1, 0, 18);
            tlpLeft.Controls.Add(node3, 0, 16);
            tlpLeft.Controls.Add(node5, 0, 14);
            tlpLeft.Controls.Add(node7, 0, 12);
            tlpLeft.Controls.Add(node9, 0, 10);
            tlpLeft.Controls.Add(node11, 0, 8);
            tlpLeft.Controls.Add(node13, 0, 6);
            tlpLeft.Controls.Add(node15, 0, 4);
            tlpLeft.Controls.Add(node17, 0, 2);
            tlpLeft.Controls.Add(node19, 0, 0);
            tlpLeft.Dock = System.Windows.Forms.DockStyle.Top;
            tlpLeft.Location = new System.Drawing.Point(44, 3);
            tlpLeft.Name = "tlpLeft";
            tlpLeft.RowCount = 20;
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpLeft.Size = new System.Drawing.Size(96, 741);
            tlpLeft.TabIndex = 4;
            tlpLeft.MouseDown += MouseDownHandler;
            tlpLeft.MouseUp += MouseUpEvent;
            // 
            // node1
            // 
            node1.BackColor = System.Drawing.Color.Transparent;
            node1.Dock = System.Windows.Forms.DockStyle.Fill;
            node1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node1.ForeColor = System.Drawing.SystemColors.Control;
            node1.Location = new System.Drawing.Point(2, 542);
            node1.Margin = new System.Windows.Forms.Padding(2);
            node1.Name = "node1";
            node1.NodeNumber = 1;
            node1.Size = new System.Drawing.Size(92, 36);
            node1.TabIndex = 0;
            node1.MouseDown += MouseDownHandler;
            node1.MouseUp += MouseUpEvent;
            // 
            // node3
            // 
            node3.BackColor = System.Drawing.Color.Transparent;
            node3.Dock = System.Windows.Forms.DockStyle.Fill;
            node3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node3.ForeColor = System.Drawing.SystemColors.Control;
            node3.Location = new System.Drawing.Point(2, 482);
            node3.Margin = new System.Windows.Forms.Padding(2);
            node3.Name = "node3";
            node3.NodeNumber = 3;
            node3.Size = new System.Drawing.Size(92, 36);
            node3.TabIndex = 2;
            node3.MouseDown += MouseDownHandler;
            node3.MouseUp += MouseUpEvent;
            // 
            // node5
            // 
            node5.BackColor = System.Drawing.Color.Transparent;
            node5.Dock = System.Windows.Forms.DockStyle.Fill;
            node5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node5.ForeColor = System.Drawing.SystemColors.Control;
            node5.Location = new System.Drawing.Point(2, 422);
            node5.Margin = new System.Windows.Forms.Padding(2);
            node5.Name = "node5";
            node5.NodeNumber = 5;
            node5.Size = new System.Drawing.Size(92, 36);
            node5.TabIndex = 4;
            node5.MouseDown += MouseDownHandler;
            node5.MouseUp += MouseUpEvent;
            // 
            // node7
            // 
            node7.BackColor = System.Drawing.Color.Transparent;
            node7.Dock = System.Windows.Forms.DockStyle.Fill;
            node7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node7.ForeColor = System.Drawing.SystemColors.Control;
            node7.Location = new System.Drawing.Point(2, 362);
            node7.Margin = new System.Windows.Forms.Padding(2);
            node7.Name = "node7";
            node7.NodeNumber = 7;
            node7.Size = new System.Drawing.Size(92, 36);
            node7.TabIndex = 6;
            node7.MouseDown += MouseDownHandler;
            node7.MouseUp += MouseUpEvent;
            // 
            // node9
            // 
            node9.BackColor = System.Drawing.Color.Transparent;
            node9.Dock = System.Windows.Forms.DockStyle.Fill;
            node9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node9.ForeColor = System.Drawing.SystemColors.Control;
            node9.Location = new System.Drawing.Point(2, 302);
            node9.Margin = new System.Windows.Forms.Padding(2);
            node9.Name = "node9";
            node9.NodeNumber = 9;
            node9.Size = new System.Drawing.Size(92, 36);
            node9.TabIndex = 8;
            node9.MouseDown += MouseDownHandler;
            node9.MouseUp += MouseUpEvent;
            // 
            // node11
            // 
            node11.BackColor = System.Drawing.Color.Transparent;
            node11.Dock = System.Windows.Forms.DockStyle.Fill;
            node11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node11.ForeColor = System.Drawing.SystemColors.Control;
            node11.Location = new System.Drawing.Point(2, 242);
            node11.Margin = new System.Windows.Forms.Padding(2);
            node11.Name = "node11";
            node11.NodeNumber = 11;
            node11.Size = new System.Drawing.Size(92, 36);
            node11.TabIndex = 3;
            node11.MouseDown += MouseDownHandler;
            node11.MouseUp += MouseUpEvent;
            // 
            // node13
            // 
            node13.BackColor = System.Drawing.Color.Transparent;
            node13.Dock = System.Windows.Forms.DockStyle.Fill;
            node13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node13.ForeColor = System.Drawing.SystemColors.Control;
            node13.Location = new System.Drawing.Point(2, 182);
            node13.Margin = new System.Windows.Forms.Padding(2);
            node13.Name = "node13";
            node13.NodeNumber = 13;
            node13.Size = new System.Drawing.Size(92, 36);
            node13.TabIndex = 2;
            node13.MouseDown += MouseDownHandler;
            node13.MouseUp += MouseUpEvent;
            // 
            // node15
            // 
            node15.BackColor = System.Drawing.Color.Transparent;
            node15.Dock = System.Windows.Forms.DockStyle.Fill;
            node15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node15.ForeColor = System.Drawing.SystemColors.Control;
            node15.Location = new System.Drawing.Point(2, 122);
            node15.Margin = new System.Windows.Forms.Padding(2);
            node15.Name = "node15";
            node15.NodeNumber = 15;
            node15.Size = new System.Drawing.Size(92, 36);
            node15.TabIndex = 4;
            node15.MouseDown += MouseDownHandler;
            node15.MouseUp += MouseUpEvent;
            // 
            // node17
            // 
            node17.BackColor = System.Drawing.Color.Transparent;
            node17.Dock = System.Windows.Forms.DockStyle.Fill;
            node17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node17.ForeColor = System.Drawing.SystemColors.Control;
            node17.Location = new System.Drawing.Point(2, 62);
            node17.Margin = new System.Windows.Forms.Padding(2);
            node17.Name = "node17";
            node17.NodeNumber = 17;
            node17.Size = new System.Drawing.Size(92, 36);
            node17.TabIndex = 6;
            node17.MouseDown += MouseDownHandler;
            node17.MouseUp += MouseUpEvent;
            // 
            // node19
            // 
            node19.BackColor = System.Drawing.Color.Transparent;
            node19.Dock = System.Windows.Forms.DockStyle.Fill;
            node19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node19.ForeColor = System.Drawing.SystemColors.Control;
            node19.Location = new System.Drawing.Point(2, 2);
            node19.Margin = new System.Windows.Forms.Padding(2);
            node19.Name = "node19";
            node19.NodeNumber = 19;
            node19.Size = new System.Drawing.Size(92, 36);
            node19.TabIndex = 8;
            node19.MouseDown += MouseDownHandler;
            node19.MouseUp += MouseUpEvent;
            // 
            // tlpRight
            // 
            tlpRight.ColumnCount = 1;
            tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpRight.Controls.Add(node2, 0, 18);
            tlpRight.Controls.Add(node4, 0, 16);
            tlpRight.Controls.Add(node6, 0, 14);
            tlpRight.Controls.Add(node8, 0, 12);
            tlpRight.Controls.Add(node10, 0, 10);
            tlpRight.Controls.Add(node12, 0, 8);
            tlpRight.Controls.Add(node14, 0, 6);
            tlpRight.Controls.Add(node16, 0, 4);
            tlpRight.Controls.Add(node18, 0, 2);
            tlpRight.Controls.Add(node20, 0, 0);
            tlpRight.Dock = System.Windows.Forms.DockStyle.Top;
            tlpRight.Location = new System.Drawing.Point(884, 3);
            tlpRight.Name = "tlpRight";
            tlpRight.RowCount = 20;
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpRight.Size = new System.Drawing.Size(96, 741);
            tlpRight.TabIndex = 5;
            tlpRight.MouseDown += MouseDownHandler;
            tlpRight.MouseUp += MouseUpEvent;
            // 
            // node2
            // 
            node2.BackColor = System.Drawing.Color.Transparent;
            node2.Dock = System.Windows.Forms.DockStyle.Fill;
            node2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node2.ForeColor = System.Drawing.SystemColors.Control;
            node2.Location = new System.Drawing.Point(2, 542);
            node2.Margin = new System.Windows.Forms.Padding(2);
            node2.Name = "node2";
            node2.NodeNumber = 2;
            node2.Size = new System.Drawing.Size(92, 36);
            node2.TabIndex = 1;
            node2.MouseDown += MouseDownHandler;
            node2.MouseUp += MouseUpEvent;
            // 
            // node4
            // 
            node4.BackColor = System.Drawing.Color.Transparent;
            node4.Dock = System.Windows.Forms.DockStyle.Fill;
            node4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node4.ForeColor = System.Drawing.SystemColors.Control;
            node4.Location = new System.Drawing.Point(2, 482);
            node4.Margin = new System.Windows.Forms.Padding(2);
            node4.Name = "node4";
            node4.NodeNumber = 4;
            node4.Size = new System.Drawing.Size(92, 36);
            node4.TabIndex = 3;
            node4.MouseDown += MouseDownHandler;
            node4.MouseUp += MouseUpEvent;
            // 
            // node6
            // 
            node6.BackColor = System.Drawing.Color.Transparent;
            node6.Dock = System.Windows.Forms.DockStyle.Fill;
            node6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node6.ForeColor = System.Drawing.SystemColors.Control;
            node6.Location = new System.Drawing.Point(2, 422);
            node6.Margin = new System.Windows.Forms.Padding(2);
            node6.Name = "node6";
            node6.NodeNumber = 6;
            node6.Size = new System.Drawing.Size(92, 36);
            node6.TabIndex = 5;
            node6.MouseDown += MouseDownHandler;
            node6.MouseUp += MouseUpEvent;
            // 
            // node8
            // 
            node8.BackColor = System.Drawing.Color.Transparent;
            node8.Dock = System.Windows.Forms.DockStyle.Fill;
            node8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node8.ForeColor = System.Drawing.SystemColors.Control;
            node8.Location = new System.Drawing.Point(2, 362);
            node8.Margin = new System.Windows.Forms.Padding(2);
            node8.Name = "node8";
            node8.NodeNumber = 8;
            node8.Size = new System.Drawing.Size(92, 36);
            node8.TabIndex = 7;
            node8.MouseDown += MouseDownHandler;
            node8.MouseUp += MouseUpEvent;
            // 
            // node10
            // 
            node10.BackColor = System.Drawing.Color.Transparent;
            node10.Dock = System.Windows.Forms.DockStyle.Fill;
            node10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node10.ForeColor = System.Drawing.SystemColors.Control;
            node10.Location = new System.Drawing.Point(2, 302);
            node10.Margin = new System.Windows.Forms.Padding(2);
            node10.Name = "node10";
            node10.NodeNumber = 10;
            node10.Size = new System.Drawing.Size(92, 36);
            node10.TabIndex = 9;
            node10.MouseDown += MouseDownHandler;
            node10.MouseUp += MouseUpEvent;
            // 
            // node12
            // 
            node12.BackColor = System.Drawing.Color.Transparent;
            node12.Dock = System.Windows.Forms.DockStyle.Fill;
            node12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node12.ForeColor = System.Drawing.SystemColors.Control;
            node12.Location = new System.Drawing.Point(2, 242);
            node12.Margin = new System.Windows.Forms.Padding(2);
            node12.Name = "node12";
            node12.NodeNumber = 12;
            node12.Size = new System.Drawing.Size(92, 36);
            node12.TabIndex = 1;
            node12.MouseDown += MouseDownHandler;
            node12.MouseUp += MouseUpEvent;
            // 
            // node14
            // 
            node14.BackColor = System.Drawing.Color.Transparent;
            node14.Dock = System.Windows.Forms.DockStyle.Fill;
            node14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node14.ForeColor = System.Drawing.SystemColors.Control;
            node14.Location = new System.Drawing.Point(2, 182);
            node14.Margin = new System.Windows.Forms.Padding(2);
            node14.Name = "node14";
            node14.NodeNumber = 14;
            node14.Size = new System.Drawing.Size(92, 36);
            node14.TabIndex = 3;
            node14.MouseDown += MouseDownHandler;
            node14.MouseUp += MouseUpEvent;
            // 
            // node16
            // 
            node16.BackColor = System.Drawing.Color.Transparent;
            node16.Dock = System.Windows.Forms.DockStyle.Fill;
            node16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node16.ForeColor = System.Drawing.SystemColors.Control;
            node16.Location = new System.Drawing.Point(2, 122);
            node16.Margin = new System.Windows.Forms.Padding(2);
            node16.Name = "node16";
            node16.NodeNumber = 16;
            node16.Size = new System.Drawing.Size(92, 36);
            node16.TabIndex = 5;
            node16.MouseDown += MouseDownHandler;
            node16.MouseUp += MouseUpEvent;
            // 
            // node18
            // 
            node18.BackColor = System.Drawing.Color.Transparent;
            node18.Dock = System.Windows.Forms.DockStyle.Fill;
            node18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node18.ForeColor = System.Drawing.SystemColors.Control;
            node18.Location = new System.Drawing.Point(2, 62);
            node18.Margin = new System.Windows.Forms.Padding(2);
            node18.Name = "node18";
            node18.NodeNumber = 18;
            node18.Size = new System.Drawing.Size(92, 36);
            node18.TabIndex = 7;
            node18.MouseDown += MouseDownHandler;
            node18.MouseUp += MouseUpEvent;
            // 
            // node20
            // 
            node20.BackColor = System.Drawing.Color.Transparent;
            node20.Dock = System.Windows.Forms.DockStyle.Fill;
            node20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            node20.ForeColor = System.Drawing.SystemColors.Control;
            node20.Location = new System.Drawing.Point(2, 2);
            node20.Margin = new System.Windows.Forms.Padding(2);
            node20.Name = "node20";
            node20.NodeNumber = 20;
            node20.Size = new System.Drawing.Size(92, 36);
            node20.TabIndex = 9;
            node20.MouseDown += MouseDownHandler;
            node20.MouseUp += MouseUpEvent;
            // 
            // graphicalOverlay1
            //
            graphicalOverlay1.Paint += graphicalOverlay1_Paint;
            // 
            // MasterCanvas
            // 
            tmInvalidator.Tick += tmInvalidator_Tick;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.White;
            Controls.Add(tlpMain);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            Margin = new System.Windows.Forms.Padding(2);
            Name = "MasterCanvas";
            Size = new System.Drawing.Size(1024, 768);
            MouseDown += MouseDownHandler;
            MouseUp += MouseUpEvent;
            Resize += SchematicCanvas_Resize;
            tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)czLeft).EndInit();
            ((System.ComponentModel.ISupportInitialize)czRight).EndInit();
            tlpLeft.ResumeLayout(false);
            tlpRight.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
