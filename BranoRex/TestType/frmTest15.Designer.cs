using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    partial class frmTest15
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest15));
            this.btnSave = new System.Windows.Forms.Button();
            this.parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
            this.primaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.integrationUserControl = new BranoRex.UserControl.IntegrationUserControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
            this.secondaryTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.energizedTerminalHighAndLowUserControl = new BranoRex.UserControl.TerminalHighAndLowUserControl();
            this.limitMinMax2OptionLimitUserControl = new BranoRex.UserControl.LimitMinMax2OptionLimitUserControl();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(381, 564);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(58, 27);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new System.Drawing.Point(13, 66);
            this.parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new System.Drawing.Size(554, 79);
            this.parameterUserControl.TabIndex = 9;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(13, 245);
            this.primaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 83);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 8;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // integrationUserControl
            // 
            this.integrationUserControl.Integration = null;
            this.integrationUserControl.Location = new System.Drawing.Point(13, 13);
            this.integrationUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.integrationUserControl.Name = "integrationUserControl";
            this.integrationUserControl.Size = new System.Drawing.Size(554, 45);
            this.integrationUserControl.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(509, 564);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // userOffsetUserControl
            // 
            this.userOffsetUserControl.Location = new System.Drawing.Point(13, 499);
            this.userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.userOffsetUserControl.Name = "userOffsetUserControl";
            this.userOffsetUserControl.Size = new System.Drawing.Size(554, 56);
            this.userOffsetUserControl.TabIndex = 11;
            this.userOffsetUserControl.UserOffset = null;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new System.Drawing.Point(306, 245);
            this.secondaryTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 83);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 13;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // energizedTerminalHighAndLowUserControl
            // 
            this.energizedTerminalHighAndLowUserControl.Location = new System.Drawing.Point(13, 153);
            this.energizedTerminalHighAndLowUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.energizedTerminalHighAndLowUserControl.Name = "energizedTerminalHighAndLowUserControl";
            this.energizedTerminalHighAndLowUserControl.Size = new System.Drawing.Size(261, 84);
            this.energizedTerminalHighAndLowUserControl.TabIndex = 14;
            this.energizedTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.energizedTerminalHighAndLowUserControl.Windings = null;
            // 
            // limitMinMax2OptionLimitUserControl
            // 
            this.limitMinMax2OptionLimitUserControl.LimitMinMax = null;
            this.limitMinMax2OptionLimitUserControl.Location = new System.Drawing.Point(13, 336);
            this.limitMinMax2OptionLimitUserControl.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.limitMinMax2OptionLimitUserControl.Name = "limitMinMax2OptionLimitUserControl";
            this.limitMinMax2OptionLimitUserControl.Size = new System.Drawing.Size(554, 92);
            this.limitMinMax2OptionLimitUserControl.TabIndex = 17;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(445, 564);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(58, 27);
            this.btnMeasure.TabIndex = 18;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // compensationAnyUserControl
            // 
            this.compensationAnyUserControl.CompensationAny = null;
            this.compensationAnyUserControl.Location = new System.Drawing.Point(13, 435);
            this.compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.compensationAnyUserControl.Name = "compensationAnyUserControl";
            this.compensationAnyUserControl.Size = new System.Drawing.Size(554, 57);
            this.compensationAnyUserControl.TabIndex = 19;
            // 
            // frmTest15
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 599);
            this.Controls.Add(this.compensationAnyUserControl);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.limitMinMax2OptionLimitUserControl);
            this.Controls.Add(this.energizedTerminalHighAndLowUserControl);
            this.Controls.Add(this.secondaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.userOffsetUserControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.parameterUserControl);
            this.Controls.Add(this.primaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.integrationUserControl);
            this.Controls.Add(this.btnSave);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmTest15";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmTest15";
            this.Load += new System.EventHandler(this.frmTest15_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private BranoRex.UserControl.IntegrationUserControl integrationUserControl;
        private TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private ParameterUserControl parameterUserControl;
        private System.Windows.Forms.Button btnCancel;
        private BranoRex.UserControl.UserOffsetUserControl userOffsetUserControl;
        private TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private TerminalHighAndLowUserControl energizedTerminalHighAndLowUserControl;
        private LimitMinMax2OptionLimitUserControl limitMinMax2OptionLimitUserControl;
        private Button btnMeasure;
        private CompensationAnyUserControl compensationAnyUserControl;
    }
}
