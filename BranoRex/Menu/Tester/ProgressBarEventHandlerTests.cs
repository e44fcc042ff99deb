/*
 * Delegate type for handlers taking a sender and ProgressBarEventArgs, returning nothing.
 */
namespace BranoRex.Menu.Tester
{
    public delegate void ProgressBarEventHandler(object sender, ProgressBarEventArgs e);
}
