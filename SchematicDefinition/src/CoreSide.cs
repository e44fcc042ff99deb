namespace SchematicDefinition
{
    /// <summary>
    /// Side of the core a part is drawn on; stored in the program file as L or R.
    /// </summary>
    public enum CoreSide
    {
        Left,
        Right
    }
}
