/*
 * Generic test record that adds a caller-typed Frequency to integration, parameter, terminals,
 * limit, user offset and compensation. The constructor makes Terminals an empty list so terminals
 * can be appended right away; Frequency and the other members start at their type defaults.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestWithFrequency<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TLoadCompensation> : ITestWithFrequency<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TFrequency, TLoadCompensation>
    {
        public TestWithFrequency()
        {
            Terminals= new List<TITerminal>();
        }

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public  TIParameter Parameter { get; set; }

        public List<TITerminal> Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TFrequency Frequency { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
