/*
 * Sets up the auto-program form's part-type-specific test panels and runs its instrument
 * activities over a serial port. GetTotalLoop and GetPreferredTestSignal are pure helpers that
 * turn a test type or a measured value into a loop count or a test signal.
 * LoadInputWindingSelection and LoadStressTestConfiguration build a test object by calling a
 * TestInstance method named after the test type through reflection, fill in defaults, and dock a
 * cached child form in a panel. The cached form is rebuilt only when it is null or
 * SelectedPartType differs from the part type recorded at the last load. The background worker
 * opens the port and runs the step chosen by _enmActivity, and its completion handler reveals the
 * next step's group box.
 */
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using AT5600ControlLibrary;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using SchematicDefinition;
using Service;
using Service.TestType;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// Returns how many times a test is repeated over the grouped windings. R, C and HPF use
        /// wgId.Count when the part type is configured for total winding, otherwise 1. The listed
        /// single-run types give 1, and TR and VOC give one fewer than the group count, so 3 groups
        /// give 2 and an empty list gives -1. Any other test type falls through and returns 0.
        /// </summary>
        private static int GetTotalLoop(string partTypeName, EnumTestType testType, List<WindingGrouped> wgId)
        {
            // default
            var totalLoop       = wgId.Count;
            // Stays 0 unless one of the three test-type checks below assigns it.
            var theNumberOfLoop = 0;


            // Read once before the checks. It only affects the R, C and HPF branch.
            var isUseTotalWinding = XMLAutoProgram.UseTotalWinding(partTypeName);

            // The three if blocks test disjoint sets of test types, so at most one of them assigns
            // the result.
            if (testType == EnumTestType.R || testType == EnumTestType.C || testType == EnumTestType.HPF)
            {
                if (isUseTotalWinding)
                    theNumberOfLoop = totalLoop;
                else
                    theNumberOfLoop = 1;
            }
            
            // These types run once no matter how many winding groups exist.
            if (testType == EnumTestType.LS || testType == EnumTestType.L2 || testType == EnumTestType.MAGI ||
                testType == EnumTestType.ILK || testType == EnumTestType.IR || testType == EnumTestType.SURG ||
                testType == EnumTestType.VS)
                theNumberOfLoop = 1;

            // These types run once for each pair of adjacent winding groups, hence the count minus
            // one.
            if (testType == EnumTestType.TR || testType == EnumTestType.VOC)
                theNumberOfLoop = totalLoop - 1;
            return theNumberOfLoop;
        }

        /// <summary>
        /// Holds the part type the panel loaders work with. It is compared against the
        /// _PartTypeSelected... fields to decide whether a cached child form must be rebuilt.
        /// </summary>
        private string SelectedPartType { get; set; }

        /// <summary>
        /// Picks the preferred frequency and voltage for a measured value by looking it up in a
        /// fixed table of ranges for the given measurement range type. The table is rebuilt on
        /// every call, so the returned entry is never shared between calls.
        /// </summary>
        private MeasurementRangeAndTestSignal GetPreferredTestSignal(EnumMeasurementRangeType mrType, float measuredValue)
        {
            // Returned when nothing matches: a value outside every row, or an mrType with no rows.
            // This fallback leaves EnumMeasurementRangeType at its default and carries the -100 to
            // 0 range with 1Hz and 1V.
            var ret = new MeasurementRangeAndTestSignal
            {
                MeasurementRange = RangeService.SetRange("-100", "0", ""),
                PreferredFrequency = "1Hz",
                PreferredVoltage = "1V"
            };
            // Rows of each type are listed in rising range order, and each row's upper bound is
            // the next row's lower bound. A higher row for either type calls for an equal or lower
            // frequency than the row before it.
            List<MeasurementRangeAndTestSignal> wndRange =
                new()
                {
                    /* Inductance*/
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("100n", "300n", ""),
                        PreferredFrequency = "3MHz",
                        PreferredVoltage = "50mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("300n", "1u", ""),
                        PreferredFrequency = "1MHz",
                        PreferredVoltage = "150mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("1u", "3u", ""),
                        PreferredFrequency = "1MHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("3u", "10u", ""),
                        PreferredFrequency = "300kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("10u", "30u", ""),
                        PreferredFrequency = "100kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("30u", "100u", ""),
                        PreferredFrequency = "30kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("100u", "300u", ""),
                        PreferredFrequency = "10kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("300u", "1m", ""),
                        PreferredFrequency = "3kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("1m", "3m", ""),
                        PreferredFrequency = "1kHz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("3m", "10m", ""),
                        PreferredFrequency = "300Hz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("10m", "30m", ""),
                        PreferredFrequency = "100Hz",
                        PreferredVoltage = "500mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("30m", "100m", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "1V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("100m", "300m", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "3V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("300m", "1", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "3V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("1", "3", ""),
                        PreferredFrequency = "20Hz",
                        PreferredVoltage = "3V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.Inductance,
                        MeasurementRange = RangeService.SetRange("3", "1M", ""),
                        PreferredFrequency = "20Hz",
                        PreferredVoltage = "5V"
                    },
                    // Inductance Of The Energized Winding measurement ranges
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("100n", "1u", ""),
                        PreferredFrequency = "300kHz",
                        PreferredVoltage = "10mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("1u", "10u", ""),
                        PreferredFrequency = "100kHz",
                        PreferredVoltage = "30mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("10u", "100u", ""),
                        PreferredFrequency = "30kHz",
                        PreferredVoltage = "50mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("100u", "1m", ""),
                        PreferredFrequency = "10kHz",
                        PreferredVoltage = "100mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("1m", "10m", ""),
                        PreferredFrequency = "1kHz",
                        PreferredVoltage = "100mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("10m", "100m", ""),
                        PreferredFrequency = "100Hz",
                        PreferredVoltage = "100mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("100m", "1", ""),
                        PreferredFrequency = "100Hz",
                        PreferredVoltage = "300mV"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("1", "10", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "1V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("10", "100", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "5V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("100", "1k", ""),
                        PreferredFrequency = "50Hz",
                        PreferredVoltage = "5V"
                    },
                    new MeasurementRangeAndTestSignal
                    {
                        EnumMeasurementRangeType = EnumMeasurementRangeType.InductanceOfTheEnergizedWinding,
                        MeasurementRange = RangeService.SetRange("1k", "10k", ""),
                        PreferredFrequency = "20Hz",
                        PreferredVoltage = "5V"
                    }
                    /* End Inductance*/
                };
            // Only rows of the requested type are scanned, in list order. Both bounds are
            // inclusive, so a value exactly on a shared bound such as "300n" matches the lower row
            // first.
            foreach (var w in wndRange.Where(x => x.EnumMeasurementRangeType == mrType))
                if (measuredValue >= w.MeasurementRange.Min && measuredValue <= w.MeasurementRange.Max)
                {
                    // The whole table entry is returned, including its range and type, not just
                    // the frequency and voltage.
                    ret = w;
                    // Stops at the first match so the lower row wins on shared bounds.
                    break;
                }

            return ret;
        }


        /// <summary>
        /// Makes the HPAC and HPDC choice available. LoadInputWindingSelection calls this first on
        /// every load so that a previous ILK load does not leave the buttons hidden.
        /// </summary>
        private void RbtnHiPotShow()
        {
            rbtnHPAC.Visible = true;
            rbtnHPDC.Visible = true;
        }

        /// <summary>
        /// Hides both high-voltage choices. This is used for ILK part types, whose stress test is
        /// forced to HPF in LoadStressTestConfiguration.
        /// </summary>
        private void RbtnHiPotHide()
        {
            rbtnHPAC.Visible = false;
            rbtnHPDC.Visible = false;
        }

        /// <summary>
        /// Fills pnlInputWindingSelection with one of four input editors, chosen from the selected
        /// part type. CT part types get a CTM/CTP form, ILK part types an ILK two-list form, the
        /// two named transformer types an R terminal form, and every other type a MAGI
        /// parameter-and-terminal form. enableLowTerminal only reaches a form when that form is
        /// constructed.
        /// </summary>
        private void LoadInputWindingSelection(bool enableLowTerminal)
        {
            // Shown first, then hidden again only in the ILK branch.
            RbtnHiPotShow();
            var isUseCT = XMLAutoProgram.UseCT(SelectedPartType);
            var useILKParameters = XMLAutoProgram.UseILKParameters(SelectedPartType);
            // The CT check comes before the ILK check, so a part type flagged for both is treated
            // as CT.
            if (isUseCT == true)
            {
                var testinst = new TestInstance();
                // GetMethod with ! assumes TestInstance has a parameterless method with this exact
                // name. The cast below throws InvalidCastException if the returned object does not
                // implement the generic interface spelled out.
                var getCTMVal = testinst.GetType().GetMethod("CTM")!.Invoke(testinst, null)!;
                var t1 = (ITestWithPolarity<
                    IIntegration,
                    IParameter,
                    ITerminalHighAndLow,
                    ILimitPrimarySecondaryRatioAndTurns,
                    IUserOffset,
                    IPolarity,
                    ICompensationAny>)getCTMVal!;

                var getCTPVal = testinst.GetType().GetMethod("CTP")!.Invoke(testinst, null)!;
                var t2 = (ITestWithManyTerminals<
                    IIntegration,
                    IParameter,
                    ITerminalHighAndLow,
                    ILimitMinMax,
                    IUserOffset,
                    ICompensationAny>)getCTPVal;

                // All four branches share _PartTypeSelectedLoadInput as the rebuild key. A form is
                // reused when it exists and the part type is unchanged, and a reused form does not
                // receive the test built above.
                if (_frmCTParamAndTerminal == null || _PartTypeSelectedLoadInput != SelectedPartType)
                    _frmCTParamAndTerminal = new frmCTParamAndTerminal(EnumTestType.CTM, EnumTestType.CTP, t1, t2);

                _PartTypeSelectedLoadInput = SelectedPartType;
                // A Form must have TopLevel false before it can be added to another control's
                // Controls collection, so this is set before the Add below.
                _frmCTParamAndTerminal.TopLevel = false;
                pnlInputWindingSelection.Controls.Clear();
                pnlInputWindingSelection.Controls.Add(_frmCTParamAndTerminal);
                _frmCTParamAndTerminal.FormBorderStyle = FormBorderStyle.None;
                _frmCTParamAndTerminal.Dock = DockStyle.Fill;
                _frmCTParamAndTerminal.Show();
            }
            else if (useILKParameters == true)
            {
                // Runs after RbtnHiPotShow at the top, so ILK part types end with the HV buttons
                // hidden.
                RbtnHiPotHide();
                var testinst = new TestInstance();
                var getILKVal = testinst.GetType().GetMethod("ILK")!.Invoke(testinst, null)!;
                var test = (ITestHiLoAvailUsed<
                    IIntegration,
                    IParameter,
                    ITerminalAvailableAndUsed,
                    ILimitAny,
                    IUserOffset,
                    ICompensationAny>)getILKVal;

                if (_frmTest2Parameters == null || _PartTypeSelectedLoadInput != SelectedPartType)
                    _frmTest2Parameters = new frmTest2Parameters(EnumTestType.ILK, lsILKHigh, lsILKLow, test);

                _PartTypeSelectedLoadInput = SelectedPartType;
                _frmTest2Parameters.TopLevel = false;
                pnlInputWindingSelection.Controls.Clear();
                pnlInputWindingSelection.Controls.Add(_frmTest2Parameters);
                _frmTest2Parameters.FormBorderStyle = FormBorderStyle.None;
                _frmTest2Parameters.Dock = DockStyle.Fill;
                _frmTest2Parameters.Show();
            }
            else if (SelectedPartType == "SMPS Transformer" || SelectedPartType == "Gate Drive Transformer")
            {
                var tInst = new TestInstance();
                var tR = tInst.GetType().GetMethod("R")!.Invoke(tInst, null)!;
                var test = (ITest<
                    IIntegration,
                    IParameter,
                    ITerminalHighAndLow,
                    ILimitMinMax,
                    IUserOffset,
                    ICompensationAny>)tR;

                // Default terminals come from the windings, excluding any value containing "SCRN"
                // or "CORE", ordered by Id. The last two entries become high and low. With fewer
                // than two windings left, indexing win.Count - 2 throws.
                var win = AutoProgramService.GetTerminalWindings()
                    .Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"))
                    .OrderBy(x => x.Id).ToList();

                var terminal = new TerminalHighAndLow()
                {
                    Label = "Terminals",
                    HighTerminal = win[win.Count - 2].Value,
                    LowTerminal = win[win.Count - 1].Value,
                    Note = ""
                };
                // The computed default terminals are applied only while this flag is false.
                // Otherwise the test keeps the terminals TestInstance gave it.
                if (_enableLowTerminalInfrmTest21Terminal == false) test.Terminals = terminal;

                if (_frmtest21Terminal == null || _PartTypeSelectedLoadInput != SelectedPartType)
                    _frmtest21Terminal = new frmTest21Terminal(EnumTestType.R, test, enableLowTerminal);

                _PartTypeSelectedLoadInput = SelectedPartType;
                _frmtest21Terminal.TopLevel = false;
                pnlInputWindingSelection.Controls.Clear();
                pnlInputWindingSelection.Controls.Add(_frmtest21Terminal);
                // The instruction text is set only for these two transformer types. The other
                // branches leave richTextBox2 unchanged.
                richTextBox2.Text = @"Please select the high and low terminal for the input to this transformer." +
                                    "This will be considered as the primary.";
                _frmtest21Terminal.FormBorderStyle = FormBorderStyle.None;
                _frmtest21Terminal.Dock = DockStyle.Fill;
                _frmtest21Terminal.Show();

            }
            else
            {
                var tInst = new TestInstance();
                // The variable name is reused here, but this branch builds a MAGI test, not an R
                // test.
                var tR = tInst.GetType().GetMethod("MAGI")!.Invoke(tInst, null)!;
                var test = (ITestWithMeasurement<
                    IIntegration,
                    IParameter,
                    ITerminalHighAndLow,
                    ILimitMinMax,
                    IUserOffset,
                    IFrequency,
                    IMeasurement,
                    ICompensationAny>)tR;

                var win = AutoProgramService.GetTerminalWindings()
                    .Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"))
                    .OrderBy(x => x.Id).ToList();

                var terminal = new TerminalHighAndLow()
                {
                    Label = "Terminals",
                    HighTerminal = win[win.Count - 2].Value,
                    LowTerminal = win[win.Count - 1].Value,
                    Note = ""
                };
                // This branch uses its own flag field, separate from the one the R branch checks.
                if (_enableLowTerminalInfrmTest21ParamAndTerminal == false) test.Terminals = terminal;

                // The MAGI form is cached separately from the R form, but it is keyed by the same
                // _PartTypeSelectedLoadInput.
                if (_frmtest21ParAndTerminal == null || _PartTypeSelectedLoadInput != SelectedPartType)
                    _frmtest21ParAndTerminal = new frmTest21ParamAndTerminal(EnumTestType.MAGI, test, enableLowTerminal);

                _PartTypeSelectedLoadInput = SelectedPartType;
                _frmtest21ParAndTerminal.TopLevel = false;
                pnlInputWindingSelection.Controls.Clear();
                pnlInputWindingSelection.Controls.Add(_frmtest21ParAndTerminal);
                _frmtest21ParAndTerminal.FormBorderStyle = FormBorderStyle.None;
                _frmtest21ParAndTerminal.Dock = DockStyle.Fill;
                _frmtest21ParAndTerminal.Show();
            }
        }

        /// <summary>
        /// Set true only by the CT and ILK branches of LoadStressTestConfiguration, and passed to
        /// frmTest23Parameter when that form is constructed.
        /// </summary>
        private bool UseParametersDefault { get; set; }

        /// <summary>
        /// Builds the high-voltage stress test named by _hipotEnmTestType, writes positional
        /// default parameters into it by part type, and docks a cached frmTest23Parameter in
        /// pnlHpacHpdc. Slot 0, the voltage, is overwritten only by the CT and ILK branches. The
        /// other branches keep the value TestInstance supplies.
        /// </summary>
        private void LoadStressTestConfiguration()
        {
            // Reset on every call so a previous CT or ILK load does not carry over into a plain
            // part type.
            UseParametersDefault = false;
            var testinst = new TestInstance();
            // The enum value's name is used as the TestInstance method name, so every test type
            // stored in _hipotEnmTestType needs a matching parameterless method.
            var testVal = testinst.GetType().GetMethod(_hipotEnmTestType.ToString())!.Invoke(testinst, null)!;
            var test = (ITestHiLoAvailUsed<
                IIntegration,
                IParameter,
                ITerminalAvailableAndUsed,
                ILimitAny,
                IUserOffset,
                ICompensationAny>)testVal;

            var isUseCT = XMLAutoProgram.UseCT(SelectedPartType);
            var useILKParameters = XMLAutoProgram.UseILKParameters(SelectedPartType);
            if (isUseCT == true)
            {
                // Parameter slots are positional: HPAC has voltage, frequency, ramp-up and dwell;
                // HPDC has no frequency, so its ramp-up and dwell sit one slot lower.
                var noFrequency = test.TestType == EnumTestType.HPDC ? 1 : 0;
                test.Parameter.ParametersObjects[0].ParameterValue = 2.000f;
                test.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
                if (noFrequency == 0) test.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                // Worked through: for HPAC the slots are 0, 1, 2 and 3, and for HPDC noFrequency
                // is 1, so ramp-up goes to slot 1 and dwell to slot 2.
                test.Parameter.ParametersObjects[2 - noFrequency].ParameterValue = 0.1f;
                test.Parameter.ParametersObjects[3 - noFrequency].ParameterValue = 0.5f;
                UseParametersDefault = true;
            }
            else if (useILKParameters == true)
            {
                // ILK part types always use HPF regardless of the HV radio choice, and
                // the field keeps that value for later calls.
                _hipotEnmTestType = EnumTestType.HPF;
                testVal = testinst.GetType().GetMethod(_hipotEnmTestType.ToString())!.Invoke(testinst, null)!;
                test = (ITestHiLoAvailUsed<
                    IIntegration,
                    IParameter,
                    ITerminalAvailableAndUsed,
                    ILimitAny,
                    IUserOffset, ICompensationAny>)testVal;
                // The voltage is seven times the Voltage property, so a Voltage of 100 gives 700.
                // Slot 1 then gets 0.5.
                test.Parameter.ParametersObjects[0].ParameterValue = 7 * Voltage;
                test.Parameter.ParametersObjects[1].ParameterValue = 0.5f;
                UseParametersDefault = true;
            }
            else if (test.TestType == EnumTestType.HPDC)
            {
                // Voltage, Ramp-Up Time, Dwell Time, as RbtnHPDC_CheckedChanged sets them.
                test.Parameter.ParametersObjects[1].ParameterValue = 0.1f;
                test.Parameter.ParametersObjects[2].ParameterValue = 1.0f;
            }
            else
            {
                // Any non-HPDC type reaching this branch, such as HPAC, gets frequency, ramp-up
                // and dwell in slots 1 to 3.
                test.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                test.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
                test.Parameter.ParametersObjects[3].ParameterValue = 1.0f;
            }

            // The form is rebuilt only when null or when the part type changed since the last
            // stress load. A reused form keeps the test and default flag it was built with, even
            // if _hipotEnmTestType has changed since.
            if (_frmTest23Parameter == null || _PartTypeSelectedLoadStress != SelectedPartType)
                _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, test);

            // Recorded after the check so the next call with the same part type reuses this form.
            _PartTypeSelectedLoadStress = SelectedPartType;
            _frmTest23Parameter.TopLevel = false;
            pnlHpacHpdc.Controls.Clear();
            pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
            _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
            _frmTest23Parameter.Dock = DockStyle.Fill;
            _frmTest23Parameter.Show();
        }

        /// <summary>
        /// Empties the stress panel and records the current part type as loaded. The cached form is
        /// neither disposed nor nulled, so a later load with the same part type re-adds that same
        /// instance.
        /// </summary>
        private void ClearLoadStressTestConfiguration()
        {
            _PartTypeSelectedLoadStress = SelectedPartType;
            pnlHpacHpdc.Controls.Clear();
        }

        /// <summary>
        /// Looks up the selected combo item's text through XMLAutoProgram.GetIndex. That lookup is
        /// used only when Index equals 1; any other Index returns Index + 1, for example 3 gives 4.
        /// </summary>
        private int GetSelectedPartTypeIndex()
        {
            var partType = cbxPartType.GetItemText(cbxPartType.SelectedItem);
            var indexA = XMLAutoProgram.GetIndex(partType);
            return Index != 1 ? Index + 1 : indexA;
        }

        /// <summary>
        /// Runs on a worker thread. It opens the serial port, runs the activity chosen by
        /// _enmActivity with that port, then reports 100 percent. An exception here, including a
        /// failed Open, ends the method and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // 9600 baud, no parity, 8 data bits, one stop bit, RTS handshaking, with 20 second
            // read and write timeouts. Lines written with WriteLine end in "\n".
            var port = new SerialPort(ComPort, 9600, Parity.None, 8, StopBits.One)
            {
                Handshake = Handshake.RequestToSend,
                NewLine = "\n",
                Encoding = System.Text.Encoding.UTF8,
                WriteTimeout = 20000,
                ReadTimeout = 20000
            };

            // Disposing the port at the end of the using block closes it, including when an
            // activity throws.
            using (port)
            {
                port.Open();
                var worker = sender as BackgroundWorker;

                // Every active case follows the same order: switch the view, show progress,
                // disable buttons, then run the activity. The confirmation field is passed to the
                // compensation and run steps.
                switch (_enmActivity)
                {
                    // Does nothing, but still falls through to the 100 percent report and
                    // DialogResult below.
                    case EnumActivity.DownloadProgram:
                        break;//not in use
                    case EnumActivity.ProgramExecution:
                        ProgramExecutionView();
                        ShowProgressBar();
                        ButtonDisable();
                        // SetGeneralTest builds the tests and downloads the program once.
                        SetGeneralTest(port);
                        break;
                    case EnumActivity.ShortCircuitCompensation:
                        ShortCircuitView();
                        ShowProgressBar();
                        ButtonDisable();
                        CompensateRunShortCircuit(confirmation, port);
                        break;
                    case EnumActivity.OpenCircuitCompensation:
                        OpenCircuitView();
                        ShowProgressBar();
                        ButtonDisable();
                        CompensateRunOpenCircuit(confirmation, port);
                        break;
                    case EnumActivity.RunProgram:
                        ProgramExecutionView();
                        ShowProgressBar();
                        ButtonDisable();
                        ProgExecution(confirmation, port);
                        break;
                }

                // ReportProgress requires WorkerReportsProgress to be enabled on the worker,
                // otherwise it throws InvalidOperationException.
                worker!.ReportProgress(100);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Hides the progress bar, then either shows the error or advances the step sequence.
        /// Program execution leads to short-circuit compensation, which leads to open-circuit
        /// compensation, which leads back to the program execution group. On error none of the next
        /// group boxes is shown.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            HideProgressBar();
            if (e.Error != null)
            {
                // The message waits for its OK on a thread of its own, so the UI thread stays free.
                var msgError = e.Error.Message;
                new Thread(() => ErrorMsg(msgError)) { IsBackground = true }.Start();
            }
            else
            {
                // _enmActivity still holds the value DoWork used, so the next step chosen here
                // matches the activity that just finished.
                switch (_enmActivity)
                {
                    case EnumActivity.DownloadProgram:
                        break;//not in use
                    case EnumActivity.ProgramExecution:
                        ButtonEnable();
                        gbShortCircuitCompensation.BringToFront();
                        // The same InvokeRequired pattern appears in each case. Visibility is set
                        // directly when already on the UI thread and marshalled through Invoke
                        // otherwise.
                        if (gbShortCircuitCompensation.InvokeRequired)
                            Invoke(new MethodInvoker(delegate
                            {
                                gbShortCircuitCompensation.Visible = true;
                            }));
                        else
                            gbShortCircuitCompensation.Visible = true;
                        break;
                    case EnumActivity.ShortCircuitCompensation:
                        ButtonEnable();
                        gbOpenCircuitCompensation.BringToFront();
                        if (gbOpenCircuitCompensation.InvokeRequired)
                            Invoke(new MethodInvoker(delegate
                            {
                                gbOpenCircuitCompensation.Visible = true;
                            }));
                        else
                            gbOpenCircuitCompensation.Visible = true;
                        break;
                    // After open-circuit compensation, ButtonForExecution is called instead of
                    // ButtonEnable, and the program execution group is revealed.
                    case EnumActivity.OpenCircuitCompensation:
                        ButtonForExecution();
                        gbProgramExecution.BringToFront();
                        if (gbProgramExecution.InvokeRequired)
                            Invoke(new MethodInvoker(delegate
                            {
                                gbProgramExecution.Visible = true;
                            }));
                        else
                            gbProgramExecution.Visible = true;
                        break;
                    // A finished program run reveals no further group.
                    case EnumActivity.RunProgram:
                        break;
                }
            }
        }

        /// <summary>
        /// The reported value must lie within the progress bar's Minimum and Maximum, otherwise
        /// setting Value throws ArgumentOutOfRangeException. DoWork always reports 100 at the end.
        /// </summary>
        private void BackgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
        }
    }
}
