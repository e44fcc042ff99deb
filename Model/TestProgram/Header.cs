/*
 * Holds a header section label, its value and a separate AqlValue string.
 */
namespace Model.TestProgram
{
    public class Header
    {
        public Header() => Text = "[Header]";

        public string Text { get; set; }

        public string Value { get; set; }
        public string AqlValue { get; set; }
    }
}
