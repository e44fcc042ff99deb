/*
 * Turns a user offset into text for two targets: a comma-led numeric field for the test file and
 * an indented "User Offset:" line for the UI. Both methods read the same IUserOffset fields and
 * share RealValue, which scales the stored number by the prefix that Helper.Output.GetUnitPrefix
 * finds in the unit text. A "Ratio [X/Y]" unit skips that scaling, and a disabled offset is
 * written as zero.
 */
using System;
using Model.TestType;
using Model.TestType.Interface;
using Newtonsoft.Json.Linq;
using SchematicDefinition;
using Service.Helper;

namespace Service.TestOuput
{
    public class UserOffsetOutputService
    {
        public static string UserOffsetFileOutput(IUserOffset userOffset)
        {
            string output = "";
            // Ratio offsets carry no unit prefix, as in the UI form below.
            var unit = userOffset.UserOffsetValueUnit == "Ratio [X/Y]" ? "" : Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);
            // With no value, Nullable ToString gives an empty string, so RealValue returns 0; with
            // prefix "k", a stored 2.5 becomes 2500.
            var value = RealValue(userOffset.UserOffsetValue.ToString(), unit);
            if (userOffset.UserOffsetEnable)
            {
                var valueUnit = Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);

                if (!userOffset.UserOffsetValue.HasValue)
                {
                    // Every branch writes exactly one comma-led field, so an enabled offset with
                    // no value still writes zero.
                    output = ", " + 0.ToString().ToBetween1And999();
                }
                else
                {
                    output = ", " + value.ToString().ToBetween1And999();
                }
            }
            else
            {
                output = ", " + 0.ToString().ToBetween1And999();
            }
            
            return output;
        }
        /// <summary>
        /// The UI shows the value scaled to base units followed by the unit without its prefix, so
        /// with prefix "k" on "kV" a stored 2.5 is shown as 2500 followed by V.
        /// </summary>
        public static string UserOffsetUIOutput(IUserOffset userOffset)
        {
            string output = "";
            string unit = "";
            var unitOut = Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);
            double value = 0;

            if (userOffset.UserOffsetValueUnit != "Ratio [X/Y]")
            {
                value = RealValue(userOffset.UserOffsetValue.ToString(), unitOut);
                if (string.IsNullOrWhiteSpace(unitOut))
                    unit = userOffset.UserOffsetValueUnit;
                else
                {
                    // Replace strips every occurrence of the prefix, not just the leading one, so
                    // "mOhm" with prefix "m" leaves "Oh", which the next check turns back into
                    // "Ohm".
                    unit = userOffset.UserOffsetValueUnit.Replace(unitOut, "");
                    if(unit == "Oh")
                    {
                        unit = "Ohm";
                    }
                }
            }
            else
            {
                // A ratio offset with no value reads as zero; the HasValue check below decides the
                // output text.
                value = userOffset.UserOffsetValue.GetValueOrDefault();
                unitOut = "";
            }

            if (userOffset.UserOffsetEnable)
            {
                // Unlike the valued case, this text starts with a comma and carries no unit.
                if (!userOffset.UserOffsetValue.HasValue)
                {
                    output = ", " + 0.ToString().ToBetween1And999UI();
                }
                else
                {
                    output = " " + value.ToString().ToBetween1And999UI() + unit;
                }
            }
            else
            {
                // Disabled offsets print zero followed by unitOut, which is the prefix alone, not
                // the unit, and is blank for ratios.
                output = 0.ToString().ToBetween1And999UI()+" "+unitOut;
            }

            return $"{Environment.NewLine}\tUser Offset: {output}";

        }
        private static double RealValue(string Value, string Unit)
        {
            if (Value != "")
            {
                var outputData = System.Convert.ToDouble(Value);
                if (Unit == "E")
                    return (double)(outputData * 1000000000000000000);
                else if (Unit == "P")
                    return outputData * 1000000000000000;
                else if (Unit == "T")
                    return outputData * 1000000000000;
                else if (Unit == "G")
                    return outputData * 1000000000;
                else if (Unit == "M")
                    return outputData * 1000000;
                else if (Unit == "k" || Unit == "K")
                    return outputData * 1000;
                else if (Unit == "H" || Unit == "")
                    return outputData;
                else if (Unit == "m")
                    return outputData * 0.001;
                else if (Unit == "u")
                    return outputData * 0.000001;
                else if (Unit == "n")
                    return outputData * 0.000000001;
                else if (Unit == "p")
                    return outputData * 0.000000000001;
                else if (Unit == "f")
                    return outputData * 0.000000000000001;
                else if (Unit == "a")
                    return outputData * 0.000000000000000001;
            }
            // Reached for an empty Value or for any prefix not listed above, so both give 0.
            return 0.0;
        }
    }
}
