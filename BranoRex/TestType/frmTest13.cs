/*
 * Edits one test's settings in a form of user controls and writes them back into the test object
 * passed to the constructor. Load fills every control from that test. Save and Measure both first
 * warn if primary and secondary use the same terminal pair, then read all controls back into the
 * test through GetInitialTest and stop there if a terminal control asks for a change. Save then
 * builds a taken-test record chosen by the tab name and closes with OK. Measure builds a command
 * string, shows a measurement dialog and copies an OK result into the limit control, with
 * _bMeasurementMode set only while it runs.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using Service.Tester;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.UserControl;

namespace BranoRex.TestType
{
    /// <summary>
    /// 13.Turns Ratio and Nominal Ratio
    /// 18.Turns Ratio Current Transformers
    /// </summary>
    public partial class frmTest13 : FormTest
    {
        /// <summary>
        /// Chooses the CTM or the TRL limit reader and is also passed to the parameter, terminal
        /// and compensation controls.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// Edited in place by GetInitialTest, so values read by Save or Measure stay on the
        /// caller's object even if the form is later cancelled.
        /// </summary>
        private readonly ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test;
        /// <summary>
        /// Only "GeneralTests" and "AuditTests" are matched in btnSave_Click; any other value,
        /// empty included, saves a diagnostic record.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// Passed to the limit reader, so limits are read differently during a measurement than
        /// during a save.
        /// </summary>
        private bool _bMeasurementMode = false;

        /// <summary>
        /// The controls are only created here; they are filled from the test on Load.
        /// </summary>
        public frmTest13(string SelectedTab, EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest13_Load(object sender, EventArgs e)
        {
            // Set the AutoSize property to true.
            this.AutoSize = true;

            // Set the AutoSizeMode property to GrowAndShrink.
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            
            // Runs after AutoSize is turned on, so the form resizes to whatever the filled
            // controls need.
            Init();
        }

        private void Init()
        {
            // Both terminal controls get the same winding list to choose from.
            List<Winding> windings = TerminalWindings;
            // Index 0 is the primary and index 1 the secondary, matching the order GetInitialTest
            // adds them; Terminals must hold at least two entries, and Init has no exception
            // handling.
            var primaryTerminalHighAndLow = _test.Terminals[0];
            var secondaryTerminalHighAndLow = _test.Terminals[1];
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, String.Empty, _testType.ToString());
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primaryTerminalHighAndLow, windings);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondaryTerminalHighAndLow, windings);
            limitRatioAndTurnsUserControl.Initialize_ILimit(_test.Limit);
            polarityUserControl.Initialize_IPolarity(_test.Polarity);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);//Added for D247514 - 4.2 New tests added
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            // Errors from reading controls or building the record are shown in a message box and
            // the form stays open.
            try
            {
                //check to see whether primary and secondary are set on the same terminals - see MKSACI 5484 UX design defect
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    // The test is already overwritten here even when a change is requested; in
                    // that case nothing is saved and the form stays open for editing.
                    var changeRequested = GetInitialTest();
                    if (!changeRequested)
                    {
                        if (_strSelectedTab == "GeneralTests")
                        {
                            TestTakenGeneral = TestTakenOutput.GT13(_testType, _test);
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            TestTakenAudit = TestTakenOutput.GT13Audit(_testType, _test);
                        }
                        else
                        {
                            TestTakenDiagnostic = TestTakenOutput.GT13Diagnostic(_testType, _test);
                        }

                        // OK tells the code that showed this form that one of the TestTaken
                        // properties was filled.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    // The user chose Yes to change the terminals, so the form stays open.
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Reads the test from the controls.
        /// </summary>
        /// <returns>true when the primary or secondary terminal control requests a change</returns>
        private bool GetInitialTest()
        {
            var changeRequested = false;

            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // A new list replaces the old one so no earlier terminal entries remain.
            _test.Terminals = new List<ITerminalHighAndLow>();
            _test.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out var primaryChangeRequested, _testType));
            _test.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out var secondaryChangeRequested, _testType));

            // CTM uses its own limit reader; every other type uses the TRL reader.
            if (_testType == EnumTestType.CTM)
            {
                _test.Limit = limitRatioAndTurnsUserControl.GetLimitMatchingNominalRatioCTM(_bMeasurementMode);
            }
            else
            {
                _test.Limit = limitRatioAndTurnsUserControl.GetLimitMatchingNominalRatioTRL(_bMeasurementMode);
            }

            _test.Polarity = polarityUserControl.GetPolarity();
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);//Added for D247514 - 4.2 New tests added

            // Either terminal control's request is enough to stop the caller.
            if (primaryChangeRequested || secondaryChangeRequested)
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
            // Set before the try so the finally clears it on every exit, including the early
            // return and exceptions.
            _bMeasurementMode = true;
            try
            {
                // The dialog is created with the stored port before the terminal check, so it is
                // built even if the user goes back to edit.
                frmMeasurementDialogue frmMeasurementDialogue = new frmMeasurementDialogue { ComPort = Settings.Default.Port };

                //check to see whether primary and secondary are set on the same terminals 
                //see MKSACI 5484 UX design defect
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    bool changeRequested = GetInitialTest();
                    if (!changeRequested)
                    {
                        // The command is built from the test just read back from the controls.
                        string strCommand = MeasureService.GT13(_testType, _test);
                        frmMeasurementDialogue.MeasureCommand = strCommand;

                        //D247514 - 4.2 New tests added
                        if (_testType == EnumTestType.CTM)
                        {
                            //nothing to do 
                        }
                        else
                        {
                            // Offers open-circuit compensation to every test type except the
                            // current-transformer nominal-ratio test.
                            frmMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType>
                        { EnumCompensationType.OpenCircuit };
                        }

                        // MeasureValue is read after any close, but only an OK result is written
                        // to the limit control.
                        DialogResult result = frmMeasurementDialogue.ShowDialog();

                        float fMeasurement = frmMeasurementDialogue.MeasureValue;
                        if (result == DialogResult.OK)
                        {
                            // float.ToString uses the current culture, so the decimal separator
                            // follows the machine's settings.
                            limitRatioAndTurnsUserControl.SetMeasureValues(fMeasurement.ToString());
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
                _bMeasurementMode = false;
            }
        }

        /// <summary>
        /// Returns No when the terminal pairs differ, which callers take as leave to go on;
        /// otherwise it returns the user's Yes or No. For example, primary High A and Low B against
        /// secondary High B and Low A matches the swapped case and raises the warning.
        /// </summary>
        private DialogResult PrimarySecondaryTerminal()
        {
            DialogResult frmResultReportBox = DialogResult.No;
            // Compares the combo boxes' shown text, so two pairs left empty also count as the
            // same.
            if ((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text &&
                primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) ||
                (primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text && primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                frmResultReportBox = MessageBox.Show(Resources.PriSecTheSame + Environment.NewLine + Resources.WishToMakeChanges,
                Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            return frmResultReportBox;
        }
    }
}
