/*
 * Test record carrying a label, a test type and one wait setting of a caller-chosen type.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestWait<TIWait> : ITestWait<TIWait>
    {
        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIWait Wait { get; set; }
    }
}
