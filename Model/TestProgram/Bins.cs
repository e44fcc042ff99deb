/*
 * Holds a bins section: a preset bracketed label and its text.
 */
namespace Model.TestProgram
{
    public class Bins
    {
        public Bins() => Text = "[Bins]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
