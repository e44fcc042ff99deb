/*
 * Holds a general error-codes section whose label text matches the audit and diagnostic variants.
 */
namespace Model.TestProgram
{
    public class ListingGenErrorColorCode
    {
        public ListingGenErrorColorCode() => Text = "[Error Codes]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
