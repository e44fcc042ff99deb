using System;
using Model.Enums;
using Model.TestType.Interface;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The input-winding step of the wizard for SMPS and gate drive transformers: only the high and
    /// low terminal of the input winding, taken as the primary.
    /// </summary>
    public partial class frmTest21Terminal : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly bool _enableLowTerminal;
        private readonly ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        public string HighTerminal { get; set; }
        public string LowTerminal { get; set; }

        public frmTest21Terminal(EnumTestType testType,
          ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test,
          bool enableLowTerminal)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _enableLowTerminal = enableLowTerminal;
        }

        private void frmTest21Terminal_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the wizard re-adds this form to its panel.
            Load -= frmTest21Terminal_Load;
            Init();
        }

        private void Init()
        {
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            // False when the wizard preset the terminal pair; the low terminal then stays as preset.
            terminalHighAndLowUserControl.cbxLowTerminal.Enabled = _enableLowTerminal;
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out _, _testType);
            this.HighTerminal = _test.Terminals.HighTerminal;
            this.LowTerminal = _test.Terminals.LowTerminal;
        }
    }
}
