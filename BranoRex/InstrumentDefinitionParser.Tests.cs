/*
 * Defines two test actions, Add and Edit, valued zero and one.
 */
namespace BranoRex
{
    public enum EnumTestAction
    {
        Add = 0,
        Edit = 1
    }
}
