using System;
using SchematicDefinition;

namespace SchematicDraw
{
    public delegate void AddWindingRequestHandler(object sender, AddWindingRequestEventArgs e);

    /// <summary>
    /// The side on which the canvas asks for a winding to be added.
    /// </summary>
    public class AddWindingRequestEventArgs : EventArgs
    {
        public AddWindingRequestEventArgs(CoreSide side)
        {
            Side = side;
        }

        public CoreSide Side { get; }
    }
}
