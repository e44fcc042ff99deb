using Model.Enums;

namespace Model.TestProgram
{
    public class TestTakenDiagnostic
    {
        /// <summary>
        /// Test is object; cast it according to EnmTestType.
        /// </summary>
        public EnumTestType EnmTestType { get; set; }

        public object Test { get; set; }

        public string UIOutput { get; set; }

        public string FileOutput { get; set; }
    }
}
