/*
 * Parses comma-separated error color-code lines into general, audit and diagnostic records, and
 * joins the listing text of those three phases into one string. The three static parsers share one
 * parsing body and differ only in the record type they return. GetAllTest reads the
 * ListingGeneral, ListingAudit and ListingDiagnostic members of the instance.
 */
using Model.Enums;
using Model.TestProgram;
using Newtonsoft.Json;
using Service.TestType;
using System.Text;

namespace Service
{
    public partial class TestProgramService : TestProgram
    {
        /// <summary>
        /// This function parse the string that contains data from matlab "error_cmap.m"
        /// 
        /// TestNumber,
        /// HexColor,
        /// ErrorCode
        /// </summary>
        /// <param name="ErrorCodeLine">
        /// 1,	#FF0000, size 287 	
        /// </param>
        public static TestTakenGenErrorColorCode ExtractGenErrorColorcode(string ErrorCodeLine)
        {
            // TrimEnd drops trailing whitespace, but the fields themselves are not trimmed:
            // "1,\t#FF0000, size 287 \t" gives "1", "\t#FF0000" and " size 287". Fewer than three
            // fields makes the indexing below throw, and fields after the third are ignored.
            string[] mySplit = ErrorCodeLine.TrimEnd().Split(',');

            // FileOutput rejoins the three fields with ", ", so their leading whitespace is kept,
            // giving "1, \t#FF0000,  size 287" for the example above.
            TestTakenGenErrorColorCode errorTest = new TestTakenGenErrorColorCode()
            {
                TestNumber = Convert.ToInt32(mySplit[0]),
                HexColor = mySplit[1],
                ErrorCode = mySplit[2],
                FileOutput = String.Format("{0}, {1}, {2}", mySplit[0], mySplit[1], mySplit[2])
            };

            return errorTest;
        }

        public static TestTakenAudErrorColorCode ExtractAudErrorColorcode(string ErrorCodeLine)
        {
            // Same parsing as the general variant.
            string[] mySplit = ErrorCodeLine.TrimEnd().Split(',');

            TestTakenAudErrorColorCode errorTest = new TestTakenAudErrorColorCode()
            {
                TestNumber = Convert.ToInt32(mySplit[0]),
                HexColor = mySplit[1],
                ErrorCode = mySplit[2],
                FileOutput = String.Format("{0}, {1}, {2}", mySplit[0], mySplit[1], mySplit[2])
            };

            return errorTest;
        }

        public static TestTakenDiagErrorColorCode ExtractDiagErrorColorcode(string ErrorCodeLine)
        {
            // Same parsing as the general variant.
            string[] mySplit = ErrorCodeLine.TrimEnd().Split(',');

            TestTakenDiagErrorColorCode errorTest = new TestTakenDiagErrorColorCode()
            {
                TestNumber = Convert.ToInt32(mySplit[0]),
                HexColor = mySplit[1],
                ErrorCode = mySplit[2],
                FileOutput = String.Format("{0}, {1}, {2}", mySplit[0], mySplit[1], mySplit[2])
            };

            return errorTest;
        }

        /// <summary>
        /// This function return all the data from all the phases
        /// </summary>
        public string GetAllTest()
        {
            StringBuilder sb = new StringBuilder();
            // A missing or blank general listing still adds a line break.
            sb.AppendLine(string.IsNullOrWhiteSpace(this.ListingGeneral?.Value) ? "" : this.ListingGeneral.Value);

            // The audit section is left out only when its Value is exactly the empty string.
            if (this.ListingAudit.Value != "")
            {
                sb.AppendLine(this.ListingAudit.Text);
                // The "\r\n" prefix puts a blank line before each non-empty part, and an empty
                // part still adds a line break.
                sb.AppendLine(string.IsNullOrWhiteSpace(this.ListingAudit?.RunAuditTest) ? "" : "\r\n" + this.ListingAudit.RunAuditTest);
                sb.AppendLine(string.IsNullOrWhiteSpace(this.ListingAudit?.Value) ? "" : "\r\n" + this.ListingAudit.Value);
            }

            // The diagnostic section follows the same rule as the audit section.
            if (this.ListingDiagnostic.Value != "")
            {
                sb.AppendLine(this.ListingDiagnostic.Text);
                sb.AppendLine(string.IsNullOrWhiteSpace(this.ListingDiagnostic?.Value) ? "" : "\r\n" + this.ListingDiagnostic.Value);
            }
            return sb.ToString();
        }
    }
}
