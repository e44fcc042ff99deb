/*
 * Generic test record with two separately typed terminals (an input terminal with common, and an
 * output terminal) alongside caller-chosen integration, parameter, limit, user-offset and
 * compensation types. With no constructor, both terminals and every other member start at their
 * type defaults, which is null for reference types.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestWith2Terminals<TIIntegration, TIParameter, TITerminal1, TITerminal2, TILimit, TIUserOffset, TLoadCompensation> : ITestWith2Terminals<TIIntegration, TIParameter, TITerminal1, TITerminal2, TILimit, TIUserOffset, TLoadCompensation>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public TITerminal1 InputTerminalWithCommon { get; set; }

        public TITerminal2 OutputTerminal { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
