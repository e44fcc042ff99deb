/*
 * Static string and unit helpers: picking the longest or shortest string by length, locating an
 * option's value among its semicolon-separated choices, joining list box items with semicolons,
 * extracting the first run of letters or the first signed decimal number from text, and mapping a
 * metric unit prefix to its power of ten. The semicolon format built by ConvertListboxToString is
 * the same one GetIndexOfCheckOption splits on, and GetMathPowerValue uses the same prefix letters
 * as the scaling switches in Conversion. The class has no fields, so calls share no state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Model.TestType.Interface;
using System;
using System.Text;
using System.Globalization;

namespace Service.Helper;

public static class Common
{
    /// <summary>
    /// OrderBy is a stable sort, so when several strings share the greatest length, the last of
    /// them in the list wins: {"ab","cd","e"} sorts to e, ab, cd and gives "cd". An empty list
    /// returns null.
    /// </summary>
    public static string GetLongestStringInList(List<string> listString)
    {
        IOrderedEnumerable<string> sortedList = listString.OrderBy(n => n.Length);

        return sortedList.LastOrDefault();
    }

    /// <summary>
    /// Because the sort is stable, the first of several equally short strings wins: {"ab","c","d"}
    /// gives "c". An empty list returns null.
    /// </summary>
    public static string GetShortestStringInList(List<string> listString)
    {
        IOrderedEnumerable<string> sortedList = listString.OrderBy(n => n.Length);

        return sortedList.FirstOrDefault();
    }

    /// <summary>
    /// Matching is exact and case-sensitive. Choices "Off;On" with value "On" give 1, and a value
    /// that matches no choice gives -1.
    /// </summary>
    public static int GetIndexOfCheckOption(Option option)
    {
        string[] choices = option.OptionChoices.Split(';');

        int index = Array.IndexOf(choices, option.OptionValue);

        return index;
    }

    /// <summary>
    /// Only items after the first get a leading ';', so items A, B, C give "A;B;C". An empty list
    /// gives an empty string.
    /// </summary>
    public static string ConvertListboxToString(ListBox list)
    {
        StringBuilder builder = new StringBuilder();

        for (int i = 0; i < list.Items.Count; i++)
            if (i == 0)
                builder.Append(list.Items[i]);
            else
                builder.Append(";" + list.Items[i]?.ToString());


        return builder.ToString();
    }

    /// <summary>
    /// Only the first run of ASCII letters is kept, so "12abc34de" yields "abc". Input without
    /// letters yields an empty string.
    /// </summary>
    public static string GetAlphaStringOnly(string input)
    {
        string pattern = "[a-zA-Z]+";

        return Regex.Match(input, pattern).ToString().Trim();
    }

    public static string GetNumberOnly(string input)
    {
        // The pattern is an optional minus, then digits, then an optional fraction. Only the first
        // match is returned.
        string pattern = "-?\\d+(\\.\\d+)?";

        if (string.IsNullOrWhiteSpace(input))
            return "";

        // Commas are stripped before matching so that thousands separators don't split the number:
        // "1,234.5 V" becomes "1234.5 V" and yields "1234.5". Text with no digits yields an empty
        // string.
        input = input.Replace(",", "");

        return Regex.Match(input.Trim(), pattern).ToString().Trim().Replace(",", "");
    }

    /// <summary>
    /// Uses the same extraction as GetNumberOnly but parses with the invariant culture, so '.' is
    /// always the decimal point: "-3.3 V" gives -3.3f. Blank input returns 0. Non-blank text with
    /// no digits reaches float.Parse as an empty string, which throws a FormatException.
    /// </summary>
    public static float GetFloatNumberOnly(string input)
    {
        string pattern = "-?\\d+(\\.\\d+)?";

        if (string.IsNullOrWhiteSpace(input))
            return 0;

        input = input.Replace(",", "");

        return float.Parse(Regex.Match(input, pattern).ToString().Trim().Replace(",", ""), CultureInfo.InvariantCulture);
    }

    public static bool IsNumberPresent(string input)
    {
        // char.IsDigit accepts any Unicode decimal digit, not only 0-9.
        return input.Any(char.IsDigit);
    }

    public static string ReverseString(string s)
    {
        // Reverses UTF-16 chars one by one, so "abc" becomes "cba".
        char[] charArray = s.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }

    // find the power of ten for the unit prefix used in the unit scaling
    public static int GetMathPowerValue(string unitPrefix)
    {
        var power = 0;
        // Prefix matching is case-sensitive, so "M" gives 6 and "m" gives -3. Any other prefix,
        // null included, falls to 0, which means the value is already in base units.
        switch (unitPrefix)
        {
            case "Y":
                power = 24;
                break;
            case "Z":
                power = 21;
                break;
            case "E":
                power = 18;
                break;
            case "P":
                power = 15;
                break;
            case "T":
                power = 12;
                break;
            case "G":
                power = 9;
                break;
            case "M":
                power = 6;
                break;
            case "k":
                power = 3;
                break;
            case "h":
                power = 2;
                break;
            case "d":
                power = -1;
                break;
            case "c":
                power = -2;
                break;
            case "m":
                power = -3;
                break;
            case "u":
                power = -6;
                break;
            case "n":
                power = -9;
                break;
            case "p":
                power = -12;
                break;
            case "f":
                power = -15;
                break;
            case "a":
                power = -18;
                break;
            case "z":
                power = -21;
                break;
            case "y":
                power = -24;
                break;
            default:
                power = 0;
                break;
        }

        return power;
    }
}
