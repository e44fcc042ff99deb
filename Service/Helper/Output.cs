using System;
using System.Collections.Generic;
using System.Text;
using Model.Enums;

namespace Service.Helper;

/// <summary>
/// Unit and value formatting shared by the file and list-box output services.
/// </summary>
public static class Output
{
    /// <summary>
    /// The prefix of a unit: "" for a blank unit or a base unit (EnumBaseUnit), otherwise the
    /// first character, so "mV" gives "m".
    /// </summary>
    public static string GetUnitPrefix(string unit) => InputValidationService.GetUnitPrefix(unit);

    /// <summary>
    /// The unit without its prefix: "kV" gives "V", "Auto" and "Ohm" stay whole, null gives "".
    /// </summary>
    public static string GetUnit(string unit) => unit == null ? "" : unit.Substring(GetUnitPrefix(unit).Length);

    /// <summary>
    /// Joins the pieces in order. Each "@@@" becomes spaces so that the item after it starts at
    /// column PaddingBetweenTerminalsOrMinMax of its line (at least one space).
    /// </summary>
    public static string AddPadding(List<string> lines)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string line in lines)
        {
            string text = line ?? "";
            int pos;
            while ((pos = text.IndexOf(GlobalVariableService.ColumnSeparator, StringComparison.Ordinal)) >= 0)
            {
                int column = pos - (text.LastIndexOf('\n', Math.Max(pos - 1, 0)) + 1);
                int spaces = Math.Max(1, GlobalVariableService.PaddingBetweenTerminalsOrMinMax - column);
                text = text.Substring(0, pos) + new string(' ', spaces) + text.Substring(pos + GlobalVariableService.ColumnSeparator.Length);
            }
            sb.Append(text);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Index of the choice equal to unit in the ";"-separated choices; for "" or a unit not found,
    /// the first choice that is a base unit; else 0.
    /// </summary>
    public static int GetOptionValueBaseUnitIndex(string optionChoices, string unit)
    {
        string[] choices = (optionChoices ?? "").Split(';');
        int index = string.IsNullOrEmpty(unit) ? -1 : Array.IndexOf(choices, unit);
        if (index < 0)
        {
            index = Array.FindIndex(choices, x => Enum.TryParse(x, out EnumBaseUnit _));
        }
        return index < 0 ? 0 : index;
    }

    /// <summary>
    /// A base-unit value as the program file writes it: a mantissa from 1 to 999 followed by its
    /// prefix letter, e.g. "0.0125" gives "12.5m" and "1500" gives "1.5k".
    /// </summary>
    public static string ToBetween1And999(this string baseValue)
    {
        double value = Convert.ToDouble(baseValue);
        string prefix = AutoProgramService.GetUnit(Math.Abs(value));
        return AutoProgramService.TrueValue(value, prefix) + prefix;
    }

    /// <summary>
    /// The same scaling for display: number, space, prefix ("1.5 k"); the caller appends the unit.
    /// </summary>
    public static string ToBetween1And999UI(this string baseValue)
    {
        double value = Convert.ToDouble(baseValue);
        string prefix = AutoProgramService.GetUnit(Math.Abs(value));
        return AutoProgramService.TrueValue(value, prefix) + " " + prefix;
    }
}
