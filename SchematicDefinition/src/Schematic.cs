namespace SchematicDefinition
{
    /// <summary>
    /// The part's schematic: its windings, cores and screens, numbered 1 to N in the order they
    /// were added. The program file stores it as the [Schematic] section.
    /// </summary>
    public class Schematic
    {
        private readonly List<SchematicPart> _parts = new List<SchematicPart>();

        /// <summary>
        /// All parts in part-number order, which is also the save and drawing order.
        /// </summary>
        public SchematicPart[] Parts => _parts.ToArray();

        /// <summary>
        /// The nodes of all parts, in part order; the same objects the parts hold.
        /// </summary>
        public SchematicNode[] Nodes => _parts.SelectMany(part => part.Nodes).ToArray();

        public SchematicWinding[] LeftWindings => PartsOf<SchematicWinding>(CoreSide.Left);

        public SchematicWinding[] RightWindings => PartsOf<SchematicWinding>(CoreSide.Right);

        public SchematicCore[] LeftCores => PartsOf<SchematicCore>(CoreSide.Left);

        public SchematicCore[] RightCores => PartsOf<SchematicCore>(CoreSide.Right);

        public SchematicCore[] Cores => _parts.OfType<SchematicCore>().ToArray();

        public SchematicScreen[] LeftScreens => PartsOf<SchematicScreen>(CoreSide.Left);

        public SchematicScreen[] RightScreens => PartsOf<SchematicScreen>(CoreSide.Right);

        public SchematicScreen[] Screens => _parts.OfType<SchematicScreen>().ToArray();

        public int PartCount => _parts.Count;

        /// <summary>
        /// Appends the part and gives it the next part number, whatever index it was built with.
        /// </summary>
        public void AddPart(SchematicPart part)
        {
            part.PartNumber = (byte)(_parts.Count + 1);
            _parts.Add(part);
        }

        /// <summary>
        /// Adds a core named with the first free CORE1, CORE2...
        /// </summary>
        public void AddCore(CoreSide leftOrRight)
        {
            AddPart(new SchematicCore(leftOrRight, 0, FreeName("CORE"), 0));
        }

        /// <summary>
        /// Adds a screen named with the first free SCRN1, SCRN2...
        /// </summary>
        public void AddScreen(CoreSide leftOrRight)
        {
            AddScreen(leftOrRight, 0);
        }

        /// <summary>
        /// Adds a screen named with the first free SCRN1, SCRN2... on the given fixture node.
        /// </summary>
        public void AddScreen(CoreSide leftOrRight, byte node)
        {
            var screen = new SchematicScreen(leftOrRight, 0, FreeName("SCRN"), 0);
            screen.Nodes[0].Node = node;
            AddPart(screen);
        }

        /// <summary>
        /// Removes the part with that number and renumbers the rest 1 to N, so Parts.Length + 1
        /// stays the next free number.
        /// </summary>
        public void RemovePartNumber(byte partNumber)
        {
            _parts.RemoveAll(part => part.PartNumber == partNumber);
            for (var i = 0; i < _parts.Count; i++)
            {
                _parts[i].PartNumber = (byte)(i + 1);
            }
        }

        private T[] PartsOf<T>(CoreSide side) where T : SchematicPart
        {
            return _parts.OfType<T>().Where(part => part.CoreSide == side).ToArray();
        }

        private string FreeName(string prefix)
        {
            var i = 1;
            while (Nodes.Any(node => node.Name == prefix + i))
            {
                i++;
            }

            return prefix + i;
        }
    }
}
