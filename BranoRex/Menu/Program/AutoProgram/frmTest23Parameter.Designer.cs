using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    partial class frmTest23Parameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ParameterUserControl parameterUserControl;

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
            this.SuspendLayout();
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(1, 1);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(468, 135);
            this.parameterUserControl.TabIndex = 0;
            // 
            // frmTest23Parameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 140);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmTest23Parameter";
            this.Text = "frmTest23Parameter";
            this.Load += new System.EventHandler(this.frmTest23Parameter_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
