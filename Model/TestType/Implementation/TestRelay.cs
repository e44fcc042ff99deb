/*
 * Test record carrying a label, a test type and one relay setting of a caller-chosen type.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestRelay<TIRelay> : ITestRelay<TIRelay>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIRelay Relay { get; set; }
    }
}
