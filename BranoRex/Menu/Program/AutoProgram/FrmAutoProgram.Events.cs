/*
 * Handles the auto-program wizard's button, radio-button and combo-box events, and its serial
 * conversation with the tester. The Previous button moves the wizard's Index back according to the
 * index XMLAutoProgram gives the part type. Choosing a part type checks the schematic's winding
 * layout and enables OK. The HPAC and HPDC buttons rebuild an embedded parameter form with preset
 * values. Program download and compensation show a message through SetMessage or SetRetryMessage
 * and then call Wait; the OK, Retry and Cancel buttons end that wait with Release, and Error and
 * Retry carry the outcome between the two sides. FormatNumber and FormatUnit split a value into a
 * scaled number and a matching SI prefix letter.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Newtonsoft.Json;
using Service;
using Service.Tester;
using Service.TestType;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// Main form that opened the wizard; after the final instruction page this form closes
        /// itself and then calls ShowProgramEdit on it.
        /// </summary>
        public frmMain OwnerObject { get; set; }

        /// <summary>
        /// Divides by the largest SI step the value reaches and prints up to four decimals; 2500
        /// gives "2.5" and 0.0047 gives "4.7". Zero gives "0". Below 1e-18, negative values included,
        /// no prefix applies and "#,0" is used.
        /// </summary>
        private static string FormatNumber(double num)
        {
            double x = Math.Pow(10, Math.Max(0, Math.Log10(Math.Abs(num)) - 2));
            num = ((num / x) * x);
            // Worked: 1234567 passes the test for 1e6 and prints 1.234567 as 1.2346, rounded to
            // four places. 0.00000033 fails every test down to 1e-9 and prints 330.
            if (num >= 1000000000000000000) return (num / 1000000000000000000).ToString("0.####");  // Exa    (1e18)
            else if (num >= 1000000000000000) return (num / 1000000000000000).ToString("0.####");  // Peta   (1e15)
            else if (num >= 1000000000000) return (num / 1000000000000).ToString("0.####");  // Tera   (1e12)
            else if (num >= 1000000000) return (num / 1000000000).ToString("0.####");      // Giga   (1e9)
            else if (num >= 1000000) return (num / 1000000).ToString("0.####");            // Mega   (1e6)
            else if (num >= 1000) return (num / 1000).ToString("0.####");                  // Kilo   (1e3)
            else if (num >= 100) return num.ToString("0.####");
            else if (num >= 10) return num.ToString("0.####");
            else if (num >= 1) return num.ToString("0.####");
            else if (num >= 0.001) return (num / 0.001).ToString("0.####");                // Milli  (1e-3)
            else if (num >= 0.000001) return (num / 0.000001).ToString("0.####");          // Micro  (1e-6)
            else if (num >= 0.000000001) return (num / 0.000000001).ToString("0.####");    // Nano   (1e-9)
            else if (num >= 0.000000000001) return (num / 0.000000000001).ToString("0.####");      // Pico   (1e-12)
            else if (num >= 0.000000000000001) return (num / 0.000000000000001).ToString("0.####");    // Femto  (1e-15)
            else if (num >= 0.000000000000000001) return (num / 0.000000000000000001).ToString("0.####");// Atto   (1e-18)
            else return num.ToString("#,0");  // No prefix
        }

        /// <summary>
        /// Returns the prefix letter for the scale FormatNumber applies, so 2500 gives k and 0.0047
        /// gives m; micro is written as a plain u. Unlike FormatNumber it takes Log10 of the raw
        /// value. A negative input gives NaN there, Math.Max passes the NaN on, every comparison
        /// below is false and the result is "". That is the same empty prefix that zero and values
        /// under 1e-18 get.
        /// </summary>
        private static string FormatUnit(double num)
        {
            double x = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
            num = ((num / x) * x);
            if (num >= 1000000000000000000) return "E";  // Exa    (1e18)
            else if (num >= 1000000000000000) return "P";  // Peta   (1e15)
            else if (num >= 1000000000000) return "T";  // Tera   (1e12)
            else if (num >= 1000000000) return "G";      // Giga   (1e9)
            else if (num >= 1000000) return "M";  // Mega   (1e6)
            else if (num >= 1000) return "k";                  // Kilo   (1e3)
            else if (num >= 100) return "";
            else if (num >= 10) return "";
            else if (num >= 1) return "";
            else if (num >= 0.001) return "m";                // Milli  (1e-3)
            else if (num >= 0.000001) return "u";          // Micro  (1e-6)
            else if (num >= 0.000000001) return "n";    // Nano   (1e-9)
            else if (num >= 0.000000000001) return "p";      // Pico   (1e-12)
            else if (num >= 0.000000000000001) return "f";    // Femto  (1e-15)
            else if (num >= 0.000000000000000001) return "a";// Atto   (1e-18)
            else return "";  // No prefix
        }
        /// <summary>
        /// Moves the wizard back. Up to step 4 the target depends on GetIndex for the part type.
        /// With 4, any step returns to 1. With 3, step 4 goes to 3 and the others go to 1. With 2,
        /// steps above 2 go back by one and the others go to 1. Any other value returns to 1. Step
        /// 1 closes the form instead. Above step 4, step 8 jumps to 1 and the others go back by
        /// one.
        /// </summary>
        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            // The combo's text, "" before a part type is chosen (Mono's GetItemText(null) throws).
            string selectedPartType = cbxPartType.Text;
            // getIndex comes from the combo's text, while the auto-transformer test below reads
            // SelectedPartType, which CbxPartType_SelectedIndexChanged sets from the selected
            // item.
            int getIndex = XMLAutoProgram.GetIndex(selectedPartType);
            if (Index <= 4)
            {
                // For an auto-transformer at step 4 whose schematic has no cores or screens on
                // either side, Index first drops to 3. The switch then works from 3: getIndex 3
                // gives 1, getIndex 2 gives 2, and getIndex 4 gives 1.
                if (SelectedPartType == "Auto-Transformer (Line Frequency)" && Index == 4)
                {
                    if (Service.GlobalVariableService.Schematic.LeftCores.Length == 0 && Service.GlobalVariableService.Schematic.RightCores.Length == 0 && Service.GlobalVariableService.Schematic.LeftScreens.Length == 0 && Service.GlobalVariableService.Schematic.RightScreens.Length == 0)
                    {
                        Index--;
                    }
                }
                // Closing here ends the wizard from its first step, and nothing below runs.
                if (Index == 1)
                {
                    this.Close();
                    return;
                }

                // Example: GetIndex returns 2 and Index is 4, so the case 2 branch lands on step
                // 3.
                switch (getIndex)
                {
                    case 4:
                        {
                            Index = 1;
                            break;
                        }
                    case 3:
                        {
                            if (Index == 4)
                            {
                                Index = 3;
                            }
                            else
                            {
                                Index = 1;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (Index <= 2)
                            {
                                Index = 1;
                            }
                            else if (Index > 2)
                            {
                                Index = Index - 1;
                            }
                            break;
                        }
                    default:
                        {
                            Index = 1;
                            break;
                        }
                }

            }
            else
            {
                // Step 8 returns straight to step 1 instead of step 7; from step 6 the user lands
                // on 5.
                if (Index == 8)
                {
                    Index = 1;
                }
                else
                {
                    Index = Index - 1;
                }
            }
        }

        /// <summary>
        /// Writes both buttons' Checked states before the test type. This ensures _hipotEnmTestType
        /// ends as HPAC even if CheckedChanged handlers raised by those writes assigned something
        /// else. The parameter-page entry is dropped from _listOfNavigatedPage before
        /// LoadStressTestConfiguration runs. SingleOrDefault throws if the list holds that entry
        /// more than once.
        /// </summary>
        private void RbtnHPAC_Click(object sender, EventArgs e)
        {
            rbtnHPAC.Checked = true;
            rbtnHPDC.Checked = false;
            _hipotEnmTestType = EnumTestType.HPAC;
            var listOfTest = _listOfNavigatedPage.SingleOrDefault(x => x == "_frmTest23Parameter");
            if (listOfTest != null) _listOfNavigatedPage.Remove(listOfTest);
            LoadStressTestConfiguration();
        }

        /// <summary>
        /// Mirrors RbtnHPAC_Click for DC, with the same order of Checked writes, test-type
        /// assignment, removal of the parameter-page entry and reload.
        /// </summary>
        private void RbtnHPDC_Click(object sender, EventArgs e)
        {
            rbtnHPDC.Checked = true;
            rbtnHPAC.Checked = false;
            _hipotEnmTestType = EnumTestType.HPDC;

            var listOfTest = _listOfNavigatedPage.SingleOrDefault(x => x == "_frmTest23Parameter");
            if (listOfTest != null) _listOfNavigatedPage.Remove(listOfTest);
            LoadStressTestConfiguration();
        }

        /// <summary>
        /// Checks the schematic's terminal windings against the rule that XMLAutoProgram sets for
        /// the selected part type, and enables OK only when they pass. Each invalid case shows a
        /// message naming the part type, disables OK and returns early. Valid cases fall through to
        /// the final assignment. An empty selection disables OK without changing the message box.
        /// </summary>
        private void CbxPartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool flag = false;
            SelectedPartType = cbxPartType.GetItemText(cbxPartType.SelectedItem);
            // The XML message is fetched before the empty check. It is shown only on the valid
            // paths, and the error paths overwrite txtMsg with their own text.
            string message = XMLAutoProgram.Message(SelectedPartType);
            if (SelectedPartType != "")
            {
                var useLeftOrRightWinding = XMLAutoProgram.UseLeftOrRightWinding(SelectedPartType);
                bool filterSchematicValidation = XMLAutoProgram.FilterSchematicValidation(SelectedPartType);
                if (useLeftOrRightWinding)
                {
                    txtMsg.Text = message;
                    flag = true;
                    // Screens and cores are excluded by substring, so any terminal whose value
                    // contains SCRN or CORE anywhere is left out of the winding checks.
                    var windings = AutoProgramService.GetTerminalWindings()
                        .Where(x => x.Value.Contains("SCRN") == false && x.Value.Contains("CORE") == false);

                    // Get LeftWindings and RightWindings
                    var leftWindings = windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList();
                    var rightWindings = windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList();
                    // Windings on both sides are rejected. If neither side has any, none of these
                    // branches runs and the selection stays valid.
                    if (leftWindings.Count > 0 && rightWindings.Count > 0)
                    {
                        txtMsg.Text = "Winding structure is invalid for " + SelectedPartType;
                        flag = false;
                        btnOK.Enabled = flag;
                        return;
                    }
                    // Check if LeftWindings form a complete pair
                    else if (leftWindings.Count > 0)
                    {
                        // Pairing after ordering by Id: index 0 is skipped, each odd index stores
                        // its value, and the next even index must match it. Values A, B, B, C, C
                        // pass (1 matches 2, 3 matches 4), while A, B, C fail at index 2. A
                        // trailing odd entry, as in A, B, B, C, is compared with nothing.
                        List<WindingAndSide> leftWindingsOrder = leftWindings.OrderBy(x => x.Id).ToList();
                        var prev = "";
                        for (int i = 1; i < leftWindingsOrder.Count; i++)
                        {
                            if (i % 2 == 1)
                            {
                                prev = leftWindingsOrder[i].Value; // Check odd (start, even (finish) pair
                            }
                            else
                            {
                                if (leftWindingsOrder[i].Value != prev)
                                {
                                    txtMsg.Text = "Winding structure is invalid for " + SelectedPartType;
                                    flag = false;
                                    btnOK.Enabled = flag;
                                    return;
                                }
                            }
                        }
                    }
                    // Check if RightWindings form a complete pair
                    else if (rightWindings.Count > 0)
                    {
                        // Same rule as the left side. The loop starts at 0 but skips it, so index
                        // 0 is again left out of the pairing.
                        List<WindingAndSide> rightWindingsOrder = rightWindings.OrderBy(x => x.Id).ToList();
                        var prev = "";
                        for (int i = 0; i < rightWindingsOrder.Count; i++)
                        {
                            if (i == 0)
                            {
                                continue;
                            }

                            if (i % 2 == 1)
                            {
                                prev = rightWindingsOrder[i].Value; // Check odd (start, even (finish) pair
                            }
                            else
                            {
                                if (rightWindingsOrder[i].Value != prev)
                                {
                                    txtMsg.Text = "Winding structure is invalid for " + SelectedPartType;
                                    flag = false;
                                    btnOK.Enabled = flag;
                                    return;
                                }
                            }

                            flag = true;
                        }
                    }

                    // Assigned only on this branch and only after the pairing passes; the other
                    // branches leave the field as it was.
                    _enableLowTerminalInfrmTest21ParamAndTerminal = false;                    
                }
                else if (filterSchematicValidation)
                {
                    txtMsg.Text = message;
                    flag = true;
                    // Requires exactly two windings on each side and exactly one left screen.
                    // Right-side screens are not counted.
                    var windings = AutoProgramService.GetTerminalWindings().Where(x => x.Value.Contains("SCRN") == false && x.Value.Contains("CORE") == false);
                    var leftWindings = windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList();
                    var rightWindings = windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList();
                    // Keeps only SCRN terminals, from a fresh GetTerminalWindings call.
                    var screens = AutoProgramService.GetTerminalWindings().Where(x => x.Value.Contains("SCRN"));
                    var leftScreens = screens.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList();


                    if (leftWindings.Count == 2 && rightWindings.Count == 2 && leftScreens.Count == 1)
                    {
                        // Each valid selection assigns five new lists instead of clearing the old
                        // ones. lsILKHigh receives the two left values and then the two right
                        // ones, in the order GetTerminalWindings returned them. lsILKLow and
                        // lsScreen each receive the single left screen.
                        lsILKHigh = new List<string>();
                        lsILKLow = new List<string>();
                        lsLeft = new List<string>();
                        lsRight = new List<string>();
                        lsScreen = new List<string>();
                        // Pair up left windings
                        for (int i = 0; i < leftWindings.Count; i++)
                        {
                            lsILKHigh.Add(leftWindings[i].Value);
                            lsLeft.Add(leftWindings[i].Value);
                        }
                        for (int i = 0; i < rightWindings.Count; i++)
                        {
                            lsILKHigh.Add(rightWindings[i].Value);
                            lsRight.Add(rightWindings[i].Value);
                        }

                        lsILKLow.Add(leftScreens[0].Value);
                        lsScreen.Add(leftScreens[0].Value);


                    }
                    else
                    {
                        txtMsg.Text = "Winding structure is invalid for " + SelectedPartType;
                        flag = false;
                        btnOK.Enabled = flag;
                        return;
                    }
                }
                else 
                {
                    txtMsg.Text = message;
                    flag = true;
                }
            }
            else
            {
                flag = false;
            }
            // Reached only on the paths that did not return early: a non-empty type that passed
            // its check, or an empty selection.
            btnOK.Enabled = flag;
        }

        /// <summary>
        /// Gates both CheckedChanged handlers; while it is false, toggling the radio buttons
        /// rebuilds no parameter form.
        /// </summary>
        private bool EnableHpacHpdc { get; set; }

        /// <summary>
        /// Builds a fresh DC test instance and hosts its parameter form in pnlHpacHpdc. The handler
        /// does not read Checked, so it runs its full body on any CheckedChanged it receives.
        /// TestInstance must expose a public parameterless method named after the enum value,
        /// returning an object that implements this interface; otherwise the reflected Invoke or
        /// the cast throws.
        /// </summary>
        private void RbtnHPDC_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableHpacHpdc)
            {
                TestInstance TI = new();
                _hipotEnmTestType = EnumTestType.HPDC;
                var method = TI.GetType().GetMethod(_hipotEnmTestType.ToString());
                var testType = method.Invoke(TI, null);
                var testInstance = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)testType;

                bool useCT = XMLAutoProgram.UseCT(SelectedPartType);
                // Only the CT branch sets a unit option, on parameter 0; the other branch leaves
                // that option as TestInstance created it.
                if (useCT)
                {
                    testInstance.Parameter.ParametersObjects[0].ParameterValue = 2;
                    testInstance.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
                    testInstance.Parameter.ParametersObjects[1].ParameterValue = 0.1f;
                    testInstance.Parameter.ParametersObjects[2].ParameterValue = 0.5f;
                }
                else
                {
                    testInstance.Parameter.ParametersObjects[0].ParameterValue = 0;
                    testInstance.Parameter.ParametersObjects[1].ParameterValue = 0.1f;
                    testInstance.Parameter.ParametersObjects[2].ParameterValue = 1f;
                }
                // TopLevel must be false before a Form can be added to another control's Controls.
                // Clearing the panel first leaves only the new form in it.
                _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, testInstance) { TopLevel = false };
                pnlHpacHpdc.Controls.Clear();
                pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
                _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
                _frmTest23Parameter.Dock = DockStyle.Fill;
                _frmTest23Parameter.Show();
            }
        }

        /// <summary>
        /// Same steps as the DC handler, but the AC parameter list has one more entry: index 1
        /// takes Frequency, and the values the DC handler puts at 1 and 2 move to 2 and 3.
        /// </summary>
        private void RbtnHPAC_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableHpacHpdc)
            {
                TestInstance TI = new();
                _hipotEnmTestType = EnumTestType.HPAC;
                var method = TI.GetType().GetMethod(_hipotEnmTestType.ToString());
                var testType = method.Invoke(TI, null);
                var testInstance = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)testType;

                bool useCT = XMLAutoProgram.UseCT(SelectedPartType);
                if (useCT)
                {
                    testInstance.Parameter.ParametersObjects[0].ParameterValue = 2;
                    testInstance.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
                    testInstance.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                    testInstance.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
                    testInstance.Parameter.ParametersObjects[3].ParameterValue = 0.5f;
                }
                else
                {
                    // Without a CT, index 0 is not assigned and keeps the value TestInstance gave
                    // it, whereas the DC handler sets it to 0.
                    testInstance.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                    testInstance.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
                    testInstance.Parameter.ParametersObjects[3].ParameterValue = 1f;
                }

                _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, testInstance) { TopLevel = false };
                pnlHpacHpdc.Controls.Clear();
                pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
                _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
                _frmTest23Parameter.Dock = DockStyle.Fill;
                _frmTest23Parameter.Show();
            }
        }

        /// <summary>
        /// Acknowledges the current message. At step 0 it closes the form. At step 9 without an
        /// error, the first three presses advance postTestInstructionCount through three
        /// instruction pages. The fourth press writes header options, closes the form and opens the
        /// program editor, and later presses do nothing. In every other case it calls Release and
        /// closes the form only when Error is set.
        /// </summary>
        private void BtnOKMsg_Click(object sender, EventArgs e)
        {
            int index = Index;

            if (index == 0)
            {
                this.Close();
            }
            else if (Index == 9 && Error == false)
            {
                switch (postTestInstructionCount)
                {
                    case 0:
                    {
                        // Only this first press calls Release; the next three presses change the
                        // text without it.
                        Release();
                        btnOKMsg.Text = "Next";
                        SetMessage("Save program: \n\nYou can now save the created test program using Part>Save from the menu.\r\n\nThis allows it to be stored, transferred and recalled at any time.");
                        postTestInstructionCount++;
                        break;
                    }

                    case 1:
                    {
                        btnOKMsg.Text = "Next";
                        SetMessage("Run Program from Editor: \n\nThe program can now be download using Tester> Download Program form the top menu\r\n\nThen, optionally you can compensate the unit, fixture and leads using Tester>Compensate fixture and follow the prompts\r\n\nYou can then run the program (with or without compensation, if skipped) using Tester>Run Program and the results will be returned to the results window.");
                        postTestInstructionCount++;
                        break;
                    }

                    case 2:
                    {
                        btnOKMsg.Text = "Done";
                        SetMessage("Finish \n\nYou can now edit this program to change your Pass / Fail limits or add additional tests if you wish.");
                        postTestInstructionCount++;
                        break;
                    }

                    case 3:
                    {
                        // The header options are written to GlobalVariableService before Close and
                        // ShowProgramEdit run, so they are already set when the editor opens.
                        GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = EnumKelvinPreCheckUp.Off;
                        GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = Enabled;

                        this.Close();

                        OwnerObject.ShowProgramEdit();
                        break;
                    }
                }
            }
            else
            {
                // Release pairs with the Wait calls that follow SetMessage in DownloadPrograms and
                // the compensation methods. With Error false the form stays open, which is how
                // those methods keep the wizard running after a NONE message.
                Release();
                if (Error)
                {
                    // Close is routed through Invoke when this runs on another thread, because
                    // WinForms controls may only be touched on the thread that created them.
                    if (InvokeRequired)
                    {
                        Invoke(new Action(Close));
                    }
                    else
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Set by the Retry and Cancel buttons before they call Release, so the compensation loops
        /// read the user's choice as soon as Wait returns.
        /// </summary>
        private bool Retry { get; set; }
        /// <summary>
        /// Records a retry and then releases the waiting code. The order matters, because the
        /// compensation loops test Retry right after Wait returns. The form closes only when Error
        /// is set.
        /// </summary>
        private void BtnRetry_RC_Click(object sender, EventArgs e)
        {
            Retry = true;

            Release();
            if (Error)
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(Close));
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Records a cancel, which makes the compensation loops return false, then releases the
        /// wait. Closing follows the same Error rule as Retry.
        /// </summary>
        private void BtnCancel_RC_Click(object sender, EventArgs e)
        {
            Retry = false;
            Release();

            if (Error)
            {
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate { Close(); });
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Sends the program text in GlobalVariableService.FileOutput to the tester over sp, and
        /// sets IsDownloadProgramSuccessful only when the last line is acknowledged. Commands go
        /// out in order: enable, request control, then one E_PROG_A per program line, waiting on a
        /// reply only where one is expected. Any exception stops the whole sequence, sets Error,
        /// shows a message and waits for the user.
        /// </summary>
        public void DownloadPrograms(SerialPort sp)
        {
            // Cleared first, so any early stop leaves the flag false.
            GlobalVariableService.IsDownloadProgramSuccessful = false;

            // e_enabled_a and e_rqctrl
            List<string> commands = new()
            {
                "E_ENABLED_A" + Environment.NewLine,
                "E_RQ_CTRL" + Environment.NewLine
            };

            // First line opens the program, last line closes it
            string[] programLines = Service.GlobalVariableService.FileOutput.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            // The second field marks each line's place: 1 for the first, 2 for the last and 0 in
            // between. Lines a, b, c become E_PROG_A,1,a, then E_PROG_A,0,b, then E_PROG_A,2,c. A
            // one-line program, including an empty FileOutput that Split turns into one empty
            // string, yields only a code 1 line, because the first-line test is checked first.
            for (int i = 0; i < programLines.Length; i++)
            {
                if (i == 0)
                {
                    commands.Add($"E_PROG_A,1,{programLines[i]}{Environment.NewLine}");
                }
                else if (i + 1 == programLines.Length)
                {
                    commands.Add($"E_PROG_A,2,{programLines[i]}{Environment.NewLine}");
                }
                else
                {
                    commands.Add($"E_PROG_A,0,{programLines[i]}{Environment.NewLine}");
                }
            }

            // Download Program
            var result = "";
            foreach (var command in commands)
            {
                try
                {
                    try
                    {
                        sp.Write(command);
                    }
                    catch (Exception)
                    {
                        // The break in this catch leaves the foreach, so no later command is sent
                        // after a failed write.
                        Error = true;

                        string message = BranoRex.Properties.Resources.TakesVeryLong1 + Environment.NewLine + BranoRex.Properties.Resources.TakesVeryLong2;
                        SetMessage(message);
                        Wait();
                        break;
                    }

                    var cmd = command;
                    // Lines with code 1 or 0 are written without reading any reply; only the
                    // enable, control request and final line wait for one. The loop condition
                    // never changes, so the loop ends only through a break or an exception.
                    // Replies that match none of the cases below are read and discarded.
                    while (!cmd.Contains("E_PROG_A,1,") && !cmd.Contains("E_PROG_A,0,"))
                    {
                        // Polls BytesToRead; ReadLine then waits for a full line and throws on the
                        // port's read timeout, which lands in the outer catch.
                        if (sp.BytesToRead > 0)
                        {
                            var res = $"{sp.ReadLine()}\n";

                            // The control request counts as answered once the tester reports
                            // either of these two status lines.
                            if (cmd.Contains("E_RQ_CTRL") && (res.Contains("A_STAT,-1,0") || res.Contains("A_STAT,0,0")))
                            {
                                break;
                            }
                            else if (cmd.Contains("E_PROG_A,2") && !res.Contains("A_BUSY_E"))
                            {
                                // Busy replies to the last line are skipped. The first other reply
                                // ends the wait, and only one containing A_ACK_PROG_E marks the
                                // download successful.
                                if (res.Contains("A_ACK_PROG_E"))
                                {
                                    GlobalVariableService.IsDownloadProgramSuccessful = true;
                                }

                                break;
                            }
                            else if (cmd.Contains("E_ENABLED_A"))
                            {
                                // For the enable command, a reply containing E_ENABLED_E ends the
                                // wait and is appended to result.
                                if (res.Contains("E_ENABLED_E"))
                                {
                                    result += res;
                                    break;
                                }

                                // Otherwise the last non-empty line of the reply is split on
                                // commas, and a second field equal to 2, as in P,2,Q, also ends
                                // the wait. A line with no comma throws here and is handled by the
                                // outer catch.
                                string[] lines = res.Split(separatorArray, StringSplitOptions.RemoveEmptyEntries);
                                if (lines.Last().Split(',')[1] == "2")
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read or parse failure reports the exception's own text and stops sending,
                    // in the same way as a write failure.
                    Error = true;
                    string message = ex.Message;
                    SetMessage(message);
                    Wait();
                    break;
                }
            }
        }


        /// <summary>
        /// Runs short-circuit compensation over sp when any of the general, audit or diagnostic
        /// test lists uses it, repeating after each failure while the user chooses Retry. Returns
        /// true when no list needs it, when the tester replies PASS, or after the user acknowledges
        /// a NONE reply. Returns false when confirmation is not OK, or when the user cancels after
        /// a failure.
        /// </summary>
        private bool CompensateRunShortCircuit(DialogResult confirmation, SerialPort sp)
        {
            bool retry2 = true;

            bool compensationTypeShortCircuitFoundGeneral = CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.ShortCircuit);
            bool compensationTypeShortCircuitFoundAudit = CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.ShortCircuit);
            bool compensationTypeShortCircuitFoundDiagnostic = CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.ShortCircuit);

            if (compensationTypeShortCircuitFoundGeneral == true || compensationTypeShortCircuitFoundAudit == true || compensationTypeShortCircuitFoundDiagnostic == true)
            {
                if (confirmation == DialogResult.OK)
                {
                    do
                    {
                        var c = CompensationService.RunShortCircuitCompensationBySerialPort(sp);
                        if (c.Contains("PASS"))
                        {
                            break;
                        }
                        else if (c.Contains("NONE"))
                        {
                            // Error is cleared before the message, so acknowledging it with OK
                            // releases the wait without closing the form.
                            Error = false;
                            SetMessage(BranoRex.Properties.Resources.NoProgram);
                            Wait();
                            HideMsgEnableBtn();
                            break;
                        }
                        else
                        {
                            Error = false;
                            SetRetryMessage(BranoRex.Properties.Resources.ShortCircuitCompFail1 + Environment.NewLine + BranoRex.Properties.Resources.ShortCircuitCompFail2);
                            Wait();
                            HideRetryMsgEnableBtn();
                            // Retry was set by whichever of Retry or Cancel ended Wait. Choosing
                            // Retry sends another compensation run, with no limit on the number of
                            // attempts.
                            if (!Retry)
                            {
                                retry2 = false;
                                break;
                            }
                        }
                    } while (true);
                }
                else
                {
                    retry2 = false;
                }
            }

            return retry2;
        }

        /// <summary>
        /// This checks if the compensation type 'OpenCircuit' exists within any of the test taken list,
        /// and then runs the openCircuit compensation that got triggered and compare the serial result
        /// received
        /// </summary>
        /// <param name="confirmation"></param>
        /// <param name="sp"></param>
        private bool CompensateRunOpenCircuit(DialogResult confirmation, SerialPort sp)
        {
            // Follows the same outcome rules as CompensateRunShortCircuit: true when no list needs
            // open-circuit compensation, on PASS or after a NONE message; false when confirmation
            // is not OK or the user cancels a failed run.
            bool retry2 = true;

            bool compensationTypeOpenCircuitFoundGeneral =
            CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(
                GlobalVariableService.TestTakenListGeneral, EnumCompensationType.OpenCircuit);

            bool compensationTypeOpenCircuitFoundAudit =
            CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(
                GlobalVariableService.TestTakenListAudit, EnumCompensationType.OpenCircuit);

            bool compensationTypeOpenCircuitFoundDiagnostic =
            CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(
                GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.OpenCircuit);



            // The three lists are checked separately, and a match in any one of them is enough to
            // run compensation.
            if (compensationTypeOpenCircuitFoundGeneral == true || compensationTypeOpenCircuitFoundAudit == true ||
                compensationTypeOpenCircuitFoundDiagnostic == true)
            {
                if (confirmation == DialogResult.OK)
                {
                    do
                    {
                        var c = CompensationService.RunOpenCircuitCompensationBySerialPort(sp);
                        if (c.Contains("PASS"))
                        {
                            break;
                        }
                        else if (c.Contains("NONE"))
                        {
                            Error = false;
                            var message = BranoRex.Properties.Resources.NoProgram;
                            SetMessage(message);
                            Wait();
                            HideMsgEnableBtn();
                            break;
                        }
                        else
                        {
                            // Error is cleared here too, so the Retry and Cancel buttons release
                            // the wait without closing the form and the loop can decide what
                            // follows.
                            Error = false;
                            var message = BranoRex.Properties.Resources.OpenCircuitCompFail1 + Environment.NewLine + BranoRex.Properties.Resources.OpenCircuitCompFail2;

                            SetRetryMessage(message);
                            Wait();
                            HideRetryMsgEnableBtn();
                            if (!Retry)
                            {
                                retry2 = false;
                                break;
                            }
                        }
                    } while (true);
                }
                else
                {
                    retry2 = false;
                }
            }

            return retry2;
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose call, when
        /// disposing is true, and then lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
