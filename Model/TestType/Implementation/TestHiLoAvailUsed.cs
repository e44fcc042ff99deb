/*
 * Generic test record pairing caller-chosen integration, parameter, limit, user-offset and
 * compensation types with a list of terminals. The constructor makes Terminals an empty list so
 * terminals can be added at once; the other members hold their type defaults until assigned.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class TestHiLoAvailUsed<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation> : ITestHiLoAvailUsed<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
    {
        public TestHiLoAvailUsed() => Terminals = new List<TITerminal>();

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public List<TITerminal> Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
