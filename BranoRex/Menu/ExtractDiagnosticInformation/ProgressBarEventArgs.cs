/*
 * Carries the percentage for the diagnostic extraction's progress event.
 */
using System;

namespace BranoRex.Menu.ExtractDiagnosticInformation
{
    public class ProgressBarEventArgs : EventArgs
    {
        public int Progress;
    }
}
