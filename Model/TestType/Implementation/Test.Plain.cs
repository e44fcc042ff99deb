/*
 * Defines two minimal tests: one with a label, a type and an adjusted flag, and a generic one
 * whose single Parameter has the caller's chosen type.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class Test : ITest
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public bool IsAdjusted { get; set; }
    }

    public class Test<TIParameter> : ITest<TIParameter>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIParameter Parameter { get; set; }
    }
}
