/*
 * Holds a definition section whose label and value both start with defaults, the value being "01".
 */
namespace Model.TestProgram
{
    public class Definition
    {
        public Definition()
        {
            Text = "[Definition]";
            Value = "01";
        }

        public string Text { get; set; }

        public string Value { get; set; }
    }
}
