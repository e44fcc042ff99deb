/*
 * Turns a test's limit settings into text in two forms. The FileOutput methods return fields that
 * each begin with ", " so they can be appended to a line. The UIOutput methods return display
 * lines that each begin with a newline and a tab. Methods with a mode pick their layout by an
 * exact match on LimitOptionValue.OptionValue and return an empty string when nothing matches.
 * Unit-bearing values go through Output.GetUnitPrefix and Conversion.ToBase, and the UI forms also
 * derive a unit label from the unit option. Several UI methods rewrite a negative error on the
 * object passed in, and that change stays on the object after the call.
 */
using Service.Helper;
using Model.TestType.Interface;
using System;
using System.Text;

namespace Service.TestOuput
{
    public class LimitOutputService
    {
        /// <summary>
        /// Appends no newlines or labels, only comma-led values. Each mode needs its own set of
        /// properties to be filled in, for example Nominal with NominalUnit, or Minimum with
        /// MinimumUnit.
        /// </summary>
        public static string LimitMinMaxFileOutput(ILimitMinMax limitMinMax)
        {
            StringBuilder sb = new StringBuilder();
            // For a Negative of 5 and a Positive of 2.5, the "%" mode gives ", <nominal>, -05.00,
            // 02.50". The minus is literal text, and "00.00" pads to two integer digits.
            if (limitMinMax.LimitOptionValue.OptionValue == "%")
            {
                string unitPrefix = Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);
                sb.Append($", {Conversion.ToBase(limitMinMax.Nominal, unitPrefix).ToString().ToBetween1And999()}, {$"-{limitMinMax.Negative.ToString("00.00")}"}, {$"{limitMinMax.Positive.ToString("00.00")}"}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "+/-")
            {
                // This mode writes the same three fields as "%", but no literal minus is added, so
                // Negative is written with whatever sign it holds.
                string unitPrefix = Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);
                sb.Append($", {Conversion.ToBase(limitMinMax.Nominal, unitPrefix).ToString().ToBetween1And999()}, {$"{limitMinMax.Negative.ToString("00.00")}"}, {$"{limitMinMax.Positive.ToString("00.00")}"}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "><")
            {
                // Minimum and maximum may carry different units, so each value is converted with
                // the prefix taken from its own unit option.
                string minimumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                string maximumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                sb.Append($", {Conversion.ToBase(limitMinMax.Minimum, minimumUnitPrefix).ToString().ToBetween1And999()}, {Conversion.ToBase(limitMinMax.Maximum, maximumUnitPrefix).ToString().ToBetween1And999()}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == ">")
            {
                // Only the lower bound is written.
                string minimumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                sb.Append($", {Conversion.ToBase(limitMinMax.Minimum, minimumUnitPrefix).ToString().ToBetween1And999()}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "<")
            {
                // Only the upper bound is written.
                string maximumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                sb.Append($", {Conversion.ToBase(limitMinMax.Maximum, maximumUnitPrefix).ToString().ToBetween1And999()}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each mode resolves a display unit in the same way. If GetUnitPrefix returns blank, the
        /// whole unit option text is shown. Otherwise the prefix text is removed from it, and a
        /// remainder of "Oh" is shown as "Ohm".
        /// </summary>
        public static string LimitMinMaxUIOutput(ILimitMinMax limitMinMax)
        {
            StringBuilder sb = new StringBuilder();
            // Both modes share the nominal unit handling and differ only in how the errors are
            // written below.
            if (limitMinMax.LimitOptionValue.OptionValue == "%" || limitMinMax.LimitOptionValue.OptionValue == "+/-")
            {
                string unitPrefix = Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);
                string unit = "";
                if (String.IsNullOrWhiteSpace(unitPrefix))
                {
                    unit = limitMinMax.NominalUnit.OptionValue;
                }
                else
                {
                    // String.Replace removes every occurrence of the prefix text, not only a
                    // leading one.
                    unit = limitMinMax.NominalUnit.OptionValue.Replace(unitPrefix, "");
                    if (unit == "Oh")
                    {
                        unit = "Ohm";
                    }
                }
                // The value is made positive on the caller's object itself, because the error line
                // below always adds its own "-". A later FileOutput call on the same object sees
                // the positive value.
                if (limitMinMax.Negative < 0)
                {
                    limitMinMax.Negative *= -1;
                }

                if (limitMinMax.LimitOptionValue.OptionValue == "%")
                {
                    sb.Append($"{Environment.NewLine}\tNominal Value: {Conversion.ToBase(limitMinMax.Nominal, unitPrefix).ToString().ToBetween1And999UI()}{unit}");
                    // The literal "@@@" joins the Maximum Error entry onto this Minimum Error
                    // entry with no newline, so both end up on one display line of the string.
                    sb.Append($"{Environment.NewLine}\tMinimum Error: -{limitMinMax.Negative.ToString("00.00")}%{"@@@"}");
                    sb.Append($"Maximum Error: {limitMinMax.Positive.ToString("00.00")}%");
                }
                else
                {
                    sb.Append($"{Environment.NewLine}\tNominal Value: {Conversion.ToBase(limitMinMax.Nominal, unitPrefix).ToString().ToBetween1And999UI()}{unit}");
                    // Here the errors use "0.0000" and the unit instead of "%". For example, 0.5
                    // with unit "V" gives "Minimum Error: -0.5000 V".
                    sb.Append($"{Environment.NewLine}\tMinimum Error: -{limitMinMax.Negative.ToString("0.0000")}{" "}{unit}{"@@@"}");
                    sb.Append($"Maximum Error: {limitMinMax.Positive.ToString("0.0000")}{" "}{unit}");
                }
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "><")
            {
                // The min and max labels are worked out independently, so a range can show two
                // different units.
                string minimumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                string maximumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                string minimumUnit = "";
                if (String.IsNullOrWhiteSpace(minimumUnitPrefix))
                {
                    minimumUnit = limitMinMax.MinimumUnit.OptionValue;
                }
                else
                {
                    minimumUnit = limitMinMax.MinimumUnit.OptionValue.Replace(minimumUnitPrefix, "");
                    if(minimumUnit == "Oh")
                    {
                        minimumUnit = "Ohm";
                    }
                }
                string maximumUnit = "";
                if (String.IsNullOrWhiteSpace(maximumUnitPrefix))
                {
                    maximumUnit = limitMinMax.MaximumUnit.OptionValue;
                }
                else
                {
                    maximumUnit = limitMinMax.MaximumUnit.OptionValue.Replace(maximumUnitPrefix, "");
                    if (maximumUnit == "Oh")
                    {
                        maximumUnit = "Ohm";
                    }
                }
                // "@@@" joins Maximum Value onto the Minimum Value entry, as in the error lines
                // above.
                sb.Append($"{Environment.NewLine}\tMinimum Value: {Conversion.ToBase(limitMinMax.Minimum, minimumUnitPrefix).ToString().ToBetween1And999UI()}{minimumUnit}{"@@@"}");
                sb.Append($"Maximum Value: {Conversion.ToBase(limitMinMax.Maximum, maximumUnitPrefix).ToString().ToBetween1And999UI()}{maximumUnit}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == ">")
            {
                // The same unit resolution is applied to the minimum only.
                string minimumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                string minimumUnit = "";
                if (String.IsNullOrWhiteSpace(minimumUnitPrefix))
                {
                    minimumUnit = limitMinMax.MinimumUnit.OptionValue;
                }
                else
                {
                    minimumUnit = limitMinMax.MinimumUnit.OptionValue.Replace(minimumUnitPrefix, "");
                    if (minimumUnit == "Oh")
                    {
                        minimumUnit = "Ohm";
                    }
                }
                sb.Append($"{Environment.NewLine}\tMinimum Value: {Conversion.ToBase(limitMinMax.Minimum, minimumUnitPrefix).ToString().ToBetween1And999UI()}{minimumUnit}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "<")
            {
                // The same unit resolution is applied to the maximum only.
                string maximumUnitPrefix = Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                string maximumUnit = "";
                if (String.IsNullOrWhiteSpace(maximumUnitPrefix))
                {
                    maximumUnit = limitMinMax.MaximumUnit.OptionValue;
                }
                else
                {
                    maximumUnit = limitMinMax.MaximumUnit.OptionValue.Replace(maximumUnitPrefix, "");
                    if (maximumUnit == "Oh")
                    {
                        maximumUnit = "Ohm";
                    }
                }
                sb.Append($"{Environment.NewLine}\tMaximum Value: {Conversion.ToBase(limitMinMax.Maximum, maximumUnitPrefix).ToString().ToBetween1And999UI()}{maximumUnit}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// There is no mode switch, so the result is always four fields: X, Y, then the negative
        /// percent with a literal "-", then the positive percent. Each resistance is converted with
        /// the prefix of its own unit.
        /// </summary>
        public static string LimitMatchingXYResistanceFileOutput(ILimitMatchingXYResistance limitMatchingXyResistance)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($", {Conversion.ToBase(limitMatchingXyResistance.XResistance, Output.GetUnitPrefix(limitMatchingXyResistance.XResistanceUnit.OptionValue)).ToString().ToBetween1And999()}");
            sb.Append($", {Conversion.ToBase(limitMatchingXyResistance.YResistance, Output.GetUnitPrefix(limitMatchingXyResistance.YResistanceUnit.OptionValue)).ToString().ToBetween1And999()}");
            sb.Append($", -{limitMatchingXyResistance.NegativeErrorPercent.ToString("00.00")}");
            sb.Append($", {limitMatchingXyResistance.PositiveErrorPercent.ToString("00.00")}");
            return sb.ToString();
        }

        /// <summary>
        /// The flip below changes NegativeErrorPercent on the passed object before anything is
        /// formatted.
        /// </summary>
        public static string LimitMatchingXYResistanceUIOutput(ILimitMatchingXYResistance limitMatchingXyResistance)
        {
            if (limitMatchingXyResistance.NegativeErrorPercent < 0)
            {
                limitMatchingXyResistance.NegativeErrorPercent *= -1;
            }
            StringBuilder sb = new StringBuilder();
            // X and Y units are resolved separately, with the same blank-prefix fallback and "Oh"
            // to "Ohm" rule used by the min/max output.
            string xUnitPrefix = Output.GetUnitPrefix(limitMatchingXyResistance.XResistanceUnit.OptionValue);
            string yUnitPrefix = Output.GetUnitPrefix(limitMatchingXyResistance.YResistanceUnit.OptionValue);
            string xUnit = "";
            if (String.IsNullOrWhiteSpace(xUnitPrefix))
            {
                xUnit = limitMatchingXyResistance.XResistanceUnit.OptionValue;
            }
            else
            {
                xUnit = limitMatchingXyResistance.XResistanceUnit.OptionValue.Replace(xUnitPrefix, "");
                if(xUnit == "Oh")
                {
                    xUnit = "Ohm";
                }
            }
            string yUnit = "";
            if (String.IsNullOrWhiteSpace(yUnitPrefix))
            {
                yUnit = limitMatchingXyResistance.YResistanceUnit.OptionValue;
            }
            else
            {
                yUnit = limitMatchingXyResistance.YResistanceUnit.OptionValue.Replace(yUnitPrefix, "");
                if (yUnit == "Oh")
                {
                    yUnit = "Ohm";
                }
            }
            // The X and Y entries share one display line, joined by "@@@", and the two error
            // entries follow on a second line.
            sb.Append($"{Environment.NewLine}\tX Resistance: {Conversion.ToBase(limitMatchingXyResistance.XResistance, xUnitPrefix).ToString().ToBetween1And999UI()}{xUnit}{"@@@"}");
            sb.Append($"Y Resistance: {Conversion.ToBase(limitMatchingXyResistance.YResistance, yUnitPrefix).ToString().ToBetween1And999UI()}{yUnit}");
            sb.Append($"{Environment.NewLine}\tMinimum Error: -{limitMatchingXyResistance.NegativeErrorPercent.ToString("00.00")}%{"@@@"}");
            sb.Append($"Maximum Error: {limitMatchingXyResistance.PositiveErrorPercent.ToString("00.00")}%");
            return sb.ToString();
        }

        /// <summary>
        /// The nominal ratio is a bare number, so it skips GetUnitPrefix and ToBase. Only the
        /// ToBetween1And999 formatting is applied.
        /// </summary>
        public static string LimitMatchingNominalRatioFileOutput(ILimitMatchingNominalRatio limitMatchingNominalRatio)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($", {limitMatchingNominalRatio.NominalRatio.ToString().ToBetween1And999()}");
            sb.Append($", -{limitMatchingNominalRatio.NegativeError.ToString("00.00")}");
            sb.Append($", {limitMatchingNominalRatio.PositiveError.ToString("00.00")}");
            return sb.ToString();
        }

        /// <summary>
        /// The caller's NegativeError is made positive, since the line below supplies the minus
        /// sign itself.
        /// </summary>
        public static string LimitMatchingNominalRatioUIOutput(ILimitMatchingNominalRatio limitMatchingNominalRatio)
        {
            if (limitMatchingNominalRatio.NegativeError < 0)
            {
                limitMatchingNominalRatio.NegativeError *= -1;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append($"{Environment.NewLine}\tNominal Ratio(X/Y): {limitMatchingNominalRatio.NominalRatio.ToString().ToBetween1And999UI()}");
            sb.Append($"{Environment.NewLine}\tNegative Error: -{limitMatchingNominalRatio.NegativeError.ToString("00.00")}%{"@@@"}");
            sb.Append($"Positive Error: {limitMatchingNominalRatio.PositiveError.ToString("00.00")}%");
            return sb.ToString();
        }

        /// <summary>
        /// Writes one field per limit object, in list order. An empty LimitsObjects list gives an
        /// empty string.
        /// </summary>
        public static string LimitAnyFileOutput(ILimitAny parameter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ILimitObject limitObject in parameter.LimitsObjects)
            {
                string unitPrefix = Output.GetUnitPrefix(limitObject.Option.OptionValue);
                sb.Append($", {Conversion.ToBase(limitObject.LimitValue, unitPrefix).ToString().ToBetween1And999()}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each limit object becomes its own line, labelled with its LimitLabel and using its own
        /// unit resolution. No "@@@" joining is used here.
        /// </summary>
        public static string LimitAnyUIOutput(ILimitAny limitAny)
        {
            StringBuilder sb = new StringBuilder();
            foreach (ILimitObject limitObject in limitAny.LimitsObjects)
            {
                string unitPrefix = Output.GetUnitPrefix(limitObject.Option.OptionValue);
                string unit = "";
                if (String.IsNullOrWhiteSpace(unitPrefix))
                {
                    unit = limitObject.Option.OptionValue;
                }
                else
                {
                    unit = limitObject.Option.OptionValue.Replace(unitPrefix, "");
                    if (unit == "Oh")
                    {
                        unit = "Ohm";
                    }
                }
                sb.Append($"{Environment.NewLine}\t{limitObject.LimitLabel}: {Conversion.ToBase(limitObject.LimitValue, unitPrefix).ToString().ToBetween1And999UI()}{unit}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// In "%" mode the ratio comes out as "primary:secondary", followed by the signed error
        /// fields. In "#" mode each turns count is followed by its tolerance in "00.00" form. Any
        /// other mode gives an empty string.
        /// </summary>
        public static string LimitPrimarySecondaryRatioAndTurnsFileOutput(ILimitPrimarySecondaryRatioAndTurns limitRatioAndTurns)
        {
            StringBuilder sb = new StringBuilder();
            if (limitRatioAndTurns.LimitOptionValue.OptionValue == "%")
            {
                sb.Append($", {limitRatioAndTurns.Primary.ToString().ToBetween1And999()}:{limitRatioAndTurns.Secondary.ToString().ToBetween1And999()}");
                sb.Append($", -{limitRatioAndTurns.NegativeErrorPercent.ToString("00.00")}");
                sb.Append($", {limitRatioAndTurns.PositiveErrorPercent.ToString("00.00")}");
            }
            else if(limitRatioAndTurns.LimitOptionValue.OptionValue == "#")
            {
                sb.Append($", {limitRatioAndTurns.PrimaryTurns.ToString().ToBetween1And999()}, {limitRatioAndTurns.PrimaryTurnsPosNeg.ToString("00.00")}");
                sb.Append($", {limitRatioAndTurns.SecondaryTurns.ToString().ToBetween1And999()}, {limitRatioAndTurns.SecondaryTurnsPosNeg.ToString("00.00")}");
            }

            return sb.ToString();
        }

        public static string LimitPrimarySecondaryRatioAndTurnsUIOutput(ILimitPrimarySecondaryRatioAndTurns limitRatioAndTurns)
        {
            // The flip runs before the mode check, so it also changes the object in "#" mode,
            // where NegativeErrorPercent is never printed.
            if (limitRatioAndTurns.NegativeErrorPercent < 0)
            {
                limitRatioAndTurns.NegativeErrorPercent *= -1;
            }
            StringBuilder sb = new StringBuilder();
            if (limitRatioAndTurns.LimitOptionValue.OptionValue == "%")
            {
                sb.Append($"{Environment.NewLine}\tTurns Ratio: {limitRatioAndTurns.Primary.ToString().ToBetween1And999UI()}:{limitRatioAndTurns.Secondary.ToString().ToBetween1And999UI()}");
                sb.Append($"{Environment.NewLine}\tMinimum Error: -{limitRatioAndTurns.NegativeErrorPercent.ToString("00.00")}%{"@@@"}");
                sb.Append($"Maximum Error: {limitRatioAndTurns.PositiveErrorPercent.ToString("00.00")}%");
            }
            else if(limitRatioAndTurns.LimitOptionValue.OptionValue == "#")
            {
                // Each turns count is shown with a symmetric "+/-" tolerance, and the two counts
                // share one line joined by "@@@".
                sb.Append($"{Environment.NewLine}\tPrimary Turns: {limitRatioAndTurns.PrimaryTurns.ToString().ToBetween1And999UI()} +/- {limitRatioAndTurns.PrimaryTurnsPosNeg.ToString("00.00")}{"@@@"}");
                sb.Append($"Secondary Turns: {limitRatioAndTurns.SecondaryTurns.ToString().ToBetween1And999UI()} +/- {limitRatioAndTurns.SecondaryTurnsPosNeg.ToString("00.00")}");
            }
            return sb.ToString();
        }
    }
}
