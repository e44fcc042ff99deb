/*
 * Turns a parameter's list of parameter objects into text, either as comma-led fields for a test
 * file line or as labelled, tab-indented display lines. Each method walks ParametersObjects in
 * list order and picks a branch from the option text: empty or null, "auto" in any letter case, or
 * a unit option. For a unit option, Output.GetUnitPrefix takes a prefix from that text,
 * Conversion.ToBase scales the stored value with it, and a ToBetween1And999 extension formats the
 * result. The single-object overload writes the same field as the list file output for non-auto
 * options, but writes nothing for "auto" whatever the label.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class ParameterOutputService
    {
        /// <summary>
        /// Writes one field per parameter object, in list order.
        /// </summary>
        public static string ParameterFileOutput(IParameter parameter)
        {
            // Every field starts with ", " so the result can be appended after earlier fields of
            // the same line; an empty list returns an empty string.
            StringBuilder sb = new StringBuilder();
            foreach(IParameterObject parameterObj in parameter.ParametersObjects)
            {
                // With no option text, the prefix is looked up from an empty string.
                if(String.IsNullOrEmpty(parameterObj.Option.OptionValue))
                {
                    string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                    // The value is first scaled to base units by the prefix, then turned to text
                    // and reformatted by ToBetween1And999.
                    sb.Append($", {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
                }
                else
                {
                    // ToLower makes "AUTO" and "Auto" match too, but surrounding spaces are not
                    // trimmed, so " auto" falls to the unit branch.
                    if (parameterObj.Option.OptionValue.ToLower() == "auto")
                    {
                        // An "auto" option writes a fixed ", 0.0000" only for "Winding
                        // Inductance"; any other "auto" parameter writes no field, which shortens
                        // the line.
                        if (parameterObj.ParameterLabel == "Winding Inductance")
                        {
                            sb.Append(", 0.0000");
                        }
                    }
                    else
                    {
                        // For a unit option such as "kV", the prefix found in that text decides
                        // how ParameterValue is scaled before formatting.
                        string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                        sb.Append($", {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same as the file output, except every "auto" parameter writes the given replacement text
        /// with no space after the comma.
        /// </summary>
        public static string ParameterMeasureOutput(IParameter parameter, string autoValueReplacement)
        {
            StringBuilder sb = new StringBuilder();
            foreach(IParameterObject parameterObj in parameter.ParametersObjects)
            {
                if(String.IsNullOrEmpty(parameterObj.Option.OptionValue))
                {
                    string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                    sb.Append($", {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
                }
                else
                {
                    if(parameterObj.Option.OptionValue.ToLower() == "auto")
                    {
                        // The replacement is written right after the comma, so "0" gives ",0", and
                        // a null replacement leaves a bare ",".
                        sb.Append($",{autoValueReplacement}");
                    }
                    else
                    {
                        string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                        sb.Append($", {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one display line per object as label, scaled value and unit text, with "auto"
        /// shown as its own text and no conversion.
        /// </summary>
        public static string ParameterUIOutput(IParameter parameter)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IParameterObject parameterObj in parameter.ParametersObjects)
            {
                if (String.IsNullOrEmpty(parameterObj.Option.OptionValue))
                {
                    // With empty option text, the unit computed below is that same empty or null
                    // text.
                    string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                    string unit = "";
                    // The whitespace check also keeps Replace from being given an empty prefix,
                    // which it rejects; with a usable prefix, every occurrence of it is removed,
                    // so if the prefix were "k", "kV" would leave "V".
                    if (String.IsNullOrWhiteSpace(unitPrefix))
                    {
                        unit = parameterObj.Option.OptionValue;
                    }
                    else
                    {
                        unit = parameterObj.Option.OptionValue.Replace(unitPrefix, "");
                    }
                    // "Number Of Impulses" is shown in raw ToString form, without the 1 to 999
                    // scaling used for other values.
                    if(parameterObj.ParameterLabel == "Number Of Impulses")
                    {
                        sb.Append($"{Environment.NewLine}\t{parameterObj.ParameterLabel}: {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString()}{unit}");
                    }
                    else
                    {
                        // The display formatter ToBetween1And999UI is used here, while the file
                        // methods use ToBetween1And999.
                        sb.Append($"{Environment.NewLine}\t{parameterObj.ParameterLabel}: {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999UI()}{unit}");
                    }
                }
                else
                {
                    if (parameterObj.Option.OptionValue.ToLower() == "auto")
                    {
                        // "auto" is shown as its option text instead of a value.
                        sb.Append($"{Environment.NewLine}\t{parameterObj.ParameterLabel}: {parameterObj.Option.OptionValue}");
                    }
                    else
                    {
                        // Same unit split as the empty-option branch: strip the prefix from the
                        // option text and show the rest after the value.
                        string unitPrefix = Output.GetUnitPrefix(parameterObj.Option.OptionValue);
                        string unit = "";
                        if (String.IsNullOrWhiteSpace(unitPrefix))
                        {
                            unit = parameterObj.Option.OptionValue;
                        }
                        else
                        {
                            unit = parameterObj.Option.OptionValue.Replace(unitPrefix, "");
                        }
                        // Value and unit are joined with no space between them.
                        sb.Append($"{Environment.NewLine}\t{parameterObj.ParameterLabel}: {Conversion.ToBase(parameterObj.ParameterValue, unitPrefix).ToString().ToBetween1And999UI()}{unit}");
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes one parameter; an "auto" option writes nothing.
        /// </summary>
        public static string ParameterFileOutput(IParameterObject parameter)
        {
            // Writes at most one comma-led field, so callers can build a line one parameter at a
            // time.
            StringBuilder sb = new StringBuilder();
            if(String.IsNullOrEmpty(parameter.Option.OptionValue))
            {
                string unitPrefix = Output.GetUnitPrefix(parameter.Option.OptionValue);
                sb.Append($", {Conversion.ToBase(parameter.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
            }
            else
            {
                if(parameter.Option.OptionValue.ToLower() == "auto")
                {
                    // Unlike the list version, "Winding Inductance" gets no ", 0.0000" here, so
                    // "auto" always yields an empty string.
                    sb.Append("");
                }
                else
                {
                    string unitPrefix = Output.GetUnitPrefix(parameter.Option.OptionValue);
                    sb.Append($", {Conversion.ToBase(parameter.ParameterValue, unitPrefix).ToString().ToBetween1And999()}");
                }
            }
            return sb.ToString();
        }
    }
}
