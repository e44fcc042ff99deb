/*
 * Builds one radio button per semicolon-separated option choice inside the group box, stacked
 * vertically, and checks the button whose text equals the stored option value. GetMeasurement
 * reads the checked button's text back into the same measurement object and returns it, so
 * Initialize_IMeasurement must run first.
 */
using Model.TestType.Interface;
using System;
using System.Linq;
using System.Windows.Forms;
using BranoRex.TestType;

namespace BranoRex.UserControl
{
    public partial class MeasurementUserControl : System.Windows.Forms.UserControl
    {
        public IMeasurement Measurement { get; set; }

        public RadioButton[] rbtnLimitOptions;

        public MeasurementUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IMeasurement(IMeasurement measurement)
        {
            Measurement = measurement;

            // radio button location
            var options = Measurement.MeasurementOptionValue.OptionChoices.Split(';');
            // One button per split entry, so "A;B;C" gives three buttons.
            rbtnLimitOptions = new RadioButton[options.Length];

            frmSizeEstimate frm = new frmSizeEstimate();

            for (var i = 0; i < options.Length; i++)
            {
                rbtnLimitOptions[i] = new RadioButton();

                rbtnLimitOptions[i].Text = options[i];

                //option radio button size
                frm.rbtnUnderEstimate.Text = options[i];
                // Each button's width is what frmSizeEstimate's radio button reports after taking
                // the same text, plus 3 px.
                int radioWidth = frm.rbtnUnderEstimate.Size.Width;

                // Buttons step 26 px down from y 23, so the third option (i = 2) sits at y 75.
                rbtnLimitOptions[i].Location = new System.Drawing.Point(16, 23 + (i * 26));

                rbtnLimitOptions[i].Size = new System.Drawing.Size(radioWidth + 3, 17);

                gbMeasurement.Controls.Add(rbtnLimitOptions[i]);

            }

            var optionList = Measurement.MeasurementOptionValue.OptionChoices.Split(';');
            // Both splits come from the same string, so the array index of the stored value is
            // also the index of its button.
            var index = Array.IndexOf(optionList, Measurement.MeasurementOptionValue.OptionValue);
            rbtnLimitOptions[index].Checked = true;

            gbMeasurement.Text = Measurement.Label;
        }

        public string GetMeasurementOptionValue()
        {
            // Yields the first checked radio button's text, or null when none is checked.
            var optionChoice = (from RadioButton radioButton in gbMeasurement.Controls.OfType<RadioButton>() where radioButton.Checked select radioButton.Text).FirstOrDefault();

            return optionChoice;
        }

        public IMeasurement GetMeasurement()
        {
            // Writes into the stored measurement in place; the caller gets back the same instance.
            Measurement.MeasurementOptionValue.OptionValue = GetMeasurementOptionValue();

            return Measurement;
        }
    }
}
