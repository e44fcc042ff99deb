/*
 * Shows and edits one limit setting held in an ILimitMinMax. A row of limit-type radio buttons,
 * built from its ';'-separated choices, decides which text boxes appear: nominal with negative and
 * positive tolerances, minimum, maximum, or minimum and maximum together. Per-field unit buttons
 * or fixed unit labels give each value its unit. Initialize_ILimit must run first: it builds the
 * button arrays, fills the boxes and checks the stored choices, and that check fires the
 * visibility handler. GetLimitMinMax later parses the boxes, validates the fields of the chosen
 * limit type and writes every value back into the same LimitMinMax object, while SetMeasureValues
 * copies a measured value into all three value boxes, rescaled to a prefix taken from the nominal
 * choices.
 */
namespace BranoRex.UserControl
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Model.TestType.Interface;
    using BranoRex.TestType;
    using Model.TestType;
    using Service.Tester;
    using Service.Helper;
    using Service;
    using Model.Enums;
    /// <summary>
    /// InitializeComponent lays out the fixed boxes and empty panels; Initialize_ILimit later adds
    /// radio buttons into those panels at run time.
    /// </summary>
    public class LimitMinMaxUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Creates only the fixed controls; the panels stay empty and the button arrays stay null
        /// until Initialize_ILimit runs.
        /// </summary>
        public LimitMinMaxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Limit-type buttons, one per choice in LimitOptionValue.OptionChoices and in the same
        /// order as the split list; rbtnLimitOptions_CheckedChanged reads their Text to decide
        /// which boxes show.
        /// </summary>
        public RadioButton[] rbtnLimitOptions;
        /// <summary>
        /// Unit buttons for the nominal, minimum and maximum values. Each array stays null when its
        /// OptionChoices string is empty; GetOptionsValue returns an empty string for a null array
        /// and SetOptionValueToBaseUnit skips it.
        /// </summary>
        public RadioButton[] rbtnNominalUnitOptions;

        public RadioButton[] rbtnMinUnitOptions;

        public RadioButton[] rbtnMaxUnitOptions;

        private GroupBox gbLimit;
        private Label lblMaximum;
        private Label lblMinimum;
        private TextBox txtMaximum;
        private TextBox txtMinimum;
        private Label lblPositive;
        private Label lblNegativePercent;
        private TextBox txtPositive;
        private TextBox txtNegative;
        private TextBox txtNominal;
        private Label lblNegative;
        private Label lblNominal;
        /// <summary>
        /// gbNominalOptions and gbMinimumOptions share one position, so the nominal and minimum
        /// groups must never be visible together.
        /// </summary>
        private Panel gbMaximumOptions;
        private Panel gbMinimumOptions;
        private Panel gbNominalOptions;
        private Label lblPositivePercent;
        private Panel gbLimitOptions;
        private Label lblNote;

        /// <summary>
        /// These three labels are not placed on the form here; they hold the fixed unit text
        /// ("Degs" or "dB") for ANGL, ILOS, LBAL and GBAL tests, which GetLimitMinMax reads instead
        /// of the unit buttons.
        /// </summary>
        public Label lblMinUnitOption = new Label();

        public Label lblMaxUnitOption = new Label();

        public Label lblNominalUnitOption = new Label();

        /// <summary>
        /// Test-type code saved by Initialize_ILimit; GetLimitMinMax uses it to choose between the
        /// holder labels and the unit buttons. While it is still empty, the buttons are chosen.
        /// </summary>
        private string _strTestType = string.Empty;

        /// <summary>
        /// Disposed in Dispose only when non-null; InitializeComponent here never assigns it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The limit object shown by the control. GetLimitMinMax edits this same instance in place
        /// and returns it, and SetMeasureValues reads its nominal choices.
        /// </summary>
        public ILimitMinMax LimitMinMax
        {
            get; set;
        }

        /// <summary>
        /// Builds the option buttons from the ';'-separated choices in limitMinMax and fills the
        /// boxes from its values. It must run before GetLimitMinMax or SetMeasureValues, since both
        /// use LimitMinMax and the button arrays.
        /// </summary>
        public void Initialize_ILimit(ILimitMinMax limitMinMax, string testType)
        {
            // Saved first because GetLimitMinMax later reads it to pick where the units come from.
            this._strTestType = testType;
            //Setting object value from the Item.
            this.LimitMinMax = limitMinMax;

            // Used only for measuring: each unit choice is written into its rbtnUnderEstimate, and
            // the width that button then reports sets the spacing of the real buttons.
            frmSizeEstimate estimate = new frmSizeEstimate();
            //Setting its value
            this.gbLimit.Text = limitMinMax.Label;
            //Creating RadioButton array
            var choices = LimitMinMax.LimitOptionValue.OptionChoices.Split(';');
            this.rbtnLimitOptions = new RadioButton[choices.Length];

            // Lays out the limit-type buttons two per row, 50 pixels apart; with four choices they
            // land at (8,12), (58,12), (8,35) and (58,35).
            for (int index = 0; index < choices.Length; index++)
            {
                // Add LimitOptionValue RadioButton
                rbtnLimitOptions[index] = new RadioButton();
                rbtnLimitOptions[index].Text = choices[index];

                if (index < 2)
                {
                    rbtnLimitOptions[index].Location = new Point(8 + index * 50, 12);
                }
                else
                {
                    rbtnLimitOptions[index].Location = new Point(8 + (index - 2) * 50, 35);
                }

                rbtnLimitOptions[index].Size = new Size(40, 17);
                // The handler fires for the button being unchecked as well as the one being
                // checked; it recomputes from all buttons each time, so either order of events
                // gives the same visible boxes.
                rbtnLimitOptions[index].CheckedChanged += new System.EventHandler(rbtnLimitOptions_CheckedChanged);
                gbLimitOptions.Controls.Add(rbtnLimitOptions[index]);
            }

            // ANGL and the ILOS, LBAL and GBAL group have one fixed unit. A plain label shows it
            // in the nominal panel, and the holder label and both tolerance labels get the same
            // text, replacing the designer's "%". Any other test type gets no label here and keeps
            // "%".
            if (testType == "ANGL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "Degs";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbNominalOptions.Controls.Add(radioButton1);
                lblNominalUnitOption.Text = "Degs";
                lblNegativePercent.Text = "Degs";
                lblPositivePercent.Text = "Degs";
            }
            else if (testType == "ILOS" || testType == "LBAL" || _strTestType == "GBAL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "dB";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbNominalOptions.Controls.Add(radioButton1);
                lblNominalUnitOption.Text = "dB";
                lblNegativePercent.Text = "dB";
                lblPositivePercent.Text = "dB";
            }


            // An empty OptionChoices splits into a single empty string, which this check treats as
            // no choices: no nominal buttons are made and rbtnNominalUnitOptions stays null.
            var choiceNominal = LimitMinMax.NominalUnit.OptionChoices.Split(';');
            if (choiceNominal.Length != 0 && choiceNominal[0] != "")
            {
                //Creating RadioButton array
                //Nominal
                this.rbtnNominalUnitOptions = new RadioButton[choiceNominal.Length];

                // Running x offset: each button starts at 6 plus the sum of the earlier measured
                // widths, each padded by 9. With measured widths 30 and 40, three buttons start at
                // x = 6, 45 and 94.
                double tempMultiplier = 0.0;
                for (int index = 0; index < choiceNominal.Length; index++)
                {
                    estimate.rbtnUnderEstimate.Text = choiceNominal[index];
                    int estimateSize = estimate.rbtnUnderEstimate.Size.Width;

                    // Add LimitOptionValue RadioButton
                    rbtnNominalUnitOptions[index] = new RadioButton();
                    rbtnNominalUnitOptions[index].AutoSize = true;
                    rbtnNominalUnitOptions[index].Text = choiceNominal[index];

                    int text_length = choiceNominal[index].Length;
                    int setLength = text_length > 3 ? (text_length - 3) * (int)(3.0 * 4) : 0;

                    rbtnNominalUnitOptions[index].Location = new Point(6 + (int)tempMultiplier, 13);
                    rbtnNominalUnitOptions[index].Size = new Size((int)tempMultiplier, (int)(1.5 * 12));
                    // The stored unit is matched by exact, case-sensitive text; if no choice
                    // matches, no nominal unit button starts checked.
                    if (rbtnNominalUnitOptions[index].Text == LimitMinMax.NominalUnit.OptionValue)
                    {
                        rbtnNominalUnitOptions[index].Checked = true;
                    }
                    gbNominalOptions.Controls.Add(rbtnNominalUnitOptions[index]);

                    tempMultiplier += (estimateSize + 9);
                }
            }

            // Same fixed-unit label as for the nominal panel, here for the minimum panel and its
            // holder label.
            if (testType == "ANGL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "Degs";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbMinimumOptions.Controls.Add(radioButton1);
                lblMinUnitOption.Text = "Degs";
            }
            else if (testType == "ILOS" || testType == "LBAL" || _strTestType == "GBAL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "dB";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbMinimumOptions.Controls.Add(radioButton1);
                lblMinUnitOption.Text = "dB";
            }

            //Minimum
            var choiceIMinimum = LimitMinMax.MinimumUnit.OptionChoices.Split(';');
            // Minimum unit buttons follow the nominal rules: the same empty-choice test, the same
            // x spacing from measured width plus 9, and MinimumUnit.OptionValue decides which
            // button starts checked.
            if (choiceIMinimum.Length != 0 && choiceIMinimum[0] != "")
            {
                this.rbtnMinUnitOptions = new RadioButton[choiceIMinimum.Length];
                double tempMultiplier = 0.0;
                for (int index = 0; index < choiceIMinimum.Length; index++)
                {
                    //Get the same width for the min max nominal radio button. 
                    estimate.rbtnUnderEstimate.Text = choiceIMinimum[index];
                    int estimateSize = estimate.rbtnUnderEstimate.Size.Width;

                    rbtnMinUnitOptions[index] = new RadioButton();
                    rbtnMinUnitOptions[index].AutoSize = true;
                    rbtnMinUnitOptions[index].Text = choiceIMinimum[index];
                    rbtnMinUnitOptions[index].Location = new Point(6 + (int)tempMultiplier, 13);
                    rbtnMinUnitOptions[index].Size = new Size((int)tempMultiplier, (int)(1.5 * 12));
                    if (rbtnMinUnitOptions[index].Text == LimitMinMax.MinimumUnit.OptionValue)
                    {
                        rbtnMinUnitOptions[index].Checked = true;
                    }
                    gbMinimumOptions.Controls.Add(rbtnMinUnitOptions[index]);

                    tempMultiplier += (estimateSize + 9);
                }
            }

            // Fixed-unit label for the maximum panel and its holder label.
            if (testType == "ANGL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "Degs";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbMaximumOptions.Controls.Add(radioButton1);
                lblMaxUnitOption.Text = "Degs";
            }
            else if (testType == "ILOS" || testType == "LBAL" || this._strTestType == "GBAL")
            {
                Label radioButton1 = new Label();
                radioButton1.AutoSize = true;
                radioButton1.Text = "dB";
                radioButton1.Location = new Point(0, 13);
                radioButton1.Size = new Size(0, (int)(4.5 * 4));
                gbMaximumOptions.Controls.Add(radioButton1);
                lblMaxUnitOption.Text = "dB";
            }

            //Maximum
            var choiceMaximum = LimitMinMax.MaximumUnit.OptionChoices.Split(';');
            // Maximum unit row, built the same way as the minimum row.
            if (choiceMaximum.Length != 0 && choiceMaximum[0] != "")
            {
                //Creating RadioButton array
                this.rbtnMaxUnitOptions = new RadioButton[choiceMaximum.Length];

                double tempMultiplier = 0.0;
                for (int index = 0; index < choiceMaximum.Length; index++)
                {
                    //Get the same width for the min max nominal radio button. 
                    estimate.rbtnUnderEstimate.Text = choiceMaximum[index];
                    int estimateSize = estimate.rbtnUnderEstimate.Size.Width;

                    // Add LimitOptionValue RadioButton
                    rbtnMaxUnitOptions[index] = new RadioButton();
                    rbtnMaxUnitOptions[index].AutoSize = true;
                    rbtnMaxUnitOptions[index].Text = choiceMaximum[index];
                    rbtnMaxUnitOptions[index].Location = new Point(6 + (int)tempMultiplier, 13);
                    rbtnMaxUnitOptions[index].Size = new Size((int)tempMultiplier, (int)(1.5 * 12));
                    if (this.rbtnMaxUnitOptions[index].Text == LimitMinMax.MaximumUnit.OptionValue)
                    {
                        rbtnMaxUnitOptions[index].Checked = true;
                    }
                    gbMaximumOptions.Controls.Add(rbtnMaxUnitOptions[index]);

                    tempMultiplier += (estimateSize + 9);
                }
            }

            //Setting its basic values
            this.txtMinimum.Text = LimitMinMax.Minimum.ToString();
            // GetLimitMinMax later reads these boxes back with float.Parse, so whatever text they
            // hold then must parse as a number or be blank.
            this.txtMaximum.Text = LimitMinMax.Maximum.ToString();
            this.txtNominal.Text = LimitMinMax.Nominal.ToString();
            this.txtNegative.Text = LimitMinMax.Negative.ToString();
            this.txtPositive.Text = LimitMinMax.Positive.ToString(); ;

            //Stting default RadioButton value.
            var limitChoices = LimitMinMax.LimitOptionValue.OptionChoices.Split(';');
            // OptionValue must be one of the limit choices; otherwise IndexOf returns -1 and the
            // next line throws IndexOutOfRangeException. Checking the button fires
            // rbtnLimitOptions_CheckedChanged, which sets the visible boxes, since until now every
            // box is showing.
            var index1 = Array.IndexOf(limitChoices, LimitMinMax.LimitOptionValue.OptionValue);
            rbtnLimitOptions[index1].Checked = true;

            // The title repeats the assignment made at the start; the note is set only here.
            this.lblNote.Text = LimitMinMax.Note;
            this.gbLimit.Text = LimitMinMax.Label;
        }
        /// <summary>
        /// Hides every value box and unit panel, then shows only the group for the checked limit
        /// type: "%" and "+/-" show nominal with both tolerances, "&gt;&lt;" shows minimum and
        /// maximum, "&gt;" only minimum, and "&lt;" only maximum. Any other text leaves all value
        /// boxes hidden. Hiding first is needed because the nominal and minimum controls overlap.
        /// </summary>
        public void rbtnLimitOptions_CheckedChanged(object sender, EventArgs e)
        {
            //Disabling all the RadioButton variables. 
            this.DisableAllLimits();

            for (int index = 0; index < this.rbtnLimitOptions.Length; index++)
            {
                if (rbtnLimitOptions[index].Checked)
                {
                    switch (rbtnLimitOptions[index].Text)
                    {
                        case "%":
                        case "+/-":
                            EnableNominalLimits();
                            break;
                        default:
                            break;
                    }

                    if (rbtnLimitOptions[index].Text == "><")
                    {
                        EnableMinMaxLimits();
                    }

                    if (rbtnLimitOptions[index].Text == ">")
                    {
                        EnableMinimumLimits();
                    }

                    if (rbtnLimitOptions[index].Text == "<")
                    {
                        EnableMaximumLimits();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the Text of the first checked button, or an empty string when the array is null
        /// or nothing is checked; GetLimitMinMax stores that string as the option value.
        /// </summary>
        public string GetOptionsValue(RadioButton[] radioButtons)
        {
            string optionValue = "";
            if (radioButtons != null)
            {
                for (int index = 0; index < radioButtons.Length; index++)
                {
                    if (radioButtons[index] == null)
                    {
                        optionValue = "Degs";
                        return optionValue;
                    }

                    if (radioButtons[index].Checked)
                    {
                        optionValue = radioButtons[index].Text;
                        return optionValue;
                    }
                }
            }
            else
            {

            }
            return optionValue;
        }
        /// <summary>
        /// Overload for the fixed-unit tests: the unit is just the label's text, "Degs" or "dB" as
        /// set in Initialize_ILimit, or empty if it was never set.
        /// </summary>
        public string GetOptionsValue(Label lblOption)
        {
            return lblOption.Text;
        }

        /// <summary>
        /// Enable Nominal Selection UI
        /// </summary>
        public void EnableNominalLimits()
        {
            // Shows only the nominal group; callers hide the others first, since these controls
            // overlap the minimum ones.
            bool Visible = true;
            this.gbNominalOptions.Visible = Visible;
            this.txtNominal.Visible = Visible;
            this.txtNegative.Visible = Visible;
            this.txtPositive.Visible = Visible;
            this.lblNominal.Visible = Visible;
            this.lblNegative.Visible = Visible;
            this.lblPositive.Visible = Visible;
            this.lblNegativePercent.Visible = Visible;
            this.lblPositivePercent.Visible = Visible;
        }

        /// <summary>
        /// Disable all three options
        /// </summary>
        public void DisableAllLimits()
        {
            // Hides all three groups and their labels; gbLimitOptions, lblNote and the limit-type
            // buttons stay visible, so a new type can still be chosen.
            bool Visible = false;
            this.gbNominalOptions.Visible = Visible;
            this.gbMinimumOptions.Visible = Visible;
            this.gbMaximumOptions.Visible = Visible;

            this.txtNominal.Visible = Visible;
            this.txtNegative.Visible = Visible;
            this.txtPositive.Visible = Visible;
            this.txtMinimum.Visible = Visible;
            this.txtMaximum.Visible = Visible;

            this.lblMaximum.Visible = Visible;
            this.lblMinimum.Visible = Visible;

            this.lblNominal.Visible = Visible;
            this.lblNegative.Visible = Visible;
            this.lblPositive.Visible = Visible;

            this.lblNegativePercent.Visible = Visible;
            this.lblPositivePercent.Visible = Visible;
        }

        /// <summary>
        /// Enable Minimum Limits
        /// </summary>
        public void EnableMinimumLimits()
        {
            // Shows only the minimum row; used alone for ">" and with EnableMaximumLimits for
            // "><".
            bool Visible = true;
            this.gbMinimumOptions.Visible = Visible;
            this.txtMinimum.Visible = Visible;
            lblMinimum.Visible = Visible;
        }

        /// <summary>
        /// Enable maximum Limits
        /// </summary>
        public void EnableMaximumLimits()
        {
            // Shows only the maximum row; used alone for "<" and with EnableMinimumLimits for
            // "><".
            bool Visible = true;
            this.gbMaximumOptions.Visible = Visible;
            this.txtMaximum.Visible = Visible;
            lblMaximum.Visible = Visible;
        }

        /// <summary>
        /// Enable Min Max Limits
        /// </summary>
        public void EnableMinMaxLimits()
        {
            // Shows both rows by calling the two methods above; it hides nothing itself.
            EnableMinimumLimits();
            EnableMaximumLimits();
        }

        /// <summary>
        /// Get the limits onto a item limit object
        /// </summary>
        /// <param name="Mode"></param>
        /// <returns></returns>
        public ILimitMinMax GetLimitMinMax(bool Mode)
        {
            // With Mode true nothing is read or checked, and the object is returned as last
            // stored; only Mode false copies the boxes back.
            if (Mode == false)
            {
                string setLimitOptionValue = this.GetOptionsValue(this.rbtnLimitOptions);
                // A blank box counts as 0. Any other text goes through float.Parse with the
                // current culture, so text that is not a number throws FormatException before
                // anything is validated or written.
                float setMinimum = string.IsNullOrWhiteSpace(txtMinimum.Text) ? 0 : float.Parse(this.txtMinimum.Text);
                float setMaximum = string.IsNullOrWhiteSpace(txtMaximum.Text) ? 0 : float.Parse(this.txtMaximum.Text);
                float setNominal = string.IsNullOrWhiteSpace(txtNominal.Text) ? 0 : float.Parse(this.txtNominal.Text);
                
                string setMinimumUnitValue = string.Empty;
                string setMaximumUnitValue = string.Empty;
                string setNominalUnitValue = string.Empty;
                // For these four test types the units come from the holder labels set in
                // Initialize_ILimit; for all others they come from the checked unit buttons.
                if (_strTestType == "ANGL" || _strTestType == "ILOS" || _strTestType == "LBAL" || _strTestType == "GBAL")
                {
                    setMinimumUnitValue = this.GetOptionsValue(this.lblMinUnitOption);
                    setMaximumUnitValue = this.GetOptionsValue(this.lblMaxUnitOption);
                    setNominalUnitValue = this.GetOptionsValue(this.lblNominalUnitOption);
                }
                else
                {
                    setMinimumUnitValue = this.GetOptionsValue(this.rbtnMinUnitOptions);
                    setMaximumUnitValue = this.GetOptionsValue(this.rbtnMaxUnitOptions);
                    setNominalUnitValue = GetOptionsValue(this.rbtnNominalUnitOptions);
                }
                float setnegative = string.IsNullOrWhiteSpace(txtNegative.Text) ? 0 : float.Parse(this.txtNegative.Text);
                float setpositive = string.IsNullOrWhiteSpace(txtPositive.Text) ? 0 : float.Parse(this.txtPositive.Text);

                // Only the fields the chosen limit type shows are validated. "%" and "+/-" check
                // both tolerances and check the nominal value against NominalUnit.Range1 in its
                // unit. "><" checks both ends and passes them with their units to
                // ValidateInputIfMinIsLessThanMax; ">" checks the minimum and "<" the maximum.
                // Hidden fields are still parsed and written back.
                switch (setLimitOptionValue)
                {
                    case "%":
                    case "+/-":
                        InputValidationService.ValidateInput_GtE0_Lt100("Positive", setpositive);
                        InputValidationService.ValidateInput_GtE0_Lt100("Negative", setnegative);
                        Service.InputValidationService.ValidateInputRange("Nominal", LimitMinMax.NominalUnit.Range1, setNominalUnitValue, setNominal);
                        break;
                    default:
                        break;
                }

                //Validating the input. 
                if (setLimitOptionValue == "><")
                {
                    Service.InputValidationService.ValidateInputRange("Minimum", LimitMinMax.MinimumUnit.Range1, setMinimumUnitValue, setMinimum);
                    Service.InputValidationService.ValidateInputRange("Maximum", LimitMinMax.MaximumUnit.Range1, setMaximumUnitValue, setMaximum);
                    InputValidationService.ValidateInputIfMinIsLessThanMax("Minimum and Maximum", setMinimum, setMinimumUnitValue, setMaximum, setMaximumUnitValue);
                }

                if (setLimitOptionValue == ">")
                {
                    Service.InputValidationService.ValidateInputRange("Minimum", LimitMinMax.MinimumUnit.Range1, setMinimumUnitValue, setMinimum);
                }

                if (setLimitOptionValue == "<")
                {
                    Service.InputValidationService.ValidateInputRange("Maximum", LimitMinMax.MaximumUnit.Range1, setMaximumUnitValue, setMaximum);
                }

                // Every validation call comes before these writes, so if one throws, LimitMinMax
                // keeps its earlier values. All nine fields are written, including those the
                // chosen type hides.
                LimitMinMax.LimitOptionValue.OptionValue = setLimitOptionValue;
                LimitMinMax.Minimum = setMinimum;
                LimitMinMax.Maximum = setMaximum;
                LimitMinMax.Nominal = setNominal;
                this.LimitMinMax.MinimumUnit.OptionValue = setMinimumUnitValue;
                LimitMinMax.MaximumUnit.OptionValue = setMaximumUnitValue;
                LimitMinMax.NominalUnit.OptionValue = setNominalUnitValue;
                LimitMinMax.Negative = setnegative;
                LimitMinMax.Positive = setpositive;
            }
            return LimitMinMax;
        }

        /// <summary>
        /// This method is to set proper value in the measure value into different UI boxes.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="TypeTest"></param>
        public void SetMeasureValues(string value, EnumTestType TypeTest)
        {
            // Builds two parallel lists from the nominal choices. For each choice longer than one
            // character, its first character is the prefix and NearestValue gives its scale;
            // one-character or empty choices count as no prefix with scale 100. For "mV;V;kV" this
            // gives prefixes m, empty and k, with scales 0.001, 100 and 1000.
            string[] nominalChoices = LimitMinMax.NominalUnit.OptionChoices.Split(';');

            double[] tempChoices = new double[nominalChoices.Length];
            string[] unitChoices = new string[nominalChoices.Length];
            for (int index = 0; index < nominalChoices.Length; index++)
            {
                if (nominalChoices[index].Length > 1)
                {
                    tempChoices[index] = NearestValue(nominalChoices[index].Substring(0, 1));
                    unitChoices[index] = nominalChoices[index].Substring(0, 1);
                }
                else
                {
                    tempChoices[index] = NearestValue("");
                    unitChoices[index] = "";
                }
            }

            double result = 0;
            if (Convert.ToDouble(value) >= 1 && Convert.ToDouble(value) <= 999)
            {
                result = Convert.ToDouble(value);
            }
            else
            {
                result = tempChoices.OrderBy(x => System.Math.Abs(Convert.ToDouble(value) - x)).First();
            }

            string unit = string.Empty;
            string temp = string.Empty;
            // A single choice of at most one character leaves no prefixes to pick from, so the raw
            // text goes into the boxes unchanged. Otherwise GetUnit on the chosen number gives the
            // prefix and TrueValue rescales the value: 0.005 gives "m" and "5", 2500 gives "k" and
            // "2.5", and 50 stays in range and gives no prefix and "50".
            if (unitChoices.Length < 2 && unitChoices[0] == "")
            {
                unit = "";
                temp = value;
            }
            else
            {
                unit = GetUnit(result);
                temp = TrueValue(Convert.ToDouble(value), unit);
            }

            // All three value boxes get the same text, whichever limit type is showing.
            txtNominal.Text = temp;
            txtMaximum.Text = temp;
            txtMinimum.Text = temp;

            string unitPrefix = string.Empty;

            // With no prefix, the unit name comes from MeasureService for the test type. Otherwise
            // it is the first nominal choice whose first character equals the prefix, so 0.005
            // with "mV;V;kV" selects "mV". If no choice matches, unitPrefix stays empty.
            if (unit == "")
            {
                unitPrefix = MeasureService.Unit(TypeTest);
            }
            else
            {
                for (int index = 0; index < nominalChoices.Length; index++)
                {
                    if (unit == unitChoices[index])
                    {
                        unitPrefix = nominalChoices[index];
                        break;
                    }
                }
            }

            SetOptionValueToBaseUnit(unitPrefix);
        }

        /// <summary>
        /// In each of the three unit rows, checks the button at the index
        /// Output.GetOptionValueBaseUnitIndex returns for the prefix within that row's choices.
        /// Rows whose arrays are null, because their choices were empty, are skipped. Checking a
        /// button unchecks the other radio buttons in the same panel.
        /// </summary>
        private void SetOptionValueToBaseUnit(string UnitPrefix)
        {
            int temp = 0;

            temp = Output.GetOptionValueBaseUnitIndex(LimitMinMax.NominalUnit.OptionChoices, UnitPrefix);

            if (rbtnNominalUnitOptions != null)
            {
                if (rbtnNominalUnitOptions[temp] != null)
                {
                    rbtnNominalUnitOptions[temp].Checked = true;
                }
            }

            temp = Output.GetOptionValueBaseUnitIndex(LimitMinMax.MaximumUnit.OptionChoices, UnitPrefix);

            if (rbtnMaxUnitOptions != null)
            {
                if (rbtnMaxUnitOptions[temp] != null)
                {
                    rbtnMaxUnitOptions[temp].Checked = true;
                }
            }

            temp = Output.GetOptionValueBaseUnitIndex(LimitMinMax.MinimumUnit.OptionChoices, UnitPrefix);

            if (rbtnMinUnitOptions != null)
            {
                if (rbtnMinUnitOptions[temp] != null)
                {
                    rbtnMinUnitOptions[temp].Checked = true;
                }
            }

        }

        /// <summary>
        /// Maps an SI prefix letter to its factor, with k and K both 1000. The empty prefix maps to
        /// 100 rather than 1, so in SetMeasureValues a plain unit competes for the nearest scale at
        /// 100. Unknown letters map to 0.
        /// </summary>
        private double NearestValue(string Unit)
        {
            double unitValue;

            switch (Unit)
            {
                case "E":
                    unitValue = 1000000000000000000;
                    break;
                case "P":
                    unitValue = 1000000000000000;
                    break;
                case "T":
                    unitValue = 1000000000000;
                    break;
                case "G":
                    unitValue = 1000000000;
                    break;
                case "M":
                    unitValue = 1000000;
                    break;
                case "k":
                case "K":
                    unitValue = 1000;
                    break;
                case "":
                    unitValue = 100;
                    break;
                case "m":
                    unitValue = 0.001;
                    break;
                case "u":
                    unitValue = 0.000001;
                    break;
                case "n":
                    unitValue = 0.000000001;
                    break;
                case "p":
                    unitValue = 0.000000000001;
                    break;
                case "f":
                    unitValue = 0.000000000000001;
                    break;
                case "a":
                    unitValue = 0.000000000000000001;
                    break;
                default:
                    unitValue = 0;
                    break;
            }

            return unitValue;
        }

        /// <summary>
        /// Picks the prefix whose factor is the largest not above Value, in steps of 1000: 0.002
        /// gives "m" and 2500 gives "k". Everything from 1 up to just under 1000 gets no prefix, as
        /// do zero, negatives and values below 1e-18.
        /// </summary>
        private string GetUnit(double Value)
        {
            if (Value >= 1000000000000000000)
                return "E";
            else if (Value >= 1000000000000000)
                return "P";
            else if (Value >= 1000000000000)
                return "T";
            else if (Value >= 1000000000)
                return "G";
            else if (Value >= 1000000)
                return "M";
            else if (Value >= 1000)
                return "k";
            else if (Value >= 100)
                return "";
            else if (Value >= 10)
                return "";
            else if (Value >= 1)
                return "";
            else if (Value >= 0.001)
                return "m";
            else if (Value >= 0.000001)
                return "u";
            else if (Value >= 0.000000001)
                return "n";
            else if (Value >= 0.000000000001)
                return "p";
            else if (Value >= 0.000000000000001)
                return "f";
            else if (Value >= 0.000000000000000001)
                return "a";
            else
                return "";
        }

        /// <summary>
        /// Removes a leading minus sign, divides by the prefix factor, formats with at most four
        /// decimals and puts the sign back: 1234567 with "M" gives "1.2346", and -0.005 with "m"
        /// gives "-5". An unrecognised unit formats the whole number with group separators, so
        /// 12345.6 gives "12,346" in a culture that groups with commas.
        /// </summary>
        private string TrueValue(double Value, string Unit)
        {
            bool blmesure = false;
            string tmpvalue = Value.ToString();
            string tmpvalue1 = tmpvalue.Substring(0, 1);
            if (tmpvalue1 == "-")
            {
                blmesure = true;
                tmpvalue = tmpvalue.Remove(0, 1);
                Value = Convert.ToDouble(tmpvalue);
            }

            if (Unit == "E")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000000000000000000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000000000000000000).ToString("0.####");
                }
            }
            else if (Unit == "P")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000000000000000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000000000000000).ToString("0.####");
                }
            }
            else if (Unit == "T")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000000000000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000000000000).ToString("0.####");
                }
            }
            else if (Unit == "G")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000000000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000000000).ToString("0.####");
                }
            }
            else if (Unit == "M")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000000).ToString("0.####");
                }
            }
            else if (Unit == "k" || Unit == "K")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 1000).ToString("0.####");
                }
                else
                {
                    return (Value / 1000).ToString("0.####");
                }
            }
            else if (Unit == "")
            {
                if (blmesure == true)
                {
                    return "-" + Value.ToString("0.####");
                }
                else
                {
                    return Value.ToString("0.####");
                }
            }
            else if (Unit == "m")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.001).ToString("0.####");
                }
            }
            else if (Unit == "u")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.000001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.000001).ToString("0.####");
                }
            }
            else if (Unit == "n")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.000000001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.000000001).ToString("0.####");
                }
            }
            else if (Unit == "p")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.000000000001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.000000000001).ToString("0.####");
                }
            }
            else if (Unit == "f")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.000000000000001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.000000000000001).ToString("0.####");
                }
            }
            else if (Unit == "a")
            {
                if (blmesure == true)
                {
                    return "-" + (Value / 0.000000000000000001).ToString("0.####");
                }
                else
                {
                    return (Value / 0.000000000000000001).ToString("0.####");
                }
            }
            else
                return Value.ToString("#,0");
        }

        /// <summary>
        /// Disposes components only on explicit disposal; base.Dispose then disposes the child
        /// controls, including the radio buttons and labels added to the panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed layout. gbNominalOptions and gbMinimumOptions both sit at (252,15); txtNominal and
        /// txtMinimum are one pixel apart, as are txtNegative and txtMaximum, so only one group can
        /// show at a time without overlap. lblNegativePercent and lblPositivePercent start as "%"
        /// until Initialize_ILimit replaces them for fixed-unit tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLimit = new GroupBox();
            this.lblNote = new Label();
            this.gbLimitOptions = new Panel();
            this.lblPositivePercent = new Label();
            this.gbMinimumOptions = new Panel();
            this.gbNominalOptions = new Panel();
            this.gbMaximumOptions = new Panel();
            this.lblMaximum = new Label();
            this.lblMinimum = new Label();
            this.txtMaximum = new TextBox();
            this.txtMinimum = new TextBox();
            this.lblPositive = new Label();
            this.lblNegativePercent = new Label();
            this.txtPositive = new TextBox();
            this.txtNegative = new TextBox();
            this.txtNominal = new TextBox();
            this.lblNegative = new Label();
            this.lblNominal = new Label();
            this.gbLimit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLimit
            // 
            this.gbLimit.Controls.Add(this.lblNote);
            this.gbLimit.Controls.Add(this.gbLimitOptions);
            this.gbLimit.Controls.Add(this.lblPositivePercent);
            this.gbLimit.Controls.Add(this.gbMinimumOptions);
            this.gbLimit.Controls.Add(this.gbNominalOptions);
            this.gbLimit.Controls.Add(this.gbMaximumOptions);
            this.gbLimit.Controls.Add(this.lblMaximum);
            this.gbLimit.Controls.Add(this.lblMinimum);
            this.gbLimit.Controls.Add(this.txtMaximum);
            this.gbLimit.Controls.Add(this.txtMinimum);
            this.gbLimit.Controls.Add(this.lblPositive);
            this.gbLimit.Controls.Add(this.lblNegativePercent);
            this.gbLimit.Controls.Add(this.txtPositive);
            this.gbLimit.Controls.Add(this.txtNegative);
            this.gbLimit.Controls.Add(this.txtNominal);
            this.gbLimit.Controls.Add(this.lblNegative);
            this.gbLimit.Controls.Add(this.lblNominal);
            this.gbLimit.Dock = DockStyle.Fill;
            this.gbLimit.Location = new Point(0, 0);
            this.gbLimit.Name = "gbLimit";
            this.gbLimit.Size = new Size(528, 109);
            this.gbLimit.TabIndex = 3;
            this.gbLimit.TabStop = false;
            this.gbLimit.Text = "Limits";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new Point(3, 88);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(0, 13);
            this.lblNote.TabIndex = 19;
            // 
            // gbLimitOptions
            // 
            this.gbLimitOptions.Location = new Point(6, 20);
            this.gbLimitOptions.Name = "gbLimitOptions";
            this.gbLimitOptions.Size = new Size(99, 52);
            this.gbLimitOptions.TabIndex = 18;
            // 
            // lblPositivePercent
            // 
            this.lblPositivePercent.AutoSize = true;
            this.lblPositivePercent.Location = new Point(426, 62);
            this.lblPositivePercent.Name = "lblPositivePercent";
            this.lblPositivePercent.Size = new Size(15, 13);
            this.lblPositivePercent.TabIndex = 17;
            this.lblPositivePercent.Text = "%";
            // 
            // gbMinimumOptions
            // 
            this.gbMinimumOptions.Location = new Point(252, 15);
            this.gbMinimumOptions.Name = "gbMinimumOptions";
            this.gbMinimumOptions.Size = new Size(264, 30);
            this.gbMinimumOptions.TabIndex = 16;
            // 
            // gbNominalOptions
            // 
            this.gbNominalOptions.Location = new Point(252, 15);
            this.gbNominalOptions.Name = "gbNominalOptions";
            this.gbNominalOptions.Size = new Size(264, 30);
            this.gbNominalOptions.TabIndex = 15;
            // 
            // gbMaximumOptions
            // 
            this.gbMaximumOptions.Location = new Point(252, 51);
            this.gbMaximumOptions.Name = "gbMaximumOptions";
            this.gbMaximumOptions.Size = new Size(264, 30);
            this.gbMaximumOptions.TabIndex = 14;
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Location = new Point(114, 63);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new Size(51, 13);
            this.lblMaximum.TabIndex = 12;
            this.lblMaximum.Text = "Maximum";
            // 
            // lblMinimum
            // 
            this.lblMinimum.AutoSize = true;
            this.lblMinimum.Location = new Point(114, 27);
            this.lblMinimum.Name = "lblMinimum";
            this.lblMinimum.Size = new Size(48, 13);
            this.lblMinimum.TabIndex = 11;
            this.lblMinimum.Text = "Minimum";
            // 
            // txtMaximum
            // 
            this.txtMaximum.Location = new Point(168, 59);
            this.txtMaximum.Name = "txtMaximum";
            this.txtMaximum.Size = new Size(78, 20);
            this.txtMaximum.TabIndex = 10;
            // 
            // txtMinimum
            // 
            this.txtMinimum.Location = new Point(168, 23);
            this.txtMinimum.Name = "txtMinimum";
            this.txtMinimum.Size = new Size(78, 20);
            this.txtMinimum.TabIndex = 9;
            // 
            // lblPositive
            // 
            this.lblPositive.AutoSize = true;
            this.lblPositive.Location = new Point(295, 63);
            this.lblPositive.Name = "lblPositive";
            this.lblPositive.Size = new Size(44, 13);
            this.lblPositive.TabIndex = 8;
            this.lblPositive.Text = "Positive";
            // 
            // lblNegativePercent
            // 
            this.lblNegativePercent.AutoSize = true;
            this.lblNegativePercent.Location = new Point(253, 62);
            this.lblNegativePercent.Name = "lblNegativePercent";
            this.lblNegativePercent.Size = new Size(15, 13);
            this.lblNegativePercent.TabIndex = 7;
            this.lblNegativePercent.Text = "%";
            // 
            // txtPositive
            // 
            this.txtPositive.Location = new Point(342, 58);
            this.txtPositive.Name = "txtPositive";
            this.txtPositive.Size = new Size(78, 20);
            this.txtPositive.TabIndex = 6;
            // 
            // txtNegative
            // 
            this.txtNegative.Location = new Point(168, 58);
            this.txtNegative.Name = "txtNegative";
            this.txtNegative.Size = new Size(78, 20);
            this.txtNegative.TabIndex = 5;
            // 
            // txtNominal
            // 
            this.txtNominal.Location = new Point(168, 24);
            this.txtNominal.Name = "txtNominal";
            this.txtNominal.Size = new Size(78, 20);
            this.txtNominal.TabIndex = 4;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Location = new Point(112, 63);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new Size(50, 13);
            this.lblNegative.TabIndex = 2;
            this.lblNegative.Text = "Negative";
            // 
            // lblNominal
            // 
            this.lblNominal.AutoSize = true;
            this.lblNominal.Location = new Point(112, 29);
            this.lblNominal.Name = "lblNominal";
            this.lblNominal.Size = new Size(45, 13);
            this.lblNominal.TabIndex = 1;
            this.lblNominal.Text = "Nominal";
            // 
            // LimitMinMaxUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbLimit);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.Name = "LimitMinMaxUserControl";
            this.Size = new Size(528, 109);
            this.gbLimit.ResumeLayout(false);
            this.gbLimit.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
