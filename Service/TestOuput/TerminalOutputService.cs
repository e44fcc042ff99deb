/*
 * Formats terminal assignments into two kinds of text. File forms are comma-separated fragments
 * that start with ", ". UI forms are tab-indented lines that mostly start with a line break and
 * tab, and "@@@" splits a row into a left and a right column. Single pairs, lists of pairs, pairs
 * with a common or optional terminal, and input/output pairs with values each get their own
 * method. The longest method, ITerminalAvailableAndUsedUIOutput, lays two semicolon-separated
 * terminal lists side by side in rows of four and uses ToAppend for the padding between them.
 * Every method is static and builds its result from its arguments alone.
 */
using System;
using System.Collections.Generic;
using Model.Enums;
using Model.TestType.Interface;
using Service.Helper;

namespace Service.TestOuput
{
    public class TerminalOutputService
    {
        /// <summary>
        /// Writes the pair as two comma fields; High 3 and Low 4 give ", 3, 4".
        /// </summary>
        public static string ITerminalHighAndLowFileOutput(ITerminalHighAndLow terminalHighAndLow)
        {
            return ", " + terminalHighAndLow.HighTerminal + ", " + terminalHighAndLow.LowTerminal;
        }

        /// <summary>
        /// Writes the common terminal as a third comma field after high and low.
        /// </summary>
        public static string ITerminalHighAndLowWithCommonFileOutput(ITerminalHighAndLowWithCommon terminalHighAndLowWithCommon)
        {
            return $", {terminalHighAndLowWithCommon.HighTerminal}, {terminalHighAndLowWithCommon.LowTerminal}, {terminalHighAndLowWithCommon.CommonTerminal}";
        }

        /// <summary>
        /// Writes one high/low pair per item in list order; an empty list gives an empty string.
        /// </summary>
        public static string ITerminalHighAndLowFileOutput(List<ITerminalHighAndLow> terminalHighAndLows)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminalHighAndLow item in terminalHighAndLows)
            {
                s.Append($", {item.HighTerminal}, {item.LowTerminal}");
            }

            return s.ToString();
        }

        /// <summary>
        /// Works in two passes, so all terminal pairs come first and all values follow instead of
        /// being interleaved. Items (H1, L1, v1) and (H2, L2, v2) give ", H1, L1, H2, L2, v1, v2".
        /// Each value goes through ToBetween1And999 on its string form.
        /// </summary>
        public static string ITerminalInputAndOutputFileOutput(List<ITerminalInputAndOutput> terminalInputAndOutputs)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminalInputAndOutput item in terminalInputAndOutputs)
            {
                s.Append($", {item.HighTerminal}, {item.LowTerminal}");
            }

            foreach (ITerminalInputAndOutput item in terminalInputAndOutputs)
            {
                s.Append($", {item.TextValue.Value.ToString().ToBetween1And999()}");
            }

            return s.ToString();
        }

        /// <summary>
        /// Writes only the values, in the same order and format as the second pass of
        /// ITerminalInputAndOutputFileOutput.
        /// </summary>
        public static string ITerminalInputAndOutputMeasureOutput(List<ITerminalInputAndOutput> terminalInputAndOutputs)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminalInputAndOutput item in terminalInputAndOutputs)
            {
                s.Append($", {item.TextValue.Value.ToString().ToBetween1And999()}");
            }

            return s.ToString();
        }

        /// <summary>
        /// High and low terminal on one row, joined by the column separator; starts with a tab.
        /// padRight is not used.
        /// </summary>
        public static string ITerminalHighAndLowUIOutput(EnumTestType TestType, ITerminalHighAndLow terminalHighAndLows, string highTerminalLabel = "High Terminal", string LowTerminalLabel = "Low Terminal", int padRight = 0)
        {

            string s = string.Empty;

            s = highTerminalLabel + ": " + terminalHighAndLows.HighTerminal + "@@@";
            s = s + LowTerminalLabel + ": " + terminalHighAndLows.LowTerminal;

            return "\t" + s;
        }

        public static string ITerminalHighAndLowUIOutput(List<ITerminalHighAndLow> terminalHighAndLows, string highTerminalLabel = "High Terminal", string LowTerminalLabel = "Low Terminal")
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminalHighAndLow item in terminalHighAndLows)
            {
                // The labels are reset on each pass so that a prefix added for one item is not
                // stacked onto the next item's labels.
                highTerminalLabel = "High Terminal";
                LowTerminalLabel = "Low Terminal";
                if (item.Label == "Input")
                {
                    string inputStr = "Input ";
                    highTerminalLabel = inputStr + highTerminalLabel;
                    LowTerminalLabel = inputStr + LowTerminalLabel;
                }
                else if (item.Label == "Output")
                {
                    string outputStr = "Output ";
                    highTerminalLabel = outputStr + highTerminalLabel;
                    LowTerminalLabel = outputStr + LowTerminalLabel;
                }
                string highTerminalLabelStr = highTerminalLabel + ": " + item.HighTerminal + "@@@";
                string LowTerminalLabelStr = LowTerminalLabel + ": " + item.LowTerminal;

                s.Append($"{Environment.NewLine}\t{highTerminalLabelStr}{LowTerminalLabelStr}");
            }

            return s.ToString();
        }

        /// <summary>
        /// Indents two spaces after the tab and puts the caller's label before "High" and "Low",
        /// which are split by "@@@".
        /// </summary>
        public static string ITerminalHighAndLowPriSecUIOutput(ITerminalHighAndLow terminalHighAndLow, string label)
        {
            var s = new System.Text.StringBuilder();

            s.Append($"{Environment.NewLine}\t  {label} High: {terminalHighAndLow.HighTerminal}{"@@@"}");
            s.Append($"{label} Low: {terminalHighAndLow.LowTerminal}");

            return s.ToString();
        }

        /// <summary>
        /// The high and low terminals share one row split by "@@@", and the common terminal goes on
        /// its own line without the item label.
        /// </summary>
        public static string ITerminalHighAndLowWithCommonUIOutput(ITerminalHighAndLowWithCommon terminalHighAndLowWithCommon)
        {
            var s = new System.Text.StringBuilder();
            s.Append($"{Environment.NewLine}\t{terminalHighAndLowWithCommon.Label} High Terminal: {terminalHighAndLowWithCommon.HighTerminal}{"@@@"}");
            s.Append($"{terminalHighAndLowWithCommon.Label} Low Terminal: {terminalHighAndLowWithCommon.LowTerminal}");
            s.Append($"{Environment.NewLine}\tCommon Terminal: {terminalHighAndLowWithCommon.CommonTerminal}");

            return s.ToString();
        }

        /// <summary>
        /// Needs at least two items: index 0 supplies the computed value and index 1 the user
        /// input. Items after index 1 still get terminal lines but no value.
        /// </summary>
        public static string ITerminalInputAndOutputUIOutput(List<ITerminalInputAndOutput> terminalInputAndOutputs)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminalInputAndOutput item in terminalInputAndOutputs)
            {
                string highTerminalLabel = $"High {item.Label} Terminal: {item.HighTerminal}{"@@@"}";
                string LowTerminalLabel = "Low " + item.Label + " Terminal: " + item.LowTerminal;

                s.Append($"{Environment.NewLine}\t{highTerminalLabel}{LowTerminalLabel}");
            }

            // Each value string is split into its numeric part and its letter part by the Common
            // helpers. The option unit is then written straight after the letters with no space.
            float computedValue = Common.GetFloatNumberOnly(terminalInputAndOutputs[0].TextValue.Value.ToString().ToBetween1And999());

            string computedEngineeringUnit = Common.GetAlphaStringOnly(terminalInputAndOutputs[0].TextValue.Value.ToString().ToBetween1And999());


            float userInputValue = Common.GetFloatNumberOnly(terminalInputAndOutputs[1].TextValue.Value.ToString().ToBetween1And999());

            string userEngineeringUnit = Common.GetAlphaStringOnly(terminalInputAndOutputs[1].TextValue.Value.ToString().ToBetween1And999());

            s.Append($"{Environment.NewLine}\t{terminalInputAndOutputs[0].TextValue.Label}: {computedValue} {computedEngineeringUnit}{terminalInputAndOutputs[0].OptionUnitValue.OptionValue}{"@@@"}");
            s.Append($"{terminalInputAndOutputs[1].TextValue.Label}: {userInputValue} {userEngineeringUnit}{terminalInputAndOutputs[1].OptionUnitValue.OptionValue}");

            return s.ToString();
        }

        /// <summary>
        /// Writes four comma fields per item, and the optional terminal shares the first field with
        /// Terminal1's high terminal, separated by a space. High 1, optional "5", then 2, 3 and 4
        /// give ", 1 5, 2, 3, 4"; an empty optional leaves "1 " in that field.
        /// </summary>
        public static string ITerminal2HighAndLowWithOptionalFileOutput(List<ITerminal2HighAndLowWithOptional> TerminalHighAndLowWithOptionals)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminal2HighAndLowWithOptional item in TerminalHighAndLowWithOptionals)
            {
                s.Append($", {item.Terminal1.HighTerminal} {item.OptionalTerminal.Value}");
                s.Append($", {item.Terminal1.LowTerminal}");
                s.Append($", {item.Terminal2.HighTerminal}");
                s.Append($", {item.Terminal2.LowTerminal}");
            }

            return s.ToString();
        }

        /// <summary>
        /// Each item gets a heading line, then two-space indented lines. The comma and optional
        /// terminal are added only when the optional value is not empty, and Terminal2's high and
        /// low share one row split by "@@@".
        /// </summary>
        public static string ITerminal2HighAndLowWithOptionalUIOutput(List<ITerminal2HighAndLowWithOptional> TerminalHighAndLowWithOptionals)
        {
            var s = new System.Text.StringBuilder();

            foreach (ITerminal2HighAndLowWithOptional item in TerminalHighAndLowWithOptionals)
            {
                s.Append($"{Environment.NewLine}\t{item.Label}:");

                if (item.OptionalTerminal.Value == "")
                {
                    s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{item.Terminal1.Label} High: {item.Terminal1.HighTerminal}");
                }
                else
                {
                    s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{item.Terminal1.Label} High: {item.Terminal1.HighTerminal}, {item.OptionalTerminal.Value}");
                }
                s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{item.Terminal1.Label} Low: {item.Terminal1.LowTerminal}");

                s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{item.Terminal2.Label} High: {item.Terminal2.HighTerminal}{"@@@"}");
                s.Append($"{item.Terminal2.Label} Low: {item.Terminal2.LowTerminal}");
            }

            return s.ToString();
        }

        /// <summary>
        /// Writes the X pair on one line and the Y pair on the next, under a "Terminals:" heading,
        /// each row split by "@@@".
        /// </summary>
        public static string ITerminalHighAndLowWith2TerminalsXYUIOutput(ITerminalHighAndLow xTerminalHighAndLow, ITerminalHighAndLow yTerminalHighAndLow)
        {
            var s = new System.Text.StringBuilder();

            s.Append($"{Environment.NewLine}\tTerminals:");
            string highTerminalXLabel = "  High Terminal(X): " + xTerminalHighAndLow.HighTerminal + "@@@";
            string lowTerminalXLabel = "Low Terminal(X): " + xTerminalHighAndLow.LowTerminal;

            string highTerminalYLabel = "  High Terminal(Y): " + yTerminalHighAndLow.HighTerminal + "@@@";
            string lowTerminalYLabel = "Low Terminal(Y): " + yTerminalHighAndLow.LowTerminal;

            s.Append($"{Environment.NewLine}\t{highTerminalXLabel}{lowTerminalXLabel}");
            s.Append($"{Environment.NewLine}\t{highTerminalYLabel}{lowTerminalYLabel}");

            return s.ToString();
        }

        /// <summary>
        /// Returns the run of tabs placed between the last high entry of a row and that row's low
        /// entries. With HiEnd false, i = 0, 1, 2 and 3 give 6, 5, 4 and 3 tabs, and i = 7 gives 3.
        /// HiEnd only selects its own branch when i &gt; 4, where it first shifts i down by three.
        /// For example, i = 5 becomes 2 and gives five tabs, and i = 6 becomes 3 and also gives
        /// five.
        /// </summary>
        static string ToAppend(int i, bool HiEnd)
        {
            var s = new System.Text.StringBuilder();

            if (HiEnd == true && i > 4)
            {
                i = i + 1 - 4;

                if (i % 4 == 0)
                {
                    s.Append($"\t\t\t");
                }
                else if (i % 3 == 0)
                {
                    s.Append($"\t\t\t\t\t");
                }
                else if (i % 2 == 0)
                {
                    s.Append($"\t\t\t\t\t");
                }
                else if (i % 1 == 0)
                {
                    s.Append($"\t\t\t\t\t\t");
                }
                else
                {
                    s.Append($"\t\t\t");
                }
            }
            else
            {
                if ((i + 1) % 4 == 0)
                {
                    s.Append($"\t\t\t");
                }
                else if ((i + 1) % 3 == 0)
                {
                    s.Append($"\t\t\t\t");
                }
                else if ((i + 1) % 2 == 0)
                {
                    s.Append($"\t\t\t\t\t");
                }
                else if ((i + 1) % 1 == 0)
                {
                    s.Append($"\t\t\t\t\t\t");
                }
                else
                {
                    s.Append($"\t\t\t");
                }
            }

            return s.ToString();
        }

        /// <summary>
        /// Lays terminalUsed.Used in the left column and lowTerminalUsed.Used in the right, four
        /// entries per row each. If one list is longer, its extra entries continue on further rows.
        /// </summary>
        public static string ITerminalAvailableAndUsedUIOutput(ITerminalAvailableAndUsed terminalUsed, ITerminalAvailableAndUsed lowTerminalUsed, bool withHeader = true)
        {
            var s = new System.Text.StringBuilder();

            if (withHeader)
            {
                s.Append($"{Environment.NewLine}\tTerminals");
            }

            // The right-hand heading is pushed four tabs along when the left label contains "[X]"
            // or "[Y]", and five tabs otherwise.
            if (terminalUsed.Label.Contains("[X]") || terminalUsed.Label.Contains("[Y]"))
            {
                s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{terminalUsed.Label}:");
                s.Append($"\t\t\t\t{lowTerminalUsed.Label}:");
            }
            else
            {
                s.Append($"{Environment.NewLine}\t{"".PadRight(2)}{terminalUsed.Label}:");
                s.Append($"\t\t\t\t\t{lowTerminalUsed.Label}:");
            }

            s.Append($"{Environment.NewLine}\t");

            // Split always returns at least one element, so an empty Used string still produces
            // one empty entry.
            string[] LineOneData = terminalUsed.Used.Split(';');
            string[] LineTwoData = lowTerminalUsed.Used.Split(';');

            // sub is the index in the low list where the next right-hand row starts, and it only
            // takes multiples of four. AppendFirst means the next high entry opens a new row.
            // EndHi becomes true once every low entry has been written, and EndHiInit marks the
            // last high entry.
            int sub = 0;
            bool AppendFirst = false;
            bool EndHi = false;
            bool EndHiInit = false;
            for (int i = 0; i < LineOneData.Length; i++)
            {
                bool FirstLow = true;
                if (AppendFirst == true)
                {
                    s.Append($"\t");
                    s.Append("".PadRight(2) + LineOneData[i]);
                    AppendFirst = false;
                }
                else
                {
                    if (i == 0)
                        s.Append("".PadRight(2) + LineOneData[i]);
                    else
                    {
                        // The gap before an entry depends on the length of the previous one:
                        // longer than four characters gives two spaces, otherwise a tab.
                        if (LineOneData[i - 1].Length > 4)
                        {
                            s.Append("".PadRight(2) + LineOneData[i]);
                        }
                        else
                        {
                            s.Append("\t" + LineOneData[i]);
                        }

                    }
                }

                if (i == LineOneData.Length - 1)
                    EndHiInit = true;

                if (EndHi == false)
                {
                    // The low entries for a row are written once a row of four high entries is
                    // complete or the high list ends, after ToAppend pads across to the right
                    // column.
                    if (((i + 1) % 4 == 0 || i == LineOneData.Length - 1) || EndHiInit)
                    {
                        AppendFirst = true;
                        s.Append(ToAppend(i, EndHiInit));

                        // Writes up to four low entries starting at sub. It stops after an index j
                        // with (j + 1) % 4 == 0, moving sub on, or at the last entry, where it
                        // sets EndHi. With six low entries, the first row takes 0 to 3 and sets
                        // sub to 4; the next takes 4 and 5 and sets EndHi.
                        for (int j = sub; j < LineTwoData.Length; j++)
                        {
                            if (j == 0 || FirstLow)
                            {
                                FirstLow = false;
                                s.Append($"{LineTwoData[j]}");
                            }
                            else
                                s.Append("\t" + LineTwoData[j]);

                            if ((j + 1) % 4 == 0)
                            {
                                s.Append($"{Environment.NewLine}");
                                sub = j + 1;
                                if (j == LineTwoData.Length - 1)
                                    EndHi = true;
                                break;
                            }
                            else if (j == LineTwoData.Length - 1)
                            {
                                s.Append($"{Environment.NewLine}");
                                EndHi = true;
                            }

                        }

                    }
                }

                // After every fourth high entry, a line break is added and the next entry is
                // flagged to start with the tab indent.
                if ((i + 1) % 4 == 0)
                {
                    AppendFirst = true;
                    s.Append($"{Environment.NewLine}");
                }
            }

            bool FirstLowAppend = false;
            bool AllDone = false;
            // Runs when the high list ends before the low list does. With 2 high and 10 low
            // entries, the first row writes low entries 0 to 3 beside the high ones. This loop
            // then writes rows 4 to 7 and 8 to 9, each prefixed by a tab, two spaces and six tabs
            // so they sit in the right column.
            if (EndHi == false)
            {
                AppendFirst = false;
                while (AllDone == false)
                {
                    FirstLowAppend = true;
                    s.Append($"\t");
                    s.Append("".PadRight(2));
                    s.Append("\t\t\t\t\t\t");
                    for (int j = sub; j < LineTwoData.Length; j++)
                    {
                        if (FirstLowAppend == true)
                        {
                            FirstLowAppend = false;
                            s.Append($"{LineTwoData[j]}");
                        }
                        else
                            s.Append("\t" + LineTwoData[j]);

                        if ((j + 1) % 4 == 0)
                        {
                            s.Append($"{Environment.NewLine}");
                            sub = j + 1;
                            if (j == LineTwoData.Length - 1)
                                AllDone = true;
                            break;
                        }
                        else if (j == LineTwoData.Length - 1)
                        {
                            s.Append($"{Environment.NewLine}");
                            AllDone = true;
                        }

                    }
                }
            }


            return s.ToString();
        }

        /// <summary>
        /// Separates entries with single spaces after a leading ", ", leaving a trailing space:
        /// "1;2;3" gives ", 1 2 3 ".
        /// </summary>
        public static string ITerminalAvailableAndUsedFileOutput(ITerminalAvailableAndUsed terminalUsed)
        {
            var s = new System.Text.StringBuilder();
            string[] LineOneData = terminalUsed.Used.Split(';');

            for (int i = 0; i < LineOneData.Length; i++)
            {
                if (i == 0)
                {
                    s.Append($", {LineOneData[i]} ");
                }
                else
                {
                    s.Append($"{LineOneData[i]} ");
                }
            }

            return s.ToString();
        }
        /// <summary>
        /// Puts all entries on one line after a line break and tab. The first entry is indented two
        /// spaces and each later one five, so "1;2" gives "  1     2". The label heading is written
        /// only when withHeader is true.
        /// </summary>
        public static string ITerminalAvailableAndUsedUIOutput(ITerminalAvailableAndUsed terminalUsed, bool withHeader = true)
        {
            var s = new System.Text.StringBuilder();

            if (withHeader)
            {
                s.Append($"{Environment.NewLine}\t{terminalUsed.Label}");
            }

            string[] LineTwoData = terminalUsed.Used.Split(';');

            var sb = new System.Text.StringBuilder();


            for (int i = 0; i < LineTwoData.Length; i++)
            {
                if (i == 0)
                    sb.Append("  " + LineTwoData[i]);
                else
                    sb.Append("     " + LineTwoData[i]);
            }

            s.Append($"{Environment.NewLine}\t{sb.ToString()}");

            return s.ToString();
        }


    }
}
