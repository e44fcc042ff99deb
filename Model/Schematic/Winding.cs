/*
 * Pairs an Id with a string Value for a winding.
 */
namespace Model.Schematic
{
    public class Winding
    {
        public string Id { get; set; }

        public string Value { get; set; }
    }
}
