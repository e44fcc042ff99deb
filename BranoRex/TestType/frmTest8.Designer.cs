using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
	partial class frmTest8
	{
		/// Required designer variable.
		private IContainer components = null;

		/// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest8));
			this.limitMatchingNominalRatioUserControl = new BranoRex.UserControl.LimitMatchingNominalRatioUserControl();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
			this.yTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
			this.xTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
			this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
			this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
			this.btnMeasure = new System.Windows.Forms.Button();
			this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
			this.SuspendLayout();
			// 
			// limitMatchingNominalRatioUserControl
			// 
			this.limitMatchingNominalRatioUserControl.LimitMatchingNominalRatio = null;
			this.limitMatchingNominalRatioUserControl.Location = new System.Drawing.Point(12, 281);
			this.limitMatchingNominalRatioUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.limitMatchingNominalRatioUserControl.Name = "limitMatchingNominalRatioUserControl";
			this.limitMatchingNominalRatioUserControl.Size = new System.Drawing.Size(529, 95);
			this.limitMatchingNominalRatioUserControl.TabIndex = 13;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(484, 520);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(58, 27);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(356, 520);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(58, 27);
			this.btnSave.TabIndex = 11;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// userOffsetUserControl
			// 
			this.userOffsetUserControl.Location = new System.Drawing.Point(12, 451);
			this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.userOffsetUserControl.Name = "userOffsetUserControl";
			this.userOffsetUserControl.Size = new System.Drawing.Size(529, 63);
			this.userOffsetUserControl.TabIndex = 4;
			this.userOffsetUserControl.UserOffset = null;
			// 
			// yTerminalHighAndLowUserControl
			// 
			this.yTerminalHighAndLowUserControl.Location = new System.Drawing.Point(290, 177);
			this.yTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.yTerminalHighAndLowUserControl.Name = "yTerminalHighAndLowUserControl";
			this.yTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
			this.yTerminalHighAndLowUserControl.TabIndex = 2;
			this.yTerminalHighAndLowUserControl.TerminalHighAndLow = null;
			this.yTerminalHighAndLowUserControl.Windings = null;
			// 
			// xTerminalHighAndLowUserControl
			// 
			this.xTerminalHighAndLowUserControl.Location = new System.Drawing.Point(12, 177);
			this.xTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.xTerminalHighAndLowUserControl.Name = "xTerminalHighAndLowUserControl";
			this.xTerminalHighAndLowUserControl.Size = new System.Drawing.Size(251, 98);
			this.xTerminalHighAndLowUserControl.TabIndex = 1;
			this.xTerminalHighAndLowUserControl.TerminalHighAndLow = null;
			this.xTerminalHighAndLowUserControl.Windings = null;
			// 
			// integrationUserControl
			// 
			this.integrationUserControl.Integration = null;
			this.integrationUserControl.Location = new System.Drawing.Point(12, 12);
			this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.integrationUserControl.Name = "integrationUserControl";
			this.integrationUserControl.Size = new System.Drawing.Size(529, 43);
			this.integrationUserControl.TabIndex = 0;
			// 
			// parameterUserControl
			// 
			this.parameterUserControl.Location = new System.Drawing.Point(12, 61);
			this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.parameterUserControl.Name = "parameterUserControl";
			this.parameterUserControl.Parameter = null;
			this.parameterUserControl.Size = new System.Drawing.Size(529, 110);
			this.parameterUserControl.TabIndex = 15;
			// 
			// btnMeasure
			// 
			this.btnMeasure.Location = new System.Drawing.Point(420, 520);
			this.btnMeasure.Name = "btnMeasure";
			this.btnMeasure.Size = new System.Drawing.Size(58, 27);
			this.btnMeasure.TabIndex = 16;
			this.btnMeasure.Text = "Measure";
			this.btnMeasure.UseVisualStyleBackColor = true;
			this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
			// 
			// compensationAnyUserControl
			// 
			this.compensationAnyUserControl.CompensationAny = null;
			this.compensationAnyUserControl.Location = new System.Drawing.Point(12, 382);
			this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.compensationAnyUserControl.Name = "compensationAnyUserControl";
			this.compensationAnyUserControl.Size = new System.Drawing.Size(529, 63);
			this.compensationAnyUserControl.TabIndex = 17;
			// 
			// frmTest8
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 556);
			this.Controls.Add(this.compensationAnyUserControl);
			this.Controls.Add(this.btnMeasure);
			this.Controls.Add(this.parameterUserControl);
			this.Controls.Add(this.limitMatchingNominalRatioUserControl);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.userOffsetUserControl);
			this.Controls.Add(this.yTerminalHighAndLowUserControl);
			this.Controls.Add(this.xTerminalHighAndLowUserControl);
			this.Controls.Add(this.integrationUserControl);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmTest8";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmTest8";
			this.Load += new System.EventHandler(this.frmTest8_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private IntegrationUserControl integrationUserControl;
		private TerminalHighAndLowUserControl xTerminalHighAndLowUserControl;
		private TerminalHighAndLowUserControl yTerminalHighAndLowUserControl;
		private UserOffsetUserControl userOffsetUserControl;
		private Button btnCancel;
		private Button btnSave;
		private LimitMatchingNominalRatioUserControl limitMatchingNominalRatioUserControl;
		private ParameterUserControl parameterUserControl;
		private Button btnMeasure;
		private CompensationAnyUserControl compensationAnyUserControl;
	}
}
