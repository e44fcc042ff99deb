/*
 * Formats a reference impedance's real and imaginary parts, either as two comma-led fields for a
 * test file or as labelled display text. The file path scales each part to base units through the
 * prefix of its own option text. The display path instead formats each stored value and splits
 * that text into a number and letter prefix with Common helpers, then adds the option text as the
 * unit.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Text;

namespace Service.TestOuput
{
    public class ReferenceImpedanceOutputService
    {
        /// <summary>
        /// Writes the real part, then the imaginary part, each scaled by its own unit prefix.
        /// </summary>
        public static string ReferenceImpedanceFileOutput(IReferenceImpedance referenceImpedance)
        {
            string returnString = "";
            string realUnitPrefix = Output.GetUnitPrefix(referenceImpedance.RealOptionValue.OptionValue);
            string imaginaryUnitPrefix = Output.GetUnitPrefix(referenceImpedance.ImaginaryOptionValue.OptionValue);
            // Real always comes before imaginary, giving ", real, imaginary" after conversion and
            // formatting.
            returnString = ", " +
                Conversion.ToBase(referenceImpedance.Real, realUnitPrefix).ToString().ToBetween1And999() +
                ", " + Conversion.ToBase(referenceImpedance.Imaginary, imaginaryUnitPrefix).ToString().ToBetween1And999();
            return returnString;
        }

        public static string ReferenceImpedanceUIOutput(IReferenceImpedance referenceImpedance)
        {
            StringBuilder sb = new StringBuilder();
            // Splits the scaled text into its number and letter prefix so they display apart.
            float realNumber = Common.GetFloatNumberOnly(referenceImpedance.Real.ToString().ToBetween1And999());
            // The same formatted text is built twice per part, once for its digits and once for
            // its letters.
            string realUnitPrefix = Common.GetAlphaStringOnly(referenceImpedance.Real.ToString().ToBetween1And999());
            float imaginaryNumber = Common.GetFloatNumberOnly(referenceImpedance.Imaginary.ToString().ToBetween1And999());
            string imaginaryUnitPrefix = Common.GetAlphaStringOnly(referenceImpedance.Imaginary.ToString().ToBetween1And999());
            // The two parts are joined by the literal "@@@" rather than a new line and tab, so
            // "Imaginary Impedance" follows it directly.
            sb.Append($"{Environment.NewLine}\tReal Impedance: {realNumber} {realUnitPrefix}{referenceImpedance.RealOptionValue.OptionValue}{"@@@"}");
            // Uses the imaginary part's own unit option.
            sb.Append($"Imaginary Impedance: {imaginaryNumber} {imaginaryUnitPrefix}{referenceImpedance.ImaginaryOptionValue.OptionValue}");
            return sb.ToString();
        }
    }
}
