/*
 * Edits a resistance matching limit: an X and a Y resistance, each with a unit chosen from radio
 * buttons built at run time from a semicolon-separated choice list, plus negative and positive
 * error percentages. Initialize_ILimit must run first, because it stores the model and creates the
 * radio button arrays that GetLimitMatchingXYResistance and SetMeasureValues read.
 * GetLimitMatchingXYResistance parses the boxes, runs the InputValidationService checks and writes
 * the values back into that same model object. SetMeasureValues takes a measured reading and picks
 * a metric prefix with NearestValue and GetUnit. It scales the reading with TrueValue, fills both
 * resistance boxes and checks the matching unit buttons through SetOptionValueToBaseUnit.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.Helper;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    public partial class LimitMatchingXYResistanceUserControl : System.Windows.Forms.UserControl
    {
        public LimitMatchingXYResistanceUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The model being edited; GetLimitMatchingXYResistance writes into this same instance
        /// rather than a copy.
        /// </summary>
        public ILimitMatchingXYResistance LimitMatchingXYResistance { get; set; }

        /// <summary>
        /// Stores the model, builds one row of unit radio buttons each for X and Y, and copies the
        /// model's numbers and label into the controls.
        /// </summary>
        public void Initialize_ILimit(ILimitMatchingXYResistance limitMatchingXYResistance)
        {
            LimitMatchingXYResistance = limitMatchingXYResistance;

            // A throwaway form used only to measure how wide each choice's text makes its
            // rbtnUnderEstimate button, so the dynamic buttons can be spaced by text width.
            BranoRex.TestType.frmSizeEstimate frmSizeEstimate = new BranoRex.TestType.frmSizeEstimate();
            // Split always returns at least one element, so an empty choice string still yields
            // one button with empty text.
            string[] XResistanceUnitOptionChoices = LimitMatchingXYResistance.XResistanceUnit.OptionChoices.Split(';');
            rbtnXResistanceUnitOptions = new RadioButton[XResistanceUnitOptionChoices.Length];




            // Running x offset inside the X panel; each button starts at 6 plus the widths and
            // 9-pixel gaps of the buttons before it.
            int pos = 0;
            for (int i = 0; i < XResistanceUnitOptionChoices.Length; i++)
            {
                frmSizeEstimate.rbtnUnderEstimate.Text = XResistanceUnitOptionChoices[i];
                int Width = frmSizeEstimate.rbtnUnderEstimate.Size.Width;

                rbtnXResistanceUnitOptions[i] = new RadioButton();
                rbtnXResistanceUnitOptions[i].AutoSize = true;
                rbtnXResistanceUnitOptions[i].Text = XResistanceUnitOptionChoices[i];
                // For example, if the first choice measures 30 pixels, the second button is placed
                // at x = 6 + 30 + 9 = 45.
                rbtnXResistanceUnitOptions[i].Location = new System.Drawing.Point(6 + pos, 13);
                rbtnXResistanceUnitOptions[i].Size = new System.Drawing.Size((0 + pos), 18);
                // Exact, case-sensitive text match; if no choice equals the stored OptionValue, no
                // button starts checked and GetOptionsValue later returns an empty string.
                if (rbtnXResistanceUnitOptions[i].Text == LimitMatchingXYResistance.XResistanceUnit.OptionValue)
                {
                    rbtnXResistanceUnitOptions[i].Checked = true;
                }
                gbXResistanceOptions.Controls.Add(rbtnXResistanceUnitOptions[i]);
                pos = pos + Width + 9;
            }
            // Same layout as the X row, with its own offset and array for the Y panel.
            string[] YResistanceUnitOptionChoices = LimitMatchingXYResistance.YResistanceUnit.OptionChoices.Split(';');
            rbtnYResistanceUnitOptions = new RadioButton[YResistanceUnitOptionChoices.Length];

            int pos2 = 0;
            for (int i = 0; i < YResistanceUnitOptionChoices.Length; i++)
            {
                frmSizeEstimate.rbtnUnderEstimate.Text = YResistanceUnitOptionChoices[i];
                int Width = frmSizeEstimate.rbtnUnderEstimate.Size.Width;

                rbtnYResistanceUnitOptions[i] = new RadioButton();
                rbtnYResistanceUnitOptions[i].AutoSize = true;
                rbtnYResistanceUnitOptions[i].Text = YResistanceUnitOptionChoices[i];
                rbtnYResistanceUnitOptions[i].Location = new System.Drawing.Point(6 + pos2, 13);
                rbtnYResistanceUnitOptions[i].Size = new System.Drawing.Size((0 + pos2), 18);
                if (rbtnYResistanceUnitOptions[i].Text == LimitMatchingXYResistance.YResistanceUnit.OptionValue)
                {
                    rbtnYResistanceUnitOptions[i].Checked = true;
                }
                gbYResistanceOptions.Controls.Add(rbtnYResistanceUnitOptions[i]);
                pos2 = pos2 + Width + 9;
            }
            // The numbers are shown in the model's current units; no prefix scaling happens here,
            // unlike SetMeasureValues.
            txtXResistance.Text = LimitMatchingXYResistance.XResistance.ToString();
            txtYResistance.Text = LimitMatchingXYResistance.YResistance.ToString();
            txtNegative.Text = LimitMatchingXYResistance.NegativeErrorPercent.ToString();
            txtPositive.Text = LimitMatchingXYResistance.PositiveErrorPercent.ToString();
            gbLimit.Text = LimitMatchingXYResistance.Label;
        }

        /// <summary>
        /// Returns the text of the first checked button, or an empty string when none is checked;
        /// the array must not be null.
        /// </summary>
        public string GetOptionsValue(RadioButton[] radioButtons)
        {
            string result = "";
            for (int i = 0; i < radioButtons.Length; i++)
            {
                if (radioButtons[i].Checked)
                {
                    result = radioButtons[i].Text;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// When Mode is true the controls are ignored and the model is returned as it stands; when
        /// false the controls are parsed, validated and copied into the model.
        /// </summary>
        public ILimitMatchingXYResistance GetLimitMatchingXYResistance(bool Mode)  //Suppress Validation
        {
            if (!Mode)
            {
                // Blank boxes count as 0; any other text that float.Parse cannot read throws a
                // FormatException before any validation runs.
                float XResistance = string.IsNullOrWhiteSpace(txtXResistance.Text) ? 0 : float.Parse(txtXResistance.Text);
                float YResistance = string.IsNullOrWhiteSpace(txtYResistance.Text) ? 0 : float.Parse(txtYResistance.Text);
                string XResistanceUnitOptionValue = GetOptionsValue(rbtnXResistanceUnitOptions);
                string YResistanceUnitOptionValue = GetOptionsValue(rbtnYResistanceUnitOptions);
                float NegativeErrorPercent = string.IsNullOrWhiteSpace(txtNegative.Text) ? 0 : float.Parse(txtNegative.Text);
                float PositiveErrorPercent = string.IsNullOrWhiteSpace(txtPositive.Text) ? 0 : float.Parse(txtPositive.Text);
                // The range check gets the unit's Range1 and the chosen unit text, so the allowed
                // span depends on the selected prefix as well as the number.
                InputValidationService.ValidateInputRange("X Resistance", LimitMatchingXYResistance.XResistanceUnit.Range1, XResistanceUnitOptionValue, XResistance);
                InputValidationService.ValidateInputRange("Y Resisstance", LimitMatchingXYResistance.YResistanceUnit.Range1, YResistanceUnitOptionValue, YResistance);
                InputValidationService.XYResultsValidate("X and Y Ratio", XResistance, XResistanceUnitOptionValue, YResistance, YResistanceUnitOptionValue);

                InputValidationService.ValidateInput_GtE0_Lt100("Negative", NegativeErrorPercent);
                InputValidationService.ValidateInput_GtE0_Lt100("Positive", PositiveErrorPercent);

                // Fields are written only after all five validation calls have returned, so the
                // model is not touched on the way to those checks.
                LimitMatchingXYResistance.XResistance = XResistance;
                LimitMatchingXYResistance.YResistance = YResistance;
                LimitMatchingXYResistance.XResistanceUnit.OptionValue = XResistanceUnitOptionValue;
                LimitMatchingXYResistance.YResistanceUnit.OptionValue = YResistanceUnitOptionValue;
                LimitMatchingXYResistance.NegativeErrorPercent = NegativeErrorPercent;
                LimitMatchingXYResistance.PositiveErrorPercent = PositiveErrorPercent;
            }
            return LimitMatchingXYResistance;
        }

        /// <summary>
        /// Runs the same checks as GetLimitMatchingXYResistance, but on the values already stored
        /// in the model instead of the text boxes.
        /// </summary>
        private void ValidateInput()
        {
            InputValidationService.ValidateInputRange("X Resistance", LimitMatchingXYResistance.XResistanceUnit.Range1, LimitMatchingXYResistance.XResistanceUnit.OptionValue, LimitMatchingXYResistance.XResistance);
            InputValidationService.ValidateInputRange("Y Resisstance", LimitMatchingXYResistance.YResistanceUnit.Range1, LimitMatchingXYResistance.YResistanceUnit.OptionValue, LimitMatchingXYResistance.YResistance);
            InputValidationService.XYResultsValidate("X and Y Ratio", LimitMatchingXYResistance.XResistance, LimitMatchingXYResistance.XResistanceUnit.OptionValue, LimitMatchingXYResistance.YResistance, LimitMatchingXYResistance.YResistanceUnit.OptionValue);

            InputValidationService.ValidateInput_GtE0_Lt100("Negative", LimitMatchingXYResistance.NegativeErrorPercent);
            InputValidationService.ValidateInput_GtE0_Lt100("Positive", LimitMatchingXYResistance.PositiveErrorPercent);
        }

        /// <summary>
        /// Shows a measured reading in both resistance boxes with a fitting unit prefix; the
        /// prefixes come from the X choices only and are applied to Y as well.
        /// </summary>
        public void SetMeasureValues(string value, EnumTestType TypeTest)
        {
            string[] XResistanceUnitOptionChoices = LimitMatchingXYResistance.XResistanceUnit.OptionChoices.Split(';');
            string[] YResistanceUnitOptionChoices = LimitMatchingXYResistance.YResistanceUnit.OptionChoices.Split(';');

            // Parallel arrays: for each X choice, the multiplier of its first character and that
            // character as the prefix.
            double[] NearestValues1 = new double[XResistanceUnitOptionChoices.Length];
            string[] Units = new string[XResistanceUnitOptionChoices.Length];


            for (int i = 0; i < XResistanceUnitOptionChoices.Length; i++)
            {
                // Only choices longer than one character are treated as prefix plus unit; a
                // one-character choice counts as the bare base unit.
                if (XResistanceUnitOptionChoices[i].Length > 1)
                {
                    NearestValues1[i] = NearestValue(XResistanceUnitOptionChoices[i].Substring(0, 1));
                    Units[i] = XResistanceUnitOptionChoices[i].Substring(0, 1);
                }
                else
                {
                    // NearestValue("") returns 0, so a base-unit choice becomes a candidate
                    // multiplier of 0.
                    NearestValues1[i] = NearestValue("");
                    Units[i] = "";
                }
            }

            double NearestValues = 0;
            if (Convert.ToDouble(value) > 0 && Convert.ToDouble(value) <= 999)
            {
                NearestValues = Convert.ToDouble(value);
            }
            else
            {
                // Picks the candidate multiplier closest in plain distance. With choices R;kR;MR,
                // 4700 has distances 4700, 3700 and 995300, so 1000 wins; 600000 is closer to
                // 1000000 than to 1000, so it becomes mega.
                NearestValues = NearestValues1.OrderBy(x => Math.Abs(Convert.ToDouble(value) - x)).First();
            }

            string CurrentUnitPrefix = string.Empty;
            string CurrentValue = string.Empty;
            // Units always has at least one element because Split does, so Units[0] exists; a lone
            // base-unit choice shows the reading unscaled.
            if (Units.Length < 2 && Units[0] == "")
            {
                CurrentUnitPrefix = "";
                CurrentValue = value;
            }
            else
            {
                // Continuing the 4700 example, GetUnit(1000) gives "k" and TrueValue(4700, "k")
                // gives "4.7".
                CurrentUnitPrefix = GetUnit(NearestValues);
                CurrentValue = TrueValue(Convert.ToDouble(value), CurrentUnitPrefix);
            }
            // Both boxes get the same text because the measurement fills X and Y alike.
            txtXResistance.Text = CurrentValue;
            txtYResistance.Text = CurrentValue;

            string OptionValue = string.Empty;

            // With no prefix, the base unit name comes from MeasureService for the test type
            // rather than from the choice list.
            if (CurrentUnitPrefix == "")
            {
                OptionValue = MeasureService.Unit(TypeTest);
            }
            else
            {
                // Finds the first X choice whose first character equals the prefix; if none
                // matches, OptionValue stays empty.
                for (int i = 0; i < XResistanceUnitOptionChoices.Length; i++)
                {
                    if (CurrentUnitPrefix == Units[i])
                    {
                        OptionValue = XResistanceUnitOptionChoices[i];
                        break;
                    }
                }
            }


            // This changes only which buttons are checked; the model's OptionValue fields are not
            // updated here.
            SetOptionValueToBaseUnit(OptionValue);
        }

        /// <summary>
        /// Looks up the index of the unit in each choice list through Output and checks that
        /// button; setting Checked on a radio button clears its siblings in the same panel.
        /// </summary>
        private void SetOptionValueToBaseUnit(string UnitPrefix)
        {
            int indexValue = 0;
            indexValue = Output.GetOptionValueBaseUnitIndex(LimitMatchingXYResistance.XResistanceUnit.OptionChoices, UnitPrefix);
            // The arrays are null until Initialize_ILimit has run, so this guards calls made
            // before it.
            if (rbtnXResistanceUnitOptions != null)
            {
                if (rbtnXResistanceUnitOptions[indexValue] != null)
                {
                    rbtnXResistanceUnitOptions[indexValue].Checked = true;
                }
            }

            indexValue = Output.GetOptionValueBaseUnitIndex(LimitMatchingXYResistance.YResistanceUnit.OptionChoices, UnitPrefix);
            if (rbtnYResistanceUnitOptions != null)
            {
                if (rbtnYResistanceUnitOptions[indexValue] != null)
                {
                    rbtnYResistanceUnitOptions[indexValue].Checked = true;
                }
            }
        }
        /// <summary>
        /// Maps a one-letter metric prefix to its multiplier; "k" and "K" both give 1000, and any
        /// other text, including empty, gives 0.
        /// </summary>
        private double NearestValue(string Unit)
        {
            double value;
            switch (Unit)
            {
                case "E":
                    // The integer product is converted to double, which holds these powers of ten
                    // exactly enough for the nearest-value comparison.
                    value = 1 * 1000000000000000000;
                    break;
                case "P":
                    value = 1 * 1000000000000000;
                    break;
                case "T":
                    value = 1 * 1000000000000;
                    break;
                case "G":
                    value = 1 * 1000000000;
                    break;
                case "M":
                    value = 1 * 1000000;
                    break;
                case "k":
                case "K":
                    value = 1 * 1000;
                    break;
                case "m":
                    value = 0.001;// E-03;
                    break;
                case "u":
                    value = 0.000001;// E-06;
                    break;
                case "n":
                    value = 0.000000001;// E-09;
                    break;
                case "p":
                    value = 0.000000000001;// E-012;
                    break;
                case "f":
                    value = 0.000000000000001;// E-15;
                    break;
                case "a":
                    value = 0.000000000000000001;// E-18;
                    break;
                default:
                    value = 0;
                    break;
            }
            return value;
        }
        /// <summary>
        /// Returns the largest metric prefix whose multiplier is not above the value; for example,
        /// 1000 gives "k" and 0.0047 gives "m".
        /// </summary>
        private string GetUnit(double Value)
        {
            string CurrentUnitPrefix;
            if (Value >= 1000000000000000000)
            {
                CurrentUnitPrefix = "E";
            }
            else if (Value >= 1000000000000000)
            {
                CurrentUnitPrefix = "P";
            }
            else if (Value >= 1000000000000)
            {
                CurrentUnitPrefix = "T";
            }
            else if (Value >= 1000000000)
            {
                CurrentUnitPrefix = "G";
            }
            else if (Value >= 1000000)
            {
                CurrentUnitPrefix = "M";
            }
            else if (Value >= 1000)
            {
                CurrentUnitPrefix = "k";
            }
            else if (Value >= 100)
            {
                // Values from 1 up to, but not including, 1000 get no prefix across these three
                // branches.
                CurrentUnitPrefix = "";
            }
            else if (Value >= 10)
            {
                CurrentUnitPrefix = "";
            }
            else if (Value >= 1)
            {
                CurrentUnitPrefix = "";
            }
            else if (Value >= 0.001)
            {
                CurrentUnitPrefix = "m";
            }
            else if (Value >= 0.000001)
            {
                CurrentUnitPrefix = "u";
            }
            else if (Value >= 0.000000001)
            {
                CurrentUnitPrefix = "n";
            }
            else if (Value >= 0.000000000001)
            {
                CurrentUnitPrefix = "p";
            }
            else if (Value >= 0.000000000000001)
            {
                CurrentUnitPrefix = "f";
            }
            else if (Value >= 0.000000000000000001)
            {
                CurrentUnitPrefix = "a";
            }
            else
            {
                // Zero, negative values and anything below 1e-18 fall through to no prefix.
                CurrentUnitPrefix = "";
            }
            return CurrentUnitPrefix;
        }

        /// <summary>
        /// Divides the magnitude by the prefix's multiplier and formats it with up to four
        /// decimals, putting a leading minus back on for negative input. An unknown prefix falls to
        /// the last branch, which formats the unscaled value as a whole number with group
        /// separators.
        /// </summary>
        private string TrueValue(double Value, string Unit)
        {
            Boolean IsNegative = false;
            // The sign is found from the first character of the default string form, and the rest
            // is parsed back into Value, so the branches below divide a non-negative number.
            string sValue = Value.ToString();
            string firstChar = sValue.Substring(0, 1);
            if (firstChar == "-")
            {
                IsNegative = true;
                sValue = sValue.Remove(0, 1);
                Value = Convert.ToDouble(sValue);
            }
            // For example, "0.####" drops trailing zeros, so 4700 / 1000 prints "4.7" and 4.70001
            // rounds to "4.7".
            if (Unit == "E")
            {
                if (IsNegative)
                    return "-" + (Value / 1000000000000000000).ToString("0.####");
                else
                    return (Value / 1000000000000000000).ToString("0.####");
            }
            else if (Unit == "P")
            {
                if (IsNegative)
                    return "-" + (Value / 1000000000000000).ToString("0.####");
                else
                    return (Value / 1000000000000000).ToString("0.####");
            }
            else if (Unit == "T")
            {
                if (IsNegative)
                    return "-" + (Value / 1000000000000).ToString("0.####");
                else
                    return (Value / 1000000000000).ToString("0.####");
            }
            else if (Unit == "G")
            {
                if (IsNegative)
                    return "-" + (Value / 1000000000).ToString("0.####");
                else
                    return (Value / 1000000000).ToString("0.####");
            }
            else if (Unit == "M")
            {
                if (IsNegative)
                    return "-" + (Value / 1000000).ToString("0.####");
                else
                    return (Value / 1000000).ToString("0.####");
            }
            else if (Unit == "k" || Unit == "K")
            {
                if (IsNegative)
                    return "-" + (Value / 1000).ToString("0.####");
                else
                    return (Value / 1000).ToString("0.####");
            }
            else if (Unit == "")
            {
                if (IsNegative)
                    return "-" + Value.ToString("0.####");
                else
                    return Value.ToString("0.####");
            }
            else if (Unit == "m")
            {
                // Dividing by 0.001 scales up, so 0.0047 with prefix "m" becomes "4.7".
                if (IsNegative)
                    return "-" + (Value / 0.001).ToString("0.####");
                else
                    return (Value / 0.001).ToString("0.####");
            }
            else if (Unit == "u")
            {
                if (IsNegative)
                    return "-" + (Value / 0.000001).ToString("0.####");
                else
                    return (Value / 0.000001).ToString("0.####");
            }
            else if (Unit == "n")
            {
                if (IsNegative)
                    return "-" + (Value / 0.000000001).ToString("0.####");
                else
                    return (Value / 0.000000001).ToString("0.####");
            }
            else if (Unit == "p")
            {
                if (IsNegative)
                    return "-" + (Value / 0.000000000001).ToString("0.####");
                else
                    return (Value / 0.000000000001).ToString("0.####");
            }
            else if (Unit == "f")
            {
                if (IsNegative)
                    return "-" + (Value / 0.000000000000001).ToString("0.####");
                else
                    return (Value / 0.000000000000001).ToString("0.####");
            }
            else if (Unit == "a")
            {
                // Values too small for four decimals after scaling print as "0", with "-0" shown
                // for a negative input.
                if (IsNegative)
                    return "-" + (Value / 0.000000000000000001).ToString("0.####");
                else
                    return (Value / 0.000000000000000001).ToString("0.####");
            }
            else
                return Value.ToString("#,0");
        }
    }
}
