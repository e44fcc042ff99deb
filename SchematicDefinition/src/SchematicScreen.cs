namespace SchematicDefinition
{
    /// <summary>
    /// A screen (SCRN1 to SCRN4) with one terminal. deltaX is not used by the drawing.
    /// </summary>
    public class SchematicScreen : SchematicPart
    {
        public SchematicScreen(CoreSide leftOrRight, byte index, string name, int deltaX)
            : base(leftOrRight, index, name)
        {
        }
    }
}
