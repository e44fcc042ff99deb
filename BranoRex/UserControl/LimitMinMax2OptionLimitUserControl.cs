/*
 * Builds a WinForms editor for one min/max limit model. Initialize_ILimit takes an ILimitMinMax
 * and a test type string, turns each semicolon-separated OptionChoices list into radio buttons,
 * adds fixed unit labels for PHAS, CTP and RLOS, and fills the text boxes from the model. Checking
 * a limit-option button runs rbtnLimitOptions_CheckedChanged, which hides every field and then
 * shows only the nominal, minimum or maximum group that option needs. GetLimitMinMax reads the
 * checked option, parses and validates the values for it, and writes them back into the same
 * LimitMinMax object, but only when Mode is false. The radio button arrays and _strTestType are
 * set by Initialize_ILimit, so it must run before GetLimitMinMax or SetMeasureValues.
 */
using Model.TestType.Interface;

using Service;

using System;
using System.Windows.Forms;

using BranoRex.TestType;

namespace BranoRex.UserControl
{
    public partial class LimitMinMax2OptionLimitUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Builds only the designer controls; the option radio buttons do not exist until
        /// Initialize_ILimit creates them.
        /// </summary>
        public LimitMinMax2OptionLimitUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The model edited in place: GetLimitMinMax assigns into this same object and returns it
        /// rather than a copy.
        /// </summary>
        public ILimitMinMax LimitMinMax { get; set; }
        /// <summary>
        /// Must run once before GetLimitMinMax or SetMeasureValues, since it creates the radio
        /// button arrays they read. A second call adds another set of buttons to the same panels.
        /// </summary>
        public void Initialize_ILimit(ILimitMinMax limitMinMax, string testType)
        {
            _strTestType = testType;
            LimitMinMax = limitMinMax;

            // Used as a measuring aid: each unit text is put into its rbtnUnderEstimate, and the
            // width read back sets where the next unit button goes.
            frmSizeEstimate asizeE = new frmSizeEstimate();

            // Limits
            string[] limitOvalue = LimitMinMax.LimitOptionValue.OptionChoices.Split(';');
            // One button per choice, with no empty check: an empty OptionChoices still yields one
            // button with empty text, because Split returns a single empty string.
            this.rbtnLimitOptions = new RadioButton[limitOvalue.Length];
            for (int i = 0; i < limitOvalue.Length; i += 1)
            {
                this.rbtnLimitOptions[i] = new RadioButton();
                rbtnLimitOptions[i].Text = limitOvalue[i];
                // The first two choices share the top row and the rest go to a second row, each 50
                // px apart; for example i = 3 lands at x = 8 + (1 * 50) = 58, y = 35.
                if (i < 2)
                {
                    rbtnLimitOptions[i].Location = new System.Drawing.Point(8 + (i * 50), 12);
                }
                else
                {
                    rbtnLimitOptions[i].Location = new System.Drawing.Point(8 + ((i - 2) * 50), 35);
                }
                rbtnLimitOptions[i].Size = new System.Drawing.Size(40, 17);
                // Every limit button shares one handler, which recomputes field visibility from
                // whichever button is checked.
                rbtnLimitOptions[i].CheckedChanged += rbtnLimitOptions_CheckedChanged;
                this.gbLimitOptions.Controls.Add(this.rbtnLimitOptions[i]);
            }

            // Only PHAS, CTP and RLOS get a fixed unit; any other test type adds nothing here, and
            // lblNeg and lblPos keep their blank designer text.
            switch (testType)
            {
                case "PHAS":
                case "CTP":

                    // nominal unit
                    Label lbnUnit = new Label();
                    lbnUnit.AutoSize = true;
                    lbnUnit.Text = "Degs";
                    lbnUnit.Location = new System.Drawing.Point(0, 13);
                    lbnUnit.Size = new System.Drawing.Size(0, 18);
                    this.gbNominalOptions.Controls.Add(lbnUnit);


                    // lblNominalUnitOption is not placed on the form here; its Text is the unit
                    // string that GetLimitMinMax later reads through GetOptionsValue(Label).
                    lblNominalUnitOption.Text = "Degs";
                    lblNeg.Text = "Degs";
                    lblPos.Text = "Degs";
                    break;
                case "RLOS":
                    // nominal unit
                    Label lbnUnit2 = new Label();
                    lbnUnit2.AutoSize = true;
                    lbnUnit2.Text = "dB";
                    lbnUnit2.Location = new System.Drawing.Point(0, 13);
                    lbnUnit2.Size = new System.Drawing.Size(0, 18);
                    this.gbNominalOptions.Controls.Add(lbnUnit2);


                    lblNominalUnitOption.Text = "dB";
                    lblNeg.Text = "dB";
                    lblPos.Text = "dB";
                    break;
            }

            //Nominal
            string[] checkNominalUnit = LimitMinMax.NominalUnit.OptionChoices.Split(';');

            // Sized before the empty check, so an empty choice list leaves a one-element array
            // holding null, which GetOptionsValue and SetOptionValueToBaseUnit both handle.
            this.rbtnNominalUnitOptions = new RadioButton[checkNominalUnit.Length];
            int iNominalX = 0;
            // Skips button creation when the list is just the single empty string that Split
            // returns for "".
            if ((checkNominalUnit.Length != 0) && (checkNominalUnit[0] != ""))
            {
                for (int i = 0; i < checkNominalUnit.Length; i += 1)
                {
                    asizeE.rbtnUnderEstimate.Text = checkNominalUnit[i];
                    int x = asizeE.rbtnUnderEstimate.Size.Width;
                    this.rbtnNominalUnitOptions[i] = new RadioButton();
                    rbtnNominalUnitOptions[i].AutoSize = true;
                    rbtnNominalUnitOptions[i].Text = checkNominalUnit[i];
                    // Buttons are laid out left to right: the first sits at x = 6, and if its
                    // measured width is 40, iNominalX becomes 43, so the second sits at x = 49.
                    rbtnNominalUnitOptions[i].Location = new System.Drawing.Point(6 + iNominalX, 13);
                    rbtnNominalUnitOptions[i].Size = new System.Drawing.Size(iNominalX, 18);
                    // Preselects the button whose text matches the stored unit; if none matches,
                    // the group starts with nothing checked.
                    if (rbtnNominalUnitOptions[i].Text == LimitMinMax.NominalUnit.OptionValue)
                    {
                        rbtnNominalUnitOptions[i].Checked = true;
                    }
                    this.gbNominalOptions.Controls.Add(this.rbtnNominalUnitOptions[i]);

                    iNominalX += (x + 3);
                }
            }

            switch (testType)
            {
                case "PHAS":
                case "CTP":

                    // minimum unit
                    Label lbMinUnit = new Label();
                    lbMinUnit.AutoSize = true;
                    lbMinUnit.Text = "Degs";
                    lbMinUnit.Location = new System.Drawing.Point(0, 13);
                    lbMinUnit.Size = new System.Drawing.Size(0, 18);
                    this.gbMinimumOptions.Controls.Add(lbMinUnit);
                    lblMinUnitOption.Text = "Degs";
                    break;
                case "RLOS":
                    // minimum unit
                    Label lbnMinUnit = new Label();
                    lbnMinUnit.AutoSize = true;
                    lbnMinUnit.Text = "dB";
                    lbnMinUnit.Location = new System.Drawing.Point(0, 13);
                    lbnMinUnit.Size = new System.Drawing.Size(0, 18);
                    this.gbMinimumOptions.Controls.Add(lbnMinUnit);
                    lblMinUnitOption.Text = "dB";
                    break;
            }

            // The minimum units follow the same build-and-preselect steps as the nominal group,
            // but go into gbMinimumOptions.
            string[] checkMinUnit = LimitMinMax.MinimumUnit.OptionChoices.Split(';');

            this.rbtnMinUnitOptions = new RadioButton[checkMinUnit.Length];
            int iMinX = 0;
            if ((checkMinUnit.Length != 0) && (checkMinUnit[0] != ""))
            {
                for (int i = 0; i < checkMinUnit.Length; i += 1)
                {
                    asizeE.rbtnUnderEstimate.Text = checkMinUnit[i];
                    int x = asizeE.rbtnUnderEstimate.Size.Width;
                    this.rbtnMinUnitOptions[i] = new RadioButton();
                    rbtnMinUnitOptions[i].AutoSize = true;
                    rbtnMinUnitOptions[i].Text = checkMinUnit[i];
                    rbtnMinUnitOptions[i].Location = new System.Drawing.Point(6 + iMinX, 13);
                    rbtnMinUnitOptions[i].Size = new System.Drawing.Size(iMinX, 18);
                    if (rbtnMinUnitOptions[i].Text == LimitMinMax.MinimumUnit.OptionValue)
                    {
                        rbtnMinUnitOptions[i].Checked = true;
                    }
                    this.gbMinimumOptions.Controls.Add(this.rbtnMinUnitOptions[i]);

                    iMinX += (x + 3);
                }
            }

            switch (testType)
            {
                case "PHAS":
                case "CTP":

                    // maximum unit
                    Label lbMaxUnit = new Label();
                    lbMaxUnit.AutoSize = true;
                    lbMaxUnit.Text = "Degs";
                    lbMaxUnit.Location = new System.Drawing.Point(0, 13);
                    lbMaxUnit.Size = new System.Drawing.Size(0, 18);
                    this.gbMaximumOptions.Controls.Add(lbMaxUnit);
                    lblMaxUnitOption.Text = "Degs";
                    break;
                case "RLOS":
                    // maximum unit
                    Label lbnMaxUnit = new Label();
                    lbnMaxUnit.AutoSize = true;
                    lbnMaxUnit.Text = "dB";
                    lbnMaxUnit.Location = new System.Drawing.Point(0, 13);
                    lbnMaxUnit.Size = new System.Drawing.Size(0, 18);
                    this.gbMaximumOptions.Controls.Add(lbnMaxUnit);
                    lblMaxUnitOption.Text = "dB";
                    break;
            }

            // The maximum units follow the same steps again, into gbMaximumOptions.
            string[] checkMaxUnit = LimitMinMax.MaximumUnit.OptionChoices.Split(';');

            this.rbtnMaxUnitOptions = new RadioButton[checkMaxUnit.Length];
            int iMaxX = 0;
            if ((checkMaxUnit.Length != 0) && (checkMaxUnit[0] != ""))
            {
                for (int i = 0; i < checkMaxUnit.Length; i += 1)
                {
                    asizeE.rbtnUnderEstimate.Text = checkMaxUnit[i];
                    int x = asizeE.rbtnUnderEstimate.Size.Width;
                    this.rbtnMaxUnitOptions[i] = new RadioButton();
                    rbtnMaxUnitOptions[i].AutoSize = true;
                    rbtnMaxUnitOptions[i].Text = checkMaxUnit[i];
                    rbtnMaxUnitOptions[i].Location = new System.Drawing.Point(6 + iMaxX, 13);
                    rbtnMaxUnitOptions[i].Size = new System.Drawing.Size(iMaxX, 18);
                    if (rbtnMaxUnitOptions[i].Text == LimitMinMax.MaximumUnit.OptionValue)
                    {
                        rbtnMaxUnitOptions[i].Checked = true;
                    }
                    this.gbMaximumOptions.Controls.Add(this.rbtnMaxUnitOptions[i]);

                    iMaxX += (x + 3);
                }
            }

            // initialize textbox values
            this.txtMinimum.Text = LimitMinMax.Minimum.ToString();
            // Values are formatted with the current culture, which matches the culture float.Parse
            // uses when GetLimitMinMax reads them back.
            this.txtMaximum.Text = LimitMinMax.Maximum.ToString();
            this.txtNominal.Text = LimitMinMax.Nominal.ToString();
            this.txtNegative.Text = LimitMinMax.Negative.ToString();
            this.txtPositive.Text = LimitMinMax.Positive.ToString();

            // initialize limit option
            string[] checkLimit = LimitMinMax.LimitOptionValue.OptionChoices.Split(';');
            // Assumes the stored OptionValue is one of the choices; otherwise IndexOf returns -1
            // and the next line throws IndexOutOfRangeException.
            int x2 = Array.IndexOf(checkLimit, LimitMinMax.LimitOptionValue.OptionValue);
            // Checking the button raises rbtnLimitOptions_CheckedChanged, so the initial field
            // visibility matches the stored limit option.
            this.rbtnLimitOptions[x2].Checked = true;
                        
            this.lblNote.Text = LimitMinMax.Note;
            this.gbLimit.Text = LimitMinMax.Label;
        }

        /// <summary>
        /// Null until Initialize_ILimit runs; GetLimitMinMax reads the selected option from it.
        /// </summary>
        public RadioButton[] rbtnLimitOptions;
        public RadioButton[] rbtnNominalUnitOptions;
        /// <summary>
        /// Radio buttons in one panel exclude each other, so one click fires this handler for both
        /// the button being cleared and the one being checked; each call rebuilds visibility from
        /// scratch.
        /// </summary>
        public void rbtnLimitOptions_CheckedChanged(System.Object sender, System.EventArgs e)
        {

            // Hiding everything first lets each Enable method only switch fields on; an option
            // text not matched below leaves every limit field hidden.
            DisableAllLimits();
            for (int i = 0; i < this.rbtnLimitOptions.Length; i += 1)
            {
                if (rbtnLimitOptions[i].Checked)
                {
                    // "%" and "+/-" both use nominal with negative and positive, "><" uses minimum
                    // and maximum, ">" uses minimum only and "<" uses maximum only.
                    if ((rbtnLimitOptions[i].Text == "%") || (rbtnLimitOptions[i].Text == "+/-"))
                    {
                        EnableNominalLimits();
                    }
                    if (rbtnLimitOptions[i].Text == "><")
                    {
                        EnableMinMaxLimits();
                    }
                    if (rbtnLimitOptions[i].Text == ">")
                    {
                        EnableMinimumLimits();
                    }
                    if (rbtnLimitOptions[i].Text == "<")
                    {
                        EnableMaximumLimits();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text of the first checked button, or "" if none is checked. A null element
        /// stops the scan and gives "Degs", which is what a unit group built from an empty choice
        /// list produces.
        /// </summary>
        public string GetOptionsValue(RadioButton[] radioButtons)
        {
            string strUnit = "";
            for (int i = 0; i < radioButtons.Length; i += 1)
            {
                if (radioButtons[i] == null)
                {
                    strUnit = "Degs";
                    break;
                }
                else if (radioButtons[i].Checked)
                {
                    strUnit = radioButtons[i].Text;
                    break;
                }
            }
            return strUnit;
        }

        /// <summary>
        /// Fixed-unit test types keep their unit in a label, so this overload just returns the
        /// label text.
        /// </summary>
        public string GetOptionsValue(Label radioButtons)
        {
            return radioButtons.Text;
        }
        /// <summary>
        /// Shows the nominal fields and their unit labels; it expects DisableAllLimits to have
        /// hidden the minimum and maximum fields first.
        /// </summary>
        public void EnableNominalLimits()
        {
            gbNominalOptions.Visible = true;
            txtNominal.Visible = true;
            txtNegative.Visible = true;
            txtPositive.Visible = true;
            lblNominal.Visible = true;
            lblNegative.Visible = true;
            lblPositive.Visible = true;
            lblNeg.Visible = true;
            lblPos.Visible = true;
        }

        /// <summary>
        /// Hides every limit field and unit panel, including lblNeg and lblPos; it does not touch
        /// the limit-option buttons.
        /// </summary>
        public void DisableAllLimits()
        {
            gbNominalOptions.Visible = false;
            gbMinimumOptions.Visible = false;
            gbMaximumOptions.Visible = false;
            txtNominal.Visible = false;
            txtNegative.Visible = false;
            txtPositive.Visible = false;
            txtMinimum.Visible = false;
            txtMaximum.Visible = false;
            lblMaximum.Visible = false;
            lblMinimum.Visible = false;
            lblNominal.Visible = false;
            lblNegative.Visible = false;
            lblPositive.Visible = false;
            lblNeg.Visible = false;
            lblPos.Visible = false;
        }

        /// <summary>
        /// Shows only the minimum box, its label and its unit panel.
        /// </summary>
        public void EnableMinimumLimits()
        {
            gbMinimumOptions.Visible = true;
            txtMinimum.Visible = true;
            lblMinimum.Visible = true;
        }

        /// <summary>
        /// Shows only the maximum box, its label and its unit panel.
        /// </summary>
        public void EnableMaximumLimits()
        {
            gbMaximumOptions.Visible = true;
            txtMaximum.Visible = true;
            lblMaximum.Visible = true;
        }

        /// <summary>
        /// With Mode true nothing is validated or written back and the model is returned unchanged,
        /// although the minimum and maximum text is still parsed. With Mode false, the values for
        /// the checked option are checked and then stored.
        /// </summary>
        public ILimitMinMax GetLimitMinMax(bool Mode)
        {
            //Limit Options 
            string strLimitOption = GetOptionsValue(rbtnLimitOptions);

            // Empty or whitespace boxes count as 0; non-numeric text makes float.Parse throw a
            // FormatException before anything is stored.
            if ((strLimitOption == "%") || (strLimitOption == "+/-"))
            {
                if (!Mode)
                {
                    //Limit Nominal
                    float fNominal = string.IsNullOrWhiteSpace(txtNominal.Text) ? 0 : float.Parse(txtNominal.Text);
                    //Limit Nominal Negative
                    float fNominalNeg = string.IsNullOrWhiteSpace(txtNegative.Text) ? 0 : float.Parse(txtNegative.Text);
                    //Limit Nominal Positive
                    float fNominalPos = string.IsNullOrWhiteSpace(txtPositive.Text) ? 0 : float.Parse(txtPositive.Text);
                    //Limit Nominal Unit
                    string strNominalUnit = string.Empty;
                    string strNominalUnitCheckRange = string.Empty;
                    // Only PHAS and RLOS take the nominal unit from the label; every other type,
                    // CTP included, reads the checked nominal radio button.
                    if ((_strTestType == "PHAS") || (_strTestType == "RLOS"))
                    {
                        strNominalUnit = GetOptionsValue(lblNominalUnitOption);
                    }
                    else
                    {
                        strNominalUnit = GetOptionsValue(rbtnNominalUnitOptions);

                    }
                    // The nominal unit is used only for the range check; unlike the minimum and
                    // maximum units, it is not written back to NominalUnit.OptionValue.
                    strNominalUnitCheckRange = strNominalUnit;

                    // check range here
                    InputValidationService.ValidateInputRange("Nominal", LimitMinMax.NominalUnit.Range1, strNominalUnitCheckRange, fNominal);
                    InputValidationService.ValidateInput_GtE0_Lt100("Negative", fNominalNeg);
                    InputValidationService.ValidateInput_GtE0_Lt100("Positive", fNominalPos);

                    // Assigned only after all three validation calls have returned, so an
                    // exception from any of them leaves the nominal values in LimitMinMax as they
                    // were.
                    LimitMinMax.Nominal = fNominal;
                    LimitMinMax.Negative = fNominalNeg;
                    LimitMinMax.Positive = fNominalPos;
                }
            }
            // "><", ">" and "<" all contain an angle bracket while "%" and "+/-" do not, so at
            // most one of the two branches runs.
            if ((strLimitOption.Contains("<")) || (strLimitOption.Contains(">")))
            {
                // Parsed even when Mode is true, so a non-numeric minimum or maximum box throws in
                // that mode as well.
                float fMinimum = string.IsNullOrWhiteSpace(txtMinimum.Text) ? 0 : float.Parse(txtMinimum.Text);
                float fMaximum = string.IsNullOrWhiteSpace(txtMaximum.Text) ? 0 : float.Parse(txtMaximum.Text);
                string strMinUnit = string.Empty;
                string strMaxUnit = string.Empty;

                if (!Mode)
                {
                    // Unlike the nominal case, CTP is included here, so all three fixed-unit types
                    // read minimum and maximum units from labels.
                    if ((_strTestType == "PHAS") || (_strTestType == "RLOS") || (_strTestType =="CTP"))
                    {
                        strMinUnit = GetOptionsValue(lblMinUnitOption);
                        strMaxUnit = GetOptionsValue(lblMaxUnitOption);
                    }
                    else
                    {
                        strMinUnit = GetOptionsValue(rbtnMinUnitOptions);
                        strMaxUnit = GetOptionsValue(rbtnMaxUnitOptions);
                    }
                }

                // With Mode true both units stay empty, but every check that would use them is
                // skipped in that mode.
                string strMinUnitCheckRange = strMinUnit;
                string strMaxUnitCheckRange = strMaxUnit;

                // For "><", each bound is range-checked on its own and then the pair is checked
                // together before either one is stored.
                if (strLimitOption == "><")
                {
                    if (!Mode)
                    {
                        // check range here
                        InputValidationService.ValidateInputRange("Minimum", LimitMinMax.MinimumUnit.Range1, strMinUnitCheckRange, fMinimum);
                        InputValidationService.ValidateInputRange("Maximum", LimitMinMax.MaximumUnit.Range1, strMaxUnitCheckRange, fMaximum);
                        InputValidationService.ValidateInputMinMaxDegs("Minimum and Maximum", fMinimum, strMinUnitCheckRange, fMaximum, strMaxUnitCheckRange);

                        LimitMinMax.Minimum = fMinimum;
                        LimitMinMax.Maximum = fMaximum;
                        LimitMinMax.MinimumUnit.OptionValue = strMinUnit;
                        LimitMinMax.MaximumUnit.OptionValue = strMaxUnit;
                    }
                }
                else if (strLimitOption == ">")
                {
                    if (!Mode)
                    {
                        // check range here
                        InputValidationService.ValidateInputRange("Minimum", LimitMinMax.MinimumUnit.Range1, strMinUnitCheckRange, fMinimum);

                        LimitMinMax.Minimum = fMinimum;
                        LimitMinMax.MinimumUnit.OptionValue = strMinUnit;
                    }
                }
                else if (strLimitOption == "<")
                {
                    if (!Mode)
                    {
                        // check range here
                        InputValidationService.ValidateInputRange("Maximum", LimitMinMax.MaximumUnit.Range1, strMaxUnitCheckRange, fMaximum);

                        LimitMinMax.Maximum = fMaximum;
                        LimitMinMax.MaximumUnit.OptionValue = strMaxUnit;
                    }
                }
            }

            // The chosen option is saved even when it matched none of the branches above, in which
            // case no limit values change.
            if (!Mode)
            {
                LimitMinMax.LimitOptionValue.OptionValue = strLimitOption;
            }
            // This is the same instance as LimitMinMax, so callers holding that reference already
            // see the changes.
            return LimitMinMax;
        }

        /// <summary>
        /// The "&gt;&lt;" option needs both the minimum and maximum groups, so it simply shows
        /// both.
        /// </summary>
        public void EnableMinMaxLimits()
        {
            EnableMinimumLimits();
            EnableMaximumLimits();
        }

        /// <summary>
        /// Built by Initialize_ILimit; for fixed-unit test types with an empty choice list, they
        /// hold a single null element.
        /// </summary>
        public RadioButton[] rbtnMinUnitOptions;
        public RadioButton[] rbtnMaxUnitOptions;
        /// <summary>
        /// Puts one measured value into the nominal, maximum and minimum boxes; Negative and
        /// Positive are left unchanged.
        /// </summary>
        public void SetMeasureValues(string value)
        {

            txtNominal.Text = value;
            txtMaximum.Text = value;
            txtMinimum.Text = value;
            // Run after the text is set, so each unit group switches to its base unit to go with
            // the new value.
            SetOptionValueToBaseUnit();
        }

        /// <summary>
        /// Set by Initialize_ILimit; GetLimitMinMax uses it to decide whether units come from the
        /// fixed labels or from the radio buttons.
        /// </summary>
        private string _strTestType = string.Empty;
        /// <summary>
        /// Unit groups sit in separate panels, so checking a button in one group does not clear the
        /// others.
        /// </summary>
        private void SetOptionValueToBaseUnit()
        {
            int x = 0;
            // The returned index is used directly, so it must lie within the nominal button array.
            x = Service.Helper.Output.GetOptionValueBaseUnitIndex(LimitMinMax.NominalUnit.OptionChoices, "");
            if (rbtnNominalUnitOptions != null)
            {
                // Skips the single null slot that a unit group built from an empty choice list
                // holds.
                if (rbtnNominalUnitOptions[x] != null)
                {
                    rbtnNominalUnitOptions[x].Checked = true;
                }
            }
            x = Service.Helper.Output.GetOptionValueBaseUnitIndex(LimitMinMax.MaximumUnit.OptionChoices, "");
            if (rbtnMaxUnitOptions != null)
            {
                if (rbtnMaxUnitOptions[x] != null)
                {
                    rbtnMaxUnitOptions[x].Checked = true;
                }
            }
            x = Service.Helper.Output.GetOptionValueBaseUnitIndex(LimitMinMax.MinimumUnit.OptionChoices, "");
            if (rbtnMinUnitOptions != null)
            {
                if (rbtnMinUnitOptions[x] != null)
                {
                    rbtnMinUnitOptions[x].Checked = true;
                }
            }
        }

    }
}
