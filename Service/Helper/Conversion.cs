/*
 * Scales float values between a metric-prefixed unit and its base unit, and converts integers to
 * and from hexadecimal and binary text. ToBase multiplies by ten to the prefix's power and ToUnit
 * divides by the same factor, so for a given prefix ToUnit undoes ToBase up to float rounding.
 * Both return the value unchanged for an unrecognised prefix, which agrees with
 * Common.GetMathPowerValue returning 0. The hex parsers throw when the text isn't valid
 * hexadecimal or doesn't fit in 32 bits.
 */
using System;
using System.Globalization;

namespace Service.Helper;

public static class Conversion
{
    /// <summary>
    /// Converts a value in the prefixed unit to base units: 2.5 with "k" gives 2.5 × 10^3 = 2500.
    /// Math.Pow computes the factor as a double, and the factor is cast to float before
    /// multiplying. A result past float's limit of about 3.4e38 becomes infinity, so with "Y" any
    /// value above roughly 3.4e14 overflows.
    /// </summary>
    public static float ToBase(float value, string unitPrefix)
    {
        float convertedValue;

        // Case matters here as in GetMathPowerValue: "M" is 10^6 and "m" is 10^-3.
        switch (unitPrefix)
        {
            case "Y":
                convertedValue = value * (float)Math.Pow(10, 24);
                break;
            case "Z":
                convertedValue = value * (float)Math.Pow(10, 21);
                break;
            case "E":
                convertedValue = value * (float)Math.Pow(10, 18);
                break;
            case "P":
                convertedValue = value * (float)Math.Pow(10, 15);
                break;
            case "T":
                convertedValue = value * (float)Math.Pow(10, 12);
                break;
            case "G":
                convertedValue = value * (float)Math.Pow(10, 9);
                break;
            case "M":
                convertedValue = value * (float)Math.Pow(10, 6);
                break;
            case "k":
                convertedValue = value * (float)Math.Pow(10, 3);
                break;
            case "h":
                convertedValue = value * (float)Math.Pow(10, 2);
                break;
            case "d":
                convertedValue = value * (float)Math.Pow(10, -1);
                break;
            case "c":
                convertedValue = value * (float)Math.Pow(10, -2);
                break;
            case "m":
                convertedValue = value * (float)Math.Pow(10, -3);
                break;
            case "u":
                convertedValue = value * (float)Math.Pow(10, -6);
                break;
            case "n":
                convertedValue = value * (float)Math.Pow(10, -9);
                break;
            case "p":
                convertedValue = value * (float)Math.Pow(10, -12);
                break;
            case "f":
                convertedValue = value * (float)Math.Pow(10, -15);
                break;
            case "a":
                convertedValue = value * (float)Math.Pow(10, -18);
                break;
            case "z":
                convertedValue = value * (float)Math.Pow(10, -21);
                break;
            case "y":
                convertedValue = value * (float)Math.Pow(10, -24);
                break;
            // Any other prefix, null included, is treated as the base unit itself.
            default:
                convertedValue = value;
                break;
        }

        return convertedValue;
    }

    /// <summary>
    /// Converts a base-unit value into the prefixed unit by dividing by the same factor that ToBase
    /// multiplies by. 2500 with "k" gives 2500 / 10^3 = 2.5, and 0.004 with "m" gives 0.004 / 10^-3
    /// = 4.
    /// </summary>
    public static float ToUnit(float value, string unitPrefix)
    {
        float convertedValue;

        switch (unitPrefix)
        {
            case "Y":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 24));
                break;
            case "Z":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 21));
                break;
            case "E":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 18));
                break;
            case "P":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 15));
                break;
            case "T":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 12));
                break;
            case "G":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 9));
                break;
            case "M":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 6));
                break;
            case "k":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 3));
                break;
            case "h":
                convertedValue = ((value * 1) / (float)Math.Pow(10, 2));
                break;
            case "d":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -1));
                break;
            case "c":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -2));
                break;
            case "m":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -3));
                break;
            case "u":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -6));
                break;
            case "n":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -9));
                break;
            case "p":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -12));
                break;
            case "f":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -15));
                break;
            case "a":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -18));
                break;
            case "z":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -21));
                break;
            case "y":
                convertedValue = ((value * 1) / (float)Math.Pow(10, -24));
                break;
            // An unrecognised prefix leaves the value as it is, which mirrors ToBase.
            default:
                convertedValue = value;
                break;
        }

        return convertedValue;
    }

    /// <summary>
    /// Parses the text as a 32-bit hexadecimal integer and writes it in base 2 without leading
    /// zeros: "1F" gives "11111". Text with the top bit set, such as "FFFFFFFF", parses as a
    /// negative number and comes out as 32 binary ones.
    /// </summary>
    public static string HexToBinary(string hexValue)
    {
        return Convert.ToString(Convert.ToInt32(hexValue, 16), 2);
    }

    /// <summary>
    /// This is an extension method, so it can be called as "ff".HexToInt(), which gives 255.
    /// NumberStyles.HexNumber accepts either letter case and leading or trailing whitespace, but
    /// rejects a sign.
    /// </summary>
    public static int HexToInt(this string hexValue)
    {
        int intValue = int.Parse(hexValue, NumberStyles.HexNumber);

        return intValue;
    }

    /// <summary>
    /// A single hex digit is padded to two, so results read like bytes: 10 gives "0A" and 255 gives
    /// "FF". Longer values such as 4096 ("1000") are left unpadded. Negatives format as eight-digit
    /// two's complement, so -1 gives "FFFFFFFF".
    /// </summary>
    public static string IntToHex(int intValue)
    {
        string hexValue = intValue.ToString("X");

        if (hexValue.Length > 1)
            return intValue.ToString("X");
        else
            return "0" + intValue.ToString("X");
    }

    /// <summary>
    /// No padding is added, so 5 gives "101". Negative numbers give their 32-digit two's
    /// complement.
    /// </summary>
    public static string IntToBinary(int intValue)
    {
        return Convert.ToString(intValue, 2);
    }
}
