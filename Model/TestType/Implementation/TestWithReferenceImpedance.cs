/*
 * Generic test record adding a caller-typed ReferenceImpedance to integration, parameter,
 * terminals, limit, user offset and compensation. Terminals is a single value rather than a list,
 * and since there is no constructor, all members start at their type defaults.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestWithReferenceImpedance<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TReferenceImpedance, TLoadCompensation> : ITestWithReferenceImpedance<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TReferenceImpedance, TLoadCompensation>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public TITerminal Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TReferenceImpedance ReferenceImpedance { get; set; }

        public TLoadCompensation Compensation { get; set; }
    }
}
