/*
 * Holds a fixture section: a preset bracketed label and its value.
 */
namespace Model.TestProgram
{
    public class Fixture
    {
        public Fixture() => Text = "[Fixture]";

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
