/*
 * Shows a nominal ratio with its negative and positive error percentages and writes validated
 * edits back into the bound ILimitMatchingNominalRatio. Initialize_ILimit must run before either
 * getter, and both write into that same model instance.
 */
using Model.TestType.Interface;
using Service;
using System;

namespace BranoRex.UserControl
{
    public partial class LimitMatchingNominalRatioUserControl : System.Windows.Forms.UserControl
    {
        public LimitMatchingNominalRatioUserControl()
        {
            InitializeComponent();
        }

        public ILimitMatchingNominalRatio LimitMatchingNominalRatio { get; set; }

        public void Initialize_ILimit(ILimitMatchingNominalRatio limitMatchingNominalRatio)
        {
            LimitMatchingNominalRatio = limitMatchingNominalRatio;
            txtNominal.Text = LimitMatchingNominalRatio.NominalRatio.ToString();
            // Replace drops every minus sign, so the negative error shows as a magnitude; the
            // getters store the typed magnitude back with no sign restored.
            txtNegative.Text = LimitMatchingNominalRatio.NegativeError.ToString().Replace("-", "");
            txtPositive.Text = LimitMatchingNominalRatio.PositiveError.ToString();
            gbLimit.Text = LimitMatchingNominalRatio.Label;
        }

        /// <summary>
        /// With Mode false, blank fields become 0 and other text goes through float.Parse, which
        /// throws a FormatException on non-numeric input; the model is assigned only after all
        /// three validation calls return. With Mode true the model comes back unchanged.
        /// </summary>
        public ILimitMatchingNominalRatio GetLimitMatchingNominalRatio(bool Mode)
        {
            if (Mode == false)
            {
                float txtNominalValue = string.IsNullOrWhiteSpace(txtNominal.Text) ? 0 : float.Parse(txtNominal.Text);
                float txtNegativeValue = string.IsNullOrWhiteSpace(txtNegative.Text) ? 0 : float.Parse(txtNegative.Text);
                float txtPositiveValue = string.IsNullOrWhiteSpace(txtPositive.Text) ? 0 : float.Parse(txtPositive.Text);
                InputValidationService.NominalRatioValidate("Nominal Ratio", txtNominalValue);
                InputValidationService.ValidateInput_GtE0_Lt100("Negative Error", txtNegativeValue);
                InputValidationService.ValidateInput_GtE0_Lt100("Positive Error", txtPositiveValue);
                LimitMatchingNominalRatio.NominalRatio = txtNominalValue;
                LimitMatchingNominalRatio.NegativeError = txtNegativeValue;
                LimitMatchingNominalRatio.PositiveError = txtPositiveValue;
            }
            return LimitMatchingNominalRatio;
        }

        /// <summary>
        /// Differs from GetLimitMatchingNominalRatio only in sending the nominal ratio through
        /// NominalRatioValidateC2.
        /// </summary>
        public ILimitMatchingNominalRatio GetLimitMatchingNominalRatioC2(bool Mode)
        {
            if (Mode == false)
            {
                float txtNominalValue = string.IsNullOrWhiteSpace(txtNominal.Text) ? 0 : float.Parse(txtNominal.Text);
                float txtNegativeValue = string.IsNullOrWhiteSpace(txtNegative.Text) ? 0 : float.Parse(txtNegative.Text);
                float txtPositiveValue = string.IsNullOrWhiteSpace(txtPositive.Text) ? 0 : float.Parse(txtPositive.Text);
                InputValidationService.NominalRatioValidateC2("Nominal Ratio", txtNominalValue);
                InputValidationService.ValidateInput_GtE0_Lt100("Negative Error", txtNegativeValue);
                InputValidationService.ValidateInput_GtE0_Lt100("Positive Error", txtPositiveValue);
                LimitMatchingNominalRatio.NominalRatio = txtNominalValue;
                LimitMatchingNominalRatio.NegativeError = txtNegativeValue;
                LimitMatchingNominalRatio.PositiveError = txtPositiveValue;
            }
            return LimitMatchingNominalRatio;
        }

        /// <summary>
        /// The reading reaches the model only through a later getter call with Mode false.
        /// </summary>
        public void SetMeasureValues(string value)
        {
            txtNominal.Text = value;
        }
    }
}
