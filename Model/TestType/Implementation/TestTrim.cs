/*
 * Test record carrying both a Label and a separate TestLabel, along with a note, its test type and
 * an adjusted flag.
 */
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TestTrim : ITestTrim, ILabelNote
    {
        public string Label { get; set; }

        public string Note { get; set; }

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public bool IsAdjusted { get; set; }
    }
}
