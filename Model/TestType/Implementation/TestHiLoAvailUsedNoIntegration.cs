/*
 * Generic test record with a terminal list but no integration member: parameter, terminals, limit,
 * user offset and compensation, each type chosen by the caller. Terminals starts as an empty list
 * so terminals can be added at once; the rest start at their type defaults.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestHiLoAvailUsedNoIntegration<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation> : ITestHiLoAvailUsedNoIntegration<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation> 
    {
        public TestHiLoAvailUsedNoIntegration() => Terminals = new List<TITerminal>();

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIParameter Parameter { get; set; }

        public List<TITerminal> Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
