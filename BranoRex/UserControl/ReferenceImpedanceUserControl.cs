/*
 * Shows and edits the real and imaginary parts of a reference impedance held by an
 * IReferenceImpedance. Initialize_IReferenceImpedance stores the model, puts a fixed "Ohm" unit
 * label in each unit panel, fills the two text boxes from Real and Imaginary, and sets the group
 * caption from Label. GetReferenceImpendance parses the text boxes and passes each value with its
 * unit and Range1 to InputValidationService.ValidateInputRange. It then writes the values and
 * units back into the same model object.
 */
using Model.TestType.Interface;
using Service;
using Service.Helper;

using System.Windows.Forms;
using BranoRex.TestType;

namespace BranoRex.UserControl
{
    public partial class ReferenceImpedanceUserControl : System.Windows.Forms.UserControl
    {
        public RadioButton[] rbtnRealUnitOptions;
        public RadioButton[] rbtnImaginaryUnitOptions;
        /// <summary>
        /// These unit labels are never added to the control; they only carry the unit text that
        /// GetReferenceImpendance reads back as OptionValue.
        /// </summary>
        public Label lblRealUnitOption = new Label();
        public Label lblImaginaryUnitOption = new Label();
        public ReferenceImpedanceUserControl()
        {
            InitializeComponent();
        }
        public IReferenceImpedance ReferenceImpedance { get; set; }
        public void Initialize_IReferenceImpedance(IReferenceImpedance referenceImpedance)
        {
            ReferenceImpedance = referenceImpedance;

            // Display option
            Label lblRealUnitOps = new Label();
            // The labels actually displayed are separate locals added to the panels below; both
            // show the same fixed unit text as the fields.
            lblRealUnitOps.AutoSize = true;
            lblRealUnitOps.Text = "Ohm";
            lblRealUnitOps.Location = new System.Drawing.Point(6, 13);
            lblRealUnitOps.Size = new System.Drawing.Size(0, 18);

            Label lblImaginaryUnitOps = new Label();
            lblImaginaryUnitOps.AutoSize = true;
            lblImaginaryUnitOps.Text = "Ohm";
            lblImaginaryUnitOps.Location = new System.Drawing.Point(6, 13);
            lblImaginaryUnitOps.Size = new System.Drawing.Size(0, 18);
            gbXResistanceOptions.Controls.Add(lblRealUnitOps);

            lblRealUnitOption.Text = "Ohm";

            gbYResistanceOptions.Controls.Add(lblImaginaryUnitOps);
            lblImaginaryUnitOption.Text = "Ohm";

            // Text Box
            this.txtXResistance.Text = $"{ReferenceImpedance.Real}";
            this.txtYResistance.Text = $"{ReferenceImpedance.Imaginary}";

            // Label Item
            this.gbLimit.Text = ReferenceImpedance.Label;
        }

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

        /// <summary>
        /// Overload for a fixed unit: the label's text is taken as the selected unit.
        /// </summary>
        public string GetOptionsValue(Label lblOption)
        {
            return lblOption.Text;
        }

        public IReferenceImpedance GetReferenceImpendance()
        {
            // Blank text counts as 0. Other text goes through float.Parse with the current
            // culture, which throws FormatException on text it cannot read, before anything in the
            // model is changed.
            float real = string.IsNullOrWhiteSpace(this.txtXResistance.Text) ? 0 : float.Parse(this.txtXResistance.Text);
            float imaginary = string.IsNullOrWhiteSpace(this.txtYResistance.Text) ? 0 : float.Parse(this.txtYResistance.Text);

            string realOption = GetOptionsValue(lblRealUnitOption);
            string imagOption = GetOptionsValue(lblImaginaryUnitOption);

            // Validation runs before any assignment, so if it throws, the model keeps its previous
            // values.
            InputValidationService.ValidateInputRange(nameof(this.ReferenceImpedance.Real), this.ReferenceImpedance.RealOptionValue.Range1, realOption, real);

            InputValidationService.ValidateInputRange(nameof(this.ReferenceImpedance.Imaginary), this.ReferenceImpedance.ImaginaryOptionValue.Range1, imagOption, imaginary);

            ReferenceImpedance.Real = real;
            ReferenceImpedance.Imaginary = imaginary;
            ReferenceImpedance.RealOptionValue.OptionValue = realOption;
            ReferenceImpedance.ImaginaryOptionValue.OptionValue = imagOption;

            return ReferenceImpedance;
        }

        private void ValidateInput()
        {
            InputValidationService.ValidateInputRange(nameof(ReferenceImpedance.Real),
                ReferenceImpedance.RealOptionValue.Range1,
                ReferenceImpedance.RealOptionValue.OptionValue,
                ReferenceImpedance.Real);
            InputValidationService.ValidateInputRange(nameof(ReferenceImpedance.Imaginary),
                ReferenceImpedance.ImaginaryOptionValue.Range1,
                ReferenceImpedance.ImaginaryOptionValue.OptionValue,
                ReferenceImpedance.Imaginary);
        }
    }
}
