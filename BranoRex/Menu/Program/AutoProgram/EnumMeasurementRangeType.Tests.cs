/*
 * Three measurement range kinds, each pinned to an explicit integer value.
 */
namespace BranoRex.Menu.Program.AutoProgram
{
    public enum EnumMeasurementRangeType
    {
        Inductance = 0,
        Capacitance = 1,
        InductanceOfTheEnergizedWinding = 2
    }
}
