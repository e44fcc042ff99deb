/*
 * Contract of three command-taking methods: one returns a string list, two return single strings.
 */
using System.Collections.Generic;

namespace BranoRex.Menu.Tester
{
    public interface IATCommand
    {
        List<string> GetAvailableTest(string command);

        string IsItSafeToTakeControl(string command);

        string TransferTest(string command);
    }
}
