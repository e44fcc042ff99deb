/*
 * Holds the listing section: a preset bracketed label and its value.
 */
namespace Model.TestProgram
{
    public class ListingGeneral
    {
        public ListingGeneral() => Text = "[Listing]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
