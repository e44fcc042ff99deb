/*
 * Helpers for the main form: they turn a numeric string with a one-letter SI prefix into a plain
 * double, and pull the first run of letters or the first signed decimal number out of text using
 * two shared regex instances. They also supply a fixed UI font and release the designer components
 * when the form is disposed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Model;
using SchematicDefinition;
using SchematicDraw;
using Service;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AT5600ControlLibrary;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        private Font SetFont()
        {
            return new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
        }

        double RealValue(string Value, string Unit)
        {
            if (Value == "")
                return 0;
            if (Unit == "E")
                return Convert.ToDouble(Value) * 1e18;
            else if (Unit == "P")
                return Convert.ToDouble(Value) * 1e15;
            else if (Unit == "T")
                return Convert.ToDouble(Value) * 1e12;
            else if (Unit == "G")
                return Convert.ToDouble(Value) * 1e9;
            else if (Unit == "M")
                return Convert.ToDouble(Value) * 1e6;
            else if (Unit == "k" || Unit == "K")
                return Convert.ToDouble(Value) * 1e3;
            else if (Unit == "H" || Unit == "")
                return Convert.ToDouble(Value) * 1e0;
            else if (Unit == "m")
                return Convert.ToDouble(Value) * 1e-3;
            else if (Unit == "u")
                return Convert.ToDouble(Value) * 1e-6;
            else if (Unit == "n")
                return Convert.ToDouble(Value) * 1e-9;
            else if (Unit == "p")
                return Convert.ToDouble(Value) * 1e-12;
            else if (Unit == "f")
                return Convert.ToDouble(Value) * 1e-15;
            else if (Unit == "a")
                return Convert.ToDouble(Value) * 1e-18;
            return 0;
        }
        public static string GetAlphaStringOnly(string input)
        {
            // Only the first letter run is returned, so "12kOhm" gives "kOhm" and "4.7 k" gives
            // "k".
            return LettersOnlyRegex().Match(input).ToString().Trim();
        }

        public static float GetFloatNumberOnly(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return 0;
            // Commas are removed before matching so "1,234.5" parses as 1234.5 instead of stopping
            // at 1. Text with no digits gives an empty match, which float.Parse rejects with a
            // FormatException.
            input = input.Replace(",", "");
            return float.Parse(NumberOnlyRegex().Match(input).ToString().Trim().Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
        }

        // string type value return only string value and string
        private static readonly Regex _lettersOnlyRegex = new Regex(@"[a-zA-Z]+");
        private static Regex LettersOnlyRegex() => _lettersOnlyRegex;

        // string type value return only numeric value
        private static readonly Regex _numberOnlyRegex = new Regex(@"-?\d+(\.\d+)?");
        private static Regex NumberOnlyRegex() => _numberOnlyRegex;

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer created none, so it is only disposed when it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
