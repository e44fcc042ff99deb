/*
 * Builds one row per limit of an ILimitAny at run time (caption label, value text box, and a panel
 * holding either radio buttons for the unit choices or a fixed unit label) and reads those rows
 * back into limit objects. Initialize_ILimit must run first: it allocates the per-row control
 * arrays and binds LimitAny, which the other methods index by row. SetMeasureValues takes a raw
 * reading, picks the row's unit prefix nearest to it via NearestValue and GetUnit, rescales the
 * number with TrueValue, and checks the matching radio button. Row order in the arrays matches the
 * order of LimitAny.LimitsObjects throughout.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using BranoRex.TestType;

namespace BranoRex.UserControl
{
    public partial class LimitAnyUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One panel per row, holding that row's unit radio buttons or fixed unit label;
        /// GetLimitObjectsOptionsValue and SetOptionValueToBaseUnit read the buttons back from its
        /// Controls rather than from rbtnLimitOptions.
        /// </summary>
        public System.Windows.Forms.Panel[] gbLimitOptions2;
        /// <summary>
        /// Reallocated for every row that has choices in Initialize_ILimit, so afterwards it holds
        /// only the buttons of the last such row.
        /// </summary>
        public System.Windows.Forms.RadioButton[] rbtnLimitOptions;
        /// <summary>
        /// Per-row value boxes; SetMeasureValues writes the rescaled reading here and
        /// GetLimitObjectsOptionsValue parses it.
        /// </summary>
        public System.Windows.Forms.TextBox[] textBox2;
        /// <summary>
        /// Per-row captions; their count is the row count GetLimitObjectsOptionsValue iterates
        /// over.
        /// </summary>
        public System.Windows.Forms.Label[] label2;
        public System.Windows.Forms.Label lblOption = new System.Windows.Forms.Label();
        /// <summary>
        /// Kept from Initialize_ILimit so GetLimitObjectsOptionsValue can fall back to "dB" or "W"
        /// when a row has no checked radio button.
        /// </summary>
        private string _strTestType = string.Empty;

        public LimitAnyUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bound by Initialize_ILimit; GetLimit writes back into this same instance and returns it.
        /// </summary>
        public ILimitAny LimitAny { get; set; }

        /// <summary>
        /// Stacks rows 25 pixels apart, so the row at index 2 has its label at y=72, text box at
        /// y=69 and panel at y=59. Calling it again allocates fresh arrays but adds the new
        /// controls to gbLimit alongside the earlier ones.
        /// </summary>
        public void Initialize_ILimit(ILimitAny limitAny, string testType)
        {
            _strTestType = testType;
            int size = limitAny.LimitsObjects.Count;
            gbLimitOptions2 = new System.Windows.Forms.Panel[size];
            rbtnLimitOptions = new System.Windows.Forms.RadioButton[size];
            textBox2 = new System.Windows.Forms.TextBox[size];
            label2 = new System.Windows.Forms.Label[size];
            LimitAny = limitAny;
            gbLimit.Text = LimitAny.Label;
            lblNote.Text = LimitAny.Note;

            // Used only for measuring: each choice's text is put on its rbtnUnderEstimate and the
            // resulting width decides where the next radio button starts.
            frmSizeEstimate objItem = new frmSizeEstimate();
            for (int i = 0; i < size; i++)
            {
                label2[i] = new System.Windows.Forms.Label();
                label2[i].AutoSize = true;
                label2[i].Location = new System.Drawing.Point(14, 22 + (i * 25));
                label2[i].Size = new System.Drawing.Size(57, 13);
                label2[i].Text = LimitAny.LimitsObjects[i].LimitLabel;

                textBox2[i] = new System.Windows.Forms.TextBox();
                textBox2[i].Location = new System.Drawing.Point(117, 19 + (i * 25));
                textBox2[i].Size = new System.Drawing.Size(77, 20);
                textBox2[i].Text = LimitAny.LimitsObjects[i].LimitValue.ToString();

                gbLimitOptions2[i] = new System.Windows.Forms.Panel();
                gbLimitOptions2[i].Location = new System.Drawing.Point(196, 9 + (i * 25));
                gbLimitOptions2[i].Size = new System.Drawing.Size(235, 33);

                #region RESP
                // RESP and STRW/STRX rows get a fixed unit label at the spot the first radio
                // button would use; these are the same units GetLimitObjectsOptionsValue falls
                // back to.
                if (testType == "RESP")
                {
                    System.Windows.Forms.Label lbldB = new System.Windows.Forms.Label();
                    lbldB.AutoSize = true;
                    lbldB.Text = "dB";
                    lbldB.Location = new System.Drawing.Point(6, 13);
                    lbldB.Size = new System.Drawing.Size(0, 18);
                    gbLimitOptions2[i].Controls.Add(lbldB);
                    lblOption.Text = "dB";
                }
                #endregion
                #region STRW & STRX
                if (testType == "STRW" || testType == "STRX")
                {
                    System.Windows.Forms.Label lblW = new System.Windows.Forms.Label();
                    lblW.AutoSize = true;
                    lblW.Text = "W";
                    lblW.Location = new System.Drawing.Point(6, 13);
                    lblW.Size = new System.Drawing.Size(0, 18);
                    gbLimitOptions2[i].Controls.Add(lblW);
                    lblOption.Text = "W";
                }
                #endregion
                // Choices are semicolon-separated; splitting an empty string yields one empty
                // element, so the arr[0] check is what skips rows without choices.
                string[] arr = LimitAny.LimitsObjects[i].Option.OptionChoices.Split(';');
                if (arr.Length != 0 && arr[0] != "")
                {
                    rbtnLimitOptions = new System.Windows.Forms.RadioButton[arr.Length];
                    int pos = 0;
                    // Each button starts at 6 + pos, and pos grows by the measured width plus 9.
                    // For measured widths 30 and 40 the buttons sit at x=6 and x=45, and a third
                    // would start at 94.
                    for (int j = 0; j < arr.Length; j++)
                    {
                        objItem.rbtnUnderEstimate.Text = arr[j];
                        int inx = objItem.rbtnUnderEstimate.Size.Width;

                        rbtnLimitOptions[j] = new System.Windows.Forms.RadioButton();
                        rbtnLimitOptions[j].AutoSize = true;
                        rbtnLimitOptions[j].Text = arr[j];

                        rbtnLimitOptions[j].Location = new System.Drawing.Point(6 + pos, 13);
                        rbtnLimitOptions[j].Size = new System.Drawing.Size(pos, 18);

                        // Preselects the button whose text equals the stored OptionValue exactly;
                        // if none matches, the row starts with nothing checked.
                        if (rbtnLimitOptions[j].Text == LimitAny.LimitsObjects[i].Option.OptionValue)
                        {
                            rbtnLimitOptions[j].Checked = true;
                        }

                        gbLimitOptions2[i].Controls.Add(rbtnLimitOptions[j]);
                        pos = pos + inx + 9;
                    }

                }
                gbLimit.Location = new System.Drawing.Point(gbLimit.Location.X, gbLimit.Location.Y);
                gbLimit.Controls.Add(gbLimitOptions2[i]);
                gbLimit.Controls.Add(textBox2[i]);
                gbLimit.Controls.Add(label2[i]);
            }

        }

        /// <summary>
        /// Rebuilds a new list of limit objects, one per caption label. Mode true turns a blank
        /// value into 0 and skips range validation; Mode false parses every value, so a blank box
        /// makes float.Parse throw a FormatException. In both modes non-blank text must parse as a
        /// float.
        /// </summary>
        public List<ILimitObject> GetLimitObjectsOptionsValue(bool Mode, EnumTestType TestType)
        {
            var size = this.label2.Length;
            List<ILimitObject> limitObject = new List<ILimitObject>();
            for (int i = 0; i < size; i++)
            {
                LimitObject obj = new LimitObject();
                obj.LimitLabel = label2[i].Text;
                if ((Mode == true && textBox2[i].Text == "") || (Mode == true && textBox2[i].Text == null))
                {
                    obj.LimitValue = 0;
                }
                else
                {
                    obj.LimitValue = float.Parse(textBox2[i].Text);
                }

                // The selected unit is the first checked button in the row's panel; joining all
                // button texts with ';' in control order, the order Initialize_ILimit added them,
                // reproduces the OptionChoices layout.
                string selectedOption = this.gbLimitOptions2[i].Controls.OfType<System.Windows.Forms.RadioButton>().Where(radioButton => radioButton.Checked).Select(x => x.Text).FirstOrDefault();
                string[] strArray = this.gbLimitOptions2[i].Controls.OfType<System.Windows.Forms.RadioButton>().Select(x => x.Text).ToArray();
                string strChoices = string.Join(";", strArray);
                if (strChoices != null && strChoices != "")
                {
                    obj.Option.OptionChoices = strChoices;
                }
                else
                {
                    obj.Option.OptionChoices = "";
                }
                // With no checked button, including rows that show a fixed unit label, the unit
                // falls back by test type; for other test types OptionValue keeps whatever the new
                // LimitObject holds.
                if ((selectedOption != null) && (selectedOption != ""))
                {
                    obj.Option.OptionValue = selectedOption;
                }
                else
                {
                    #region RESP
                    if (_strTestType == "RESP")
                    {
                        obj.Option.OptionValue = "dB";
                    }
                    #endregion
                    #region STRW & STRX
                    if (_strTestType == "STRW" || _strTestType == "STRX")
                    {
                        obj.Option.OptionValue = "W";
                    }
                    #endregion
                }
                // Range1 has no control of its own, so it is copied from the bound model at the
                // same index, which relies on rows matching LimitAny.LimitsObjects in order and
                // count.
                obj.Option.Range1 = LimitAny.LimitsObjects[i].Option.Range1;

                if (Mode == false)
                {
                    InputValidationService.ValidateInputRange(obj.LimitLabel, obj.Option.Range1, obj.Option.OptionValue, obj.LimitValue);
                }
                limitObject.Add(obj);
            }
            return limitObject;
        }

        /// <summary>
        /// Only with Mode false are LimitsObjects replaced by the validated rebuilt list; with Mode
        /// true just the title and note are copied back and the existing limit objects are returned
        /// untouched.
        /// </summary>
        public ILimitAny GetLimit(bool Mode, EnumTestType TestType)
        {
            LimitAny.Label = gbLimit.Text;
            LimitAny.Note = lblNote.Text;
            if (Mode == false)
            {
                LimitAny.LimitsObjects = GetLimitObjectsOptionsValue(Mode, TestType);
            }
            return LimitAny;
        }

        public void SetMeasureValues(string value)
        {
            int size = this.LimitAny.LimitsObjects.Count;

            for (int i = 0; i < size; i++)
            {
                string[] arr = this.LimitAny.LimitsObjects[i].Option.OptionChoices.Split(';');
                double[] refUnitArray = new double[arr.Length];
                string[] strUnitArray = new string[arr.Length];

                for (int j = 0; j < arr.Length; j++)
                {
                    // Only choices longer than one character carry a prefix; a one-character or
                    // empty choice counts as the base unit with multiplier 100.
                    if (arr[j].Length > 1)
                    {
                        refUnitArray[j] = NearestValue(arr[j].Substring(0, 1));
                        strUnitArray[j] = arr[j].Substring(0, 1);
                    }
                    else
                    {
                        refUnitArray[j] = NearestValue("");
                        strUnitArray[j] = "";
                    }
                }
                // The (long) cast truncates every fractional multiplier (m, u, n, p, f, a) to 0
                // before measuring distance; OrderBy is stable, so First keeps the earliest choice
                // on ties.
                var v = refUnitArray.OrderBy(x => Math.Abs((long)x - Convert.ToDouble(value))).First();
                string sUnit = string.Empty;
                string sValue = string.Empty;

                // A row with a single base-unit choice, or no choices at all, shows the reading
                // unchanged.
                if (strUnitArray.Length < 2 && strUnitArray[0] == "")
                {
                    sUnit = "";
                    sValue = value;
                }
                else
                {
                    sUnit = GetUnit(v);
                    sValue = TrueValue(Convert.ToDouble(value), sUnit);
                }
                string sPrefix = string.Empty;

                // Finds the first choice whose prefix character equals the chosen unit; if none
                // does, sPrefix stays empty and is passed on so.
                for (int k = 0; k < arr.Length; k++)
                {
                    if (sUnit == strUnitArray[k])
                    {
                        sPrefix = arr[k];
                        break;
                    }
                }
                //Set Textbox value to decimal point value
                this.textBox2[i].Text = sValue;
                SetOptionValueToBaseUnit(i, sPrefix);
            }
        }

        /// <summary>
        /// Sets current option to Base Unit
        /// </summary>
        /// <param name="UnitPrefix"></param>
        private void SetOptionValueToBaseUnit(int index, string UnitPrefix)
        {
            int iIndex = 0;
            // Output.GetOptionValueBaseUnitIndex turns the choices string and the full choice text
            // into a button position; ElementAtOrDefault yields null outside the panel's buttons,
            // and then nothing is checked. Checking a button clears its siblings, as radio buttons
            // in one container are exclusive.
            iIndex = Output.GetOptionValueBaseUnitIndex(LimitAny.LimitsObjects[index].Option.OptionChoices, UnitPrefix);
            System.Windows.Forms.RadioButton rbtnOption = this.gbLimitOptions2[index].Controls.OfType<System.Windows.Forms.RadioButton>().ElementAtOrDefault(iIndex);
            if (rbtnOption != null)
            {
                rbtnOption.Checked = true;
            }
        }

        /// <summary>
        /// Maps a single prefix character to its multiplier, accepting "k" and "K" alike; the empty
        /// prefix maps to 100 rather than 1, and an unrecognised character maps to 0.
        /// </summary>
        private double NearestValue(string Unit)
        {
            if (Unit == "E")
            {
                return 1000000000000000000;
            }
            else if (Unit == "P")
            {
                return 1000000000000000;
            }
            else if (Unit == "T")
            {
                return 1000000000000;
            }
            else if (Unit == "G")
            {
                return 1000000000;
            }
            else if (Unit == "M")
            {
                return 1000000;
            }
            else if (Unit == "k" || Unit == "K")
            {
                return 1000;
            }
            else if (Unit == "")
            {
                return 100;
            }
            else if (Unit == "m")
            {
                return 0.001;
            }
            else if (Unit == "u")
            {
                return 0.000001;
            }
            else if (Unit == "n")
            {
                return 0.000000001;
            }
            else if (Unit == "p")
            {
                return 0.000000000001;
            }
            else if (Unit == "f")
            {
                return 0.000000000000001;
            }
            else if (Unit == "a")
            {
                return 0.000000000000000001;
            }
            return 000000000000000000;
        }

        /// <summary>
        /// Picks the largest prefix whose multiplier does not exceed Value; 1 up to below 1000 gets
        /// the empty prefix, as do values below 1e-18, zero and negatives. Fed NearestValue
        /// outputs, it maps 1000 to "k" and both 100 and 0 to "".
        /// </summary>
        private string GetUnit(double Value)
        {
            if (Value >= 1000000000000000000)
            {
                return "E"; //PowerType Exa
            }
            else if (Value >= 1000000000000000)
            {
                return "P";//PowerType Peta
            }
            else if (Value >= 1000000000000)
            {
                return "T";//PowerType Tera
            }
            else if (Value >= 1000000000)
            {
                return "G";//PowerType Giga
            }
            else if (Value >= 1000000)
            {
                return "M";//PowerType Mega
            }
            else if (Value >= 1000)
            {
                return "k";//PowerType Kilo
            }
            else if (Value >= 100)
            {
                return "";//PowerType
            }
            else if (Value >= 10)
            {
                return "";//PowerType
            }
            else if (Value >= 1)
            {
                return "";
            }
            else if (Value >= 0.001)
            {
                return "m"; //PowerType Milli
            }
            else if (Value >= 0.000001)
            {
                return "u";//PowerType Micro
            }
            else if (Value >= 0.000000001)
            {
                return "n";//PowerType Nano
            }
            else if (Value >= 0.000000000001)
            {
                return "p";//PowerType Pico
            }
            else if (Value >= 0.000000000000001)
            {
                return "f";//PowerType Femto
            }
            else if (Value >= 0.000000000000000001)
            {
                return "a";//PowerType Atto
            }

            return "";
        }

        /// <summary>
        /// Divides the magnitude by the prefix multiplier and formats with at most four decimals,
        /// restoring the sign afterwards; the sign is read from the first character of the default
        /// string form. Example: -1234567 with "M" gives 1.234567, shown as "-1.2346".
        /// </summary>
        private string TrueValue(double Value, string Unit)
        {
            bool bMinus = false;
            string tempValue = Value.ToString();
            string subText = tempValue.Substring(0, 1);
            if (subText == "-")
            {
                bMinus = true;
                tempValue = tempValue.Remove(0, 1);
                Value = Convert.ToDouble(tempValue);
            }
            if (Unit == "E")
            {
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
                {
                    return "-" + (Value).ToString("0.####");
                }
                else
                {
                    return (Value).ToString("0.####");
                }
            }
            else if (Unit == "m")
            {
                if (bMinus)
                {
                    return "-" + (Value / .001).ToString("0.####");
                }
                else
                {
                    return (Value / .001).ToString("0.####");
                }
            }
            else if (Unit == "u")
            {
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
                if (bMinus)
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
    }
}
