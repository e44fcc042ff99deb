/*
 * Edits a primary-to-secondary limit held in an ILimitPrimarySecondaryRatioAndTurns model, either
 * as a ratio with percentage error bounds ("%" or "+/-") or as turn counts with a tolerance on
 * each side ("#"). Initialize_ILimit must be called first: it stores the model, builds one radio
 * button per option choice and fills the text boxes. Checking a radio button raises
 * rbtnLimitOptions_CheckedChanged, which writes the chosen option back to the model and shows only
 * that option's fields. The three GetLimitMatchingNominalRatio variants parse the boxes and check
 * the active option's ratio against different ranges. If that check passes, they copy all eight
 * values into the same model object and return it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Model.TestType.Interface;
using Service;

namespace BranoRex.UserControl
{
    public partial class LimitRatioAndTurnsUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The radio buttons are not created here because their number and captions come from the
        /// model, which only arrives in Initialize_ILimit.
        /// </summary>
        public LimitRatioAndTurnsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by every method below; each of them dereferences it without a null check, so
        /// Initialize_ILimit has to run before any of them.
        /// </summary>
        public ILimitPrimarySecondaryRatioAndTurns LimitPrimarySecondaryRatioAndTurns { get; set; }

        /// <summary>
        /// Sets up the control from a model: builds the option buttons, copies one group of stored
        /// values into text boxes, checks the stored option and uses the model's Label as the group
        /// box caption.
        /// </summary>
        public void Initialize_ILimit(ILimitPrimarySecondaryRatioAndTurns limitPrimarySecondaryRatioAndTurns)
        {
            // Assigned before the buttons exist, because checking a button later in this method
            // runs the CheckedChanged handler, which writes to this property.
            LimitPrimarySecondaryRatioAndTurns = limitPrimarySecondaryRatioAndTurns;
            
            // OptionChoices is a semicolon-separated list; the choices are split out in order, so
            // "%;#" would give two buttons, "%" then "#".
            string[] LimitRadios = LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionChoices.Split(';');
            rbtnLimitOptions = new RadioButton[LimitRadios.Length];
            for (int i = 0; i < LimitRadios.Length; i++)
            {
                rbtnLimitOptions[i] = new RadioButton();
                rbtnLimitOptions[i].Text = LimitRadios[i];
                // The first button goes at the top of the 54 by 53 options panel and every later
                // one at y = 27. The panel has room for two rows of buttons.
                if (i == 0)
                {
                    rbtnLimitOptions[i].Location = new System.Drawing.Point(10, 6);
                }
                else
                {
                    rbtnLimitOptions[i].Location = new System.Drawing.Point(10, 27);
                }
                rbtnLimitOptions[i].Size = new System.Drawing.Size(40, 17);
                // Every button shares one handler, which reads all the buttons rather than the
                // sender, so it works the same whichever button raised the event.
                rbtnLimitOptions[i].CheckedChanged += new System.EventHandler(this.rbtnLimitOptions_CheckedChanged);
                this.gbLimitOptions.Controls.Add(rbtnLimitOptions[i]);
            }

            // Only the group that matches the stored option is filled. The other group keeps
            // whatever text its boxes already had, which for a new control is empty and later
            // parses as 0.
            switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
            {
                case "%":
                case "+/-":
                    txtPrimary.Text = LimitPrimarySecondaryRatioAndTurns.Primary.ToString();
                    txtSecondary.Text = LimitPrimarySecondaryRatioAndTurns.Secondary.ToString();
                    txtNegative.Text = LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent.ToString();
                    txtPositive.Text = LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent.ToString();
                    break;
                case "#":
                    txtPrimaryTurns.Text = LimitPrimarySecondaryRatioAndTurns.PrimaryTurns.ToString();
                    txtPrimaryTurnsPosNeg.Text = LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg.ToString();
                    txtSecondaryTurns.Text = LimitPrimarySecondaryRatioAndTurns.SecondaryTurns.ToString();
                    txtSecondaryTurnsPosNeg.Text = LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg.ToString();
                    break;
            }
            // Splits OptionChoices again in the same order as the buttons, so an index in this
            // array is also an index into rbtnLimitOptions.
            string[] LimitChoice = LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionChoices.Split(';');

            int idx = Array.IndexOf(LimitChoice, LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue);
            // Checking the button raises CheckedChanged. That call is what first hides the unused
            // group of fields and shows the active one.
            rbtnLimitOptions[idx].Checked = true;

            gbLimit.Text = LimitPrimarySecondaryRatioAndTurns.Label;
        }

        /// <summary>
        /// Runs whenever any option button's Checked state changes, including when
        /// Initialize_ILimit checks one. All fields are hidden first, then the group for the
        /// checked button is shown. The button's text also becomes the model's OptionValue, so the
        /// Get methods pick their validation branch from the user's last choice.
        /// </summary>
        public void rbtnLimitOptions_CheckedChanged(object sender, EventArgs e)
        {
            DisableAllLimits();
           
            for (int i = 0; i < rbtnLimitOptions.Length; i++)
            {
                if (rbtnLimitOptions[i].Checked)
                {
                    LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue = rbtnLimitOptions[i].Text;
                    // "%" and "+/-" share one field layout: primary and secondary values plus
                    // negative and positive error percentages.
                    switch (rbtnLimitOptions[i].Text)
                    {
                        case "%":
                        case "+/-":
                            EnablePrimarySecondaryRatioLimits();
                            break;
                    }
                    // "#" selects the turns layout. Any other caption leaves every field hidden.
                    if (rbtnLimitOptions[i].Text == "#")
                    {
                        EnablePrimarySecondaryTurnsLimits();
                    }
                }
            }
        }

        /// <summary>
        /// The ratio fields and the turns fields sit at the same positions in the group box, for
        /// example txtPrimary and txtPrimaryTurns are both at (174, 20). Everything is therefore
        /// hidden before one group is shown, so the two groups never overlap on screen.
        /// </summary>
        public void DisableAllLimits()
        {
            lblPrimarySecondary.Visible = false;
            txtPrimary.Visible = false;
            txtSecondary.Visible = false;
            lblPriSecRatio.Visible = false;
            txtNegative.Visible = false;
            txtPositive.Visible = false;
            lblNegative.Visible = false;
            lblPositive.Visible = false;
            lblNegativePercent.Visible = false;
            lblPositivePercent.Visible = false;

            lblPrimaryTurns.Visible = false;
            txtPrimaryTurns.Visible = false;
            lblPriTurnsPosNeg.Visible = false;
            txtPrimaryTurnsPosNeg.Visible = false;
            lblSecondaryTurns.Visible = false;
            txtSecondaryTurns.Visible = false;

            lblSecTurnsPosNeg.Visible = false;
            txtSecondaryTurnsPosNeg.Visible = false;
        }

        /// <summary>
        /// Shows the ratio layout: the primary and secondary boxes with the ":" label between them,
        /// and the negative and positive error boxes with their "%" labels.
        /// </summary>
        public void EnablePrimarySecondaryRatioLimits()
        {
            lblPrimarySecondary.Visible = true;
            txtPrimary.Visible = true;
            txtSecondary.Visible = true;
            lblPriSecRatio.Visible = true;
            txtNegative.Visible = true;
            txtPositive.Visible = true;
            lblNegative.Visible = true;
            lblPositive.Visible = true;
            lblNegativePercent.Visible = true;
            lblPositivePercent.Visible = true;
        }

        /// <summary>
        /// Shows the turns layout: primary and secondary turn counts, each with its own "+/-"
        /// tolerance box.
        /// </summary>
        public void EnablePrimarySecondaryTurnsLimits()
        {
            lblPrimaryTurns.Visible = true;
            txtPrimaryTurns.Visible = true;
            lblPriTurnsPosNeg.Visible = true;
            txtPrimaryTurnsPosNeg.Visible = true;
            lblSecondaryTurns.Visible = true;
            txtSecondaryTurns.Visible = true ;

            lblSecTurnsPosNeg.Visible = true;
            txtSecondaryTurnsPosNeg.Visible = true;
        }


        /// <summary>
        /// With Mode true the model is returned as it is and the text boxes are ignored. With Mode
        /// false every box is parsed, only the active option's values are validated, and then all
        /// eight values are written to the model, whichever layout is visible. The ratio must lie
        /// between 10/1000000 (1e-5) and 100000.
        /// </summary>
        public ILimitPrimarySecondaryRatioAndTurns GetLimitMatchingNominalRatio(bool Mode)
        {
            if (!Mode)
            {
                // A blank box counts as 0. Any other text goes to float.Parse, which uses the
                // current culture and throws FormatException on text that is not a number.
                float txtPrimaryV = string.IsNullOrWhiteSpace(this.txtPrimary.Text) ? 0 : float.Parse(this.txtPrimary.Text);
                float txtSecondaryV = string.IsNullOrWhiteSpace(this.txtSecondary.Text) ? 0 : float.Parse(this.txtSecondary.Text);
                float txtNegativeV = string.IsNullOrWhiteSpace(this.txtNegative.Text) ? 0 : float.Parse(this.txtNegative.Text);
                float txtPositiveV = string.IsNullOrWhiteSpace(this.txtPositive.Text) ? 0 : float.Parse(this.txtPositive.Text);

                float txtPrimaryTurnsV = string.IsNullOrWhiteSpace(this.txtPrimaryTurns.Text) ? 0 : float.Parse(this.txtPrimaryTurns.Text);
                float txtPrimaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtPrimaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtPrimaryTurnsPosNeg.Text);
                float txtSecondaryTurnsV = string.IsNullOrWhiteSpace(this.txtSecondaryTurns.Text) ? 0 : float.Parse(this.txtSecondaryTurns.Text);
                float txtSecondaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtSecondaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtSecondaryTurnsPosNeg.Text);

                switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
                {
                    case "%":
                    case "+/-":
                        // Float division by zero does not throw. With Secondary blank or 0 the
                        // ratio becomes infinity or NaN, and that value goes to the range check.
                        float ratioLimit = txtPrimaryV / txtSecondaryV;
                        InputValidationService.ValidateInput_GtE0_Lt100("Positive", txtPositiveV);
                        InputValidationService.ValidateInput_GtE0_Lt100("Negative", txtNegativeV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)10 / (float)1000000, Max = 100000, MinMaxReadableRange = "10u and 100000" }, "", ratioLimit);
                        break;
                    case "#":
                        // Turns limits are checked at both extremes. The highest ratio uses the
                        // most primary turns over the fewest secondary turns, and the lowest uses
                        // the reverse. For 100 ±2 against 10 ±1: (100+2)/(10-1) ≈ 11.33 and
                        // (100-2)/(10+1) ≈ 8.91, and both must fall in range.
                        float ratioPosLimit = (float)(txtPrimaryTurnsV + txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV - txtSecondaryTurnsPosNegV);
                        float ratioNegLimit = (float)(txtPrimaryTurnsV - txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV + txtSecondaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)10 / (float)1000000, Max = 100000, MinMaxReadableRange = "10u and 100000" }, "", ratioPosLimit);
                        InputValidationService.ValidatePositiveInput("Primary Turns +/-", txtPrimaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)10 / (float)1000000, Max = 100000, MinMaxReadableRange = "10u and 100000" }, "", ratioNegLimit);
                        InputValidationService.ValidatePositiveInput("Secondary Turns +/-", txtSecondaryTurnsPosNegV);
                        break;
                }

                // The model is updated only after all the checks above, so both groups are stored.
                // The hidden group keeps whatever its boxes held, or 0 if they were blank.
                LimitPrimarySecondaryRatioAndTurns.Primary = txtPrimaryV;
                LimitPrimarySecondaryRatioAndTurns.Secondary = txtSecondaryV;
                LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent = txtNegativeV;
                LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent = txtPositiveV;

                LimitPrimarySecondaryRatioAndTurns.PrimaryTurns = txtPrimaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg = txtPrimaryTurnsPosNegV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurns = txtSecondaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg = txtSecondaryTurnsPosNegV;
            }

            return LimitPrimarySecondaryRatioAndTurns;
        }
        /// <summary>
        /// Body is empty; calling it has no effect.
        /// </summary>
        private void ValidateInput()
        {
        }

        /// <summary>
        /// Puts the same text in both primary boxes and "1" in both secondary boxes, so either
        /// layout shows a ratio of value to 1. For example, "12.5" gives 12.5 : 1 and 12.5 turns
        /// against 1. The text is not parsed here; parsing happens later in a Get method.
        /// </summary>
        public void SetMeasureValues(string value)
        {
            txtPrimary.Text = value;
            txtSecondary.Text = "1";
            txtPrimaryTurns.Text = value;
            txtSecondaryTurns.Text = "1";
        }

        /// <summary>
        /// Works exactly like GetLimitMatchingNominalRatio but allows a much narrower ratio range,
        /// 0.0333 to 30. A value of 1000 : 1 passes the general range but fails here.
        /// </summary>
        public ILimitPrimarySecondaryRatioAndTurns GetLimitMatchingNominalRatioTRL(bool Mode)
        {
            if (!Mode)
            {
                float txtPrimaryV = string.IsNullOrWhiteSpace(this.txtPrimary.Text) ? 0 : float.Parse(this.txtPrimary.Text);
                float txtSecondaryV = string.IsNullOrWhiteSpace(this.txtSecondary.Text) ? 0 : float.Parse(this.txtSecondary.Text);
                float txtNegativeV = string.IsNullOrWhiteSpace(this.txtNegative.Text) ? 0 : float.Parse(this.txtNegative.Text);
                float txtPositiveV = string.IsNullOrWhiteSpace(this.txtPositive.Text) ? 0 : float.Parse(this.txtPositive.Text);

                float txtPrimaryTurnsV = string.IsNullOrWhiteSpace(this.txtPrimaryTurns.Text) ? 0 : float.Parse(this.txtPrimaryTurns.Text);
                float txtPrimaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtPrimaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtPrimaryTurnsPosNeg.Text);
                float txtSecondaryTurnsV = string.IsNullOrWhiteSpace(this.txtSecondaryTurns.Text) ? 0 : float.Parse(this.txtSecondaryTurns.Text);
                float txtSecondaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtSecondaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtSecondaryTurnsPosNeg.Text);

                switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
                {
                    case "%":
                    case "+/-":
                        float ratioLimit = txtPrimaryV / txtSecondaryV;
                        InputValidationService.ValidateInput_GtE0_Lt100("Positive", txtPositiveV);
                        InputValidationService.ValidateInput_GtE0_Lt100("Negative", txtNegativeV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)0.0333, Max = 30, MinMaxReadableRange = "0.0333 and 30" }, "", ratioLimit);
                        break;
                    case "#":
                        // Same two extremes as in the general method. With 20 ±1 against 1 ±0 they
                        // are 21 and 19, both within the 30 maximum.
                        float ratioPosLimit = (float)(txtPrimaryTurnsV + txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV - txtSecondaryTurnsPosNegV);
                        float ratioNegLimit = (float)(txtPrimaryTurnsV - txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV + txtSecondaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)0.0333, Max = 30, MinMaxReadableRange = "0.0333 and 30" }, "", ratioPosLimit);
                        InputValidationService.ValidatePositiveInput("Primary Turns +/-", txtPrimaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)0.0333, Max = 30, MinMaxReadableRange = "0.0333 and 30" }, "", ratioNegLimit);
                        InputValidationService.ValidatePositiveInput("Secondary Turns +/-", txtSecondaryTurnsPosNegV);
                        break;
                }

                // As in the general method, both groups are written back after validation, not
                // just the visible one.
                LimitPrimarySecondaryRatioAndTurns.Primary = txtPrimaryV;
                LimitPrimarySecondaryRatioAndTurns.Secondary = txtSecondaryV;
                LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent = txtNegativeV;
                LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent = txtPositiveV;

                LimitPrimarySecondaryRatioAndTurns.PrimaryTurns = txtPrimaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg = txtPrimaryTurnsPosNegV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurns = txtSecondaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg = txtSecondaryTurnsPosNegV;
            }

            return LimitPrimarySecondaryRatioAndTurns;
        }
        /// <summary>
        /// Checks the values already stored in the model rather than the text boxes. Each entered
        /// figure, not just the ratio, must lie between 1 and 30, and each tolerance must pass
        /// ValidatePositiveInput. Because it reads the model, it only reflects edits after a Get
        /// method with Mode false has copied them in.
        /// </summary>
        private void ValidateInputTRL()
        {

            switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
            {
                case "%":
                case "+/-":
                    InputValidationService.ValidateInput_GtE0_Lt100("Positive", LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent);
                    InputValidationService.ValidateInput_GtE0_Lt100("Negative", LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent);

                    // Primary and Secondary are each limited to 1 through 30 on their own, so 60 :
                    // 2 fails here even though its ratio, 30, is within range.
                    InputValidationService.ValidateInputRange("Primary", new Model.TestType.Interface.Range { Min = 1, Max = 30, MinMaxReadableRange = "1 and 30" }, "", LimitPrimarySecondaryRatioAndTurns.Primary);
                    InputValidationService.ValidateInputRange("Secondary", new Model.TestType.Interface.Range { Min = 1, Max = 30, MinMaxReadableRange = "1 and 30" }, "", LimitPrimarySecondaryRatioAndTurns.Secondary);
                    break;
                case "#":

                    InputValidationService.ValidateInputRange("Primary Turns", new Model.TestType.Interface.Range { Min = 1, Max = 30, MinMaxReadableRange = "1 and 30" }, "", LimitPrimarySecondaryRatioAndTurns.PrimaryTurns);
                    InputValidationService.ValidatePositiveInput("Primary Turns +/-", LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg);
                    InputValidationService.ValidateInputRange("Secondary Turns", new Model.TestType.Interface.Range { Min = 1, Max = 30, MinMaxReadableRange = "1 and 30" }, "", LimitPrimarySecondaryRatioAndTurns.SecondaryTurns);
                    InputValidationService.ValidatePositiveInput("Secondary Turns +/-", LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg);
                    break;
            }
        }


        /// <summary>
        /// Works like GetLimitMatchingNominalRatio with a ratio range of 1/10000 (1e-4) to 10000,
        /// shown to the user as "100u and 10k".
        /// </summary>
        public ILimitPrimarySecondaryRatioAndTurns GetLimitMatchingNominalRatioCTM(bool Mode)
        {
            if (!Mode)
            {
                float txtPrimaryV = string.IsNullOrWhiteSpace(this.txtPrimary.Text) ? 0 : float.Parse(this.txtPrimary.Text);
                float txtSecondaryV = string.IsNullOrWhiteSpace(this.txtSecondary.Text) ? 0 : float.Parse(this.txtSecondary.Text);
                float txtNegativeV = string.IsNullOrWhiteSpace(this.txtNegative.Text) ? 0 : float.Parse(this.txtNegative.Text);
                float txtPositiveV = string.IsNullOrWhiteSpace(this.txtPositive.Text) ? 0 : float.Parse(this.txtPositive.Text);

                float txtPrimaryTurnsV = string.IsNullOrWhiteSpace(this.txtPrimaryTurns.Text) ? 0 : float.Parse(this.txtPrimaryTurns.Text);
                float txtPrimaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtPrimaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtPrimaryTurnsPosNeg.Text);
                float txtSecondaryTurnsV = string.IsNullOrWhiteSpace(this.txtSecondaryTurns.Text) ? 0 : float.Parse(this.txtSecondaryTurns.Text);
                float txtSecondaryTurnsPosNegV = string.IsNullOrWhiteSpace(this.txtSecondaryTurnsPosNeg.Text) ? 0 : float.Parse(this.txtSecondaryTurnsPosNeg.Text);

                switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
                {
                    case "%":
                    case "+/-":
                        float ratioLimit = txtPrimaryV / txtSecondaryV;
                        InputValidationService.ValidateInput_GtE0_Lt100("Positive", txtPositiveV);
                        InputValidationService.ValidateInput_GtE0_Lt100("Negative", txtNegativeV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)1/(float)10000, Max = 10000, MinMaxReadableRange = "100u and 10k" }, "", ratioLimit);
                        break;
                    case "#":
                        // Both extreme turn ratios must lie between 1e-4 and 10000. For example,
                        // 5000 ±10 against 1 ±0 gives 5010 and 4990.
                        float ratioPosLimit = (float)(txtPrimaryTurnsV + txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV - txtSecondaryTurnsPosNegV);
                        float ratioNegLimit = (float)(txtPrimaryTurnsV - txtPrimaryTurnsPosNegV) / (float)(txtSecondaryTurnsV + txtSecondaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)1 / (float)10000, Max = 10000, MinMaxReadableRange = "100u and 10k" }, "", ratioPosLimit);
                        InputValidationService.ValidatePositiveInput("Primary Turns +/-", txtPrimaryTurnsPosNegV);
                        InputValidationService.ValidateInputRange("Ratio", new Model.TestType.Interface.Range { Min = (float)1 / (float)10000, Max = 10000, MinMaxReadableRange = "100u and 10k" }, "", ratioNegLimit);
                        InputValidationService.ValidatePositiveInput("Secondary Turns +/-", txtSecondaryTurnsPosNegV);
                        break;
                }

                // Writes all eight parsed values, including those of the hidden layout, once the
                // active layout's checks have run.
                LimitPrimarySecondaryRatioAndTurns.Primary = txtPrimaryV;
                LimitPrimarySecondaryRatioAndTurns.Secondary = txtSecondaryV;
                LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent = txtNegativeV;
                LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent = txtPositiveV;

                LimitPrimarySecondaryRatioAndTurns.PrimaryTurns = txtPrimaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg = txtPrimaryTurnsPosNegV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurns = txtSecondaryTurnsV;
                LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg = txtSecondaryTurnsPosNegV;
            }
            return LimitPrimarySecondaryRatioAndTurns;
        }
        /// <summary>
        /// Checks the model's stored values the same way as ValidateInputTRL, but each primary,
        /// secondary and turn count must lie between 1 and 10000, and each tolerance must pass
        /// ValidatePositiveInput.
        /// </summary>
        private void ValidateInputCTM()
        {

            switch (LimitPrimarySecondaryRatioAndTurns.LimitOptionValue.OptionValue)
            {
                case "%":
                case "+/-":
                    InputValidationService.ValidateInput_GtE0_Lt100("Positive", LimitPrimarySecondaryRatioAndTurns.PositiveErrorPercent);
                    InputValidationService.ValidateInput_GtE0_Lt100("Negative", LimitPrimarySecondaryRatioAndTurns.NegativeErrorPercent);
                    InputValidationService.ValidateInputRange("Primary", new Model.TestType.Interface.Range { Min = 1, Max = 10000, MinMaxReadableRange = "1 and 10k" }, "", LimitPrimarySecondaryRatioAndTurns.Primary);
                    InputValidationService.ValidateInputRange("Secondary", new Model.TestType.Interface.Range { Min = 1, Max = 10000, MinMaxReadableRange = "1 and 10k" }, "", LimitPrimarySecondaryRatioAndTurns.Secondary);
                    break;
                case "#":
                    // In turns mode only the nominal counts are range-checked. The tolerances only
                    // need to pass ValidatePositiveInput, so they are not compared with the counts
                    // they adjust.
                    InputValidationService.ValidateInputRange("Primary Turns", new Model.TestType.Interface.Range { Min = 1, Max = 10000, MinMaxReadableRange = "1 and 10k" }, "", LimitPrimarySecondaryRatioAndTurns.PrimaryTurns);
                    InputValidationService.ValidatePositiveInput("Primary Turns +/-", LimitPrimarySecondaryRatioAndTurns.PrimaryTurnsPosNeg);
                    InputValidationService.ValidateInputRange("Secondary Turns", new Model.TestType.Interface.Range { Min = 1, Max = 10000, MinMaxReadableRange = "1 and 10k" }, "", LimitPrimarySecondaryRatioAndTurns.SecondaryTurns);
                    InputValidationService.ValidatePositiveInput("Secondary Turns +/-", LimitPrimarySecondaryRatioAndTurns.SecondaryTurnsPosNeg);
                    break;
            }
        }
    }
}
