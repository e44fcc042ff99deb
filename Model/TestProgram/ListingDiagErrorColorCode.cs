/*
 * Holds a diagnostic error-codes section whose label text matches the audit and general variants.
 */
namespace Model.TestProgram
{
    public class ListingDiagErrorColorCode
    {
        public ListingDiagErrorColorCode() => Text = "[Error Codes]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
