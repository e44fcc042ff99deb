using Model;
using Model.TestType.Interface;
using Service;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Represents a user control for configuring and selecting integration settings.
    /// </summary>
    public class IntegrationUserControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gets or sets the IIntegration object that holds integration settings.
        /// </summary>
        public IIntegration Integration { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegrationUserControl"/> class.
        /// </summary>
        public IntegrationUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the user control with an IIntegration object.
        /// </summary>
        /// <param name="integration">The IIntegration object to initialize.</param>
        public void Initialize_IIntegration(IIntegration integration)
        {
            // Set before any button is checked, because checking rbtnLong raises
            // rbtn_CheckedChanged, which writes to Integration.
            Integration = integration;

            // Set RadioButtons based on the integration value
            switch (Integration.IntegrationValue)
            {
                case Model.Enums.EnumIntegration.Short:
                    rbtnShort.Checked = true;
                    break;

                case Model.Enums.EnumIntegration.Medium:
                    rbtnMedium.Checked = true;
                    break;

                // Any value other than Short or Medium selects Long.
                default:
                    rbtnLong.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Retrieves the selected integration option as a character.
        /// </summary>
        /// <returns>Character representing the selected integration option.</returns>
        public char GetSelectedIntegration()
        {
            // Returns the first letter of the checked button's text: 'L', 'M' or 'S'. Short is the
            // fallback when neither Long nor Medium is checked.
            string selected = rbtnLong.Checked ? rbtnLong.Text : rbtnMedium.Checked ? rbtnMedium.Text : rbtnShort.Text;
            return selected.ToCharArray()[0];
        }

        /// <summary>
        /// Event handler for the CheckedChanged event of the RadioButtons.
        /// Updates the IIntegration object with the selected integration value.
        /// </summary>
        private void rbtn_CheckedChanged(object sender, EventArgs e)
        {
            // Hooked only to rbtnLong, so it runs when Long becomes checked or unchecked.
            // GetIIntegration reads the selection again anyway.
            Integration.IntegrationValue = GetSelectedValue();
        }

        /// <summary>
        /// Gets the selected integration value based on the checked RadioButtons.
        /// </summary>
        /// <returns>Selected integration value as EnumIntegration.</returns>
        private Model.Enums.EnumIntegration GetSelectedValue()
        {
            // Precedence is Long, then Medium, otherwise Short.
            Model.Enums.EnumIntegration enumIntegration = rbtnLong.Checked ? Model.Enums.EnumIntegration.Long : rbtnMedium.Checked ? Model.Enums.EnumIntegration.Medium : Model.Enums.EnumIntegration.Short;
            return enumIntegration;
        }

        /// <summary>
        /// Retrieves the current IIntegration object with updated properties.
        /// </summary>
        /// <returns>Updated IIntegration object.</returns>
        public IIntegration GetIIntegration()
        {
            // The label comes from the group box text, which the designer sets to "Integration"
            // and which callers can change through the public field.
            Integration.Label = gbIntegration.Text;
            Integration.IntegrationValue = GetSelectedValue();

            return Integration;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbIntegration = new GroupBox();
            this.rbtnShort = new RadioButton();
            this.rbtnMedium = new RadioButton();
            this.rbtnLong = new RadioButton();
            this.gbIntegration.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbIntegration
            // 
            this.gbIntegration.Controls.Add(this.rbtnShort);
            this.gbIntegration.Controls.Add(this.rbtnMedium);
            this.gbIntegration.Controls.Add(this.rbtnLong);
            this.gbIntegration.Dock = DockStyle.Fill;
            this.gbIntegration.Location = new System.Drawing.Point(0, 0);
            this.gbIntegration.Name = "gbIntegration";
            this.gbIntegration.Size = new System.Drawing.Size(186, 46);
            this.gbIntegration.TabIndex = 1;
            this.gbIntegration.TabStop = false;
            this.gbIntegration.Text = "Integration";
            // 
            // rbtnShort
            // 
            this.rbtnShort.AutoSize = true;
            this.rbtnShort.Location = new System.Drawing.Point(11, 18);
            this.rbtnShort.Name = "rbtnShort";
            this.rbtnShort.Size = new Size(50, 17);
            this.rbtnShort.TabIndex = 2;
            this.rbtnShort.TabStop = true;
            this.rbtnShort.Text = "Short";
            this.rbtnShort.UseVisualStyleBackColor = true;
            // 
            // rbtnMedium
            // 
            this.rbtnMedium.AutoSize = true;
            this.rbtnMedium.Location = new System.Drawing.Point(61, 19);
            this.rbtnMedium.Name = "rbtnMedium";
            this.rbtnMedium.Size = new System.Drawing.Size(62, 17);
            this.rbtnMedium.TabIndex = 1;
            this.rbtnMedium.TabStop = true;
            this.rbtnMedium.Text = "Medium";
            this.rbtnMedium.UseVisualStyleBackColor = true;
            // 
            // rbtnLong
            // 
            this.rbtnLong.AutoSize = true;
            this.rbtnLong.Location = new System.Drawing.Point(123, 18);
            this.rbtnLong.Name = "rbtnLong";
            this.rbtnLong.Size = new Size(49, 17);
            this.rbtnLong.TabIndex = 0;
            this.rbtnLong.TabStop = true;
            this.rbtnLong.Text = "Long";
            this.rbtnLong.UseVisualStyleBackColor = true;
            this.rbtnLong.CheckedChanged += rbtn_CheckedChanged;
            // 
            // IntegrationUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbIntegration);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "IntegrationUserControl";
            this.Size = new System.Drawing.Size(186, 46);
            this.gbIntegration.ResumeLayout(false);
            this.gbIntegration.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.GroupBox gbIntegration;
        public System.Windows.Forms.RadioButton rbtnShort;
        public System.Windows.Forms.RadioButton rbtnMedium;
        public System.Windows.Forms.RadioButton rbtnLong;
    }
}
