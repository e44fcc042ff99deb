/*
 * Turns test settings into short letter codes: the signal unit, whether a voltage is specified or
 * automatic, the measurement, the limit kind and whether a user offset is enabled. Each method
 * picks a parameter by a substring of its label or reads one option value, compares it with fixed
 * strings and appends one letter per match. Most methods write "X" when the object they read is
 * null. ITestWithLimitMinMaxFileOutput puts the signal, limit and offset codes together in one
 * comma-prefixed field. The methods that end in MeasureOutput have no null branch. All methods are
 * static and share no state.
 */
using Model.TestType.Interface;
using Service.Helper;

namespace Service.TestOuput
{
    public class SecondArgumentOutputService
    {
        /// <summary>
        /// Builds one comma-prefixed field from up to three letters: signal unit, then limit kind,
        /// then user offset. For example, signal unit "A", limit "%" and an enabled offset give ",
        /// CPA". Unit "V" with a null limit and a null offset gives ", VX". A null parameter adds
        /// no letter here, whereas the standalone prefix methods write "X" for it.
        /// </summary>
        public static string ITestWithLimitMinMaxFileOutput(IParameter parameter, ILimitMinMax limitMinMax, IUserOffset userOffset)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (parameter != null)
            {
                foreach (IParameterObject item in parameter.ParametersObjects)
                {
                    // The label match ignores case because of ToLower and works by substring, so
                    // any label containing "signal" qualifies. The break means only the first such
                    // parameter counts, and a unit other than "A" or "V" adds nothing.
                    if (item.ParameterLabel.ToLower().Contains("signal"))
                    {
                        var u = Output.GetUnit(item.Option.OptionValue);
                        if (u == "A")
                        {
                            sb.Append('C');
                        }

                        else if (u == "V")
                        {
                            sb.Append('V');
                        }
                        break;
                    }
                }
            }

            if (limitMinMax != null)
            {
                // Uses the same mapping as LimitMinMaxPrefixFileOutput. An option value that
                // matches none of the five strings adds no letter, while a missing limit object
                // adds "X".
                if (limitMinMax.LimitOptionValue.OptionValue == "%")
                {
                    sb.Append('P');
                }

                else if (limitMinMax.LimitOptionValue.OptionValue == "+/-")
                {
                    sb.Append('D');
                }

                else if (limitMinMax.LimitOptionValue.OptionValue == "><")
                {
                    sb.Append('V');
                }

                else if (limitMinMax.LimitOptionValue.OptionValue == ">")
                {
                    sb.Append('G');
                }

                else if (limitMinMax.LimitOptionValue.OptionValue == "<")
                {
                    sb.Append('L');
                }
            }

            else
            {
                sb.Append('X');
            }

            // A null offset adds no letter at all; any offset that is not enabled adds "N".
            if (userOffset != null)
            {
                if (userOffset.UserOffsetEnable == true)
                {
                    sb.Append('A');
                }

                else
                {
                    sb.Append('N');
                }
            }

            return ", " + sb.ToString();
        }

        /// <summary>
        /// This loop has no break, unlike the combined method, so every parameter whose label
        /// contains "signal" appends its own letter, and unit "Auto" maps to "A". A null parameter
        /// gives "X"; a unit that matches none of the three strings contributes nothing.
        /// </summary>
        public static string SignalParameterPrefixFileOutput(IParameter parameter)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (parameter != null)
            {
                foreach (IParameterObject item in parameter.ParametersObjects)
                {
                    if (item.ParameterLabel.ToLower().Contains("signal"))
                    {
                        var u = Output.GetUnit(item.Option.OptionValue);
                        if (u == "A")
                        {
                            sb.Append("C");
                        }

                        else if (u == "V")
                        {
                            sb.Append("V");
                        }
                        else if (u == "Auto")
                        {
                            sb.Append("A");
                        }
                    }
                }
            }

            else
            {
                sb.Append("X");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Every parameter whose label contains "voltage(s)" adds "A" for unit "Auto" and "S" for
        /// any other unit, so two matching parameters give two letters. A null parameter gives "X",
        /// and no matching label gives an empty string.
        /// </summary>
        public static string VoltageSpecifiedOrAutoParameterPrefixFileOutput(IParameter parameter)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (parameter != null)
            {
                foreach (IParameterObject item in parameter.ParametersObjects)
                {
                    if (item.ParameterLabel.ToLower().Contains("voltage(s)"))
                    {
                        var u = Output.GetUnit(item.Option.OptionValue);

                        if (u == "Auto")
                        {
                            sb.Append("A");
                        }
                        else
                        {
                            sb.Append("S");
                        }
                    }
                }
            }

            else
            {
                sb.Append("X");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Uses the same mapping as VoltageSpecifiedOrAutoParameterPrefixFileOutput, but there is
        /// no "X" branch: the foreach reads ParametersObjects directly, so parameter must not be
        /// null.
        /// </summary>
        public static string VoltageSpecifiedOrAutoParameterPrefixMeasureOutput(IParameter parameter)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (IParameterObject item in parameter.ParametersObjects)
            {
                if (item.ParameterLabel.ToLower().Contains("voltage(s)"))
                {
                    var u = Output.GetUnit(item.Option.OptionValue);

                    if (u == "Auto")
                    {
                        sb.Append("A");
                    }
                    else
                    {
                        sb.Append("S");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the first character of the measurement option value in upper case; an option
        /// value starting with "v" gives "V". The value needs at least one character, because
        /// Substring(0, 1) throws on an empty string. A null measurement gives "X".
        /// </summary>
        public static string MeasurementPrefixFileOutput(IMeasurement measurement)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (measurement != null)
            {
                sb.Append(measurement.MeasurementOptionValue.OptionValue.Substring(0, 1).ToUpper());
            }

            else
            {
                sb.Append("X");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The comparisons are exact and case-sensitive: "%" gives P, "+/-" gives D, "&gt;&lt;"
        /// gives V, "&gt;" gives G and "&lt;" gives L. Any other value returns an empty string, and
        /// a null limit returns "X".
        /// </summary>
        public static string LimitMinMaxPrefixFileOutput(ILimitMinMax limit)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (limit != null)
            {
                if (limit.LimitOptionValue.OptionValue == "%")
                {
                    sb.Append('P');
                }

                else if (limit.LimitOptionValue.OptionValue == "+/-")
                {
                    sb.Append('D');
                }

                else if (limit.LimitOptionValue.OptionValue == "><")
                {
                    sb.Append('V');
                }

                else if (limit.LimitOptionValue.OptionValue == ">")
                {
                    sb.Append('G');
                }

                else if (limit.LimitOptionValue.OptionValue == "<")
                {
                    sb.Append('L');
                }
            }
            else
            {
                sb.Append('X');
            }

            return sb.ToString();
        }

        /// <summary>
        /// "%" gives P and "#" gives T. Any other value returns an empty string, and a null limit
        /// returns "X".
        /// </summary>
        public static string LimitPriSecRatioAndTurnsPrefixFileOutput(ILimitPrimarySecondaryRatioAndTurns limit)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (limit != null)
            {
                if (limit.LimitOptionValue.OptionValue == "%")
                {
                    sb.Append('P');
                }

                else if (limit.LimitOptionValue.OptionValue == "#")
                {
                    sb.Append('T');
                }
            }

            else
            {
                sb.Append('X');
            }

            return sb.ToString();
        }

        /// <summary>
        /// A null offset returns an empty string rather than "X", unlike the other prefix methods.
        /// An enabled offset gives "A" and anything else gives "N".
        /// </summary>
        public static string UserOffsetPrefixFileOutput(IUserOffset userOffset)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (userOffset != null)
            {
                if (userOffset.UserOffsetEnable == true)
                {
                    sb.Append('A');
                }

                else
                {
                    sb.Append('N');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Any unit that is neither "A" nor "V" falls into the final branch and also gives "A", so
        /// every matching parameter contributes a letter. There is no null check, so parameter must
        /// not be null.
        /// </summary>
        public static string SignalParameterPrefixMeasureOutput(IParameter parameter)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (IParameterObject item in parameter.ParametersObjects)
            {
                if (item.ParameterLabel.ToLower().Contains("signal"))
                {
                    var u = Output.GetUnit(item.Option.OptionValue);

                    if (u == "A")
                    {
                        sb.Append("C");
                    }

                    else if (u == "V")
                    {
                        sb.Append("V");
                    }

                    else
                    {
                        sb.Append("A");
                    }
                }
            }

            return sb.ToString();
        }
    }
}
