/*
 * Runs the step-by-step wizard of the auto-program form. The integer Index selects the current
 * step, and IndexChanged hides every top-level GroupBox, then shows the panel for that step and
 * sets the Skip, OK and Back buttons. BtnOK_Click checks the part type and the drawn schematic. It
 * then saves the settings from the embedded parameter forms into _testTakenGeneral, or passes the
 * long-running steps to backgroundWorker1 through BgWorkerTrigger and the shared _enmActivity
 * field, and finally asks GetSelectedPartTypeIndex for the next step. ErrorMsg runs on a new
 * background thread, so the button and view helpers marshal to the UI thread with Invoke when
 * InvokeRequired is true.
 */
using Model.Enums;
using Model.TestProgram;
using SchematicDefinition;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Model.Schematic;
using Model;
using BranoRex.Properties;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// Turns off all three navigation buttons. When called from a thread other than the one
        /// that created the form, the change runs through a blocking Invoke; otherwise the
        /// properties are set directly. The other button and view helpers follow the same pattern.
        /// </summary>
        private void ButtonDisable()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    btnSkip.Enabled = false;
                    btnOK.Enabled = false;
                    btnBack.Enabled = false;
                }));
            }
            else
            {
                btnSkip.Enabled = false;
                btnOK.Enabled = false;
                btnBack.Enabled = false;
            }
        }
        /// <summary>
        /// Turns on all three navigation buttons, using the same Invoke pattern as ButtonDisable.
        /// </summary>
        private void ButtonEnable()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    btnSkip.Enabled = true;
                    btnOK.Enabled = true;
                    btnBack.Enabled = true;
                }));
            }
            else
            {
                btnSkip.Enabled = true;
                btnOK.Enabled = true;
                btnBack.Enabled = true;
            }
        }
        /// <summary>
        /// Button state for a running step: Skip is turned off while OK and Back stay available.
        /// </summary>
        private void ButtonForExecution()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    btnSkip.Enabled = false;
                    btnOK.Enabled = true;
                    btnBack.Enabled = true;
                }));
            }
            else
            {
                btnSkip.Enabled = false;
                btnOK.Enabled = true;
                btnBack.Enabled = true;
            }
        }
        /// <summary>
        /// Brings the short-circuit panel to the front and shows it. Unlike IndexChanged, this does
        /// not hide the other group boxes, so only the z-order puts this panel on top.
        /// </summary>
        private void ShortCircuitView()
        {
            // The form is asked, as ShowMessage does: these views are shown from the worker.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbShortCircuitCompensation.BringToFront();
                    gbShortCircuitCompensation.Visible = true;
                }));
            }
            else
            {
                gbShortCircuitCompensation.BringToFront();
                gbShortCircuitCompensation.Visible = true;
            }
        }
        /// <summary>
        /// Shows the open-circuit panel on top of the others without hiding them, the same way
        /// ShortCircuitView does.
        /// </summary>
        private void OpenCircuitView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbOpenCircuitCompensation.BringToFront();
                    gbOpenCircuitCompensation.Visible = true;
                }));
            }
            else
            {
                gbOpenCircuitCompensation.BringToFront();
                gbOpenCircuitCompensation.Visible = true;
            }
        }
        /// <summary>
        /// Shows the program-execution panel on top of the others without hiding them.
        /// </summary>
        private void ProgramExecutionView()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbProgramExecution.BringToFront();
                    gbProgramExecution.Visible = true;
                }));
            }
            else
            {
                gbProgramExecution.BringToFront();
                gbProgramExecution.Visible = true;
            }
        }
        /// <summary>
        /// Shows the panel for the current Index. It first hides every panel, then runs the case
        /// for that step, which brings its group box forward, shows it and sets the buttons. Index
        /// values outside 0 to 8 leave every group box hidden.
        /// </summary>
        private void IndexChanged()
        {
            // Only direct children of the form whose runtime type name is exactly "GroupBox" are
            // matched. Group boxes nested in other containers, or controls derived from GroupBox,
            // are not hidden by this loop.
            var TabControlList = this.Controls.Cast<Control>().Where(c => (c.GetType().Name.Equals("GroupBox"))).ToArray();
            foreach (Control child in TabControlList)
            {
                // Each child is hidden with its own Invoke when the call comes from a worker
                // thread.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        child.Visible = false;
                    }));
                }
                else
                {
                    child.Visible = false;
                }
            }
            switch (Index)
            {
                // Step 0 shows no panel, so every group box stays hidden from the loop above.
                case 0:
                    DisableButton();
                    ShowMessage();
                    break;
                case 1:
                    btnSkip.Enabled = false;
                    gbSelectPartType.BringToFront();
                    if (gbSelectPartType.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbSelectPartType.Visible = true;
                        }));
                    }
                    else
                    {
                        gbSelectPartType.Visible = true;
                    }
                    break;
                case 2:
                    btnSkip.Enabled = false;
                    gbInputWindingSelection.BringToFront();
                    if (gbInputWindingSelection.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbInputWindingSelection.Visible = true;
                        }));
                    }
                    else
                    {
                        gbInputWindingSelection.Visible = true;
                    }
                    // The flag is passed before it is set to true. The first visit to this step
                    // therefore passes the flag's earlier value, and every later visit passes
                    // true.
                    LoadInputWindingSelection(_enableLowTerminalInfrmTest21ParamAndTerminal);
                    _enableLowTerminalInfrmTest21ParamAndTerminal = true;
                    break;
                case 3:
                    btnSkip.Enabled = false;
                    gbStressTestConfiguration.BringToFront();
                    if (gbStressTestConfiguration.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbStressTestConfiguration.Visible = true;
                        }));
                    }
                    else
                    {
                        gbStressTestConfiguration.Visible = true;
                    }
                    // When the part type expects SCRN or CORE, HPAC/HPDC is turned on only if at
                    // least one terminal winding value contains "SCRN" or "CORE". Otherwise the
                    // stress-test configuration is cleared. Part types that don't expect them
                    // always get the configuration loaded. Example: a part type that expects a
                    // screen, where no winding value contains either text, ends with
                    // EnableHpacHpdc false.
                    bool isTestExpected = XMLAutoProgram.SCRNorCOREAvailable(SelectedPartType);
                    if (isTestExpected)
                    {
                        // Contains is a case-sensitive substring test, so a value such as "SCRN1"
                        // also matches.
                        List<WindingAndSide> windings = AutoProgramService.GetTerminalWindings().Where(x => x.Value.Contains("SCRN") ||
                        x.Value.Contains("CORE")).ToList();
                        if (windings.Count > 0)
                        {
                            EnableHpacHpdc = true;
                            LoadStressTestConfiguration();
                        }
                        else
                        {
                            EnableHpacHpdc = false;
                            ClearLoadStressTestConfiguration();
                        }
                    }
                    else
                    {
                        EnableHpacHpdc = true;
                        LoadStressTestConfiguration();
                    }

                    break;
                case 4:
                    // Steps 4 to 7 turn all three buttons back on before their panel is shown.
                    ButtonEnable();
                    gbLearning.BringToFront();
                    if (gbLearning.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbLearning.Visible = true;
                        }));
                    }
                    else
                    {
                        gbLearning.Visible = true;
                    }
                    break;
                case 5:
                    ButtonEnable();
                    gbShortCircuitCompensation.BringToFront();
                    if (gbShortCircuitCompensation.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbShortCircuitCompensation.Visible = true;
                        }));
                    }
                    else
                    {
                        gbShortCircuitCompensation.Visible = true;
                    }
                    break;
                case 6:
                    ButtonEnable();
                    gbOpenCircuitCompensation.BringToFront();
                    if (gbOpenCircuitCompensation.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbOpenCircuitCompensation.Visible = true;
                        }));
                    }
                    else
                    {
                        gbOpenCircuitCompensation.Visible = true;
                    }
                    break;
                case 7:
                    ButtonEnable();
                    gbProgramExecution.BringToFront();
                    if (gbProgramExecution.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbProgramExecution.Visible = true;
                        }));
                    }
                    else
                    {
                        gbProgramExecution.Visible = true;
                    }
                    break;
                case 8:
                    // Step 8 is the schematic drawing panel, which is reached from step 1 through
                    // BtnOK_Click.
                    btnSkip.Enabled = false;
                    gbDrawSchematic.BringToFront();
                    if (gbDrawSchematic.InvokeRequired)
                    {
                        Invoke(new MethodInvoker(delegate
                        {
                            gbDrawSchematic.Visible = true;
                        }));
                    }
                    else
                    {
                        gbDrawSchematic.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Values copied from the parameter sub-forms when step 2 is confirmed. Which of them are
        /// filled depends on the branch taken for the part type; the others keep their earlier
        /// values.
        /// </summary>
        private float Voltage { get; set; }
        private float PrimaryCurrent { get; set; }
        private float BurdenResistance { get; set; }
        private float Frequency { get; set; }
        public string PrimaryCurrentUnit { get; set; }
        public string BurdenResistanceUnit { get; set; }
        public string FrequencyUnitValue { get; set; }
        private string SecondaryHighTerminal { get; set; }
        private string SecondaryLowTerminal { get; set; }
        public string PrimaryHighTerminal { get; set; }
        public string PrimaryLowTerminal { get; set; }
        private string HighTerminal { get; set; }
        private string LowTerminal { get; set; }

        /// <summary>
        /// Confirms the current step. Steps 1 and 8 switch back and forth directly. Step 2 saves
        /// the sub-form settings, step 3 saves the hipot test, and steps 4 to 7 start background
        /// activities. Trace: from step 1, Index becomes 8, no switch case matches, and the final
        /// check keeps 8. From step 8, a valid schematic sets Index to 1, no case matches, and
        /// GetSelectedPartTypeIndex then chooses the next step.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing moves forward until a part type is chosen. The error runs on its own
                // background thread, and the method returns at once.
                if (SelectedPartType == null || SelectedPartType == "")
                {
                    string strMsg = Resources.SelectPartType;
                    Thread th = new Thread(() => ErrorMsg(strMsg)) { IsBackground = true };
                    th.Start();
                    return;
                }
                if (Index == 1)
                {
                    Index = 8;
                }
                else if (Index == 8)
                {
                    // A node value of 0 counts as unconnected. Windings check both terminal nodes,
                    // but cores and screens check only Nodes[0]. An element with an empty Nodes
                    // array throws IndexOutOfRangeException, and the catch below shows that
                    // message.
                    bool hasMissingNodes = Service.GlobalVariableService.Schematic.LeftWindings.Any(w => w.HighTerminalNode == 0 || w.LowTerminalNode == 0) ||
                            Service.GlobalVariableService.Schematic.RightWindings.Any(w => w.HighTerminalNode == 0 || w.LowTerminalNode == 0) ||
                            Service.GlobalVariableService.Schematic.LeftCores.Any(w => w.Nodes[0].Node == 0) ||
                            Service.GlobalVariableService.Schematic.RightCores.Any(w => w.Nodes[0].Node == 0) ||
                            Service.GlobalVariableService.Schematic.LeftScreens.Any(w => w.Nodes[0].Node == 0) ||
                            Service.GlobalVariableService.Schematic.RightScreens.Any(w => w.Nodes[0].Node == 0);

                    // True only when all six collections are empty, meaning nothing has been
                    // drawn.
                    bool anyPartMissing = Service.GlobalVariableService.Schematic.LeftWindings.Length == 0 &&
                                          Service.GlobalVariableService.Schematic.RightWindings.Length == 0 &&
                                          Service.GlobalVariableService.Schematic.LeftCores.Length == 0 &&
                                          Service.GlobalVariableService.Schematic.RightCores.Length == 0 &&
                                          Service.GlobalVariableService.Schematic.LeftScreens.Length == 0 &&
                                          Service.GlobalVariableService.Schematic.RightScreens.Length == 0;

                    // The empty check must come first. With no parts, every Any above returns
                    // false, so hasMissingNodes alone would let an empty schematic pass.
                    if (anyPartMissing)
                    {
                        string strMsg = Resources.DrawSchematic;
                        Thread th = new Thread(() => ErrorMsg(strMsg)) { IsBackground = true };
                        th.Start();
                        return;
                    }
                    if (hasMissingNodes)
                    {
                        string strMsg = Resources.ConnectToNodes;
                        Thread th = new Thread(() => ErrorMsg(strMsg)) { IsBackground = true };
                        th.Start();
                        return;
                    }
                    else
                    {
                        Index = 1;
                    }
                }
                switch (Index)
                {
                    case 2:
                        // One of four sub-forms is used, tested in this order: CT, ILK, the two
                        // part-type names below, and otherwise the MAGI form. Each sub-form's
                        // btnOK_Click is called with null arguments so it saves its inputs before
                        // the values are read back.
                        bool isUseCT = XMLAutoProgram.UseCT(SelectedPartType);
                        bool isUseILKParameters = XMLAutoProgram.UseILKParameters(SelectedPartType);
                        if (isUseCT)
                        {
                            _frmCTParamAndTerminal.btnOK_Click(null, null);
                            // Existing CTM and CTP entries are replaced at their index, so the
                            // list order is kept. The sub-form's tests are added only when neither
                            // entry exists, and null ones are skipped. If exactly one entry
                            // already exists, the other is neither replaced nor added.
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTM))
                            {
                                _testTakenGeneral[_testTakenGeneral.FindIndex(x => x.EnmTestType == EnumTestType.CTM)] = _frmCTParamAndTerminal.ctm;
                            }
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTP))
                            {
                                _testTakenGeneral[_testTakenGeneral.FindIndex(x => x.EnmTestType == EnumTestType.CTP)] = _frmCTParamAndTerminal.ctp;
                            }
                            if (!_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTM) && !_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTP))
                            {
                                if (_frmCTParamAndTerminal.ctm != null)
                                {
                                    _testTakenGeneral.Add(_frmCTParamAndTerminal.ctm);
                                }
                                if (_frmCTParamAndTerminal.ctp != null)
                                {
                                    _testTakenGeneral.Add(_frmCTParamAndTerminal.ctp);
                                }
                            }
                            PrimaryCurrent = _frmCTParamAndTerminal.PrimaryCurrent;
                            PrimaryCurrentUnit = _frmCTParamAndTerminal.PrimaryCurrentUnit;
                            BurdenResistance = _frmCTParamAndTerminal.BurdenResistance;
                            BurdenResistanceUnit = _frmCTParamAndTerminal.BurdenResistanceUnit;
                            Frequency = _frmCTParamAndTerminal.Frequency;
                            FrequencyUnitValue = _frmCTParamAndTerminal.FrequencyUnit;
                            PrimaryHighTerminal = _frmCTParamAndTerminal.PrimaryHighTerminal;
                            PrimaryLowTerminal = _frmCTParamAndTerminal.PrimaryLowTerminal;
                            SecondaryHighTerminal = _frmCTParamAndTerminal.SecondaryHighTerminal;
                            SecondaryLowTerminal = _frmCTParamAndTerminal.SecondaryLowTerminal;
                        }
                        else if (isUseILKParameters)
                        {
                            _frmTest2Parameters.btnOK_Click(null, null);
                            // Replacing or else adding keeps at most one ILK entry from this path.
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.ILK))
                            {
                                _testTakenGeneral[_testTakenGeneral.FindIndex(x => x.EnmTestType == EnumTestType.ILK)] = _frmTest2Parameters.TestTakenGeneral;
                            }
                            else
                            {
                                _testTakenGeneral.Add(_frmTest2Parameters.TestTakenGeneral);
                            }
                            Voltage = _frmTest2Parameters.Voltage;
                            Frequency = _frmTest2Parameters.Frequency;
                        }
                        else if (SelectedPartType == "SMPS Transformer" ||
                            SelectedPartType == "Gate Drive Transformer")
                        {
                            // For these two part types only the terminals are read back, and no
                            // test entry is added to _testTakenGeneral.
                            _frmtest21Terminal.btnOK_Click(null, null);
                            HighTerminal = _frmtest21Terminal.HighTerminal;
                            LowTerminal = _frmtest21Terminal.LowTerminal;
                        }
                        else
                        {
                            _frmtest21ParAndTerminal.btnOK_Click(null, null);
                            // Same replace-or-add rule as ILK, keyed on the MAGI test type.
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.MAGI))
                            {
                                _testTakenGeneral[_testTakenGeneral.FindIndex(x => x.EnmTestType == EnumTestType.MAGI)] = _frmtest21ParAndTerminal.TestTakenGeneral;
                            }
                            else
                            {
                                _testTakenGeneral.Add(_frmtest21ParAndTerminal.TestTakenGeneral);
                            }
                            Voltage = _frmtest21ParAndTerminal.Voltage;
                            Frequency = _frmtest21ParAndTerminal.Frequency;
                            HighTerminal = _frmtest21ParAndTerminal.HighTerminal;
                            LowTerminal = _frmtest21ParAndTerminal.LowTerminal;
                        }
                        // An auto-transformer whose schematic has no cores or screens has Index
                        // moved from 2 to 3 before the step lookup below runs. The Index == 2 test
                        // always holds inside this case.
                        if (SelectedPartType == "Auto-Transformer (Line Frequency)" && Index == 2 && Service.GlobalVariableService.Schematic.LeftCores.Length == 0
                            && Service.GlobalVariableService.Schematic.RightCores.Length == 0 && Service.GlobalVariableService.Schematic.LeftScreens.Length == 0
                            && Service.GlobalVariableService.Schematic.RightScreens.Length == 0)
                        {
                            Index += 1;
                        }
                        break;
                    case 3:
                        // When _frmTest23Parameter is null, step 3 saves nothing. The saved entry
                        // is keyed by _hipotEnmTestType, not by a fixed test type.
                        if (_frmTest23Parameter != null)
                        {
                            _frmTest23Parameter.btnOK_Click(null, null);
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == _hipotEnmTestType))
                            {
                                _testTakenGeneral[_testTakenGeneral.FindIndex(x => x.EnmTestType == _hipotEnmTestType)] = _frmTest23Parameter.TestTakenGeneral;
                            }
                            else
                            {
                                _testTakenGeneral.Add(_frmTest23Parameter.TestTakenGeneral);
                            }
                        }
                        break;
                    case 4:
                        // Steps 4 to 7 set confirmation to OK and hand one activity to the worker.
                        // Step 4 starts ProgramExecution and step 7 starts RunProgram.
                        confirmation = DialogResult.OK;
                        BgWorkerTrigger(EnumActivity.ProgramExecution);
                        break;
                    case 5:
                        confirmation = DialogResult.OK;
                        BgWorkerTrigger(EnumActivity.ShortCircuitCompensation);
                        break;
                    case 6:
                        confirmation = DialogResult.OK;
                        BgWorkerTrigger(EnumActivity.OpenCircuitCompensation);
                        break;
                    case 7:
                        confirmation = DialogResult.OK;
                        BgWorkerTrigger(EnumActivity.RunProgram);
                        break;
                }
                // Index 8 is kept so the schematic panel stays open. Every other index is replaced
                // by the lookup.
                if (Index != 8)
                {
                    Index = GetSelectedPartTypeIndex();
                }
            }
            catch (Exception ex)
            {
                // The message of any exception above is shown the same way as the checks, on a
                // background thread.
                string strMsg = ex.Message;
                Thread th = new Thread(() => ErrorMsg(strMsg)) { IsBackground = true };
                th.Start();
            }
        }
        /// <summary>
        /// Runs on a background thread started by the callers. It clears Error, shows the message,
        /// waits, then hides the message and turns the buttons back on, in that order. The wait
        /// blocks only this thread.
        /// </summary>
        private void ErrorMsg(string Msg)
        {
            Error = false;
            SetMessage(Msg);
            Wait();
            HideMsgEnableBtn();
        }
        /// <summary>
        /// Step 4 records Cancel and starts short-circuit compensation instead of program
        /// execution. Step 5 does nothing in the switch. Afterwards every step except 7 gets its
        /// next Index from GetSelectedPartTypeIndex.
        /// </summary>
        private void BtnSkip_Click(object sender, EventArgs e)
        {
            switch (Index)
            {
                case 4:
                    confirmation = DialogResult.Cancel;
                    BgWorkerTrigger(EnumActivity.ShortCircuitCompensation);
                    break;
                case 5:
                    break;
            }
            if (Index != 7)
            {
                Index = GetSelectedPartTypeIndex();
            }
        }

        /// <summary>
        /// The activity is stored before the worker starts. If the worker is already busy, no new
        /// run starts, but _enmActivity is still overwritten.
        /// </summary>
        private void BgWorkerTrigger(EnumActivity enmActivity)
        {
            _enmActivity = enmActivity;
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the test-program output through a temporary frmTestProgram: Init, then Map into a
        /// TestProgramService, then Close. The part name is set to "Temp" before the output is
        /// generated into GlobalVariableService.FileOutput. The success flag is set only if
        /// DownloadPrograms returns without throwing.
        /// </summary>
        private void DownloadProgram(System.IO.Ports.SerialPort sp)
        {
            frmTestProgram frmTestProgram = new frmTestProgram();
            frmTestProgram.Init();
            Service.TestProgramService testProgramService = frmTestProgram.Map();
            frmTestProgram.Close();
            testProgramService.Part.Value = "Temp";
            GlobalVariableService.FileOutput = testProgramService.GetTestProgramOutput();
            this.DownloadPrograms(sp);
            GlobalVariableService.IsDownloadProgramSuccessful = true;
        }

        /// <summary>
        /// Lower bound is 90% of the result. Example: 50 gives an offset of 5, so 45. For a
        /// negative result such as -50 the bound becomes -45, which is above the result.
        /// </summary>
        private static float MinResult(float result)
        {
            //prevent unforgiven test by 10 percent of the actual result
            float Offset = (float)(result * 0.1);
            return (result - Offset);
        }
        /// <summary>
        /// Upper bound is 110% of the result. Example: 50 gives 55. A negative result such as -50
        /// gives -55, so the min and max bounds swap.
        /// </summary>
        private static float MaxResult(float result)
        {
            //prevent unforgiven test by 10 percent of the actual result
            float Offset = (float)(result * 0.1);
            return (result + Offset);
        }
    }
}
