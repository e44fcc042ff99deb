/*
 * Assembles a full test program from its section objects, each created by its initializer so that
 * no section starts null. Most sections preset a bracketed label and carry a value string, while
 * Schematic carries a node list. The three error-code listings share one label text, so code that
 * picks a section by label alone cannot tell them apart.
 */
using Model.ExternalSource;
using Model.ProgramOption;

namespace Model.TestProgram
{
    public class TestProgram
    {
        public Definition Definition { get; set; } = new Definition();
        public Part Part { get; set; } = new Part();
        public Fixture Fixture { get; set; } = new Fixture();
        public Schematic Schematic { get; set; } = new Schematic();
        /// <summary>
        /// Virtual, so a derived program type can change how Header is stored or returned.
        /// </summary>
        public virtual Header Header { get; set; } = new Header();
        public Bins Bins { get; set; } = new Bins();
        public ListingGeneral ListingGeneral { get; set; } = new ListingGeneral();
        public ListingAudit ListingAudit { get; set; } = new ListingAudit();
        public ListingDiagnostic ListingDiagnostic { get; set; } = new ListingDiagnostic();
        public CustomTextOption CustomTextOption { get; set; } = new CustomTextOption();
        public ExternSource ExternalSource { get; set; } = new ExternSource();
        public ListingGenErrorColorCode ListingGenErrorColorcode { get; set; } = new ListingGenErrorColorCode();
        public ListingAudErrorColorCode ListingAudErrorColorcode { get; set; } = new ListingAudErrorColorCode();
        public ListingDiagErrorColorCode ListingDiagErrorColorcode { get; set; } = new ListingDiagErrorColorCode();
    }
}
