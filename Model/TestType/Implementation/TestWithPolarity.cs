/*
 * Generic test record adding a caller-typed Polarity to integration, parameter, terminals, limit,
 * user offset and compensation. The constructor creates Terminals as an empty list so terminals
 * can be appended at once; the remaining members, Polarity included, keep their type defaults
 * until assigned.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestWithPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TLoadCompensation> : ITestWithPolarity<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TPolarity, TLoadCompensation>
    {
        public TestWithPolarity()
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

        public TPolarity Polarity { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
