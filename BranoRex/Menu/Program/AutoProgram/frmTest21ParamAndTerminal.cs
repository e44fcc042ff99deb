using System;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The input-winding step of the wizard for most part types: the MAGI signal (voltage and
    /// frequency) and the energised high and low terminals.
    /// </summary>
    public partial class frmTest21ParamAndTerminal : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly bool _enableLowTerminal;
        private readonly ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test;

        public float Voltage { get; set; }
        public float Frequency { get; set; }

        public string HighTerminal { get; set; }
        public string LowTerminal { get; set; }

        public frmTest21ParamAndTerminal(EnumTestType testType,
          ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test,
          bool enableLowTerminal)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _enableLowTerminal = enableLowTerminal;
        }

        private void frmTest21ParamAndTerminal_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the wizard re-adds this form to its panel.
            Load -= frmTest21ParamAndTerminal_Load;
            Init();
        }

        private void Init()
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            // False when the wizard preset the terminal pair of the part type; the low terminal
            // then stays as preset.
            terminalHighAndLowUserControl.cbxLowTerminal.Enabled = _enableLowTerminal;
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            _test.Parameter = parameterUserControl.GetParameter();
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool changeRequested, _testType);
            if (!changeRequested)
            {
                this.TestTakenGeneral = TestTakenOutput.GT21(_testType, _test);
            }

            // MAGI parameters: slot 0 is the voltage and slot 1 the frequency.
            this.Voltage = _test.Parameter.ParametersObjects[0].ParameterValue;
            this.Frequency = _test.Parameter.ParametersObjects[1].ParameterValue;
            this.HighTerminal = _test.Terminals.HighTerminal;
            this.LowTerminal = _test.Terminals.LowTerminal;
        }
    }
}
