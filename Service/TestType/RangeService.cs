/*
 * Turns text bounds that carry a unit prefix into a Range. Each bound's number and prefix are
 * split apart and passed to Conversion.ToBase, and the original text is kept for display.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Text.RegularExpressions;

namespace Service.TestType
{
    public class RangeService
    { 
        public static Model.TestType.Interface.Range SetRange(string min, string max, string Unit)
        {
            // Picks the first signed number in the text, so "3M" gives 3; a bound with no number
            // keeps 0.
            Regex regex = new Regex(@"[+-]?\d+(\.\d+)?");
            Match match1 = regex.Match(min);
            float minValue = 0;
            if (match1.Success)
            {
                minValue = float.Parse(match1.Value);
            }           
            // Removing the number's text leaves the prefix: "1m" becomes "m", and "5" becomes
            // empty.
            string Min = min.Replace(minValue.ToString(), "");
            Match match2 = regex.Match(max);
            float maxValue = 0;
            if (match2.Success)
            {
                maxValue = float.Parse(match2.Value);
            }
            string Max = max.Replace(maxValue.ToString(), "");
            Model.TestType.Interface.Range setRange = new Model.TestType.Interface.Range()
            {
               
                MinMaxReadableRange = $"{min}{Unit} to {max}{Unit}",
                Min = Conversion.ToBase(minValue, Min),
                Max = Conversion.ToBase(maxValue, Max)
            };
            return setRange;
        }

        public static Model.TestType.Interface.Range SignalVoltageCommon()
        {
            return SetRange("1m", "5", "V");
        }
        public static Model.TestType.Interface.Range FrequencyCommon()
        {
            // The readable text here is "20Hz to 3MHz".
            return SetRange("20", "3M", "Hz");
        }
        public static Model.TestType.Interface.Range ResistanceCommon()
        {
            return SetRange("1", "1k", "Ohm");
        }
    }
}
