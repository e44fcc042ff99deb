/*
 * Helpers for an automated measurement program that talks to an instrument over a serial port.
 * NearestValue, GetUnit and TrueValue convert between raw numbers and SI prefix letters for
 * display, and GetVoltageAndFreq picks a level and frequency pair from a measured value. Measure
 * writes one command and gathers reply lines until it sees an end token for that command, a status
 * line, or an idle timeout. IsTestMeasureSuccess and GetTestMeasureValue both build their commands
 * from the shared MeasureCommand, so it must be set before either is called.
 */
using System;
using System.IO.Ports;

namespace BranoRex.Menu.Program.AutoProgram
{
    public static class GetValuesAndUnits
    {
        /// <summary>
        /// Maps a prefix letter to its multiplier. Matching is case-sensitive except for k/K, so
        /// "m" gives 0.001 while "M" gives 1e6. An empty prefix gives 100, and any other string
        /// gives 0.
        /// </summary>
        public static double NearestValue(string Unit)
        {
            return Unit switch
            {
                "E" => 1000000000000000000.0,
                "P" => 1000000000000000.0,
                "T" => 1000000000000.0,
                "G" => 1000000000.0,
                "M" => 1000000.0,
                "k" or "K" => 1000,
                "" => 100.0,
                "m" => 0.001,
                "u" => 0.000001,
                "n" => 0.000000001,
                "p" => 0.000000000001,
                "f" => 0.000000000000001,
                "a" => 0.000000000000000001,
                _ => 0,
            };
        }

        /// <summary>
        /// Static, so every caller shares one value. The two measurement methods below read it and
        /// call Replace on it, which throws NullReferenceException if it was never set.
        /// </summary>
        public static string MeasureCommand { get; set; }
        /// <summary>
        /// Picks the largest prefix whose threshold the value reaches. For example, 4700 gives "k"
        /// and 0.0000022 gives "u". Values from 1 up to just under 1000 get the empty prefix.
        /// </summary>
        public static string GetUnit(double Value)
        {
            if (Value >= 1000000000000000000)
                return "E";
            else if (Value >= 1000000000000000)
                return "P";
            else if (Value >= 1000000000000)
                return "T";
            else if (Value >= 1000000000)
                return "G";
            else if (Value >= 1000000)
                return "M";
            else if (Value >= 1000)
                return "k";
            else if (Value >= 100)
                return "";
            else if (Value >= 10)
                return "";
            else if (Value >= 1)
                return "";
            else if (Value >= 0.001)
                return "m";
            else if (Value >= 0.000001)
                return "u";
            else if (Value >= 0.000000001)
                return "n";
            else if (Value >= 0.000000000001)
                return "p";
            else if (Value >= 0.000000000000001)
                return "f";
            else if (Value >= 0.000000000000000001)
                return "a";
            // Reached for zero, for negative numbers (every >= test fails), for NaN and for
            // magnitudes below 1e-18.
            return "";
        }

        public static string TrueValue(double Value, string Unit)
        {
            bool minus = false;
            var value = Value.ToString();
            var minusString = value.Substring(0, 1);
            // From here on, Value holds the magnitude, and minus records whether a "-" must be put
            // back in front of the formatted result.
            if (minusString == "-")
            {
                minus = true;
                value = value.Remove(0, 1);
                Value = Convert.ToDouble(value);
            }
            // Each branch divides the magnitude by the prefix multiplier and formats it with
            // "0.####", which gives at most four decimals with trailing zeros dropped. For
            // example, 4700 with "k" gives "4.7", and -0.0000022 with "u" gives "-2.2".
            if (Unit == "E")
            {
                if (minus)
                {
                    return "-" + (Value / 1000000000000000000).ToString("0.####");
                }
                else return (Value / 1000000000000000000).ToString("0.####");
            }
            else if (Unit == "P")
            {
                if (minus)
                {
                    return "-" + (Value / 1000000000000000).ToString("0.####");
                }
                else return (Value / 1000000000000000).ToString("0.####");
            }
            else if (Unit == "T")
            {
                if (minus)
                {
                    return "-" + (Value / 1000000000000).ToString("0.####");
                }
                else return (Value / 1000000000000).ToString("0.####");
            }
            else if (Unit == "G")
            {
                if (minus)
                {
                    return "-" + (Value / 1000000000).ToString("0.####");
                }
                else return (Value / 1000000000).ToString("0.####");
            }
            else if (Unit == "M")
            {
                if (minus)
                {
                    return "-" + (Value / 1000000).ToString("0.####");
                }
                else return (Value / 1000000).ToString("0.####");
            }
            else if (Unit == "k" || Unit == "K")
            {
                if (minus)
                {
                    return "-" + (Value / 1000).ToString("0.####");
                }
                else return (Value / 1000).ToString("0.####");
            }
            else if (Unit == "")
            {
                // With no prefix, the value is only rounded to four decimals.
                if (minus)
                {
                    return "-" + (Value / 1).ToString("0.####");
                }
                else return (Value / 1).ToString("0.####");
            }
            else if (Unit == "m")
            {
                if (minus)
                {
                    return "-" + (Value / 0.001).ToString("0.####");
                }
                else return (Value / 0.001).ToString("0.####");
            }
            else if (Unit == "u")
            {
                if (minus)
                {
                    return "-" + (Value / 0.000001).ToString("0.####");
                }
                else return (Value / 0.000001).ToString("0.####");
            }
            else if (Unit == "n")
            {
                if (minus)
                {
                    return "-" + (Value / 0.000000001).ToString("0.####");
                }
                else return (Value / 0.000000001).ToString("0.####");
            }
            else if (Unit == "p")
            {
                if (minus)
                {
                    return "-" + (Value / 0.000000000001).ToString("0.####");
                }
                else return (Value / 0.000000000001).ToString("0.####");
            }
            else if (Unit == "f")
            {
                if (minus)
                {
                    return "-" + (Value / 0.000000000000001).ToString("0.####");
                }
                else return (Value / 0.000000000000001).ToString("0.####");
            }
            else if (Unit == "a")
            {
                if (minus)
                {
                    return "-" + (Value / 0.000000000000000001).ToString("0.####");
                }
                else return (Value / 0.000000000000000001).ToString("0.####");
            }
            // An unrecognised prefix falls through to this line. The magnitude is formatted with
            // digit grouping and no decimals, and the minus flag is not applied here.
            return Value.ToString("#,0");
        }

        /// <summary>
        /// Returns {level, frequency} for the measured value and writes their unit strings into
        /// Unit[0] and Unit[1]. Unit must already hold at least two elements, or an
        /// IndexOutOfRangeException is thrown. Each upper bound is inclusive: 0.00002 fails the
        /// 0.00001 test and passes the 0.00003 one, so it gives 500 mV at 100 kHz.
        /// </summary>
        public static float[] GetVoltageAndFreq(float MeasureValue, ref string[] Unit)
        {
            // Zero and negative inputs also land in this first branch.
            if (MeasureValue <= 3E-10)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 50f, 3f };
            }
            else if (MeasureValue <= 0.000001)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 150f, 1f };
            }
            else if (MeasureValue <= 0.000003)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 500f, 1f };
            }
            else if (MeasureValue <= 0.00001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 300f };
            }
            else if (MeasureValue <= 0.00003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 100f };
            }
            else if (MeasureValue <= 0.0001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 30f };
            }
            else if (MeasureValue <= 0.0003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 10f };
            }
            else if (MeasureValue <= 0.001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 3f };
            }
            else if (MeasureValue <= 0.003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500f, 1f };
            }
            else if (MeasureValue <= 0.01)
            {
                Unit[0] = "mV";
                Unit[1] = "Hz";
                return new float[] { 500f, 300f };
            }
            else if (MeasureValue <= 0.03)
            {
                Unit[0] = "mV";
                Unit[1] = "Hz";
                return new float[] { 500f, 100f };
            }
            else if (MeasureValue <= 0.1)
            {
                // From 0.03 upward, the level unit switches from mV to V.
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 1f, 50f };
            }
            else if (MeasureValue <= 0.3)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3f, 50f };
            }
            else if (MeasureValue <= 1)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3f, 50f };
            }
            else if (MeasureValue <= 3)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3f, 20f };
            }
            else
            {
                // Values above 3 take this branch, and so does NaN, because every comparison
                // before it is false.
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 5f, 20f };
            }
        }


        public static bool IsTestMeasureSuccess(SerialPort sp)
        {
            // The ", **********" fragment is removed from the stored command, and both "\r\n" and
            // Environment.NewLine are appended before it is sent. A NullReferenceException from an
            // unset MeasureCommand is not caught here.
            var r1 = Measure(@"E_MEAS_TEST_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);
            // Only the acknowledgement token counts as success. An error reply or an empty result
            // gives false.
            return r1.Contains("A_ACK_MEAS_E");
        }

        /// <summary>
        /// Returns the reply lines joined, each ending in "\n". If the write fails, it returns an
        /// empty string without reading anything.
        /// </summary>
        public static string Measure(string command, SerialPort sp)
        {
            string result = "";
            //傳送
            try { sp.Write(command); }
            catch (Exception) { return ""; }

            // The loop ends on a matching token, or when nothing has arrived for the port's
            // ReadTimeout; a read that times out throws out of this method.
            var idle = System.Diagnostics.Stopwatch.StartNew();
            while (true)
            {
                //等待結果
                if (sp.BytesToRead > 0)
                {
                    // Restarting on every line means the timeout measures silence since the last
                    // line, not the total time spent.
                    idle.Restart();
                    string line = sp.ReadLine() + "\n";
                    // Status lines end the wait for any command and are not added to the result.
                    if (line.Contains("A_STAT,-1,0") || line.Contains("A_STAT,0,0"))
                        break;
                    //判斷是哪個量測
                    if (command.Contains("E_MEAS_TEST_A"))
                    {
                        // For each recognised command, lines are collected until its end token,
                        // and that last line is kept. If a command matches none of the three, its
                        // lines are read but not stored.
                        if (line.Contains("A_ACK_MEAS_E") || line.Contains("A_ERROR_E"))
                        {
                            result += line;
                            break;
                        }
                        result += line;
                    }
                    else if (command.Contains("E_MEAS_SCOMP_A"))
                    {
                        if (line.Contains("A_SCOMP_E"))
                        {
                            result += line;
                            break;
                        }
                        result += line;
                    }
                    else if (command.Contains("E_CMEAS_A"))
                    {
                        if (line.Contains("A_RES_E,2"))
                        {
                            result += line;
                            break;
                        }
                        result += line;
                    }
                }
                else if (sp.ReadTimeout != SerialPort.InfiniteTimeout && idle.ElapsedMilliseconds > sp.ReadTimeout)
                {
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 取單一量測機測量結果數值
        /// </summary>
        /// <returns></returns>
        public static float GetTestMeasureValue(SerialPort sp)
        {
            try
            {
                // Any exception inside this try, including a serial read timeout raised by
                // Measure, makes the method return 0.
                var measureValue = Measure(@"E_CMEAS_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);
                // Splits on Environment.NewLine and drops empty entries, so only non-blank reply
                // lines are scanned.
                string[] readResult = measureValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                bool setFrequency = false;

                // 設定為 LCR 頻率
                for (var i = readResult.Length - 1; i >= 0; i--)
                {
                    // The lines are walked from last to first. A passing "A_RES_E,2" line opens a
                    // window, and the next non-passing "A_RES_E,2" line above it closes the window
                    // and ends the scan. Another PASS line only keeps the window open.
                    if (readResult[i].Contains("A_RES_E,2,PASS"))
                    {
                        setFrequency = true;
                    }
                    else if (readResult[i].Contains("A_RES_E,2,") && setFrequency)
                    {
                        setFrequency = false;
                        break;
                    }

                    // 取得電感值
                    if (readResult[i].Contains("A_RES_E,0,") && setFrequency)
                    {
                        // Uses the seventh comma-separated field. In "A_RES_E,0,a,b,c,d,1.5E-06",
                        // that field is "1.5E-06". A line with fewer fields throws, and the catch
                        // turns that into 0.
                        var resultValue = readResult[i].Split(',')[6];
                        // Parsing with the invariant culture accepts '.' decimals and exponent
                        // forms whatever the machine's culture is.
                        var realValue = float.Parse(resultValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        // Round-trips the value through text with the current culture before
                        // returning the float.
                        return float.Parse(realValue.ToString());
                    }
                }
                // Returned when no "A_RES_E,0" line lies inside a PASS window, including when the
                // reply was empty.
                return 0;
            }
            catch
            {
                return 0;
            }
        }
    }
}
