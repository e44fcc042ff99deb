/*
 * Describes a winding by its two end nodes, its Id and its platform side.
 */
using Model.Enums;

namespace Model.Schematic
{
    public class WindingGrouped
    {
        public string Id { get; set; }

        public string Node1 { get; set; }

        public string Node2 { get; set; }

        public EnumPlatformSide EnmPlatformSide { get; set; }
    }
}
