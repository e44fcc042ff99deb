namespace BranoRex.Menu.Program.AutoProgram
{
	partial class frmTest2Parameters
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
			this.highTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
			this.lowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
			this.SuspendLayout();
			// 
			// parameterUserControl
			// 
			this.parameterUserControl.Location = new System.Drawing.Point(2, 12);
			this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.parameterUserControl.Name = "parameterUserControl";
			this.parameterUserControl.Parameter = null;
			this.parameterUserControl.Size = new System.Drawing.Size(468, 106);
			this.parameterUserControl.TabIndex = 0;
			// 
			// highTerminalAvailableAndUsedUserControl
			// 
			this.highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(9, 132);
			this.highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
			this.highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(217, 18);
			this.highTerminalAvailableAndUsedUserControl.TabIndex = 1;
			this.highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
			this.highTerminalAvailableAndUsedUserControl.Visible = false;
			this.highTerminalAvailableAndUsedUserControl.Windings = null;
			// 
			// lowTerminalAvailableAndUsedUserControl
			// 
			this.lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(242, 132);
			this.lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
			this.lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(217, 18);
			this.lowTerminalAvailableAndUsedUserControl.TabIndex = 2;
			this.lowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
			this.lowTerminalAvailableAndUsedUserControl.Visible = false;
			this.lowTerminalAvailableAndUsedUserControl.Windings = null;
			// 
			// frmTest2Parameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(471, 163);
			this.Controls.Add(this.lowTerminalAvailableAndUsedUserControl);
			this.Controls.Add(this.highTerminalAvailableAndUsedUserControl);
			this.Controls.Add(this.parameterUserControl);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Name = "frmTest2Parameters";
			this.Text = "frmTest2Parameters";
			this.Load += new System.EventHandler(this.frmTest2Parameters_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private BranoRex.UserControl.ParameterUserControl parameterUserControl;
		private BranoRex.UserControl.TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;
		private BranoRex.UserControl.TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;
	}
}
