/*
 * Lets the user set the parameters and the primary and secondary terminal pairs shared by two
 * tests, _testCTM and _testCTP. The constructor stores both tests and their types. On the first
 * Load, InitCT writes default values into the first three parameters of _testCTM and binds one
 * parameter control and two terminal controls to it. On OK, the same controls are read back into
 * each test in turn. For each test whose terminals need no change, an output is built through
 * TestTakenOutput and its values are copied into the public properties.
 */
using System;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class frmCTParamAndTerminal : FormTest
    {
        /// <summary>
        /// Each test type is passed to the terminal controls when reading terminals back and to
        /// TestTakenOutput when building output.
        /// </summary>
        private readonly EnumTestType _testTypeCTM;
        private readonly EnumTestType _testTypeCTP;

        /// <summary>
        /// InitCT fills the controls only from this test; _testCTP gets its values from those
        /// controls on OK.
        /// </summary>
        private readonly ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _testCTM;
        private readonly ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _testCTP;

        /// <summary>
        /// These are set on OK by whichever test succeeded last. CTP is handled second, so its
        /// values replace CTM's when both succeed.
        /// </summary>
        public float PrimaryCurrent { get; set; }
        public float BurdenResistance { get; set; }
        public float Frequency { get; set; }

        public string PrimaryCurrentUnit { get; set; }
        public string BurdenResistanceUnit { get; set; }
        public string FrequencyUnit { get; set; }

        /// <summary>
        /// Each stays unset until OK succeeds for its test.
        /// </summary>
        public TestTakenGeneral ctm { get; set; }
        public TestTakenGeneral ctp { get; set; }

        public string SecondaryHighTerminal { get; set; }
        public string SecondaryLowTerminal { get; set; }
        public string PrimaryHighTerminal { get; set; }
        public string PrimaryLowTerminal { get; set; }

        public frmCTParamAndTerminal(EnumTestType testTypeCTM, EnumTestType testTypeCTP,
          ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> testCTM,
          ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testCTP)
        {
            InitializeComponent();
            _testTypeCTM = testTypeCTM;
            _testTypeCTP = testTypeCTP;
            _testCTM = testCTM;
            _testCTP = testCTP;
        }

        private void frmCTParamAndTerminal_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the wizard re-adds this form to its panel.
            Load -= frmCTParamAndTerminal_Load;
            InitCT();
        }

        private void InitCT()
        {
            // This needs at least three parameter objects, each with a non-null Option. Index 0
            // holds primary current (100 A), 1 holds burden resistance (20 Ohm) and 2 holds
            // frequency (50 Hz), the same indexes btnOK_Click reads.
            _testCTM.Parameter.ParametersObjects[0].ParameterValue = 100;
            _testCTM.Parameter.ParametersObjects[1].ParameterValue = 20;
            _testCTM.Parameter.ParametersObjects[2].ParameterValue = 50;

            _testCTM.Parameter.ParametersObjects[0].Option.OptionValue = "A";
            _testCTM.Parameter.ParametersObjects[1].Option.OptionValue = "Ohm";
            _testCTM.Parameter.ParametersObjects[2].Option.OptionValue = "Hz";

            // Both terminal controls get the same winding list.
            var initialwindingList = TerminalWindings;
            // This needs at least two terminals. Index 0 is the primary pair and 1 is the
            // secondary pair, matching the order GetInitialTestCTM adds them back.
            ITerminalHighAndLow primaryTerminalHighAndLow = _testCTM.Terminals[0];
            ITerminalHighAndLow secondaryTerminalHighAndLow = _testCTM.Terminals[1];

            parameterUserControl.Initialize_Parameters(_testCTM.Parameter, "", _testTypeCTM.ToString());
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primaryTerminalHighAndLow, initialwindingList);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondaryTerminalHighAndLow, initialwindingList);
        }

        private bool GetInitialTestCTM()
        {
            // Returns true when either terminal control asks for a change; btnOK_Click then builds
            // no output for this test.
            bool changeRequested = false;

            _testCTM.Parameter = parameterUserControl.GetParameter();

            // Clearing before adding keeps exactly two entries, in primary-then-secondary order.
            _testCTM.Terminals.Clear();
            _testCTM.Terminals.Add(this.primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool primaryChangeRequested, _testTypeCTM));
            _testCTM.Terminals.Add(this.secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool secondaryChangeRequested, _testTypeCTM));
            if (primaryChangeRequested || secondaryChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        private bool GetInitialTestCTP()
        {
            bool changeRequested = false;

            // The same parameter control supplies both tests, so CTP gets the values entered for
            // CTM.
            _testCTP.Parameter = parameterUserControl.GetParameter();

            _testCTP.Terminals.Clear();
            // The controls are read with the CTP test type, so the result can differ from the read
            // done for CTM.
            _testCTP.Terminals.Add(this.primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool primaryChangeRequested, _testTypeCTP));
            _testCTP.Terminals.Add(this.secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool secondaryChangeRequested, _testTypeCTP));
            if (primaryChangeRequested || secondaryChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            // CTM is handled before CTP. When both succeed, TestTakenGeneral and the measurement
            // properties end up holding CTP's values.
            bool ctmChangeRequested = GetInitialTestCTM();
            if (!ctmChangeRequested)
            {
                ctm = TestTakenOutput.GT13(_testTypeCTM, _testCTM);
                // GT13 is called a second time here instead of reusing ctm, so ctm and
                // TestTakenGeneral each receive their own call's result.
                this.TestTakenGeneral = TestTakenOutput.GT13(_testTypeCTM, _testCTM);

                this.PrimaryCurrent = _testCTM.Parameter.ParametersObjects[0].ParameterValue;
                this.PrimaryCurrentUnit = _testCTM.Parameter.ParametersObjects[0].Option.OptionValue;

                this.BurdenResistance = _testCTM.Parameter.ParametersObjects[1].ParameterValue;
                this.BurdenResistanceUnit = _testCTM.Parameter.ParametersObjects[1].Option.OptionValue;

                this.Frequency = _testCTM.Parameter.ParametersObjects[2].ParameterValue;
                this.FrequencyUnit = _testCTM.Parameter.ParametersObjects[2].Option.OptionValue;
            }

            bool ctpChangeRequested = GetInitialTestCTP();
            if (!ctpChangeRequested)
            {
                ctp = TestTakenOutput.GT29(_testTypeCTP, _testCTP);
                this.TestTakenGeneral = TestTakenOutput.GT29(_testTypeCTP, _testCTP);

                this.PrimaryCurrent = _testCTP.Parameter.ParametersObjects[0].ParameterValue;
                this.PrimaryCurrentUnit = _testCTP.Parameter.ParametersObjects[0].Option.OptionValue;

                this.BurdenResistance = _testCTP.Parameter.ParametersObjects[1].ParameterValue;
                this.BurdenResistanceUnit = _testCTP.Parameter.ParametersObjects[1].Option.OptionValue;

                this.Frequency = _testCTP.Parameter.ParametersObjects[2].ParameterValue;
                this.FrequencyUnit = _testCTP.Parameter.ParametersObjects[2].Option.OptionValue;
            }

            // These are read from _testCTM even if its change was requested, because
            // GetInitialTestCTM refilled its terminals either way.
            this.PrimaryHighTerminal = _testCTM.Terminals[0].HighTerminal;
            this.PrimaryLowTerminal = _testCTM.Terminals[0].LowTerminal;

            this.SecondaryHighTerminal = _testCTM.Terminals[1].HighTerminal;
            this.SecondaryLowTerminal = _testCTM.Terminals[1].LowTerminal;
        }
    }
}
