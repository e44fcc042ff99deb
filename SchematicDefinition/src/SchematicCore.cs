namespace SchematicDefinition
{
    /// <summary>
    /// A core (CORE1 or CORE2) with one terminal. deltaX is not used by the drawing.
    /// </summary>
    public class SchematicCore : SchematicPart
    {
        public SchematicCore(CoreSide leftOrRight, byte index, string name, int deltaX)
            : base(leftOrRight, index, name)
        {
        }
    }
}
