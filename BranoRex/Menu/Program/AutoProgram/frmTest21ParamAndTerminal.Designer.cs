using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmTest21ParamAndTerminal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ParameterUserControl parameterUserControl;
        private TerminalHighAndLowUserControl terminalHighAndLowUserControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterUserControl = new ParameterUserControl();
            this.terminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            this.SuspendLayout();
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(1, 88);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(468, 106);
            this.parameterUserControl.TabIndex = 1;
            // 
            // terminalHighAndLowUserControl
            // 
            this.terminalHighAndLowUserControl.Location = new System.Drawing.Point(1, 1);
            this.terminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.terminalHighAndLowUserControl.Name = "terminalHighAndLowUserControl";
            this.terminalHighAndLowUserControl.Size = new System.Drawing.Size(231, 81);
            this.terminalHighAndLowUserControl.TabIndex = 0;
            this.terminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.terminalHighAndLowUserControl.Windings = null;
            // 
            // frmTest21ParamAndTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 200);
            this.Controls.Add(this.terminalHighAndLowUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTest21ParamAndTerminal";
            this.Text = "frmTest21ParamAndTerminal";
            this.Load += new System.EventHandler(this.frmTest21ParamAndTerminal_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
