using System.Xml.Serialization;
using Model;
using Model.Program;
using Model.TestHardware.Instruments;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Impedance;
using Model.TestType.Interface;
using Model.TestType.ManyTerminal;
using Model.TestType.NoIntegration;
using Model.TestType.ParameterFamily;
using Model.TestType.ParameterFamily2Wires;
using Model.TestType.ParameterFamily3Wires;
using Model.TestType.RatioOrTurn;
using Model.TestType.RatioOrTurn2Terminals;
using Model.TestType.Resistance;
using Model.TestType.ResistanceBalance;
using Model.TestType.VoltageApplied;
using Model.TestType.VoltageAppliedDC;
using Model.TestType.VoltageInduced;
using Model.TestType.VoltageInducedAC;
using Model.TestType.VoltageInducedDC;
using Model.TestType.VoltageInducedMeasurementHold;
using BranoRex.Menu.Program.AutoProgram.CustomTestType;
using BranoRex.TestHardware;
using System.Windows.Forms;
using Model.Controls;
using SchematicDefinition;
using Service;
using Model.Enums;
using Model.TestType.Application;
using Model.TestType.DCResistance;
using Model.TestType.DCResistance3Terminal;
using Model.TestType.FunctionalTest;
using Model.TestType.Inductance;
using Model.TestType.InternalOpen;
using Model.TestType.InternalShort;
using Model.TestType.ParameterFamily4Wires;
using Model.TestType.Phase;
using Model.TestType.RatioOrTurn3Terminals;
using Model.TestType.ZeroCrossing;
using BranoRex.TestHardware.HardwareType.AT.Control;
using BranoRex.TestHardware.HardwareType.AT.MiscInstruments.ProbeBreakout;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// Each of these arrays holds a single delimiter, the shape string.Split expects when
        /// splitting on a string, not a char. Splitting on "\n" alone leaves a trailing '\r' on
        /// every line of Windows text. Keeping both forms lets a caller choose the newline style of
        /// the text it gets.
        /// </summary>
        private static readonly string[] separator = { "\n" };
        /// <summary>
        /// Splitting on "\r\n" breaks only at full Windows line endings. A bare "\n" is never
        /// matched, so text with Unix line endings comes back as a single element.
        /// </summary>
        private static readonly string[] separatorArray = { "\r\n" };
    }
}
