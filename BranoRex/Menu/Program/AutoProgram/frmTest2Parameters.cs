/*
 * Edits one test's parameter set and its high and low terminal lists. Load unhooks itself and
 * fills the parameter control and both terminal controls from the test. On OK, the test's
 * parameter and terminals are replaced with values read back from the controls, then a result is
 * built by GT2 and Voltage and Frequency are read from the first two parameter values.
 */
#region Using

using Model.Enums;
using Model.TestType.Interface;

using System;
using System.Collections.Generic;

using BranoRex.UserControl;

#endregion Using

namespace BranoRex.Menu.Program.AutoProgram
{
	public partial class frmTest2Parameters : FormTest
	{
		#region Constructors

		private readonly List<string> _lsILKHigh;
		private readonly List<string> _lsILKLow;
		private readonly EnumTestType _testType;
		/// <summary>
		/// Shared with the caller and changed in place by btnOK_Click; Init needs it to hold at
		/// least two terminals.
		/// </summary>
		private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;

		public frmTest2Parameters(EnumTestType testType, List<string> lsILKHigh, List<string> lsILKLow, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
		{
			InitializeComponent();

			_testType = testType;
			_test = test;
			_lsILKHigh = lsILKHigh;
			_lsILKLow = lsILKLow;
		}

		#endregion Constructors

		#region Methods

		private void frmTest2Parameters_Load(object sender, EventArgs e)
		{
			// Mono raises Load again each time the wizard re-adds this form to its panel.
			Load -= frmTest2Parameters_Load;
			Init();
		}

		private void Init()
		{
			var tmpWinding = TerminalWindings;
			// Index 0 is high and index 1 low, the same order GetInitialTest uses when it adds
			// them back.
			var tmpHighTerminalAvailableAndUsed = _test.Terminals[0];
			var tmpLowTerminalAvailableAndUsed = _test.Terminals[1];

			parameterUserControl.Initialize_Parameters(_test.Parameter, string.Empty, _testType.ToString());

			highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(tmpHighTerminalAvailableAndUsed, tmpWinding);
			lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(tmpLowTerminalAvailableAndUsed, tmpWinding);
		}

		private void GetInitialTest()
		{
			_test.Parameter = parameterUserControl.GetParameter();

			// A new list, so the old terminal objects are not edited but dropped.
			_test.Terminals = new List<ITerminalAvailableAndUsed>();

			// Clearing first stops a second OK click from adding the constructor's strings twice.
			highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Clear();
			lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Clear();

			for (int i = 0; i < _lsILKHigh.Count; i++)
				highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Add(_lsILKHigh[i]);

			for (int i = 0; i < _lsILKLow.Count; i++)
				lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Add(_lsILKLow[i]);

			// Emptied so both terminals read back with only the constructor's strings as used.
			highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
			lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();

			var tmpHighTerminalAvailableAndUsed = highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
			var tmpLowTerminalAvailableAndUsed = lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

			_test.Terminals.Add(tmpHighTerminalAvailableAndUsed);
			_test.Terminals.Add(tmpLowTerminalAvailableAndUsed);
		}

		#endregion Methods

		#region Properties

		public float Voltage { get; set; }

		public float Frequency { get; set; }

		#endregion Properties

		#region ButtonHandlers

		public void btnOK_Click(object sender, EventArgs e)
		{
			// Must run first so GT2 and the reads below see the edited parameters.
			GetInitialTest();

			TestTakenGeneral = Service.TestOuput.TestTakenOutput.GT2(_testType, _test);

			// Needs at least two parameter objects: index 0 becomes Voltage, index 1 Frequency.
			Voltage = _test.Parameter.ParametersObjects[0].ParameterValue;
			Frequency = _test.Parameter.ParametersObjects[1].ParameterValue;
		}

		#endregion ButtonHandlers
	}
}
