/*
 * Edits one test made of an integration, parameter, two terminals, min/max limit, polarity,
 * measurement, user offset and compensation, each shown in its own user control. On load, Init
 * pushes each part of the test into its control. Save and Measure both first run
 * PrimarySecondaryTerminal, then GetInitialTest copies every control back into the test object.
 * Save builds an output for the tab given to the constructor and closes with OK. Measure sends a
 * command built from the test to a measurement dialogue and writes the returned value into the
 * limit control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service.TestOuput;
using Service.Tester;
using BranoRex.Properties;

namespace BranoRex.TestType
{
    public partial class frmTest14 : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test;
        /// <summary>
        /// Chooses the output builder in btnSave_Click: "GeneralTests" and "AuditTests" have their
        /// own, and any other value goes to the diagnostic one.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;
        /// <summary>
        /// True only while btnMeasure_Click runs; GetInitialTest passes it to GetLimitMinMax, so
        /// limits are read differently during a measurement.
        /// </summary>
        private bool _bMeasurementMode = false;

        /// <summary>
        /// Init later reads Terminals[0] and Terminals[1], so the test passed here is expected to
        /// hold at least two terminals.
        /// </summary>
        public frmTest14(string SelectedTab, EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            this._strSelectedTab = SelectedTab;
        }

        private void frmTest14_Load(object sender, EventArgs e)
        {
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Init();
        }

        private void Init()
        {
            // One winding list is handed to both terminal controls.
            List<Winding> windings = this.TerminalWindings;

            // Index 0 is the primary (energised) terminal and index 1 the secondary (measured)
            // one; GetInitialTest rebuilds the list in the same order.
            ITerminalHighAndLow primary = this._test.Terminals[0];
            ITerminalHighAndLow secondary = this._test.Terminals[1];

            this.integrationUserControl.Initialize_IIntegration(this._test.Integration);
            this.parameterOptionalUserControl.Initialize_Parameters(this._test.Parameter, _testType.ToString());
            this.primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primary, windings);
            this.secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondary, windings);
            this.limitMinMaxUserControl.Initialize_ILimit(this._test.Limit, this._testType.ToString());
            this.polarityUserControl.Initialize_IPolarity(this._test.Polarity);
            this.measurementUserControl.Initialize_IMeasurement(this._test.Measurement);
            this.userOffsetUserControl.Initialize_UserOffset(this._test.UserOffset);
            this.compensationAnyUserControl.Initialize_ICompensation(this._test.Compensation, this._testType);
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // No means there was no terminal conflict, or the user chose to keep it; Yes means
                // the user wants to edit, so nothing is saved and the form stays open.
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    // Every control is copied into _test before this check, so the test object is
                    // changed even when a terminal change request stops the save.
                    bool changeRequested = this.GetInitialTest();
                    if (changeRequested == false)
                    {
                        switch (this._strSelectedTab)
                        {
                            case "GeneralTests":
                                TestTakenGeneral = TestTakenOutput.GT14(_testType, this._test);
                                break;

                            case "AuditTests":
                                TestTakenAudit = TestTakenOutput.GT14Audit(_testType, this._test);
                                break;

                            default:
                                TestTakenDiagnostic = TestTakenOutput.GT14Diagnostic(_testType, this._test);
                                break;
                        }
                        // Setting DialogResult to OK tells the caller that one of the TestTaken
                        // properties was filled.
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading controls or building output is shown to the user, and
                // the form stays open.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces every part of _test with the controls' values; returns true if either terminal
        /// control reports a requested change through its out parameter.
        /// </summary>
        private bool GetInitialTest()
        {
            bool changeRequested = false;

            this._test.Integration = integrationUserControl.GetIIntegration();
            this._test.Parameter = this.parameterOptionalUserControl.GetParameter();
            // A new list is built rather than edited in place, so the old terminal objects are
            // dropped.
            this._test.Terminals = new List<ITerminalHighAndLow>();
            bool primaryChangeRequested;
            this._test.Terminals.Add(this.primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out primaryChangeRequested, this._testType));
            bool secondaryChangeRequested;
            this._test.Terminals.Add(this.secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out secondaryChangeRequested,  this._testType));
            this._test.Limit = this.limitMinMaxUserControl.GetLimitMinMax(this._bMeasurementMode);
            this._test.Polarity = this.polarityUserControl.GetPolarity();
            this._test.Measurement = this.measurementUserControl.GetMeasurement();
            this._test.UserOffset = this.userOffsetUserControl.GetUserOffset();
            this._test.Compensation = this.compensationAnyUserControl.GetCompensation( this._testType);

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
            // Set before the try so the finally block clears it on every path, including the early
            // return.
            this._bMeasurementMode = true;
            try
            {
                if (PrimarySecondaryTerminal() == DialogResult.No)
                {
                    Service.frmMeasurementDialogue frmMeasurementDialogue = new Service.frmMeasurementDialogue { ComPort = Properties.Settings.Default.Port };

                    bool changeRequested = this.GetInitialTest();
                    if (changeRequested == false)
                    {
                        // The command is built from the test as it was just read back from the
                        // controls.
                        string measureCommand = MeasureService.GT14(_testType, this._test);

                        frmMeasurementDialogue.MeasureCommand = measureCommand;
                        
                        // These two test types are offered no compensation; for others the
                        // property is left as the dialogue has it.
                        if (_testType == EnumTestType.LVOC || _testType == EnumTestType.VOC)
                        {
                            // Only LVOC and VOC tests get an empty compensation list; for other
                            // types the property is left as the dialogue has it.
                            frmMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType>();
                        }

                        DialogResult result = frmMeasurementDialogue.ShowDialog();
                        // MeasureValue is read whatever the result, but it is used only when the
                        // dialogue returns OK.
                        float measuredValue = frmMeasurementDialogue.MeasureValue;
                        if (result == DialogResult.OK)
                        {
                            // The float is turned into text with the current culture's format
                            // before the limit control takes it.
                            this.limitMinMaxUserControl.SetMeasureValues(measuredValue.ToString(), this._testType);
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
                this._bMeasurementMode = false;
            }
        }

        /// <summary>
        /// Compares only the terminal combo box texts and returns No when saving or measuring may
        /// go on.
        /// </summary>
        private DialogResult PrimarySecondaryTerminal()
        {
            bool isEnergisedTerminalValid = false;
            bool isMeasuredTerminalValid = false;
            DialogResult result = DialogResult.No;

            // True when both controls name the same pair in either order, e.g. primary Low A/High
            // B against secondary Low B/High A.
            if (((this.primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == this.secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) && (this.primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == this.secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text)) ||
                (this.primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == this.secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) && (this.primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == this.secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
            {
                result = MessageBox.Show(Resources.EnergisedAndMeasuredTheSame + Environment.NewLine + Resources.WishToMakeChanges, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    isEnergisedTerminalValid = true;
                }
            }

            // Asked only if the first warning was not shown or was answered No; it catches a
            // measured terminal whose low and high are the same.
            if(this.secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == this.secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text && DialogResult.No == result)
            {
                result = MessageBox.Show(Resources.MeasureHiLoTheSame + Environment.NewLine + Resources.WishToMakeChanges, Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    isMeasuredTerminalValid = true;
                }
            }

            // An answer of No to either warning makes the method return No, so the caller goes on.
            if(isEnergisedTerminalValid || isMeasuredTerminalValid)
            {
                result = DialogResult.No;
            }

            return result;
        }
    }
}
