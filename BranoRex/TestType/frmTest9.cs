/*
 * Edits one test made of two high/low terminal pairs, an additional available/used terminal list,
 * integration, parameter, limits, compensation and user offset. On load the controls are filled
 * from the test, and the available list and the four current terminal texts are snapshotted. Each
 * change in one of the four terminal combos goes through RemoveAndAdd, which keeps the additional
 * terminal lists in step with what the combos show. Save and Measure both first reject identical
 * or swapped primary/secondary pairs, then copy every control back into the test. Save builds text
 * output and stores a result chosen by the selected tab, while Measure runs a measurement dialog
 * and feeds the value back into the limits control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Model.TestType.Interface;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;


using Service;
using Service.Tester;
using Service.TestOuput;

using BranoRex.Properties;

namespace BranoRex.TestType
{
    public partial class frmTest9 : FormTest
    {
        /// <summary>
        /// Passed to the control initializers and getters, and written first in the file output.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// GetInitialTest overwrites every member of this test from the controls, and it does so
        /// even when the save or measurement then stops because a change was requested.
        /// </summary>
        private readonly ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test;

        /// <summary>
        /// Compared against "GeneralTests" and "AuditTests" in btnSave_Click. Any other value,
        /// including the empty default, selects the diagnostic result.
        /// </summary>
        private readonly string _strSelectedTab = string.Empty;

        /// <summary>
        /// Last seen text of the primary high combo; _PL, _SH and _SL do the same for primary low,
        /// secondary high and secondary low. They are first set in frmTest9_Load after Init, and
        /// RemoveAndAdd uses them as the old value to hand back to the available list.
        /// </summary>
        private string _PH = string.Empty;
        private string _PL = string.Empty;
        private string _SH = string.Empty;
        private string _SL = string.Empty;

        /// <summary>
        /// Filled once by AddToList at load. RemoveAndAdd only checks whether it is empty, so if
        /// the additional control started with no available terminals, combo changes never touch
        /// the lists or the snapshots.
        /// </summary>
        private readonly List<string> lsAvailable = new List<string>();

        /// <summary>
        /// True only while btnMeasure_Click runs. GetInitialTest passes it to GetLimitMinMax.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest9(string SelectedTab, EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            : base()
        {
            // Must run before the subscriptions below, because it creates the controls whose
            // events are wired. The controls are only populated later, in frmTest9_Load.
            this.InitializeComponent();

            this._testType = testType;
            this._test = test;
            this._strSelectedTab = SelectedTab;

            // Each of the four combo events maps to a handler that passes its own key to
            // RemoveAndAdd.
            this.primaryTerminalHighAndLowUserControl.OnUserControlCbxHighTerminal_Change += new EventHandler(PrimaryHighTerminalChange);
            this.primaryTerminalHighAndLowUserControl.OnUserControlCbxLowTerminal_Change += new EventHandler(PrimaryLowTerminalChange);
            this.secondaryTerminalHighAndLowUserControl.OnUserControlCbxHighTerminal_Change += new EventHandler(SecondaryHighTerminalChange);
            this.secondaryTerminalHighAndLowUserControl.OnUserControlCbxLowTerminal_Change += new EventHandler(SecondaryLowTerminalChange);
        }

        /// <summary>
        /// The four handlers differ only in the key ("PH", "PL", "SH", "SL") and the snapshot they
        /// pass.
        /// </summary>
        private void PrimaryHighTerminalChange(object sender, EventArgs e)
        {
            this.RemoveAndAdd("PH", this._PH);
        }

        private void PrimaryLowTerminalChange(object sender, EventArgs e)
        {
            this.RemoveAndAdd("PL", this._PL);
        }

        private void SecondaryHighTerminalChange(object sender, EventArgs e)
        {
            this.RemoveAndAdd("SH", this._SH);
        }

        private void SecondaryLowTerminalChange(object sender, EventArgs e)
        {
            this.RemoveAndAdd("SL", this._SL);
        }

        /// <summary>
        /// For the changed combo, its new text is removed from both the available and used lists.
        /// The old value (the snapshot) goes back to available unless it is already in either list
        /// or is shown by any of the four combos. The snapshot then becomes the new text. Example:
        /// primary high goes from T3 to T5 with T3 shown nowhere else; T5 leaves both lists, T3 is
        /// added to available, and _PH becomes T5.
        /// </summary>
        private void RemoveAndAdd(string ItemToChange, string BeforeChanged)
        {
            List<string> temp = this.lsAvailable;

            // Empty snapshot list means no list maintenance at all. Note that the snapshots are
            // not updated in that case either.
            if (temp.Count != 0)
            {
                if (ItemToChange == "PH")
                {
                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Remove(primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text);
                    }

                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Remove(primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text);
                    }

                    // The last clause compares the old value with this combo's new text, so
                    // reselecting the same terminal does not add it back to the available list.
                    // The other clauses keep a terminal that another combo still shows out of the
                    // list.
                    if (!additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(_PH) &&
                        !additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(_PH) &&
                        !(_PH == primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_PH == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_PH == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_PH == primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(_PH);
                        _PH = primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
                    }
                    else
                    {
                        // Both branches move the snapshot forward, so the next change hands back
                        // this value.
                        _PH = primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
                    }
                }
                else if (ItemToChange == "PL")
                {
                    // Same steps for primary low. The exclusion check covers the other three
                    // combos plus this combo's new text.
                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Remove(primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text);
                    }

                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Remove(primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text);
                    }

                    if (!additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(_PL) &&
                        !additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(_PL) &&
                        !(_PL == primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_PL == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_PL == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_PL == primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(_PL);
                        _PL = primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
                    }
                    else
                    {
                        _PL = primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
                    }
                }
                else if (ItemToChange == "SH")
                {
                    // Same steps for secondary high, against the secondary high snapshot.
                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Remove(secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text);
                    }

                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Remove(secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text);
                    }

                    if (!additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(_SH) &&
                        !additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(_SH) &&
                        !(_SH == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_SH == primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_SH == primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_SH == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(_SH);
                        _SH = secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
                    }
                    else
                    {
                        _SH = secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
                    }
                }
                else if (ItemToChange == "SL")
                {
                    // Same steps for secondary low, against the secondary low snapshot.
                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Remove(secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text);
                    }

                    if (additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Remove(secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text);
                    }

                    if (!additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Contains(_SL) &&
                        !additionalLowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Contains(_SL) &&
                        !(_SL == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_SL == primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) &&
                        !(_SL == primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text) &&
                        !(_SL == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text))
                    {
                        additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(_SL);
                        _SL = secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
                    }
                    else
                    {
                        _SL = secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. Init fills the combos and lists, AddToList then copies the filled
        /// available list, and only after that are the four snapshots read. Taken before Init, the
        /// snapshots would hold the controls' unfilled text.
        /// </summary>
        private void frmTest9_Load(object sender, EventArgs e)
        {
            this.Init();
            this.AddToList();

            this._PH = primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
            this._PL = primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
            this._SH = secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text;
            this._SL = secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text;
        }

        /// <summary>
        /// Appends without clearing, so each call adds the current entries again. It is called
        /// once, from frmTest9_Load.
        /// </summary>
        private void AddToList()
        {
            foreach (string tempString in additionalLowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
            {
                lsAvailable.Add(tempString);
            }
        }

        /// <summary>
        /// Expects Terminals to hold at least two entries: index 0 is shown as the primary pair and
        /// index 1 as the secondary pair.
        /// </summary>
        private void Init()
        {
            // The same windings list is handed to all three terminal controls.
            List<Winding> InitialWindings = this.TerminalWindings;

            ITerminalHighAndLow primaryTerminalHighAndLow = this._test.Terminals[0];
            ITerminalHighAndLow secondaryTerminalHighAndLow = this._test.Terminals[1];
            ITerminalAvailableAndUsed additionalTerminalHighAndLow = this._test.TerminalAvailableAndUsed;

            this.integrationUserControl.Initialize_IIntegration(this._test.Integration);
            // The parameter control gets an empty second argument and the test type name.
            this.parameterUserControl.Initialize_Parameters(this._test.Parameter, "", this._testType.ToString());

            this.primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primaryTerminalHighAndLow, InitialWindings);
            this.secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondaryTerminalHighAndLow, InitialWindings);
            this.additionalLowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(additionalTerminalHighAndLow, InitialWindings);

            this.limitMinMaxUserControl.Initialize_ILimit(this._test.Limit, this._testType.ToString());
            this.compensationAnyUserControl.Initialize_ICompensation(this._test.Compensation, _testType);
            this.userOffsetUserControl.Initialize_UserOffset(this._test.UserOffset);
        }

        /// <summary>
        /// Proceeds only when PrimarySecondaryTerminal returns No, meaning the pairs differ. After
        /// the warning it returns OK, and Save returns without closing. Exceptions are shown in a
        /// message box and leave the form open.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dr = this.PrimarySecondaryTerminal();
                if (dr == DialogResult.No)
                {
                    // True means a terminal control reported a requested change. Only false lets
                    // the save proceed. The test has already been overwritten from the controls
                    // either way.
                    bool changeRequested = GetInitialTest();
                    if (changeRequested == false)
                    {
                        // File output order is test type, the second-argument text, parameter,
                        // integration, primary pair, secondary pair, additional terminals, user
                        // offset, limit, optional compensation, then the fixed terminator.
                        StringBuilder sb = new StringBuilder();

                        sb.Append(_testType);
                        sb.Append(SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, _test.Limit, _test.UserOffset));
                        sb.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                        sb.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                        sb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[0]));
                        sb.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[1]));
                        sb.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.TerminalAvailableAndUsed));
                        sb.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
                        sb.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
                        // Compensation text is written only when objects exist and the first
                        // object's DisableLoadComp is not the literal "DisableLoadComp".
                        if (_test.Compensation.CompensationObjects != null)
                        {
                            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
                            {
                                sb.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
                            }
                        }
                        sb.Append(", **********");

                        // The tab picks which of the three result properties is set. All three get
                        // the same test, the same UI text from UIOutputService.GT9 and the same
                        // file text.
                        if (_strSelectedTab == "GeneralTests")
                        {
                            this.TestTakenGeneral = new TestTakenGeneral()
                            {
                                EnmTestType = this._testType,
                                Test = this._test,
                                UIOutput = UIOutputService.GT9(this._testType, this._test),
                                FileOutput = sb.ToString()
                            };
                        }
                        else if (_strSelectedTab == "AuditTests")
                        {
                            this.TestTakenAudit = new TestTakenAudit()
                            {
                                EnmTestType = this._testType,
                                Test = this._test,
                                UIOutput = UIOutputService.GT9(this._testType, this._test),
                                FileOutput = sb.ToString()
                            };
                        }
                        else
                        {
                            this.TestTakenDiagnostic = new TestTakenDiagnostic()
                            {
                                EnmTestType = this._testType,
                                Test = this._test,
                                UIOutput = UIOutputService.GT9(this._testType, this._test),
                                FileOutput = sb.ToString()
                            };
                        }

                        // OK is set before Close so the caller can tell a completed save from
                        // Cancel.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Replaces every member of the test with what the controls hold now. Terminals becomes a
        /// new two-entry list, with primary first and secondary second, matching the indexes read
        /// by Init and by the file output. Returns true if either terminal control reports a
        /// requested change through its out parameter.
        /// </summary>
        private bool GetInitialTest()
        {
            bool changeRequested = false;

            this._test.Integration = this.integrationUserControl.GetIIntegration();

            this._test.Parameter = this.parameterUserControl.GetParameter();

            this._test.Terminals = new List<ITerminalHighAndLow>();
            bool primaryChangeRequested;
            this._test.Terminals.Add(this.primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out primaryChangeRequested, _testType));
            bool secondaryChangeRequested;
            this._test.Terminals.Add(this.secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out secondaryChangeRequested, _testType));

            this._test.TerminalAvailableAndUsed = this.additionalLowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();

            // Limits are read with the measurement flag, which is true only when called from
            // btnMeasure_Click.
            this._test.Limit = this.limitMinMaxUserControl.GetLimitMinMax(this._bMeasurementMode);

            this._test.Compensation = this.compensationAnyUserControl.GetCompensation(_testType);

            this._test.UserOffset = this.userOffsetUserControl.GetUserOffset();

            // Both out values are already set by this point, so the non-short-circuit | only
            // merges them.
            if (primaryChangeRequested | secondaryChangeRequested)
            {
                changeRequested = true;
            }

            return changeRequested;
        }

        /// <summary>
        /// Closes without building a result. The test may still hold values copied in by an earlier
        /// Measure or by a Save that stopped on a requested change.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before anything else so GetInitialTest reads the limits in measurement mode. The
            // finally block clears it on every exit path.
            this._bMeasurementMode = true;

            try
            {
                // The dialog is built before validation and takes its port from the application
                // settings. If validation fails it is never shown.
                frmMeasurementDialogue measurementDialogue = new frmMeasurementDialogue
                {
                    ComPort = Settings.Default.Port,
                };

                DialogResult dr = this.PrimarySecondaryTerminal();
                if (dr == DialogResult.No)
                {
                    bool changeRequested = this.GetInitialTest();
                    if (changeRequested == false)
                    {
                        // The command is built from the test as just refreshed by GetInitialTest,
                        // so it reflects the current control values.
                        string measureCommand = MeasureService.GT9(this._testType, this._test);
                        measurementDialogue.MeasureCommand = measureCommand;

                        // The measurement dialog is offered no compensation.
                        measurementDialogue.EnmCompensationType = new List<EnumCompensationType>();

                        DialogResult dr2 = measurementDialogue.ShowDialog();

                        // Read whatever the dialog returned, but only used on OK. It is turned
                        // into text with the current culture's float formatting.
                        float measureValue = measurementDialogue.MeasureValue;
                        if (dr2 == DialogResult.OK)
                        {
                            this.limitMinMaxUserControl.SetMeasureValues(measureValue.ToString(), this._testType);
                        }
                    }
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Cleared here, also after an early return, so a later Save reads the limits with
                // false.
                this._bMeasurementMode = false;
            }
        }

        /// <summary>
        /// Returns No unless the primary and secondary pairs are identical or swapped. In that case
        /// it warns, and the OK from the warning stops both callers. Because &amp;&amp; binds
        /// tighter than ||, the unparenthesized second half groups as the swapped test. Example:
        /// primary High=T1 Low=T2 and secondary High=T2 Low=T1 matches the swapped case.
        /// </summary>
        private DialogResult PrimarySecondaryTerminal()
        {
            DialogResult dr = DialogResult.No;

            if ((primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text &&
                primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text) ||
                primaryTerminalHighAndLowUserControl.cbxLowTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxHighTerminal.Text &&
                primaryTerminalHighAndLowUserControl.cbxHighTerminal.Text == secondaryTerminalHighAndLowUserControl.cbxLowTerminal.Text)
            {
                // With only an OK button, the box returns OK, which is anything but No for the
                // callers.
                dr = MessageBox.Show(Resources.PriHiTerminalNotTheSame, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return dr;
        }


    }
}
