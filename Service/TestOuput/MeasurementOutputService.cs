/*
 * Formats a measurement as one display line: a newline and a tab, then the label, a colon and the
 * selected option value.
 */
using Model.Schematic;
using Model.TestType.Interface;
using System;

namespace Service.TestOuput
{
    public class MeasurementOutputService
    {
        public static string MeasurementUIOutput(IMeasurement measurement)
        {
            string returnString = "";
            returnString = $"{Environment.NewLine}\t";
            returnString += $"{measurement.Label}: {measurement.MeasurementOptionValue.OptionValue}";
            return returnString;
        }
    }
}
