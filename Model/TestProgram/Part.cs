/*
 * Holds a part section; the value is kept as set and returned upper-cased on every read.
 */
namespace Model.TestProgram
{
    public class Part
    {
        private string _value = string.Empty;

        public Part() => Text = "[Part]";

        public string Text { get; set; }

        public string Value
        {
            get => _value.ToUpperInvariant();
            set => _value = value;
        }
    }
}
