/*
 * Describes one schematic node entry: its side, part number, node name and node number, plus a
 * start marker.
 */
using System.ComponentModel.DataAnnotations;
using Model.Enums;

namespace Model.TestProgram
{
    public class SchematicValue
    {
        private byte? _startMarker;

        public byte? StartMarker
        {
            // Reads as 1 while unset or set to null, so a read never yields null.
            get => _startMarker ?? 1;
            set => _startMarker = value;
        }

        public EnumPlatformSide PlatformSide { get; set; }

        public byte PartNumber { get; set; }

        public string NodeName { get; set; }

        [Range(0, 20)]
        public byte NodeNumber { get; set; }
    }
}
