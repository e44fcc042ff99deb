using Model.Enums;

namespace Model.TestProgram
{
    public class TestTakenGeneral
    {
        /// <summary>
        /// Test is dynamic; its shape follows EnmTestType.
        /// </summary>
        public EnumTestType EnmTestType { get; set; }

        public dynamic Test { get; set; }

        public string UIOutput { get; set; }

        public string FileOutput { get; set; }
    }
}
