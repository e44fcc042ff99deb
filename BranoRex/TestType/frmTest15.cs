/*
 * Edits a test that has three terminals, a limit, a user offset and a compensation. On load, the
 * values of the passed test are copied into the user controls. Save checks the primary and
 * secondary terminals, reads every control back into the same test instance, builds a
 * comma-separated file line, and stores it as a general, audit or diagnostic record before closing
 * with OK. Measure reads the controls the same way, sends a command through a measurement dialog
 * and writes the result into the limit control. `_bMeasurementMode` is the only state shared
 * between a button handler and `GetInitialTest`.
 */
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Text;
using BranoRex.Properties;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest15 : FormTest
    {
        #region Variable

        private readonly EnumTestType _testType;
        /// <summary>
        /// The caller's instance; `GetInitialTest` overwrites its properties in place each time it
        /// runs, whether from Save or Measure.
        /// </summary>
        private readonly ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// "GeneralTests" and "AuditTests" pick their own record type; any other value, including
        /// empty, produces a diagnostic record.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// True only while `btnMeasure_Click` runs, and passed to the limit control when it is
        /// read.
        /// </summary>
        private bool _bMeasurementMode = false;

        #endregion Variable

        #region Constructor

        public frmTest15(string SelectedTab, EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The controls exist after this call but stay empty until the Load event runs `Init`.
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        #endregion Constructor

        #region Event

        private void frmTest15_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Initialize setting
        /// </summary>
        private void Init()
        {
            // The three terminal controls are all given this same windings list.
            List<Model.Schematic.Winding> windings = TerminalWindings;

            // `Terminals` must hold at least three entries in the order energized, primary,
            // secondary; `GetInitialTest` rebuilds the list in this same order.
            ITerminalHighAndLow energizedTerminal = _test.Terminals[0];
            ITerminalHighAndLow primaryTerminal = _test.Terminals[1];
            ITerminalHighAndLow secondaryTerminal = _test.Terminals[2];

            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            energizedTerminalHighAndLowUserControl.Initialize_ITerminal(energizedTerminal, windings);
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primaryTerminal, windings);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondaryTerminal, windings);

            // Only PHAS passes "PHAS" to the limit control; every other type passes an empty
            // string.
            if (_testType == EnumTestType.PHAS)
            {
                limitMinMax2OptionLimitUserControl.Initialize_ILimit(_test.Limit, "PHAS");
            }
            else
            {
                limitMinMax2OptionLimitUserControl.Initialize_ILimit(_test.Limit, "");
            }

            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Saves only when the terminal check passes and no terminal control asks for a change;
        /// otherwise the form stays open.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // No means the terminals differ, or the user declined to change them; Yes returns
                // without reading or saving anything.
                if (PrimarySecondaryTerminal() == System.Windows.Forms.DialogResult.No)
                {
                    bool changeRequested = GetInitialTest();

                    // When any terminal control reports a requested change, saving neither
                    // stores the test nor closes the dialog.
                    if (!changeRequested)
                    {
                        #region FileOutput

                        StringBuilder sbFileOutput = new StringBuilder();

                        // The enum is written by its name, so the line starts with the test type
                        // followed by a comma.
                        sbFileOutput.Append(_testType);
                        sbFileOutput.Append(", ");

                        // The limit and user-offset prefixes come first, then parameter,
                        // integration, terminals, user offset and limit, in this order.
                        sbFileOutput.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
                        sbFileOutput.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

                        sbFileOutput.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                        sbFileOutput.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                        sbFileOutput.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
                        sbFileOutput.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                        sbFileOutput.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

                        // Compensation is appended only when the object list exists and its first
                        // entry is not marked "DisableLoadComp"; this needs `Compensation` to be
                        // non-null and, when the list exists, not empty.
                        if (_test.Compensation.CompensationObjects != null)
                        {
                            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                            {
                                sbFileOutput.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                            }
                        }

                        // Every saved line ends with this fixed terminator.
                        sbFileOutput.Append(", **********");

                        #endregion

                        if (_strSelectedTab == "GeneralTests")
                        {
                            // `Test` refers to `_test` itself, so later edits to that object also
                            // show through this record.
                            TestTakenGeneral = new TestTakenGeneral
                            {
                                EnmTestType = _testType,
                                //Point to the same instance 
                                Test = _test,
                                UIOutput = UIOutputService.GT15(_testType, _test),
                                FileOutput = sbFileOutput.ToString()
                            };
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = new TestTakenAudit
                            {
                                EnmTestType = _testType,
                                //Point to the same instance 
                                Test = _test,
                                UIOutput = UIOutputService.GT15(_testType, _test),
                                FileOutput = sbFileOutput.ToString()
                            };
                        }
                        else
                        {
                            TestTakenDiagnostic = new TestTakenDiagnostic
                            {
                                EnmTestType = _testType,
                                //Point to the same instance 
                                Test = _test,
                                UIOutput = UIOutputService.GT15(_testType, _test),
                                FileOutput = sbFileOutput.ToString()
                            };
                        }

                        // OK is set before `Close` so the caller can tell a saved test apart from
                        // a cancelled one.
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // The form stays open after an error, but `_test` may already hold values read
                // from the controls.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Get Test
        /// </summary>
        /// <returns></returns>
        private bool GetInitialTest()
        {
            // Reads every control into `_test` and returns true if any of the three terminal
            // controls reports a requested change.
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();

            // Clear list of Terminals
            _test.Terminals = new List<ITerminalHighAndLow>();
            _test.Terminals.Add(energizedTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool energizedChangeRequested, _testType));
            _test.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool primaryChangeRequested, _testType));
            _test.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bool secondaryChangeRequested, _testType));

            // The measurement flag lets the limit control read differently while a measurement is
            // running.
            _test.Limit = limitMinMax2OptionLimitUserControl.GetLimitMinMax(_bMeasurementMode);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // The result depends only on the terminal controls; the other controls cannot block a
            // save or a measurement.
            if (energizedChangeRequested || primaryChangeRequested || secondaryChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting `DialogResult` or creating a record, but `_test` keeps any
            // values that an earlier Measure copied into it.
            Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before the `try` and cleared after the `catch`; because the `catch` handles
            // every exception, the flag is reset even when measuring fails.
            _bMeasurementMode = true;

            try
            {
                // The COM port comes from the application settings each time Measure is clicked.
                frmMeasurementDialogue frmMeasurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = Properties.Settings.Default.Port
                };

                // The controls are read first so that the measure command reflects what is
                // currently on screen.
                bool changeRequested = GetInitialTest();

                if (!changeRequested)
                {
                    string strCommand = MeasureService.GT15(_testType, _test);
                    frmMeasurementDialogue.MeasureCommand = strCommand;
                    // Measuring offers load compensation.
                    frmMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType> { EnumCompensationType.LoadCompensation };

                    System.Windows.Forms.DialogResult dr = frmMeasurementDialogue.ShowDialog();
                    // The value is read whatever the dialog returns, but it is applied only on OK.
                    float fMeasureValue = frmMeasurementDialogue.MeasureValue;

                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // `ToString` uses the current culture, so the decimal separator follows
                        // the system settings.
                        limitMinMax2OptionLimitUserControl.SetMeasureValues(fMeasureValue.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            _bMeasurementMode = false;
        }

        /// <summary>
        /// Warns when the primary and secondary terminals use the same pair, either in the same
        /// order or swapped; for example, primary low A and high B against secondary low B and high
        /// A triggers the warning.
        /// </summary>
        private System.Windows.Forms.DialogResult PrimarySecondaryTerminal()
        {
            // No is the default, so save goes ahead when the terminals differ.
            System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.No;

            // `&&` binds tighter than `||`, so this reads as same order or swapped order.
            if (primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text && primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text ||
                (primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text && primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                // Yes means the user wants to change the terminals, which makes Save return
                // without saving.
                dr = System.Windows.Forms.MessageBox.Show(Resources.PriSecTheSame + Environment.NewLine + Resources.WishToMakeChanges, Resources.Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return dr;
        }

        #endregion Event
    }
}
