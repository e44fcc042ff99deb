/*
 * Groups the configured test definitions into one settable object, one property per test kind,
 * with no logic of its own. Each property is a plain auto-property that stays null until a caller
 * assigns it.
 */
using Model;
using Model.TestType;
using Model.TestType.Interface;

namespace Service
{
    public class TestService
    {
        /// <summary>
        /// Unlike the other properties, this one takes a single ITerminal rather than the
        /// high-and-low terminal pair.
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> CTY { get; set; }
        /// <summary>
        /// R2 and L2 both use the two-terminal XY interface and differ only in their matching limit
        /// type: XY resistance here, nominal ratio for L2.
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> R2 { get; set; }
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> L2 { get; set; }
        /// <summary>
        /// From here down, every property has the identical generic shape, with high-and-low
        /// terminals and min-max limits.
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> R { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LS { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LP { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSB { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPB { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZB { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSBX { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPBX { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZBX { get; set; }
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> QL { get; set; }
    }
}
