/*
 * Holds a schematic section: a preset label and a list of node entries, started empty so callers
 * can add to it directly.
 */
using System.Collections.Generic;

namespace Model.TestProgram
{
    public class Schematic
    {
        public Schematic()
        {
            Text = "[Schematic]";
            Values = new List<SchematicValue>();
        }

        public string Text { get; set; }

        public List<SchematicValue> Values { get; set; }
    }
}
