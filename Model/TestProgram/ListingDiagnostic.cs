/*
 * Holds a diagnostic section: a preset bracketed label and its value.
 */
namespace Model.TestProgram
{
    public class ListingDiagnostic
    {
        public ListingDiagnostic() => Text = "[Diagnostic]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
