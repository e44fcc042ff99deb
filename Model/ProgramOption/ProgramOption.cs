/*
 * Bundles the RunAuditTestEvery count, a fixture id, and header and custom text options; the
 * constructor creates both option objects.
 */
using System.ComponentModel.DataAnnotations;

namespace Model.ProgramOption
{
    public class ProgramOption
    {
       
            public ProgramOption()
            {
                HeaderOption = new HeaderOption();
                CustomTextOption = new CustomTextOption();
                RunAuditTestEvery = 10;
            }
        /// <summary>
        /// The range only takes effect when data-annotation validation runs; the default of 10 lies
        /// inside 1 to 999.
        /// </summary>
        [Range(1,999, ErrorMessage="The value entered must be 1 to 999")]
        public int RunAuditTestEvery { get; set; }
        public HeaderOption HeaderOption { get; set; }

        public string FixtureId { get; set; }

        public CustomTextOption CustomTextOption { get; set; }
    }
}
