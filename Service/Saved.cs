/*
 * Holds a full file path and a saved flag, both reset by GlobalVariableService.
 */
namespace Service
{
    public class Saved
    {
        public string Fullpath { get; set; }

        public bool IsSaved { get; set; }
    }
}
