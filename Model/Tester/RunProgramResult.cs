/*
 * Carries one run result: a detail record, created in the constructor, and a runtime string. The
 * detail keeps SubType and Sign exactly as set but returns normalised display text when they are
 * read.
 */
namespace Model.Tester
{
    public class RunProgramResult
    {
        public RunProgramResult() => Detail = new RunProgramDetail();

        public RunProgramDetail Detail { get; set; }

        public string Runtime { get; set; }
    }

    public class RunProgramDetail
    {
        private string _subType;

        private string _sign;

        public int Index { get; set; }

        public string TestName { get; set; }

        public string SubType
        {
            get
            {
                // Only "A" and "D" map to names; any other code, null included, reads as four
                // spaces, so a stored "X" gives "    ".
                var ret = _subType == "A" ? "ACRMS" :
                          _subType == "D" ? "Mean" : "    ";
                return ret;
            }
            set => _subType = value;
        }

        public EnumPassFail PassFail { get; set; }

        public string PassFailHex { get; set; }

        public string Result { get; set; }

        public string Sign
        {
            get => NewSign(_sign);
            set => _sign = value;
        }

        /// <summary>
        /// Passes "X", "-" and "+" through unchanged and turns any other value, null included, into
        /// "X", so a stored "?" reads back as "X".
        /// </summary>
        private string NewSign(string Sign)
        {
            switch (Sign)
            {
                case "X":
                    return "X";
                case "-":
                    return "-";
                case "+":
                    return "+";
                default:
                    return "X";
            }
        }

        public string Duration { get; set; }

        public EnumPolPassFail PolResults { get; set; }
        public string UnitPrefix { get; set; }
    }
}
