/*
 * Generic test record adding a caller-typed Frequency and Measurement to integration, parameter,
 * terminals, limit, user offset and compensation. Here Terminals is a single value of its type
 * rather than a list. With no constructor, every member, Terminals included, starts at its type
 * default.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestWithMeasurement<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TMeasurement, TLoadCompensation> : ITestWithMeasurement<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TMeasurement, TLoadCompensation>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public TITerminal Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TFrequency Frequency { get; set; }

        public TMeasurement Measurement { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
