/*
 * Hosts a dialog that edits one polarity-capable test through a set of user controls. On Load,
 * Init copies the test's integration, parameter, three terminal pairs, limit, polarity, offset and
 * compensation into those controls. Save and Measure both run PrimarySecondaryTerminal first and
 * then GetInitialTest, which writes the control values back into the same test object. Save turns
 * the test into an output record chosen by the selected tab and closes with OK. Measure builds a
 * command, runs a measurement dialog and puts the returned value into the limit control.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    public partial class frmTest12 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// GetInitialTest changes this object in place; Terminals index 0 is the energized pair, 1
        /// the primary pair and 2 the secondary pair.
        /// </summary>
        private readonly ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test;
        /// <summary>
        /// Only "GeneralTests" and "AuditTests" are matched in btnSave_Click; any other value,
        /// including the empty default, is saved as a diagnostic test.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// This flag is true only while btnMeasure_Click runs, so GetInitialTest reads the limit in
        /// measurement form only for a Measure click.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest12(string SelectedTab, EnumTestType testType,
            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow,
            ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity,
            ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest12_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Method to get the Windings for the selected DUT Type then populate the common controls with the Windoing.
        /// </summary>
        private void Init()
        {
            //initialize windings.
            List<Winding> windings = TerminalWindings;

            // This needs Terminals to hold at least three entries in energized, primary, secondary
            // order; a shorter list throws here during Load.
            ITerminalHighAndLow Energize = _test.Terminals[0];
            ITerminalHighAndLow Primary = _test.Terminals[1];
            ITerminalHighAndLow Secondary = _test.Terminals[2];
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter,"",_testType.ToString());
            energizedTerminalHighAndLowUserControl.Initialize_ITerminal(Energize, windings);
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(Primary, windings);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(Secondary, windings);
            limitRatioAndTurnsUserControl.Initialize_ILimit(_test.Limit);
            polarityUserControl.Initialize_IPolarity(_test.Polarity);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The save goes ahead only on No, which is returned when the primary and secondary
                // terminals differ or when the user declines to make changes.
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    // _test is overwritten before the change check, so if a terminal control
                    // requests a change the form stays open with _test already updated.
                    bool changeRequested = GetInitialTest();
                    if (!changeRequested)
                    {
                        if (_strSelectedTab == "GeneralTests")
                        {
                            TestTakenGeneral = TestTakenOutput.GT12(this._testType, _test);
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = TestTakenOutput.GT12Audit(this._testType, _test);
                        }
                        else
                        {
                            TestTakenDiagnostic = TestTakenOutput.GT12Diagnostic(this._testType, _test);
                        }
                        // Setting DialogResult to OK tells the caller to read the TestTaken
                        // property that matches the tab.
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves the form open, and _test may already hold some of the new
                // values.
                MessageBox.Show(ex.Message,"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool GetInitialTest()
        {
            bool changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // A new list replaces the old one, so the three Adds below rebuild indices 0, 1 and 2
            // in the order that Init reads.
            _test.Terminals = new List<ITerminalHighAndLow>();
            
            bool energizedChangeRequested;

            _test.Terminals.Add(energizedTerminalHighAndLowUserControl.GetTerminalHighAndLow(out energizedChangeRequested, _testType));
            bool primaryChangeRequested;
            _test.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out primaryChangeRequested,_testType));
            bool secondaryChangeRequested;
            _test.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out secondaryChangeRequested, _testType));

            _test.Limit = limitRatioAndTurnsUserControl.GetLimitMatchingNominalRatio(this._bMeasurementMode);
            _test.Polarity = polarityUserControl.GetPolarity();
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // If any one of the three terminal controls reports a change request, both Save and
            // Measure stop without closing or measuring.
            if (energizedChangeRequested || primaryChangeRequested || secondaryChangeRequested)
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
            
            _bMeasurementMode = true;

            try
            {
                // The dialog is created before the terminal check and takes its port from the
                // saved settings.
                frmMeasurementDialogue frmMeasure = new frmMeasurementDialogue { ComPort = Properties.Settings.Default.Port };
                
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    bool changeRequested = GetInitialTest();
                    if (!changeRequested)
                    {
                        // The command is built from the _test values that GetInitialTest has just
                        // written.
                        string strCmd = MeasureService.GT12(_testType, _test);
                        frmMeasure.MeasureCommand = strCmd;
                        // No compensation is passed to the measurement dialog.
                        frmMeasure.EnmCompensationType = new List<EnumCompensationType>();
                        DialogResult frmDialogResult = frmMeasure.ShowDialog();
                        // MeasureValue is read whatever the result, but it is only used when the
                        // dialog returns OK.
                        float fValue = frmMeasure.MeasureValue;

                        if (frmDialogResult == DialogResult.OK)
                        {
                            // The float is converted with ToString in the current culture before
                            // it is handed to the limit control.
                            limitRatioAndTurnsUserControl.SetMeasureValues(fValue.ToString());
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This also runs on the early return, so the flag never stays true after a click.
                _bMeasurementMode = false;
            }

        }
        
        /// <summary>
        /// Confirm if the selected Terminals are correct
        /// </summary>
        private DialogResult PrimarySecondaryTerminal()
        {
            DialogResult dlrConfirmation = DialogResult.No;
            // The check compares the combo box texts both straight and crossed; for example,
            // primary low "A" and high "B" against secondary low "B" and high "A" matches through
            // the crossed branch.
            if ((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text &&
                 primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) ||
                 (primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text && primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                  // A Yes answer makes both callers return so the user can edit; a No answer lets
                  // them go on with the same terminals.
                  dlrConfirmation = MessageBox.Show(Properties.Resources.PriSecTheSame + System.Environment.NewLine + Properties.Resources.WishToMakeChanges, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
            return dlrConfirmation;
        }
    }
}
