/*
 * Generic test record adding a caller-typed Polarity and Measurement to integration, parameter,
 * limit, user offset and compensation, with terminals kept as a list. The constructor creates
 * Terminals empty so terminals can be added without a null check; every other member, Polarity and
 * Measurement included, keeps its type default until set, which is null for reference types.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestWithMeasurementAndPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TMeasurement, TLoadCompensation> : ITestWithMeasurementAndPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TMeasurement, TLoadCompensation>
    {
        public TestWithMeasurementAndPolarity()
        {
            Terminals = new List<TITerminal>();
        }

        public string TestLabel { get ; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public List<TITerminal> Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TPolarity Polarity { get; set; }

        public TMeasurement Measurement { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
