/*
 * Carries a bracketed section label, a display flag and one or more text values.
 */
namespace Model.ProgramOption
{
    public class CustomTextOption
    {
        public CustomTextOption()
        {
            Text= "[Custom Text]";
            // Starts as seven null entries, not empty strings.
            Values= new string[7];
        }

        public string Text { get; set; }

        public bool DisplayTextOnAT { get; set; }

        public string Value { get; set; } = "";

        public string[] Values { get; set; }
    }
}
