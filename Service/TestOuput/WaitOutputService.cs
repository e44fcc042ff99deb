/*
 * Formats wait settings: one comma-led field per wait object for the test file, and for the UI a
 * labelled line per "Duration" object with a nonzero value. Values are converted to base units
 * through Helper.Conversion.ToBase, using the prefix that GetUnitPrefix finds in the option's unit
 * text.
 */
using System;
using Model.TestType;
using Model.TestType.Interface;
using Newtonsoft.Json.Linq;
using SchematicDefinition;
using Service.Helper;
using System.Text;

namespace Service.TestOuput
{
    public class WaitOutputService
    {
        public static string WaitFileOutput(IWait wait)
        {
            StringBuilder output = new StringBuilder();

            foreach (var item in wait.WaitObjects)
            {
                var unit = Helper.Output.GetUnitPrefix(item.Option.OptionValue);
                // Fields follow WaitObjects order and carry no label; zero values are still
                // written.
                output.Append($", {Helper.Conversion.ToBase(item.Value, unit).ToString().ToBetween1And999()}");
            }

            return output.ToString();
        }

        public static string WaitUIOutput(IWait wait)
        {
            string output = "";

            foreach (Model.TestType.Interface.IWaitObject item in wait.WaitObjects)
            {
                // Objects with another label or a zero value add nothing, so the UI text can be
                // empty.
                if (item.Label == "Duration" && item.Value != 0)
                {
                    var unit = Helper.Output.GetUnitPrefix(item.Option.OptionValue);
                    var unitOut = "";
                    if (string.IsNullOrWhiteSpace(unit))
                        unitOut = item.Option.OptionValue;
                    else
                    {
                        unitOut = item.Option.OptionValue.Replace(unit, "");
                        if (unitOut == "ec")
                        {
                            unitOut = "Sec";
                        }
                    }
                    if (item.Label != null && item.Label != "")
                        output += $"{Environment.NewLine}\t{item.Label}: {Helper.Conversion.ToBase(item.Value, unit).ToString().ToBetween1And999UI()}{unitOut}";
                }
            }

            return output;
        }
    }
}
