/*
 * Plain data holder pairing a measurement range type and range with a preferred frequency and
 * voltage, both stored as unparsed strings.
 */
using System;

using Model.Enums;
using Model.TestType.Interface;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class MeasurementRangeAndTestSignal
    {
        public EnumMeasurementRangeType EnumMeasurementRangeType { get; set; }
        public Model.TestType.Interface.Range MeasurementRange { get; set; }
        public string PreferredFrequency { get; set; }
        public string PreferredVoltage { get; set; }

    }
}
