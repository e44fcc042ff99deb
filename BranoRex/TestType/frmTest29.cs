/*
 * Edits one test built from integration, parameter, a primary and a secondary terminal pair, a
 * min/max limit, a user offset and compensation. Load fills each child control from the test. Save
 * and Measure both copy the controls back into the same test object through GetInitialTest. Save
 * first warns when the two terminal pairs match or are swapped, and continues only if the user
 * declines to change them. It then builds the output for the chosen tab, returns OK and closes.
 * Measure sends a command from the collected test to a measurement dialog and writes the reading
 * into the limit control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Model.Enums;
using BranoRex.Properties;
using Service;
using Service.TestOuput;
using Service.Tester;

namespace BranoRex.TestType
{
    public partial class frmTest29 : FormTest
    {
        /// <summary>
        /// Used as text by the parameter control, and passed to the compensation and terminal
        /// reads, the output builders and MeasureService.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// GetInitialTest replaces this object's members in place on every Save or Measure.
        /// </summary>
        private readonly Model.TestType.Interface.ITestWithManyTerminals<
            Model.TestType.Interface.IIntegration,
            Model.TestType.Interface.IParameter,
            Model.TestType.Interface.ITerminalHighAndLow,
            Model.TestType.Interface.ILimitMinMax,
            Model.TestType.Interface.IUserOffset,
            Model.TestType.Interface.ICompensationAny> _test;

        #region Constructor and form loading
        /// <summary>
        /// SelectedTab decides which output Save builds. The child controls are not filled until
        /// the form loads.
        /// </summary>
        public frmTest29(string SelectedTab, EnumTestType testType, Model.TestType.Interface.ITestWithManyTerminals<
            Model.TestType.Interface.IIntegration,
            Model.TestType.Interface.IParameter,
            Model.TestType.Interface.ITerminalHighAndLow,
            Model.TestType.Interface.ILimitMinMax,
            Model.TestType.Interface.IUserOffset,
            Model.TestType.Interface.ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }
        private void frmTest26_Load(object sender, EventArgs e)
        {
            // Filling happens on Load rather than in the constructor, so all controls built by
            // InitializeComponent already exist.
            Init();
        }
        private void Init()
        {
            // Both terminal controls get the same winding list.
            List<Model.Schematic.Winding> Windings = TerminalWindings;
            // Terminals needs at least two entries here. Index 0 feeds the primary control and
            // index 1 the secondary, the same order GetInitialTest rebuilds.
            var VRPrimaryTerminalHighandLow = _test.Terminals[0];
            var VRSecondaryTerminalHighandLow = _test.Terminals[1];
            //Initialize Integration Usercontrol
            this.integrationUserControl.Initialize_IIntegration(_test.Integration);
            //Initialize Parameter UserControl
            this.parameterUserControl.Initialize_Parameters(
                _test.Parameter,
                "",
                _testType.ToString());
            //Initialize Terminal High and Low UserControl
            this.primaryTerminalHighAndLowUserControl.Initialize_ITerminal(
                VRPrimaryTerminalHighandLow, Windings);
            //Initialize Terminal High and Low UserControl
            this.secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(
                VRSecondaryTerminalHighandLow, Windings);
            //Initialize the ILimit User controls
            this.limitMinMax2OptionLimitUserControl.Initialize_ILimit(_test.Limit, "CTP");
            //Initialize UserOffset In Use Control
            this.userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            //Initialize Compensation Any Control
            this.compensationAnyUserControl.Initialize_ICompensation(
                _test.Compensation, _testType);
        }

        #endregion

        #region Button Events
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //Determine whether to proceed with save
                DialogResult drPrimarySecondary = PrimarySecondaryTerminal();
                // No means either that no warning was shown or that the user declined to change
                // the terminals, so both cases save. Yes returns and leaves the form open for
                // editing.
                if (drPrimarySecondary == DialogResult.No)
                    //Get initial test and determine whether any terminal requires change
                {
                    bool bPrimarySecondaryTerminalRequireChange = GetInitialTest();

                    // If either terminal control reports a required change, nothing is generated
                    // and the form stays open.
                    if (bPrimarySecondaryTerminalRequireChange == false)
                    {
                        //If no errors incurred we will generate the TestInOut
                        if (_strSelectedTab == "GeneralTests")
                            TestTakenGeneral = TestTakenOutput.GT29(_testType, _test);
                        else if (_strSelectedTab == "AuditTests")
                            TestTakenAudit = TestTakenOutput.GT29Audit(_testType, _test);
                        else
                            TestTakenDiagnostic = TestTakenOutput.GT29Diagnostic(_testType, _test);
                        // Setting DialogResult before closing lets the caller tell a save from
                        // Cancel, which closes without setting it.
                        this.DialogResult = DialogResult.OK;
                        //and close the window
                        Close();
                    }
                }                
                else 
                    return;

                
            }
            catch (System.Exception ex)
            {
                // Any exception from collecting or building the output is only shown. The form
                // stays open, and _test may already hold the collected values.
                MessageBox.Show(ex.Message, "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        private bool GetInitialTest()
        {
            // Becomes true when either terminal control flags a required change.
            bool bPrimarySecondaryTerminalRequireChange = false;

            _test.Integration = this.integrationUserControl.GetIIntegration();
            _test.Parameter = this.parameterUserControl.GetParameter();

            // A fresh list is created each call, so the two Adds below always leave exactly
            // primary at 0 and secondary at 1.
            _test.Terminals = new List<Model.TestType.Interface.ITerminalHighAndLow>();
            //Retrieving Primary Terminals
            bool bPrimaryTerminalRequireChange = false;
            _test.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bPrimaryTerminalRequireChange, _testType));
            //Retrieving Secondary Terminals
            bool bSecondaryTerminalRequireChange = false;
            _test.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out bSecondaryTerminalRequireChange, _testType));
            //Retrieving Test Limits
            _test.Limit = limitMinMax2OptionLimitUserControl.GetLimitMinMax(_bMeasurementMode);
            //Retrieving User Offset
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            //Retrieving Compensation
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            // Both flags are already set by the calls above, so the non-short-circuit OR only
            // merges them. For example, primary false and secondary true gives true.
            if (bPrimaryTerminalRequireChange | bSecondaryTerminalRequireChange)
                bPrimarySecondaryTerminalRequireChange = true;

            return bPrimarySecondaryTerminalRequireChange;
        }
        /// <summary>
        /// Compared against "GeneralTests" and "AuditTests". Any other value, including empty,
        /// produces the diagnostic output.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // GetInitialTest passes this flag to GetLimitMinMax, so the limit is read in
            // measurement mode only during this handler.
            _bMeasurementMode = true;
            try
            {
                //Creating the measurement dialogue
                frmMeasurementDialogue myMeasurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = Properties.Settings.Default.Port
                };

                // Collecting first makes the measure command reflect the current control values,
                // and it also stores them in _test.
                bool bPrimarySecondaryTerminalRequireChange = GetInitialTest();

                if (bPrimarySecondaryTerminalRequireChange == false)
                {
                    // The command string built from the test and its type is what the dialog
                    // receives.
                    string strMeasureCommand = MeasureService.GT26(_testType, _test);

                    myMeasurementDialogue.MeasureCommand = strMeasureCommand;
                    DialogResult myResult = myMeasurementDialogue.ShowDialog();
                    // The value is read whatever the dialog returns, but it is used only on OK.
                    float Value = myMeasurementDialogue.MeasureValue;

                    if (myResult == DialogResult.OK)
                    {
                        // The reading reaches the limit control as text produced by
                        // float.ToString.
                        limitMinMax2OptionLimitUserControl.SetMeasureValues(Value.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            // Reset after the try/catch, so an exception cannot leave measurement mode on for a
            // later Save.
            _bMeasurementMode = false;
        }
        /// <summary>
        /// True only while btnMeasure_Click runs.
        /// </summary>
        private bool _bMeasurementMode = false;
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Close the form without taking inputs
            this.Close();
        }

        #endregion

        /// <summary>
        /// Compares the combo-box texts of both terminal controls. For example, primary low A and
        /// high B with secondary low B and high A hits the swapped branch, and secondary low A and
        /// high B hits the same branch. Both branches show the same message.
        /// </summary>
        DialogResult PrimarySecondaryTerminal()
        {
            // No stands for "no conflict found", so Save proceeds when neither pattern matches.
            DialogResult drPrimarySecondaryTerminal = DialogResult.No;

            //IF PRIMARY AND SECONDARY TERMINALS ARE THE SAME --Display Warning
            if ((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text)
                && (primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
            {
                drPrimarySecondaryTerminal = MessageBox.Show(Resources.PriSecTheSame
                    + System.Environment.NewLine + Resources.WishToMakeChanges, Resources.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }
            //IF PRIMARY AND SECONDARY TERMINALS ARE SWAPPED --Display Warning
            else if (((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text)
                && (primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text)))
            {
                drPrimarySecondaryTerminal = MessageBox.Show(Resources.PriSecTheSame
                    + System.Environment.NewLine + Resources.WishToMakeChanges, Resources.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            }


            return drPrimarySecondaryTerminal;
        }
    }
}
