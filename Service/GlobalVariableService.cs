/*
 * Keeps the application's shared state in static properties: the program options, six lists of
 * taken tests, the schematic, save state, output text, the external source, a selected schematic
 * part and a download flag. Initialize and ClearProgram both swap these for fresh objects, so
 * callers that held a reference to an old list or object keep the stale instance.
 * SetupCommunication is a separate factory for the serial port that MeasurementDialogue reads and
 * writes.
 */
using Model.ExternalSource;
using Model.ProgramOption;
using Model.TestProgram;
using SchematicDefinition;
using Service.Helper;
using Service.Properties;
using System.Text;

namespace Service
{
    public static class GlobalVariableService
    {
        public const int PaddingBetweenTerminalsOrMinMax = 75;

        public const string ColumnSeparator = "@@@";

        public static ProgramOption ProgramOption { get; set; } = new ProgramOption();
        public static List<TestTakenGeneral> TestTakenListGeneral { get; set; } = new List<TestTakenGeneral>();
        public static List<TestTakenAudit> TestTakenListAudit { get; set; } = new List<TestTakenAudit>();
        public static List<TestTakenDiagnostic> TestTakenListDiagnostic { get; set; } = new List<TestTakenDiagnostic>();
        public static List<TestTakenGenErrorColorCode> TestTakenListGenErrorColorCode { get; set; } = new List<TestTakenGenErrorColorCode>();
        public static List<TestTakenAudErrorColorCode> TestTakenListAudErrorColorCode { get; set; } = new List<TestTakenAudErrorColorCode>();
        public static List<TestTakenDiagErrorColorCode> TestTakenListDiagErrorColorCode { get; set; } = new List<TestTakenDiagErrorColorCode>();

        public static SchematicDefinition.Schematic Schematic { get; set; } = new SchematicDefinition.Schematic();
        public static Saved Saved { get; set; } = new Saved();
        public static string FileOutput { get; set; }

        public static ExternSource ExternalSource { get; set; } = new ExternSource();

        /// <summary>
        /// Runs after the property initializers, so Initialize replaces the objects they built. It
        /// also sets the members declared further down the class.
        /// </summary>
        static GlobalVariableService()
        {
            Initialize();
        }

        /// <summary>
        /// Replaces every stored program object with a fresh instance, Schematic included.
        /// ShowAllTest and ChangeLimitSTRX_WATX are not touched, so they keep their values across a
        /// reset.
        /// </summary>
        public static void Initialize()
        {
            ProgramOption = new ProgramOption();
            TestTakenListGeneral = new List<TestTakenGeneral>();
            TestTakenListAudit = new List<TestTakenAudit>();
            TestTakenListDiagnostic = new List<TestTakenDiagnostic>();
            TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
            TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
            TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
            FileOutput = "";
            Schematic = new SchematicDefinition.Schematic();
            SchematicPartForDeletionOrRename = null;
            IsDownloadProgramSuccessful = false;
            Saved = new Saved();
            ExternalSource = new ExternSource();
        }
        /// <summary>
        /// Same reset as Initialize except that Schematic is not replaced, so clearing a program
        /// leaves the loaded schematic in place.
        /// </summary>
        public static void ClearProgram()
        {
            ProgramOption = new ProgramOption();
            TestTakenListGeneral = new List<TestTakenGeneral>();
            TestTakenListAudit = new List<TestTakenAudit>();
            TestTakenListDiagnostic = new List<TestTakenDiagnostic>();
            TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
            TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
            TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
            FileOutput = "";
            SchematicPartForDeletionOrRename = null;
            IsDownloadProgramSuccessful = false;
            Saved = new Saved();
            ExternalSource = new ExternSource();
        }
        public static SchematicPart SchematicPartForDeletionOrRename { get; set; }
        /// <summary>
        /// Builds the port but does not open it: 9600 baud, 8 data bits, no parity, one stop bit
        /// and RTS/CTS handshake. NewLine is a bare line feed, so ReadLine splits on LF, and writes
        /// time out after 10 seconds. ReadTimeout stays at SerialPort's default InfiniteTimeout,
        /// which turns off the idle exit in MeasurementDialogue.Measure.
        /// </summary>
        public static System.IO.Ports.SerialPort SetupCommunication(string port)
        {
            return new System.IO.Ports.SerialPort(port, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One)
            {
                Handshake = System.IO.Ports.Handshake.RequestToSend,
                NewLine = "\n",
                Encoding = Encoding.UTF8,
                WriteTimeout = 10000
            };
        }

        public static bool IsDownloadProgramSuccessful { get; set; }

        /***************** Start General *******************/
        public static bool ShowAllTest { get; set; }

        public static bool ChangeLimitSTRX_WATX { get; set; }
    }
}
/***************** End General *******************/
