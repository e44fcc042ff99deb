/*
 * Extends Winding's Id and Value with a platform side.
 */
using Model.Enums;

namespace Model.Schematic
{
    public class WindingAndSide : Winding
    {
        public EnumPlatformSide EnmPlatformSide { get; set; }
    }
}
