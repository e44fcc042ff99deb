namespace SchematicDefinition
{
    /// <summary>
    /// Target of frmMain's <c>using static SchematicDefinition.SchematicDefinition;</c>; no caller
    /// reads a member of it.
    /// </summary>
    public static class SchematicDefinition
    {
    }
}
