namespace SchematicDraw
{
    /// <summary>
    /// Kind of the part selected on the canvas.
    /// </summary>
    public enum EnumSelectedType
    {
        Winding,
        Core,
        Screen
    }
}
