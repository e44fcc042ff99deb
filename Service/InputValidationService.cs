/*
 * Checks user-entered test parameters and terminal choices, mostly by throwing Exception with a
 * message built from Resources strings. ValidateOptionalTerminalValue and the different-winding
 * case of ValidateTerminalValues show a message box instead. Numeric checks take a prefix from the
 * unit string with GetUnitPrefix and scale the value through Conversion.ToBase before comparing.
 * The range checks also pass the value through Base, which catches values that scale to exactly
 * zero. Terminal checks treat Winding entries that share an Id as one winding.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service.Helper;
using Service.Properties;
using Range = Model.TestType.Interface.Range;

namespace Service
{
    public static class InputValidationService
    {
        /// <summary>
        /// Returns "" except when a sub-unit prefix (d through y) scales the value to exactly zero.
        /// In that case it returns a zero string with as many decimals as the prefix's exponent;
        /// result is used only for that zero test. Example: value 0 with "m" gives 0 * 10^-3 = 0
        /// and returns "0.000", while 5 with "m" gives 0.005 and returns "". A value so small that
        /// the float product underflows to zero also gets the zero string. Multiplier prefixes and
        /// unknown prefixes always return "".
        /// </summary>
        private static string Base(float value, string unitPrefix)
        {
            string output = "";
            float result = 0.0F;

            switch (unitPrefix)
            {
                case "Y":
                    {
                        result = value * (float)Math.Pow(10, 24);
                        break;
                    }
                case "Z":
                    {
                        result = value * (float)Math.Pow(10, 21);
                        break;
                    }
                case "E":
                    {
                        result = value * (float)Math.Pow(10, 18);
                        break;
                    }
                case "P":
                    {
                        result = value * (float)Math.Pow(10, 15);
                        break;
                    }
                case "T":
                    {
                        result = value * (float)Math.Pow(10, 12);
                        break;
                    }
                case "G":
                    {
                        result = value * (float)Math.Pow(10, 9);
                        break;
                    }
                case "M":
                    {
                        result = value * (float)Math.Pow(10, 6);
                        break;
                    }
                case "k":
                    {
                        result = value * (float)Math.Pow(10, 3);
                        break;
                    }
                case "h":
                    {
                        result = value * (float)Math.Pow(10, 2);
                        break;
                    }
                case "d":
                    {
                        result = value * (float)Math.Pow(10, -1);
                        if (result == 0)
                        {
                            output = "0.0";
                        }
                        break;
                    }
                case "c":
                    {
                        result = value * (float)Math.Pow(10, -2);
                        if (result == 0)
                        {
                            output = "0.00";
                        }
                        break;
                    }
                case "m":
                    {
                        result = value * (float)Math.Pow(10, -3);
                        if (result == 0)
                        {
                            output = "0.000";
                        }
                        break;
                    }
                case "u":
                    {
                        result = value * (float)Math.Pow(10, -6);
                        if (result == 0)
                        {
                            output = "0.000000";
                        }
                        break;
                    }
                case "n":
                    {
                        result = value * (float)Math.Pow(10, -9);
                        if (result == 0)
                        {
                            output = "0.000000000";
                        }
                        break;
                    }
                case "p":
                    {
                        result = value * (float)Math.Pow(10, -12);
                        if (result == 0)
                        {
                            output = "0.000000000000";
                        }
                        break;
                    }
                case "f":
                    {
                        result = value * (float)Math.Pow(10, -15);
                        if (result == 0)
                        {
                            output = "0.000000000000000";
                        }
                        break;
                    }
                case "a":
                    {
                        result = value * (float)Math.Pow(10, -18);
                        if (result == 0)
                        {
                            output = "0.000000000000000000";
                        }
                        break;
                    }
                case "z":
                    {
                        result = value * (float)Math.Pow(10, -21);
                        if (result == 0)
                        {
                            output = "0.000000000000000000000";
                        }
                        break;
                    }
                case "y":
                    {
                        result = value * (float)Math.Pow(10, -24);
                        if (result == 0)
                        {
                            output = "0.000000000000000000000000";
                        }
                        break;
                    }
                default:
                    {
                        result = value;
                        break;
                    }
            }
            return output;
        }

        /// <summary>
        /// A null fieldname becomes "load compensation" in the message. A zero string from Base
        /// sets result to 0, and that 0 is compared against the range. Otherwise the value is
        /// scaled by Conversion.ToBase. For example, with Range.Min 0.001, an input of 0 mV fails
        /// because 0 &lt; 0.001. The message quotes the value and unit as typed plus
        /// MinMaxReadableRange, not the scaled number.
        /// </summary>
        public static void ValidateInputRange(string fieldname, Range range, string unit, float value)
        {
            fieldname = fieldname ?? ("load compensation");
            float result = 0.0F;
            bool isForZeroException = false;
            if (Base(value, GetUnitPrefix(unit)) != "")
            {
                result = Convert.ToSingle(Base(value, GetUnitPrefix(unit)));
                isForZeroException = true;
            }
            else
            {
                result = Conversion.ToBase(value, GetUnitPrefix(unit));
            }

            if (isForZeroException)
            {
                if ((Convert.ToDouble(result) < range.Min) || (Convert.ToDouble(result) > range.Max))
                {
                    throw new Exception(Resources.NotWithinRange1 + " " + fieldname + " " + Resources.NotWithinRange2 + " " + value.ToString() + unit + " " + Resources.NotWithinRange3 + " " + range.MinMaxReadableRange);
                }
            }
            else
            {
                if ((result < range.Min) || (result > range.Max))
                {
                    throw new Exception(Resources.NotWithinRange1 + " " + fieldname + " " + Resources.NotWithinRange2 + " " + value.ToString() + unit + " " + Resources.NotWithinRange3 + " " + range.MinMaxReadableRange);
                }
            }
        }

        /// <summary>
        /// The ratio min/max of the scaled values must lie within 0.001 to 1000. For scaled values
        /// 1 and 2000 the ratio is 0.0005, so the X/Y message is thrown. A zero max with a nonzero
        /// min gives an infinite float ratio, which also throws.
        /// </summary>
        public static void XYResultsValidate(string fieldname, float minValue, string minUnit, float maxValue, string maxUnit)
        {
            float min = Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float max = Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));

            var queryXY = min / max;
            var queryYX = max / min;

            if (queryXY < 0.001f || queryXY > 1000f)
            {
                throw new Exception(Resources.ResultRatio1 + " [(X/Y) = result] " + Resources.ResultRatio2 + " 0.001 to 1000.");
            }
            else if (0.001 > queryXY || queryYX > 1000f)
            {
                throw new Exception(Resources.ResultRatio3 + " [(Y/X) = result] " + Resources.ResultRatio2 + " 0.001 to 1000.");
            }
        }

        /// <summary>
        /// Compares the raw number with no unit scaling; values from 0.0001 to 10000 inclusive
        /// pass.
        /// </summary>
        public static void NominalRatioValidate(string fieldname, float NominalValue)
        {
            var nominal = NominalValue;
            if (nominal < 0.0001f || nominal > 10000f)
            {
                throw new Exception(Resources.NominalValue + " 0.0001 to 10000.");
            }
        }

        /// <summary>
        /// Same raw-number check with a narrower band: 1 to 1000 inclusive.
        /// </summary>
        public static void NominalRatioValidateC2(string fieldname, float NominalValue)
        {
            var nominal = NominalValue;
            if (nominal < 1 || nominal > 1000)
            {
                throw new Exception(Resources.NominalValue + " 1 to 1000.");
            }
        }

        /// <summary>
        /// Each limit is scaled with its own prefix, so min and max may be entered in different
        /// units. Equal limits are rejected as well as reversed ones.
        /// </summary>
        public static void ValidateInputMinMaxDegs(string fieldname, float minValue, string minUnit, float maxValue, string maxUnit)
        {
            float min = Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float max = Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));
            if (min >= max)
            {
                throw new Exception(Resources.MinLessMax1 + fieldname + "," + Resources.MinLessMax2);
            }
        }

        /// <summary>
        /// Same strict min &lt; max test as ValidateInputMinMaxDegs, after each side is scaled by
        /// its own prefix.
        /// </summary>
        public static void ValidateInputIfMinIsLessThanMax(string fieldname, float minValue, string minUnit, float maxValue, string maxUnit)
        {
            float min = Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float max = Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));
            if (min >= max)
            {
                throw new Exception(Resources.MinLessMax1 + fieldname + "," + Resources.MinLessMax2);
            }
        }

        /// <summary>
        /// Zero passes; only negative values throw.
        /// </summary>
        public static void ValidatePositiveInput(string fieldname, float value)
        {
            if (value < 0)
            {
                throw new Exception(Resources.NotNegativeNumber1 + " " + fieldname + " " + Resources.NotNegativeNumber2 + " " + value.ToString() + " " + Resources.NotNegativeNumber3);
            }
        }

        /// <summary>
        /// changeRequested is true when the user accepts the different-winding warning or when
        /// validation throws; declined is true only when the user answers No. Both out values are
        /// set in finally, so they are assigned even when the method throws.
        /// </summary>
        public static void ValidateTerminalValues(List<Winding> windings, string terminalValue1, string terminalValue2, out bool changeRequested, EnumTestType TestType, out bool declined)
        {
            bool isShown = false;
            bool bNotClose = false;
            try
            {
                if (string.IsNullOrWhiteSpace(terminalValue1) || string.IsNullOrWhiteSpace(terminalValue2))
                {
                    throw new Exception(Resources.TerminalNotEmpty);
                }
                else if (terminalValue1 == terminalValue2)
                {
                    throw new Exception((TestType == EnumTestType.TR || TestType == EnumTestType.LVOC || TestType == EnumTestType.VOC || TestType == EnumTestType.VOCX || TestType == EnumTestType.VOCP || TestType == EnumTestType.PHAS) ? Resources.EnergisedHiLoNotTheSame : Resources.HiLoNotTheSame);
                }

                // Takes the winding Id of the first entry whose Value is terminalValue1. First
                // throws when no entry matches, and Int32.Parse throws on a non-numeric Id. Either
                // error is caught below and rethrown with changeRequested set to true.
                var t1WindingId = Int32.Parse(windings.Where(x => x.Value == terminalValue1).Select(x => x.Id).First().Trim());
                var firstWindingList = new List<string>();
                // Seeds the connected set with every terminal of that winding.
                firstWindingList.AddRange(windings.Where(x => x.Id.Trim() == t1WindingId.ToString()).Select(x => x.Value).ToList());
                // Walks lower Ids downward and pulls in a whole winding when any of its terminals
                // is already in the set, so windings that share a terminal chain together.
                // Example: entries (1,A),(1,B),(2,B),(2,C),(3,D) with terminalValue1 C give Id 2
                // and the set {B,C}. Id 1 shares B, which adds A and B.
                for (int i = t1WindingId - 1; i > 0; i--)
                {
                    var win = windings.Where(x => Int32.Parse(x.Id) == i).ToList();
                    foreach (var sw in win)
                    {
                        if (firstWindingList.Exists(x => x == sw.Value))
                        {
                            firstWindingList.AddRange(win.Select(x => x.Value));
                            break;
                        }
                    }
                }
                // Walks higher Ids upward in the same way. The bound is windings.Count, the number
                // of entries, not the largest Id. In the example Id 3 shares nothing, so D stays
                // out.
                for (int i = t1WindingId + 1; i < windings.Count; i++)
                {
                    var win = windings.Where(x => Int32.Parse(x.Id) == i).ToList();
                    foreach (var sw in win)
                    {
                        if (firstWindingList.Exists(x => x == sw.Value))
                        {
                            firstWindingList.AddRange(win.Select(x => x.Value));
                            break;
                        }
                    }
                }

                // If either terminal is outside the connected set, the user is warned. In the
                // example, terminalValue2 D shows the dialog. Yes sets changeRequested and No sets
                // declined; neither answer throws.
                if (!firstWindingList.Exists(x => x == terminalValue1) || !firstWindingList.Exists(x => x == terminalValue2))
                {
                    var dRes = MessageBox.Show(Resources.HiLoNotTheSameWinding1 + Environment.NewLine + Resources.HiLoNotTheSameWinding2, "Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dRes == DialogResult.Yes)
                    {
                        isShown = true;
                    }
                    else
                    {
                        bNotClose = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isShown = true;
                // Only the message is carried into the new exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                declined = bNotClose;
                changeRequested = isShown;
            }
        }

        /// <summary>
        /// Only empty strings are rejected. A null HighTerminal fails the == "" test, and a null
        /// LowTerminal makes ?.Length null, which is not equal to 0, so nulls pass.
        /// </summary>
        public static void ValidateUsedCInterwinding(string HighTerminal, string LowTerminal)
        {
            if ((HighTerminal == "") || (LowTerminal?.Length == 0))
            {
                throw new Exception(Resources.HiLoNotEmpty);
            }
        }

        /// <summary>
        /// Maps the chosen high and low terminals to the Ids of every entry carrying those values
        /// and rejects any shared Id, so high and low must come from different windings. Example:
        /// high {A} and low {B} with entries (1,A),(1,B) throw. Empty lists throw before the
        /// lookup.
        /// </summary>
        public static void ValidateTerminalUsedIntersection(List<Winding> windings, List<string> highTerminalUsed, List<string> lowTerminalUsed, EnumTestType TestType)
        {
            if ((highTerminalUsed.Count == 0) || (lowTerminalUsed.Count == 0))
            {
                throw new Exception(Resources.TerminalNotEmpty);
            }

            var highIds = windings.Where(x => highTerminalUsed.Contains(x.Value)).Select(x => x.Id).ToList();
            var lowIds = windings.Where(x => lowTerminalUsed.Contains(x.Value)).Select(x => x.Id).ToList();

            var intersect = highIds.Intersect(lowIds).ToList();
            if (intersect.Count > 0)
            {
                throw new Exception(Resources.WindingHiLoCannotTheSame);
            }
        }

        /// <summary>
        /// Shows an error dialog instead of throwing. HighLow is true when optionalTerminalValue is
        /// already in terminalValueList, or when the check itself throws.
        /// </summary>
        public static void ValidateOptionalTerminalValue(List<string> terminalValueList, string optionalTerminalValue, out bool HighLow)
        {
            bool isShown = false;
            try
            {
                if (terminalValueList.Contains(optionalTerminalValue))
                {
                    throw new Exception(Resources.OptionalValue);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isShown = true;
            }

            HighLow = isShown;
        }

        /// <summary>
        /// An empty or whitespace unit gives no prefix. So does any unit Enum.TryParse accepts as
        /// EnumBaseUnit, which includes member names and any integer string. Any other string gives
        /// its first character, so "kHz" gives "k" when it is not an EnumBaseUnit name.
        /// </summary>
        public static string GetUnitPrefix(string unit)
        {
            string prefix = "";
            if (string.IsNullOrWhiteSpace(unit))
            {
                return prefix;
            }
            if (!Enum.TryParse(unit, out EnumBaseUnit enumUnit))
            {
                prefix = unit.Substring(0, 1);
            }
            return prefix;
        }

        /// <summary>
        /// Removes the prefix from a unit. hz and db in any letter case map to Hz and dB. The sec,
        /// Sec, Vsec and VSec forms come back whole. Any other string of two or more characters
        /// loses its first character ("mV" gives "V", "kHz" gives "Hz"), and a one-character unit
        /// is returned unchanged.
        /// </summary>
        public static string GetUnit(string unit)
        {
            if (String.IsNullOrEmpty(unit))
            {
                return "";
            }
            else
            {
                if (String.Equals(unit, "hz", StringComparison.OrdinalIgnoreCase))
                {
                    return "Hz";
                }
                else if (String.Equals(unit, "db", StringComparison.OrdinalIgnoreCase))
                {
                    return "dB";
                }
                else if (unit.Length > 1)
                {
                    switch (unit)
                    {
                        case "sec":
                        case "Sec":
                        case "Vsec":
                        case "VSec":
                            {
                                return unit;
                            }
                        default:
                            {
                                return unit.Substring(1, unit.Length - 1);
                            }
                    }
                }
                else return unit.Substring(0, 1);
            }
        }

        public static void ValidateInput_GtE0_Lt100(string fieldname, float value)
        {
            // The empty unit gives no prefix, so the raw value goes through Conversion.ToBase with
            // "" and must lie between 0 and 99.99.
            ValidateInputRange(fieldname, new Range() { Min = 0, Max = (float)(99.99), MinMaxReadableRange = "00.00-99.99" }, "", value);
        }

        /// <summary>
        /// Compares the raw value with no unit scaling; 10 itself passes.
        /// </summary>
        public static void ValidateMaximumCurrentInput(float Value)
        {
            if (Value < 10)
            {
                throw new Exception(Resources.MaxCurrent + " " + 10 + "uA.");
            }
        }

        /// <summary>
        /// Same checks as ValidateInputRange, with "Duration" as the default field name.
        /// </summary>
        public static void ValidateInputRangeWait(string fieldname, Range range, string unit, float value)
        {
            fieldname = fieldname ?? ("Duration");

            float result = 0.0F;
            bool isForZeroException = false;

            if (Base(value, GetUnitPrefix(unit)) != "")
            {
                result = Convert.ToSingle(Base(value, GetUnitPrefix(unit)));
                isForZeroException = true;
            }
            else
            {
                result = Conversion.ToBase(value, GetUnitPrefix(unit));
            }

            if (isForZeroException)
            {
                if ((Convert.ToDouble(result) < range.Min) || (Convert.ToDouble(result) > range.Max))
                {
                    throw new Exception(Resources.NotWithinRange1 + " " + fieldname + " " + Resources.NotWithinRange2 + " " + value.ToString() + unit + " " + Resources.NotWithinRange3 + " " + range.MinMaxReadableRange);
                }
            }

            // Runs for both paths. A value that scaled to zero is therefore checked a second time
            // here, again as 0.
            if ((result < range.Min) || (result > range.Max))
            {
                throw new Exception(Resources.NotWithinRange1 + " " + fieldname + " " + Resources.NotWithinRange2 + " " + value.ToString() + unit + " " + Resources.NotWithinRange3 + " " + range.MinMaxReadableRange);
            }
        }
    }
}
