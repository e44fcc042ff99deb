/*
 * Describes the fixed flash sectors by name, start address, length and an erase mask. Two
 * definitions count as equal when their start addresses match, whatever their names or lengths.
 * The private constructor means Sectors holds the only instances.
 */
using System.Collections.Immutable;

namespace AT5600ControlLibrary.FirmwareDownload;

internal sealed class SectorDefinition : IEquatable<SectorDefinition>
{
    public string SectorName { get; }
    public int StartAddress { get; set; }
    public int Length { get; set; }
    public int EraseMask { get; }

    private SectorDefinition(string sectorName, int startAddress, int length, int eraseMask)
    {
	    SectorName = sectorName;
	    StartAddress = startAddress;
        Length = length;
        EraseMask = eraseMask;
    }

    /// <summary>
    /// Explicit implementation, so Equals called on a SectorDefinition goes through the object
    /// overload, which forwards here.
    /// </summary>
    bool IEquatable<SectorDefinition>.Equals(SectorDefinition? other)
    {
        if (other == null) return false;
        return other.StartAddress == StartAddress;
    }

    public override bool Equals(object? obj)
    {
	    if (obj is not SectorDefinition s) return false;

	    return ((IEquatable<SectorDefinition>)this).Equals(s);
    }

    public override int GetHashCode()
    {
	    return (StartAddress >>12)^Length;
    }

    /// <summary>
    /// Listed from the highest address down. B to H are 0x8000 long and each starts where the
    /// next-listed one ends (3145728 + 0x8000 = 3178496); A is 8 bytes shorter. The masks are
    /// distinct bits from 0x01 to 0x80, so OR-ing several never overlaps.
    /// </summary>
    public static readonly ImmutableArray<SectorDefinition> Sectors =
	    ImmutableArray.Create(new List<SectorDefinition>
	    {
		    new ("Sector A", 3375104, 0x7FF8, 0x01),
		    new ("Sector B", 3342336, 0x8000, 0x02),
		    new ("Sector C", 3309568, 0x8000, 0x04),
		    new ("Sector D", 3276800, 0x8000, 0x08),
		    new ("Sector E", 3244032, 0x8000, 0x10),
		    new ("Sector F", 3211264, 0x8000, 0x20),
		    new ("Sector G", 3178496, 0x8000, 0x40),
		    new ("Sector H", 3145728, 0x8000, 0x80)
	    }.ToArray());
}
