/*
 * Generic test record with exactly three terminals sharing one caller-chosen type, plus
 * integration, parameter, limit and user-offset types; it has no compensation member. All members
 * start at their type defaults until assigned.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestWith3Terminals<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset> : ITestWith3Terminals<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public TITerminal Terminal1 { get; set; }

        public TITerminal Terminal2 { get; set; }

        public TITerminal Terminal3 { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }
    }
}
