/*
 * Shows one editable row per parameter object in a group box. Each row has a label, a numeric text
 * box, and radio buttons whose texts come from splitting the object's choice string on semicolons.
 * The button whose text matches the current option starts checked. Initialize_Parameters creates
 * the rows and keeps the parameter. GetParameterObjectsOptionsValue then turns each row back into
 * a new ParameterObject, keeping the stored Range1 and validating it, and GetParameter stores that
 * list on the kept parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.TestType.Interface;
using Service;

namespace BranoRex.UserControl
{
    public class LabelValueOptionUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Index i matches ParametersObjects[i]; the array is null until Initialize_Parameters
        /// runs.
        /// </summary>
        public System.Windows.Forms.Panel[] gbParameterOptions;
        public System.Windows.Forms.RadioButton[] rbtnParameterOptions;
        public System.Windows.Forms.TextBox[] textBox;
        public System.Windows.Forms.Label[] label;
        private System.Windows.Forms.GroupBox gbParameter;
        private System.Windows.Forms.Label lblNote;
        private System.ComponentModel.IContainer components = null;

        public LabelValueOptionUserControl()
        {
            InitializeComponent();
        }
        public IParameter Parameter { get; set; }

        public void Initialize_Parameters(IParameter parameter)
        {
            int parameterCount = parameter.ParametersObjects.Count;
            gbParameterOptions = new System.Windows.Forms.Panel[parameterCount];

            rbtnParameterOptions = new System.Windows.Forms.RadioButton[parameterCount];
            textBox = new System.Windows.Forms.TextBox[parameterCount];
            label = new System.Windows.Forms.Label[parameterCount];
            Parameter = parameter; 
            gbParameter.Text = Parameter.Label;
            lblNote.Text = Parameter.Note;
            for (int i = 0; i < parameterCount; i++)
            {
                label[i] = new System.Windows.Forms.Label();
                label[i].AutoSize = true;
                label[i].Location = new System.Drawing.Point(14, 22 + (i * 25));
                label[i].Size = new System.Drawing.Size(57, 13);
                label[i].Text = Parameter.ParametersObjects[i].ParameterLabel;

                textBox[i] = new System.Windows.Forms.TextBox();
                textBox[i].Location = new System.Drawing.Point(113, 19 + (i * 25));
                textBox[i].Size = new System.Drawing.Size(77, 20);
                // Formatted with the current culture, the same culture float.Parse uses when the
                // value is read back.
                textBox[i].Text = Parameter.ParametersObjects[i].ParameterValue.ToString();

                // parameter Option Panel
                gbParameterOptions[i] = new System.Windows.Forms.Panel();
                // Each option panel is 30 pixels tall but rows step by 25, so neighbouring panels
                // overlap by 5 pixels.
                gbParameterOptions[i].Location = new System.Drawing.Point(196, 9 + (i * 25));
                gbParameterOptions[i].Size = new System.Drawing.Size(235, 30);

                string[] optionList = Parameter.ParametersObjects[i].Option.OptionChoices.Split(';');

                rbtnParameterOptions = new System.Windows.Forms.RadioButton[optionList.Length];

                for (int j = 0; j < optionList.Length; j++)
                {
                    rbtnParameterOptions[j] = new System.Windows.Forms.RadioButton();
                    rbtnParameterOptions[j].AutoSize = true;
                    rbtnParameterOptions[j].Text = optionList[j];
                    // testParameter option distance location
                    int testParameterOption_distance = 0;
                    if (j != 0 && j != optionList.Length)
                    {
                        // The gap grows with the previous choice's length past three characters.
                        // For example, "Yes;No" puts No at 6+45+0 = 51, while "Enabled;Off" puts
                        // Off at 6+45+(7-3)*12 = 99.
                        testParameterOption_distance = optionList[j - 1].Length > 3 ? (optionList[j - 1].Length - 3) * 12 : 0;
                    }

                    rbtnParameterOptions[j].Location = new System.Drawing.Point(6 + (j * 45) + testParameterOption_distance, 13);
                    rbtnParameterOptions[j].Size = new System.Drawing.Size(75, 18);

                    // Buttons in one panel act as a group, so at most one per row stays checked
                    // once the user clicks.
                    if (rbtnParameterOptions[j].Text == Parameter.ParametersObjects[i].Option.OptionValue)
                    {
                        rbtnParameterOptions[j].Checked = true;
                    }

                    gbParameterOptions[i].Controls.Add(rbtnParameterOptions[j]);
                }

                gbParameter.Location = new System.Drawing.Point(gbParameter.Location.X, gbParameter.Location.Y);
                gbParameter.Controls.Add(gbParameterOptions[i]);
                gbParameter.Controls.Add(textBox[i]);
                gbParameter.Controls.Add(label[i]);
            }
            int height = parameterCount * 37;
            gbParameter.Size = new System.Drawing.Size(435, height);
        }
        public List<IParameterObject> GetParameterObjectsOptionsValue()
        {
            // Depends on Initialize_Parameters having filled label, textBox and gbParameterOptions
            // with equal lengths.
            int parameterCount = label.Length;
            List<IParameterObject> parameterList = new List<IParameterObject>();
            for (int i = 0; i < parameterCount; i++)
            {
                ParameterObject parameterObject = new ParameterObject();
                parameterObject.ParameterLabel = label[i].Text;
                // A blank or non-numeric entry makes float.Parse throw, which aborts reading every
                // row.
                parameterObject.ParameterValue = float.Parse(textBox[i].Text);
                // FirstOrDefault yields null when the user left the row unchecked.
                var optionValue = gbParameterOptions[i].Controls
                    .OfType<System.Windows.Forms.RadioButton>()
                    .Where(radioButton => radioButton.Checked)
                    .Select(x => x.Text)
                    .FirstOrDefault();
                // Rebuilds the choice string in the order the buttons were added, so an unchanged
                // row gives back its original texts joined by semicolons.
                var lstOption = gbParameterOptions[i].Controls.OfType<System.Windows.Forms.RadioButton>().Select(x => x.Text).ToArray();
                var optionString = String.Join(";", lstOption);
                parameterObject.Option.OptionChoices = optionString;
                parameterObject.Option.OptionValue = optionValue;
                // Range1 has no control on screen, so it is taken from the stored object at the
                // same index.
                parameterObject.Option.Range1 = Parameter.ParametersObjects[i].Option.Range1;
                InputValidationService.ValidateInputRange(parameterObject.ParameterLabel, parameterObject.Option.Range1, parameterObject.Option.OptionValue, parameterObject.ParameterValue);
                parameterList.Add(parameterObject);
            }
            return parameterList;
        }
        /// <summary>
        /// Returns the instance held in Parameter after overwriting its label, note and object list
        /// with what the controls show.
        /// </summary>
        public IParameter GetParameter()
        {
            Parameter.Label = gbParameter.Text;
            Parameter.Note = lblNote.Text;
            Parameter.ParametersObjects= GetParameterObjectsOptionsValue();

            return Parameter;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base
        /// control dispose its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group box fills the control and the note label is docked at the bottom of the group
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbParameter = new System.Windows.Forms.GroupBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.gbParameter.SuspendLayout();
            this.SuspendLayout();
            // gbParameter
            this.gbParameter.AutoSize = true;
            this.gbParameter.Controls.Add(this.lblNote);
            this.gbParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParameter.Location = new System.Drawing.Point(0, 0);
            this.gbParameter.Name = "gbParameter";
            this.gbParameter.Size = new System.Drawing.Size(452, 110);
            this.gbParameter.TabIndex = 0;
            this.gbParameter.TabStop = false;
            this.gbParameter.Text = "Test Parameters";
            // lblNote
            this.lblNote.AutoSize = true;
            this.lblNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblNote.Location = new System.Drawing.Point(3, 94);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 0;
            // LabelValueOptionUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbParameter);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "LabelValueOptionUserControl";
            this.Size = new System.Drawing.Size(452, 110);
            this.gbParameter.ResumeLayout(false);
            this.gbParameter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
