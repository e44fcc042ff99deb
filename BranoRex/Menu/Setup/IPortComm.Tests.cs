/*
 * Contract for implementers that report available ports as a list of strings.
 */
using System.Collections.Generic;

namespace BranoRex.Menu.Setup
{
    public interface IPortComm
    {
        List<string> GetAvailablePorts();
    }
}
