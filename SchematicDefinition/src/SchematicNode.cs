namespace SchematicDefinition
{
    /// <summary>
    /// A terminal of a schematic part and the fixture node it connects to. A reference type, so a
    /// node changed through Schematic.Nodes is the one its part holds.
    /// </summary>
    public class SchematicNode
    {
        public SchematicNode(CoreSide coreSide, byte partNumber, string name)
        {
            CoreSide = coreSide;
            PartNumber = partNumber;
            Name = name;
        }

        /// <summary>
        /// Terminal name, e.g. "P1", "CORE1" or "SCRN2".
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Fixture node 1 to 20; 0 means not connected.
        /// </summary>
        public byte Node { get; set; }

        /// <summary>
        /// Number of the owning part, kept equal to the part's number.
        /// </summary>
        public byte PartNumber { get; internal set; }

        public CoreSide CoreSide { get; }

        public bool IsConnected => Node != 0;

        public bool IsCoreName => Name != null && Name.StartsWith("CORE", StringComparison.Ordinal);

        public bool IsScreenName => Name != null && Name.StartsWith("SCRN", StringComparison.Ordinal);
    }
}
