/*
 * Plain data holder naming a part type, its list of test types and its measurement range type.
 */
using System.Collections.Generic;
using Model.Enums;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class PartType
    {
        public string Name { get; set; }
        public List<EnumTestType> EnmTestTypes { get; set; }
        public EnumMeasurementRangeType EnmMeasurementRangeType { get; set; }

        public PartType()
        {
            // Starts empty, so test types can be added without a null check.
            EnmTestTypes = [];
        }
    }
}
