namespace SchematicDefinition
{
    /// <summary>
    /// A winding with a high (Nodes[0]) and a low (Nodes[1]) terminal. The index is only a hint:
    /// Schematic.AddPart gives the part its number. x and y are not used by the drawing.
    /// </summary>
    public class SchematicWinding : SchematicPart
    {
        public SchematicWinding(CoreSide leftOrRight, byte index, string hi, string lo, int x, int y)
            : base(leftOrRight, index, hi, lo)
        {
        }

        public string HighTerminalName => Nodes[0].Name;

        public string LowTerminalName => Nodes[1].Name;

        public byte HighTerminalNode => Nodes[0].Node;

        public byte LowTerminalNode => Nodes[1].Node;
    }
}
