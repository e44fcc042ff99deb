/*
 * A Windows Forms window that hosts a MasterCanvas in an auto-scrolling panel, below a strip
 * holding a Minimize button. Canvas actions go through Action, and each one that succeeds marks
 * the owning frmMain's program as unsaved. Delete key presses and Minimize clicks are passed to
 * the owner. Mouse-ups on either panel, and the Minimize click, call the canvas's
 * UpdateSelectedDelItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SchematicDraw;
using Service;
using BranoRex.Properties;

namespace BranoRex
{
    public class frmSchematicEditor : Form
    {
        private Panel pScrolling;
        private MasterCanvas masterCanvas1;
        private Panel pMinimize;
        private Button btnMin;
        private IContainer components = null;

        public frmSchematicEditor()
        {
            DoubleBuffered = true;
            InitializeComponent();

            // Covers the full bounds of the screen the form is on.
            Size = Screen.FromControl(this).Bounds.Size;
            ShowInTaskbar = false;
            ControlBox = false;
            // With ControlBox off and no text, the window has no title bar.
            Text = null;
        }

        /// <summary>
        /// Uses the given size as is and keeps the title bar, control box and taskbar entry that
        /// the default constructor removes.
        /// </summary>
        public frmSchematicEditor(Size size)
        {
            DoubleBuffered = true;
            InitializeComponent();

            Size = size;
        }

        public void Action<T>(MasterCanvas.Tool eAddMode, T tAction, bool byTerminalOnly)
        {
            // A failing canvas action only shows its message; UpdateControls is skipped, so the
            // program is not marked changed.
            try
            {
                masterCanvas1.Action<T>(eAddMode, tAction, byTerminalOnly);
                UpdateControls();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Must be set before any action, Delete key or Minimize click, since these use it without
        /// a null check.
        /// </summary>
        public frmMain OwnerObjectSchematicEditor { get; set; }

        /// <summary>
        /// The owner switches back to program editing before the canvas refreshes its delete
        /// selection.
        /// </summary>
        private void btnMin_Click(object sender, EventArgs e)
        {
            OwnerObjectSchematicEditor.ShowProgramEdit();
            masterCanvas1.UpdateSelectedDelItem();
        }

        public void UpdateControls()
        {
            // The scroll panel fills the form and keeps its size; the program is flagged as
            // unsaved.
            OwnerObjectSchematicEditor.UnsaveChanges();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Delete even while a child control has focus.
        /// </summary>
        private void frmSchematicEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                OwnerObjectSchematicEditor.SchematicDeleteWinCorScr();
            }
        }

        private void pScrolling_MouseUp(object sender, MouseEventArgs e)
        {
            masterCanvas1.UpdateSelectedDelItem();
        }

        private void pMinimize_MouseUp(object sender, MouseEventArgs e)
        {
            masterCanvas1.UpdateSelectedDelItem();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pMinimize is added after pScrolling, so docking lays it out first: it takes the top 42
        /// pixels and pScrolling fills the rest. The fixed client size set here is replaced when
        /// the constructors assign Size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSchematicEditor));
            this.pScrolling = new Panel();
            this.masterCanvas1 = new MasterCanvas();
            this.pMinimize = new Panel();
            this.btnMin = new Button();
            this.pScrolling.SuspendLayout();
            this.pMinimize.SuspendLayout();
            this.SuspendLayout();
            // 
            // pScrolling
            // 
            this.pScrolling.AutoScroll = true;
            this.pScrolling.BackColor = Color.Gainsboro;
            this.pScrolling.Controls.Add(this.masterCanvas1);
            this.pScrolling.Dock = DockStyle.Fill;
            this.pScrolling.Location = new Point(0, 42);
            this.pScrolling.Name = "pScrolling";
            this.pScrolling.Size = new Size(1008, 687);
            this.pScrolling.TabIndex = 6;
            this.pScrolling.MouseUp += new MouseEventHandler(this.pScrolling_MouseUp);
            // 
            // masterCanvas1
            // 
            this.masterCanvas1._eAddMode = default(MasterCanvas.Tool);
            this.masterCanvas1.BackColor = Color.Gainsboro;
            this.masterCanvas1.ChannelSeparation = 10;
            this.masterCanvas1.ConSize = 0.15F;
            this.masterCanvas1.CoreSeparation = 3;
            this.masterCanvas1.CoreWidth = 2F;
            this.masterCanvas1.DashWidth = 300F;
            this.masterCanvas1.DeleteCursorColor = Color.DarkRed;
            this.masterCanvas1.DeleteCursorWidth = 5F;
            this.masterCanvas1.Dock = DockStyle.Top;
            this.masterCanvas1.DrawLeftDummyWinding = false;
            this.masterCanvas1.DrawRightDummyWinding = false;
            this.masterCanvas1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.masterCanvas1.InterconnectDotSize = 4;
            this.masterCanvas1.IsReadOnly = false;
            this.masterCanvas1.Location = new Point(0, 0);
            this.masterCanvas1.LockConnections = false;
            this.masterCanvas1.Margin = new Padding(2);
            this.masterCanvas1.Name = "masterCanvas1";
            this.masterCanvas1.PenColor = Color.Black;
            this.masterCanvas1.PenWidth = 1F;
            this.masterCanvas1.PolarityDotSize = 1;
            this.masterCanvas1.RenamePartNumber = 0;
            this.masterCanvas1.ScreenDashColor = Color.Black;
            this.masterCanvas1.ScreenDashWidth = 3F;
            this.masterCanvas1.ShowConnections = true;
            this.masterCanvas1.Size = new Size(1008, 630);
            this.masterCanvas1.TabIndex = 1;
            this.masterCanvas1.WindingGap = 0.3F;
            this.masterCanvas1.WndDiv = 11F;
            // 
            // pMinimize
            // 
            this.pMinimize.BackColor = Color.Gainsboro;
            this.pMinimize.Controls.Add(this.btnMin);
            this.pMinimize.Dock = DockStyle.Top;
            this.pMinimize.Location = new Point(0, 0);
            this.pMinimize.Name = "pMinimize";
            this.pMinimize.Size = new Size(1008, 42);
            this.pMinimize.TabIndex = 5;
            this.pMinimize.MouseUp += new MouseEventHandler(this.pMinimize_MouseUp);
            // 
            // btnMin
            // 
            this.btnMin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnMin.BackColor = Color.White;
            this.btnMin.FlatStyle = FlatStyle.Flat;
            this.btnMin.Location = new Point(930, 3);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new Size(75, 21);
            this.btnMin.TabIndex = 2;
            this.btnMin.Text = "Minimize";
            this.btnMin.UseVisualStyleBackColor = false;
            this.btnMin.Click += new EventHandler(this.btnMin_Click);
            // 
            // frmSchematicEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1008, 729);
            this.ControlBox = false;
            this.Controls.Add(this.pScrolling);
            this.Controls.Add(this.pMinimize);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "frmSchematicEditor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Schematic Editor";
            this.WindowState = FormWindowState.Maximized;
            this.KeyDown += new KeyEventHandler(this.frmSchematicEditor_KeyDown);
            this.KeyPreview = true;
            this.pScrolling.ResumeLayout(false);
            this.pMinimize.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
