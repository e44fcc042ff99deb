using System;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The stress-test step of the wizard: the parameters of one HPAC, HPDC or HPF test. Terminals
    /// and limits are set later, when the program is generated.
    /// </summary>
    public partial class frmTest23Parameter : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly bool _useParametersDefault;
        private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;

        public frmTest23Parameter(EnumTestType testType, bool useParametersDefault,
          ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _useParametersDefault = useParametersDefault;
            _test = test;
        }

        private void frmTest23Parameter_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the wizard re-adds this form to its panel.
            Load -= frmTest23Parameter_Load;
            Init();
        }

        private void Init()
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // The wizard preset these values for the part type (CT and ILK types); they are used as
            // given.
            parameterUserControl.Enabled = !_useParametersDefault;
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            _test.Parameter = parameterUserControl.GetParameter();
            this.TestTakenGeneral = TestTakenOutput.GT23(_testType, _test);
        }
    }
}
