/*
 * Edits a two-terminal X/Y test in a dialog: on Load each user control is filled from the injected
 * test object, and Save or Measure first warns when X and Y use the same terminals, then copies
 * every control's value back into that same test object. Save turns the test into a test-taken
 * record chosen by the selected tab name and closes with OK. Measure builds a command from the
 * test, runs a measurement dialog and writes the returned value into the limit control.
 */
using Model;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.TestType;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
	public partial class frmTest8 : FormTest
	{
		public frmTest8(string SelectedTab, Model.Enums.EnumTestType testType, Model.TestType.Interface.ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
		{
			// The controls must exist here, but they are filled later, in Init on Load.
			InitializeComponent();
			this._testType = testType;
			this._test = test;
			_strSelectedTab = SelectedTab;
		}

		private void frmTest8_Load(object sender, EventArgs e)
		{
			Init();
		}

		private void Init()
		{
			List<Model.Schematic.Winding> list = TerminalWindings;
			// The test needs at least two terminals: index 0 feeds the X control and index 1 the Y
			// control.
			ITerminalHighAndLow terminal = _test.Terminals[0];
			ITerminalHighAndLow terminal2 = _test.Terminals[1];

			integrationUserControl.Initialize_IIntegration(_test.Integration);
			parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
			xTerminalHighAndLowUserControl.Initialize_ITerminal(terminal, list);
			yTerminalHighAndLowUserControl.Initialize_ITerminal(terminal2, list);
			limitMatchingNominalRatioUserControl.Initialize_ILimit(_test.Limit);
			userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
			compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, this._testType);
		}

		public void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// No means either the terminals differ or the user chose to keep matching
				// terminals; only Yes stops the save.
				if (XYTerminal() == DialogResult.No)
				{
					// A true result means a terminal control asked for a change, so nothing is
					// recorded and the form stays open.
					if (!GetInitialTest())
					{
						// Any tab name other than the two checked here is recorded as a diagnostic
						// test.
						if (_strSelectedTab == "GeneralTests")
						{
							TestTakenGeneral = TestTakenOutput.GT8(_testType, _test);
						}
						else if (_strSelectedTab == "AuditTests")
						{
							TestTakenAudit = TestTakenOutput.GT8Audit(_testType, _test);
						}
						else
						{
							TestTakenDiagnostic = TestTakenOutput.GT8Diagnostic(_testType, _test);
						}
						base.DialogResult = DialogResult.OK;
						Close();
					}
				}
				else return;
			}
			catch (Exception ex)
			{
				// Errors leave the form open, but _test may already hold the edited values.
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private bool GetInitialTest()
		{
			bool changeRequested = false;

			_test.Integration = integrationUserControl.GetIIntegration();
			_test.Parameter = parameterUserControl.GetParameter();
			// A fresh list replaces the old terminals, so the X terminal is always added first and
			// the Y terminal second.
			_test.Terminals = new List<ITerminalHighAndLow>();
			bool xChangeRequested; _test.Terminals.Add(xTerminalHighAndLowUserControl.GetTerminalHighAndLow(out xChangeRequested, _testType));
			bool yChangeRequested; _test.Terminals.Add(yTerminalHighAndLowUserControl.GetTerminalHighAndLow(out yChangeRequested, _testType));
			// _bMeasurementMode is true only while btnMeasure_Click runs, so a save reads the
			// limit in normal mode.
			_test.Limit = limitMatchingNominalRatioUserControl.GetLimitMatchingNominalRatio(_bMeasurementMode);
			_test.UserOffset = userOffsetUserControl.GetUserOffset();
			_test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
			// The non-short-circuit | combines both flags; both were already set by the two calls
			// above.
			if (xChangeRequested | yChangeRequested)
				changeRequested = true;
			return changeRequested;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnMeasure_Click(object sender, EventArgs e)
		{
			_bMeasurementMode = true;
			string measureCommand = string.Empty;
			try
			{
				string strComPort = Properties.Settings.Default.Port;
				frmMeasurementDialogue frmMeasurement = new frmMeasurementDialogue { ComPort = strComPort };
				if (XYTerminal() == DialogResult.No)
				{
					if (!GetInitialTest())
					{
						measureCommand = Service.Tester.MeasureService.GT8(_testType, _test);
						frmMeasurement.MeasureCommand = measureCommand;
						// The measurement dialog receives an empty list of compensation types.
						frmMeasurement.EnmCompensationType = new List<Model.Enums.EnumCompensationType>();
						DialogResult dr = frmMeasurement.ShowDialog();
						float fMeasureValue = frmMeasurement.MeasureValue;
						// The value is read in every case but applied only when the dialog returns
						// OK.
						if (dr == DialogResult.OK)
						{
							limitMatchingNominalRatioUserControl.SetMeasureValues(fMeasureValue.ToString());
						}
					}
				}
				else return;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Resetting in finally keeps later saves out of measurement mode, even after an
				// error or an early return.
				_bMeasurementMode = false;
			}
		}

		private DialogResult XYTerminal()
		{
			DialogResult dialogResult = DialogResult.No;
			// Terminals match in either orientation: X low A with high B matches Y low A with high
			// B, and also Y low B with high A.
			if (xTerminalHighAndLowUserControl.cbxLowTerminal.Text == yTerminalHighAndLowUserControl.cbxLowTerminal.Text && xTerminalHighAndLowUserControl.cbxHighTerminal.Text == yTerminalHighAndLowUserControl.cbxHighTerminal.Text ||
				xTerminalHighAndLowUserControl.cbxLowTerminal.Text == yTerminalHighAndLowUserControl.cbxHighTerminal.Text && xTerminalHighAndLowUserControl.cbxHighTerminal.Text == yTerminalHighAndLowUserControl.cbxLowTerminal.Text)
			{
				dialogResult = MessageBox.Show(Resources.XandYTerminals, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			}
			return dialogResult;
		}

		private readonly string _strSelectedTab = string.Empty;
		private readonly Model.Enums.EnumTestType _testType;
		private readonly ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test;
		private bool _bMeasurementMode = false;
	}
}
