/*
 * Generic test record with seven caller-chosen parts: integration, parameter, a list of high-low
 * terminals, a single available-and-used terminal object, limit, user offset and compensation.
 * Only Terminals is created in the constructor, as an empty list; TerminalAvailableAndUsed and the
 * rest keep their type defaults, which is null for reference types, until they are set.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestHiLoAddCompensation<TIIntegration, TIParameter, TITerminalHighAndLow, TITerminalAvailableAndUsed, TILimit, TIUserOffset, TLoadCompensation> : ITestHiLoAddCompensation<TIIntegration, TIParameter, TITerminalHighAndLow, TITerminalAvailableAndUsed, TILimit, TIUserOffset, TLoadCompensation>
    {
        public TestHiLoAddCompensation() => Terminals = new List<TITerminalHighAndLow>();

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public List<TITerminalHighAndLow> Terminals { get; set; }

        public TITerminalAvailableAndUsed TerminalAvailableAndUsed{ get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
