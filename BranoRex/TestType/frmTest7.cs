/*
 * Edits a two-terminal X/Y test in a dialog. On load, Init pushes the test's integration, both
 * terminals, limit, user offset and compensation into their user controls. Save and Measure both
 * call GetInitialTest, which reads every control back into the same _test object and replaces its
 * parts. Save then builds a file-output string and stores a taken-test record on the base form,
 * chosen by tab name, before closing with OK. Measure turns the test into a command, runs a
 * measurement dialog and writes the result into the limit control. Both stop early when either
 * terminal control reports a requested change.
 */
using System;
using System.Collections.Generic;
using Model.Enums;
using Model.TestType.Interface;
using Model.TestProgram;
using Model.Schematic;

namespace BranoRex.TestType
{
    public partial class frmTest7 : FormTest
    {
        /// <summary>
        /// Only "GeneralTests" and "AuditTests" are matched on Save; any other value, including the
        /// empty default, produces a diagnostic record.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private readonly EnumTestType _testType;
        /// <summary>
        /// GetInitialTest overwrites this object's parts in place, so after a Measure the caller's
        /// test already holds the edited values even if the form is then cancelled.
        /// </summary>
        private readonly ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> _test;
        /// <summary>
        /// True only while btnMeasure_Click runs; it is passed to the limit control when that
        /// control is read back.
        /// </summary>
        bool _bMeasurementMode = false;
        public frmTest7(string SelectedTab, EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest7_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            // The same winding list from FormTest is offered to both terminal controls.
            List<Winding> lstWindings = TerminalWindings;

            // Terminals needs at least two entries: index 0 feeds the X control and index 1 the Y
            // control, the same order GetInitialTest rebuilds them in.
            ITerminalHighAndLow xTerminalHighAndLow = _test.Terminals[0];
            ITerminalHighAndLow yTerminalHighAndLow = _test.Terminals[1];

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            xTerminalHighAndLowUserControl.Initialize_ITerminal(xTerminalHighAndLow, lstWindings);
            yTerminalHighAndLowUserControl.Initialize_ITerminal(yTerminalHighAndLow, lstWindings);
            limitMatchingXYResistanceUserControl.Initialize_ILimit(_test.Limit);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);

            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
            
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Controls are written into _test before the flag is checked; if a terminal
                // control asks for a change, nothing else happens and the form stays open.
                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    System.Text.StringBuilder strBuild = new System.Text.StringBuilder();

                    strBuild.Append(_testType);
                    // The append order fixes the field order of the file output: test type,
                    // parameter, integration, terminals, user offset, limit, optional
                    // compensation, then the terminator.
                    strBuild.Append(Service.TestOuput.SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, null, _test.UserOffset));
                    strBuild.Append(Service.TestOuput.IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                    strBuild.Append(Service.TestOuput.TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                    strBuild.Append(Service.TestOuput.UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));

                    strBuild.Append(Service.TestOuput.LimitOutputService.LimitMatchingXYResistanceFileOutput(_test.Limit));

                    // Compensation is written only when CompensationObjects is set and its first
                    // entry's DisableLoadComp differs from the literal "DisableLoadComp"; later
                    // entries are not checked.
                    if (_test.Compensation.CompensationObjects != null)
                    {
                        if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                        {
                            strBuild.Append(Service.TestOuput.CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                        }
                    }

                    // Terminator appended after every record, whichever fields came before.
                    strBuild.Append(", **********");

                    // The three records differ only in type; each gets the same test, UI text from
                    // GT7 and file string.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        base.TestTakenGeneral = new TestTakenGeneral()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = Service.TestOuput.UIOutputService.GT7(_testType, _test),
                            FileOutput = strBuild.ToString()
                        };
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        base.TestTakenAudit = new TestTakenAudit()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = Service.TestOuput.UIOutputService.GT7(_testType, _test),
                            FileOutput = strBuild.ToString()
                        };
                    }
                    else
                    {
                        base.TestTakenDiagnostic = new TestTakenDiagnostic()
                        {
                            EnmTestType = _testType,
                            Test = _test,
                            UIOutput = Service.TestOuput.UIOutputService.GT7(_testType, _test),
                            FileOutput = strBuild.ToString()
                        };
                    }

                    // OK lets the opener know that one of the TestTaken properties was set.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown and the form stays open with no DialogResult set.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        private bool GetInitialTest()
        {
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();

            _test.Terminals = new List<ITerminalHighAndLow>();
            bool xChangeRequested = false;
            // Both terminals are read before the flag check so both controls can report. X is
            // added first and Y second, matching the indices Init reads them from.
            _test.Terminals.Add(xTerminalHighAndLowUserControl.GetTerminalHighAndLow(out xChangeRequested, _testType));
            bool yChangeRequested = false;
            _test.Terminals.Add(yTerminalHighAndLowUserControl.GetTerminalHighAndLow(out yChangeRequested, _testType));

            // During Measure the limit is read with the measurement flag true, during Save with it
            // false.
            _test.Limit = limitMatchingXYResistanceUserControl.GetLimitMatchingXYResistance(_bMeasurementMode);

            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // Either terminal control requesting a change makes the whole result true.
            if (xChangeRequested || yChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before the try and reset after the catch, so the flag is cleared even when an
            // exception is shown.
            _bMeasurementMode = true;

            try
            {
                // The port comes from application settings.
                Service.frmMeasurementDialogue frmMeasurementDialogue = new Service.frmMeasurementDialogue { ComPort = BranoRex.Properties.Settings.Default.Port };

                bool changeRequested = GetInitialTest();
                if (!changeRequested)
                {
                    string sMeasureCommand = Service.Tester.MeasureService.GT7(_testType, _test);

                    frmMeasurementDialogue.MeasureCommand = sMeasureCommand;
                    // An empty compensation-type list is passed to the dialog.
                    frmMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType>();
                    System.Windows.Forms.DialogResult dialogResult = frmMeasurementDialogue.ShowDialog();
                    // MeasureValue is read whatever the dialog result is, but only used on OK.
                    float fltMeasurement = frmMeasurementDialogue.MeasureValue;
                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        // The float is converted with ToString, so its text follows the current
                        // culture.
                        limitMatchingXYResistanceUserControl.SetMeasureValues(fltMeasurement.ToString(), _testType);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Editor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            _bMeasurementMode = false;
        }
    }
}
