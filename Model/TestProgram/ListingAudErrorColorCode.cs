/*
 * Holds an error-codes section whose label text is shared by the diagnostic and general variants.
 */
namespace Model.TestProgram
{
    public class ListingAudErrorColorCode
    {
        public ListingAudErrorColorCode() => Text = "[Error Codes]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
