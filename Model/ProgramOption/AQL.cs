/*
 * Holds an enable flag and an optional part count or percent, each with its own switch.
 */
namespace Model.ProgramOption
{
    public class AQL
    {
        public bool Enable { get; set; }

        public int? NumberOfParts { get; set; }

        public double? PercentOfParts { get; set; }

        public bool NumberPartsEnable { get; set; }

        public bool PercentPartsEnable { get; set; }
    }
}
