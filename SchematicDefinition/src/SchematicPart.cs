namespace SchematicDefinition
{
    /// <summary>
    /// A winding, core or screen of the schematic with its terminals (nodes).
    /// </summary>
    public abstract class SchematicPart
    {
        private byte _partNumber;

        protected SchematicPart(CoreSide leftOrRight, byte index, params string[] names)
        {
            CoreSide = leftOrRight;
            Nodes = names.Select(name => new SchematicNode(leftOrRight, index, name)).ToArray();
            _partNumber = index;
        }

        /// <summary>
        /// Unique number of the part in its schematic; setting it renumbers the nodes too.
        /// </summary>
        public byte PartNumber
        {
            get => _partNumber;
            internal set
            {
                _partNumber = value;
                foreach (var node in Nodes)
                {
                    node.PartNumber = value;
                }
            }
        }

        public CoreSide CoreSide { get; }

        public SchematicNode[] Nodes { get; }

        public string[] TerminalNames => Nodes.Select(node => node.Name).ToArray();

        public bool IsWinding => this is SchematicWinding;

        public bool IsCore => this is SchematicCore;

        public bool IsScreen => this is SchematicScreen;
    }
}
