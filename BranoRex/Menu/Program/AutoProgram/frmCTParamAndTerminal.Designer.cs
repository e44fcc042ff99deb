using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmCTParamAndTerminal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ParameterUserControl parameterUserControl;
        private TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;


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
            this.primaryTerminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            this.secondaryTerminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            this.SuspendLayout();
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(1, 88);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(468, 106);
            this.parameterUserControl.TabIndex = 0;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(1, 1);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(231, 81);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 1;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(238, 2);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(231, 80);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 2;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // frmCTParamAndTerminal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 251);
            this.Controls.Add(this.secondaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.primaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmCTParamAndTerminal";
            this.Text = "frmCTParamAndTerminal";
            this.Load += new System.EventHandler(this.frmCTParamAndTerminal_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
