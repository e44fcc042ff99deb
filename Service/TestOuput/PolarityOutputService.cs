/*
 * Renders a polarity option as a labelled display line or as one comma-led file field. Both
 * methods classify the option by whether it contains "+" or "-".
 */
using Model.TestType.Interface;
using System;
using System.Text;

namespace Service.TestOuput
{
    public class PolarityOutputService
    {
        public static string PolarityUIOutput(IPolarity polarity)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{Environment.NewLine}\t{polarity.Label}: ");
            // "+" is tested first, so an option holding both signs counts as positive. ToLower has
            // no effect on the sign characters.
            if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("+"))
            {
                sb.Append("Positive");
            }
            else if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("-"))
            {
                sb.Append("Negative");
            }
            else
            {
                // An option with neither sign is shown exactly as it is stored.
                sb.Append($"{polarity.PolarityOptionValue.OptionValue}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The file form always yields exactly one field: "+", "-", or "X" for anything else.
        /// </summary>
        public static string PolarityFileOutput(IPolarity polarity)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(", ");
            if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("+"))
            {
                sb.Append("+");
            }
            else if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("-"))
            {
                sb.Append("-");
            }
            else
            {
                sb.Append("X");
            }
            return sb.ToString();
        }
    }
}
