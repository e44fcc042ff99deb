/*
 * Builds a row of radio buttons inside the Polarity group box from an IPolarity and writes the
 * user's choice back to it. Initialize_IPolarity must run first. It stores the model, copies Label
 * and Note into the group caption and note label, and creates one button per ';'-separated entry
 * of OptionChoices, pre-checking the one whose text equals OptionValue. GetPolarity later reads
 * the caption, note and checked button text back into the same IPolarity object and returns it.
 */
#nullable disable

using Model.TestType.Interface;
using System;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    public partial class PolarityUserControl : System.Windows.Forms.UserControl
    {
        public Panel gbPolarityOption;
        /// <summary>
        /// One button per option, in OptionChoices order; GetPolarity scans this array for the
        /// checked one.
        /// </summary>
        public RadioButton[] rbtnPolarityOptions;
        public PolarityUserControl()
        {
            InitializeComponent();
        }

        public IPolarity Polarity { get; set; }
        public void Initialize_IPolarity(IPolarity polarity)
        {
            gbPolarityOption = new Panel();
            this.Polarity = polarity;
            this.gbPolarity.Text = this.Polarity.Label;
            this.lblNote.Text = this.Polarity.Note;
            this.gbPolarityOption = new Panel();
            this.gbPolarityOption.Location = new System.Drawing.Point(10, 11);
            this.gbPolarityOption.Size = new System.Drawing.Size(200, 33);
            var options = this.Polarity.PolarityOptionValue.OptionChoices.Split(';');
            this.rbtnPolarityOptions = new RadioButton[options.Length];

            for (int i = 0; i < options.Length; i++)
            {
                this.rbtnPolarityOptions[i] = new RadioButton();
                this.rbtnPolarityOptions[i].AutoSize = true;
                this.rbtnPolarityOptions[i].Text = options[i];
                int space = 0;
                if (i != 0 && i != options.Length)
                {
                    // Extra horizontal gap based on the previous option's text length: each
                    // character beyond three adds 12 pixels. For "Positive;Negative" the second
                    // button gets (8-3)*12 = 60, so its X is 6 + 45 + 60 = 111. Only the
                    // immediately preceding option is counted.
                    space = (options[i - 1].Length > 3) ? (options[i - 1].Length - 3) * 12 : 0;
                }
                this.rbtnPolarityOptions[i].Location = new System.Drawing.Point(6 + i * 45 + space, 13);
                this.rbtnPolarityOptions[i].Size = new System.Drawing.Size(75, 18);

                // Matching is exact and case-sensitive; if no option equals OptionValue, no button
                // starts checked.
                if (this.rbtnPolarityOptions[i].Text == Polarity.PolarityOptionValue.OptionValue)
                {
                    this.rbtnPolarityOptions[i].Checked = true;
                }

                this.gbPolarityOption.Controls.Add(this.rbtnPolarityOptions[i]);
            }

            this.gbPolarity.Location = new System.Drawing.Point(this.gbPolarity.Location.X, this.gbPolarity.Location.Y);
            this.gbPolarity.Controls.Add(this.gbPolarityOption);
        }

        /// <summary>
        /// Returns the text of the first checked button, or an empty string when none is checked.
        /// </summary>
        public string GetOptionsValue(RadioButton[] radioButtons)
        {
            string option = "";
            for (int i = 0; i < radioButtons.Length; i++)
            {
                if (radioButtons[i].Checked == true)
                {
                    option = radioButtons[i].Text;
                    return option;
                }
            }
            return option;
        }
        public IPolarity GetPolarity()
        {
            this.Polarity.Label = this.gbPolarity.Text;
            this.Polarity.Note = this.lblNote.Text;
            this.Polarity.PolarityOptionValue.OptionValue = GetOptionsValue(this.rbtnPolarityOptions);
            return Polarity;
        }
    }
}
