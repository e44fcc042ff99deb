/*
 * Groups header switches for a program (numbering, stop-on-fail, reporting and server sending
 * flags), plus nested Aql settings and two enum choices.
 */
using Model.Enums;

namespace Model.ProgramOption
{
    public class HeaderOption
    {
        /// <summary>
        /// Aql is created up front so callers can set its fields without a null check.
        /// </summary>
        public HeaderOption() => Aql = new AQL();

        public bool OperatorNumbering { get; set; }
        public bool BatchNumbering { get; set; }
        public bool SerialNumbering { get; set; }
        public bool StopOnFail { get; set; }
        public EnumResultsPrinting ResultsPrinting { get; set; }
        public bool DateAndTimeOnReports { get; set; }
        public bool SendResultsToServer { get; set; }
        public bool SendRetryResultsToServer { get; set; }

        public AQL Aql { get; set; }

        public bool ALCError { get; set; }

        public EnumKelvinPreCheckUp KelvinPreCheckUp { get; set; }
    }
}
