/*
 * Holds an audit section label, its value and a RunAuditTest string, all as text.
 */
namespace Model.TestProgram
{
    public class ListingAudit
    {
        public ListingAudit() => Text = "[Audit]";

        public string Text { get; set; }

        public string RunAuditTest { get; set; }

        public string Value { get; set; }
    }
}
