/*
 * Records one audit test's number, its error code, its hex color and the text written to file
 * output.
 */
namespace Model.TestProgram
{
    public class TestTakenAudErrorColorCode
    {
        public int TestNumber { get; set; }

        public string HexColor { get; set; }

        public string ErrorCode { get; set; }

        public string FileOutput { get; set; }
    }
}
