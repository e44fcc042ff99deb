/*
 * Builds a labelled relay setting whose option offers On and Off, starting at Off; each call
 * returns a new object.
 */
using Model.TestType.Interface;

namespace Service.TestType
{
    public class RelayService
    {
        public static RelayObject RelaySetting(string label)
        {
            return new RelayObject()
            {
                Label = label,
                Option = new Option()
                {
                    OptionChoices = "On;Off",
                    OptionValue = "Off"
                }
            };
        }
    }
}
