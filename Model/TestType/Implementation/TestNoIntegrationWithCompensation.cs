/*
 * Generic test record without integration, whose parameter, terminals, limit, user-offset and
 * compensation types come from the caller. Terminals holds one value of its type, not a list, and
 * starts at its default until set.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestNoIntegrationWithCompensation<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation> : ITestNoIntegrationWithCompensation<TIParameter, TITerminal, TILimit, TIUserOffset, TLoadCompensation>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIParameter Parameter { get; set; }

        public TITerminal Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
