/*
 * Builds the general-section test program for the selected part type and then downloads it through
 * the serial port. It pairs terminal nodes into windings and reads the list of test types that
 * XMLAutoProgram gives for the part. For each type it either appends configured tests to
 * TestTakenListGeneral or hands a template from _testTakenGeneral to AutoProgramService. Several
 * types first take a probe measurement over sp and reuse the reading in the stored test. Test
 * types share state through windingDataTrans, which the R case can reorder and overwrite, and
 * through RF and RFUnit, which the filter LS branch sets and the L2 and C cases read, so the order
 * of the types matters.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Interface;
using Newtonsoft.Json;
using Service;
using Service.TestOuput;
using Service.Tester;
using Service.TestType;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static Service.GlobalVariableService;
using static Service.TestType.TestInstance;
using BranoRex.Properties;
using System.Resources;
using static System.Resources.ResXFileRef;
using System.Data.Common;
using System.Dynamic;
using System.ComponentModel.Design;
using static Service.GlobalFunction;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : System.Windows.Forms.Form
    {
        /// <summary>
        /// sp is used twice: for the probe measurements taken while tests are built, and for the
        /// final download. Any exception raised on the way ends the whole build in the catch block
        /// at the bottom.
        /// </summary>
        private void SetGeneralTest(System.IO.Ports.SerialPort sp)
        {
            try
            {
                // Clearing first means each call rebuilds the general list from nothing, so tests
                // from an earlier call are dropped before any new ones are added.
                TestTakenListGeneral.Clear();
                var terminals = AutoProgramService.GetTerminalWindings();
                // Anonymous-type keys compare by value, so terminals group together when both Id
                // and platform side match. A winding Id that has terminals on both the left and
                // the right side gives two separate groups, one for each side.
                var terminalsByWindingIdAndSide = terminals.GroupBy(x => new { x.Id, x.EnmPlatformSide }).Select(g => new
                {
                    g.Key.Id,
                    CoreSide = g.Key.EnmPlatformSide,
                    Nodes = g.ToList()
                }).ToList();
                // Only groups with at least two nodes become windings. Node1 and Node2 are the
                // Values of the first two nodes in group order, so a third node is ignored and a
                // group with a single node is dropped. For example, Id "1" on the left side with
                // nodes A, B, C becomes one winding A–B.
                var windingGroups = terminalsByWindingIdAndSide.Where(x => x.Nodes.Count > 1).Select(t => new WindingGrouped() { Id = t.Id, Node1 = t.Nodes[0].Value, Node2 = t.Nodes[1].Value, EnmPlatformSide = t.CoreSide }).ToList();
                var partName = XMLAutoProgram.PartName(SelectedPartType);
                // testTypes is looked up by partName, not by SelectedPartType. Distinct below
                // makes sure each type is handled only once per call, even when the list repeats
                // it.
                var testTypes = XMLAutoProgram.TestType(partName);
                var testTypesDistinct = testTypes.Distinct().ToList();
                // This is the same list object as windingGroups, not a copy. The swap, insert and
                // overwrite done in the R case therefore persist for every test type handled after
                // R in the loop below.
                var windingDataTrans = windingGroups;
                foreach (var testtype in testTypesDistinct)
                {
                    // A new TestInstance is made for each test type. Its factory methods (R, LS,
                    // C, TR, VS, SURG, L2, HPF) supply the test objects that are filled in below.
                    var testInstance = new TestInstance();
                    // Because this is dynamic, each call that takes it as an argument
                    // (TestTakenOutput.GTn, MeasureService.GTn) is bound at run time against the
                    // actual type of the test object assigned to it.
                    dynamic testWithIntegration = null;
                    frmMeasurementDialogue dlgMeas = new frmMeasurementDialogue
                    {
                        ComPort = Properties.Settings.Default.Port
                    };
                    MeasurementRangeAndTestSignal autoSetup = new MeasurementRangeAndTestSignal();

                    // totalLoop sets how many passes most of the per-winding loops below make, and
                    // those loops index windingDataTrans by pass number. The R case recomputes it
                    // because it can change the list first.
                    var totalLoop = GetTotalLoop(partName, testtype, windingDataTrans);
                    var isChanged = false;
                    switch (testtype)
                    {
                        case EnumTestType.R:
                            // The comparison is an exact, case-sensitive string match, so the
                            // terminal reordering below happens only for these two part type
                            // names.
                            if (SelectedPartType == "SMPS Transformer" || SelectedPartType == "Gate Drive Transformer")
                            {
                                // added starts as true. An empty winding list skips the search
                                // entirely, so nothing is inserted in that case.
                                // foundWindingGroupIndex tracks the position of the winding being
                                // checked.
                                var added = true;
                                var foundWindingGroupIndex = 0;
                                foreach (var windingData in windingDataTrans)
                                {
                                    // The HighTerminal/LowTerminal pair matches a winding in
                                    // either node order, so A–B and B–A both count as a match for
                                    // High A and Low B.
                                    if ((windingData.Node1 == HighTerminal && windingData.Node2 == LowTerminal) || (windingData.Node2 == HighTerminal && windingData.Node1 == LowTerminal))
                                    {
                                        // The match is swapped into index 0 field by field, so
                                        // both objects stay where they are and only their values
                                        // move. For example, [A–B, C–D] with High C and Low D
                                        // matches at index 1 and becomes [C–D, A–B]. A match at
                                        // index 0 swaps with itself and changes nothing.
                                        var oldCoreSide = windingDataTrans[0].EnmPlatformSide;
                                        var oldWindingID = windingDataTrans[0].Id;
                                        var oldNode1 = windingDataTrans[0].Node1;
                                        var oldNode2 = windingDataTrans[0].Node2;
                                        windingDataTrans[0].EnmPlatformSide = windingDataTrans[foundWindingGroupIndex].EnmPlatformSide;
                                        windingDataTrans[0].Id = windingDataTrans[foundWindingGroupIndex].Id;
                                        windingDataTrans[0].Node1 = windingDataTrans[foundWindingGroupIndex].Node1;
                                        windingDataTrans[0].Node2 = windingDataTrans[foundWindingGroupIndex].Node2;
                                        windingDataTrans[foundWindingGroupIndex].EnmPlatformSide = oldCoreSide;
                                        windingDataTrans[foundWindingGroupIndex].Id = oldWindingID;
                                        windingDataTrans[foundWindingGroupIndex].Node1 = oldNode1;
                                        windingDataTrans[foundWindingGroupIndex].Node2 = oldNode2;
                                        // break leaves added true and leaves the index pointing at
                                        // the match. This is why the swap above can read
                                        // windingDataTrans[foundWindingGroupIndex].
                                        added = true;
                                        break;
                                    }
                                    else
                                    {
                                        // added is reset to false on every winding that does not
                                        // match, so it ends the loop as false only when no winding
                                        // matched.
                                        added = false;
                                    }

                                    // The index moves on only after a miss, which keeps it equal
                                    // to the position of the winding being checked.
                                    foundWindingGroupIndex++;
                                }

                                if (added == false)
                                {
                                    var winding = new WindingGrouped()
                                    {
                                        Id = "0",
                                        Node1 = HighTerminal,
                                        Node2 = LowTerminal,
                                        EnmPlatformSide = EnumPlatformSide.L
                                    };
                                    // A left-side winding with Id "0" is inserted across
                                    // HighTerminal and LowTerminal so that DCR also measures that
                                    // pair. isChanged marks that it must be taken out again after
                                    // DCR.
                                    windingDataTrans.Insert(0, winding);
                                    isChanged = true;
                                }
                            }
                            // This is recomputed because the insert above may have lengthened the
                            // list. The value taken before the switch would then be out of date
                            // for the DCR loop.
                            totalLoop = GetTotalLoop(partName, testtype, windingDataTrans);
                            // One DCR test is added per pass, so windingDataTrans must hold at
                            // least totalLoop entries or the indexing below throws into the catch
                            // block.
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                var dcr = testInstance.R();
                                dcr.Integration.IntegrationValue = EnumIntegration.Short;
                                dcr.Limit.Minimum = 0.01f;
                                dcr.Limit.MinimumUnit.OptionValue = OhmUnit.mOhm.ToString() + "";
                                dcr.Limit.Maximum = 10f;
                                dcr.Limit.MaximumUnit.OptionValue = OhmUnit.MOhm.ToString() + "";
                                // When UseLowTerminal is true, every DCR test shares one low
                                // terminal: Node2 of the winding at index totalLoop − 1. With
                                // [A–B, C–D, E–F] and totalLoop 3 the tests are A–F, C–F and E–F.
                                // Otherwise they are A–B, C–D and E–F.
                                var isLSDCR = XMLAutoProgram.UseLowTerminal(SelectedPartType);
                                if (isLSDCR)
                                {
                                    dcr.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    var size = totalLoop;
                                    dcr.Terminals.LowTerminal = windingDataTrans[size - 1].Node2;
                                }
                                else
                                {
                                    dcr.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    dcr.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                }
                                testWithIntegration = dcr;
                                // The DCR test is stored through TestTakenOutput.GT4, the same
                                // builder that the VS case uses below.
                                TestTakenListGeneral.Add(TestTakenOutput.GT4(EnumTestType.R, testWithIntegration));
                            }

                            if (SelectedPartType == "SMPS Transformer" || SelectedPartType == "Gate Drive Transformer")
                            {
                                // After DCR, the inserted winding is removed. The winding that
                                // then sits at index 0 has its nodes replaced by HighTerminal and
                                // LowTerminal, and its old nodes are not kept. Later cases that
                                // read index 0, such as TR and L2, see that pair there.
                                if (isChanged)
                                {
                                    windingDataTrans.RemoveAt(0);
                                    windingDataTrans[0].Node1 = HighTerminal;
                                    windingDataTrans[0].Node2 = LowTerminal;
                                }
                            }
                            break;
                        case EnumTestType.LS:
                            // Each pass adds one LS test. Both flags depend only on
                            // SelectedPartType, so the same branch runs on every pass. The
                            // secondary flag wins over the filter flag when both are set.
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                var isSecondary = XMLAutoProgram.UseLSSecondaryTerminal(SelectedPartType);
                                var isTestFilterLS = XMLAutoProgram.UseFilterLS(SelectedPartType);
                                // This branch uses SecondaryHighTerminal and SecondaryLowTerminal
                                // on every pass instead of a winding from the list, so it adds
                                // totalLoop tests on that same pair.
                                if (isSecondary)
                                {
                                    // The first LS object is only a probe at 1 V and 1 kHz. It is
                                    // measured and never stored; the stored test is the second
                                    // object built below.
                                    var lp_silent = testInstance.LS();
                                    lp_silent.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp_silent.Limit.Minimum = 1f;
                                    lp_silent.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp_silent.Limit.Maximum = 1000f;
                                    lp_silent.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp_silent.Terminals.HighTerminal = SecondaryHighTerminal;
                                    lp_silent.Terminals.LowTerminal = SecondaryLowTerminal;
                                    lp_silent.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    lp_silent.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    lp_silent.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                    lp_silent.Parameter.ParametersObjects[1].Option.OptionValue = FrequencyUnit.kHz.ToString() + "";
                                    testWithIntegration = lp_silent;
                                    // The order of the measurement steps matters.
                                    // MeasureService.GT1 builds the command, which is set as
                                    // MeasureCommand before IsTestMeasureSuccess runs it on sp.
                                    // Only then does GetTestMeasureValue read the result back from
                                    // the port.
                                    var obj_silent = MeasureService.GT1(EnumTestType.LS, testWithIntegration);
                                    GetValuesAndUnits.MeasureCommand = obj_silent;
                                    GetValuesAndUnits.IsTestMeasureSuccess(sp);
                                    var value_silent = GetValuesAndUnits.GetTestMeasureValue(sp);
                                    var units_silent = new string[2];
                                    // GetVoltageAndFreq turns the measured value into a voltage at
                                    // index 0 and a frequency at index 1. Through ref it writes
                                    // the matching unit texts into units_silent at the same
                                    // indices.
                                    var voltageAndFreq = GetValuesAndUnits.GetVoltageAndFreq(value_silent, ref units_silent);
                                    // A fresh LS object is built instead of editing the probe. It
                                    // keeps the probe's limits and terminals but takes its
                                    // voltage, frequency and their units from the reading.
                                    lp_silent = testInstance.LS();
                                    lp_silent.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp_silent.Limit.Minimum = 1f;
                                    lp_silent.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp_silent.Limit.Maximum = 1000f;
                                    lp_silent.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp_silent.Terminals.HighTerminal = SecondaryHighTerminal;
                                    lp_silent.Terminals.LowTerminal = SecondaryLowTerminal;
                                    lp_silent.Parameter.ParametersObjects[0].ParameterValue = voltageAndFreq[0];
                                    lp_silent.Parameter.ParametersObjects[0].Option.OptionValue = units_silent[0];
                                    lp_silent.Parameter.ParametersObjects[1].ParameterValue = voltageAndFreq[1];
                                    lp_silent.Parameter.ParametersObjects[1].Option.OptionValue = units_silent[1];
                                    testWithIntegration = lp_silent;
                                    TestTakenListGeneral.Add(TestTakenOutput.GT1(EnumTestType.LS, testWithIntegration));
                                }
                                else if(isTestFilterLS)
                                {
                                    // The filter branch takes three steps on each winding: an LS
                                    // probe at 1 V, a capacitance probe at 1 V and 1 MHz, and then
                                    // the stored LS test at a third of the resonant frequency.
                                    var lp_filter = testInstance.LS();
                                    lp_filter.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp_filter.Limit.Minimum = 1f;
                                    lp_filter.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp_filter.Limit.Maximum = 1000f;
                                    lp_filter.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp_filter.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    lp_filter.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                    lp_filter.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    lp_filter.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    // The filter probe runs at 1 V and 50 Hz. The value read back
                                    // is used below as the inductance.
                                    lp_filter.Parameter.ParametersObjects[1].ParameterValue = 50f;
                                    lp_filter.Parameter.ParametersObjects[1].Option.OptionValue = FrequencyUnit.Hz.ToString() + "";
                                    testWithIntegration = lp_filter;
                                    var obj_filter = MeasureService.GT1(EnumTestType.LS, testWithIntegration);
                                    GetValuesAndUnits.MeasureCommand = obj_filter;
                                    GetValuesAndUnits.IsTestMeasureSuccess(sp);
                                    // value_filter is the raw reading, and it is used directly as
                                    // L in the resonance formula below.
                                    var value_filter = GetValuesAndUnits.GetTestMeasureValue(sp);
                                    var units_filter = new string[2];
                                    var voltageAndFreq = GetValuesAndUnits.GetVoltageAndFreq(value_filter, ref units_filter);

                                    var cs_filter = testInstance.C();
                                    cs_filter.Integration.IntegrationValue = EnumIntegration.Short;
                                    cs_filter.Limit.Minimum = 0.1f;
                                    cs_filter.Limit.MinimumUnit.OptionValue = CapacitanceUnit.pF.ToString() + "";
                                    cs_filter.Limit.Maximum = 1000f;
                                    cs_filter.Limit.MaximumUnit.OptionValue = CapacitanceUnit.uF.ToString() + "";
                                    cs_filter.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    cs_filter.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    cs_filter.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                    cs_filter.Parameter.ParametersObjects[1].Option.OptionValue = "MHz";
                                    testWithIntegration = cs_filter;
                                    // The capacitance probe is sent through MeasureService.GT10,
                                    // the same builder family that the C case stores its tests
                                    // with. Its reading, value_capacitance, is used as C.
                                    var obj_capacitance = MeasureService.GT10(EnumTestType.C, testWithIntegration);
                                    GetValuesAndUnits.MeasureCommand = obj_capacitance;
                                    GetValuesAndUnits.IsTestMeasureSuccess(sp);
                                    var value_capacitance = GetValuesAndUnits.GetTestMeasureValue(sp);
                                    var units_capacitance = new string[2];
                                    var capacitanceAndFreq = GetValuesAndUnits.GetVoltageAndFreq(value_capacitance, ref units_capacitance);
                                    // The resonant frequency of the measured inductance (H) and
                                    // capacitance (F), 1 / (2 pi sqrt(LC)), is kept as a number
                                    // scaled to its SI prefix, e.g. 30 with prefix k for 30 kHz.
                                    // float.Parse uses the current culture and throws on text it
                                    // cannot read. That aborts the whole program build.
                                    var resonantFrequencyHz = 1 / (2 * Math.PI * Math.Sqrt(value_filter * value_capacitance));
                                    // Worked example: 1 mH and 100 nF give LC = 1e-10 and a square
                                    // root of 1e-5. That yields 1 / (2π × 1e-5) ≈ 15915 Hz, which
                                    // is split into a prefix here and a scaled number on the next
                                    // line.
                                    var resonantFrequencyUnit = AutoProgramService.GetUnit(resonantFrequencyHz);
                                    var resonantFrequency = float.Parse(AutoProgramService.TrueValue(resonantFrequencyHz, resonantFrequencyUnit));
                                    // RF and RFUnit are fields, and each pass overwrites them, so
                                    // after the loop they hold the last winding's result. The L2
                                    // and C cases read them, so they use stale values if no filter
                                    // LS pass ran before them.
                                    RF = resonantFrequency;
                                    RFUnit = resonantFrequencyUnit;

                                    lp_filter = testInstance.LS();
                                    lp_filter.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp_filter.Limit.Minimum = 1f;
                                    lp_filter.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp_filter.Limit.Maximum = 1000f;
                                    lp_filter.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp_filter.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    lp_filter.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                    lp_filter.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    lp_filter.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    // The stored test runs at a third of the resonant frequency,
                                    // keeping the same prefix. For example, 15.915 with prefix k
                                    // gives about 5.305, and the unit text built below becomes
                                    // that prefix followed by Hz.
                                    lp_filter.Parameter.ParametersObjects[1].ParameterValue = resonantFrequency / 3f;
                                    lp_filter.Parameter.ParametersObjects[1].Option.OptionValue = resonantFrequencyUnit + FrequencyUnit.Hz.ToString();
                                    testWithIntegration = lp_filter;
                                    TestTakenListGeneral.Add(TestTakenOutput.GT1(EnumTestType.LS, testWithIntegration));
                                }
                                else
                                {
                                    // The default branch uses the same probe-then-store steps as
                                    // the secondary branch, but on winding loop of the list
                                    // instead of a fixed terminal pair.
                                    var lp = testInstance.LS();
                                    lp.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp.Limit.Minimum = 1f;
                                    lp.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp.Limit.Maximum = 1000f;
                                    lp.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    lp.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                    lp.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    lp.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    lp.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                    lp.Parameter.ParametersObjects[1].Option.OptionValue = FrequencyUnit.kHz.ToString() + "";
                                    testWithIntegration = lp;
                                    var obj = MeasureService.GT1(EnumTestType.LS, testWithIntegration);
                                    GetValuesAndUnits.MeasureCommand = obj;
                                    GetValuesAndUnits.IsTestMeasureSuccess(sp);
                                    var value = GetValuesAndUnits.GetTestMeasureValue(sp);
                                    var units = new string[2];
                                    var voltageAndFreq = GetValuesAndUnits.GetVoltageAndFreq(value, ref units);
                                    lp = testInstance.LS();
                                    lp.Integration.IntegrationValue = EnumIntegration.Short;
                                    lp.Limit.Minimum = 1f;
                                    lp.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                    lp.Limit.Maximum = 1000f;
                                    lp.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                    lp.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                    lp.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                    lp.Parameter.ParametersObjects[0].ParameterValue = voltageAndFreq[0];
                                    lp.Parameter.ParametersObjects[0].Option.OptionValue = units[0];
                                    lp.Parameter.ParametersObjects[1].ParameterValue = voltageAndFreq[1];
                                    lp.Parameter.ParametersObjects[1].Option.OptionValue = units[1];
                                    testWithIntegration = lp;
                                    TestTakenListGeneral.Add(TestTakenOutput.GT1(EnumTestType.LS, testWithIntegration));
                                }
                            }
                            break;
                        case EnumTestType.TR:
                            // Each TR test compares winding 0 with another winding, so with fewer
                            // than two windings no TR test is added and the case ends here.
                            if(windingDataTrans.Count < 2)
                            {
                                break;
                            }
                            // LS is measured on winding 0 plus windings 1 to totalLoop, which are
                            // the ones the TR loop pairs with winding 0. The list must therefore
                            // hold at least totalLoop + 1 windings.
                            var lsCount = totalLoop + 1;
                            var lsValues = new float[lsCount];
                            for (var index = 0; index < lsCount; index++)
                            {
                                // These LS objects are probes at 1 V and 1 kHz. Only their
                                // readings are kept, in lsValues; the objects themselves are never
                                // stored.
                                var lp = testInstance.LS();
                                lp.Integration.IntegrationValue = EnumIntegration.Short;
                                lp.Limit.Minimum = 1f;
                                lp.Limit.MinimumUnit.OptionValue = HenryUnit.nH.ToString() + "";
                                lp.Limit.Maximum = 1000f;
                                lp.Limit.MaximumUnit.OptionValue = HenryUnit.kH.ToString() + "";
                                lp.Terminals.HighTerminal = windingDataTrans[index].Node1;
                                lp.Terminals.LowTerminal = windingDataTrans[index].Node2;
                                lp.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                lp.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                lp.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                lp.Parameter.ParametersObjects[1].Option.OptionValue = FrequencyUnit.kHz.ToString() + "";
                                testWithIntegration = lp;
                                var obj = MeasureService.GT1(EnumTestType.LS, testWithIntegration);
                                GetValuesAndUnits.MeasureCommand = obj;
                                GetValuesAndUnits.IsTestMeasureSuccess(sp);
                                lsValues[index] = GetValuesAndUnits.GetTestMeasureValue(sp);
                            }
                            // Only the largest inductance sets the drive, and GetVoltageAndFreq is
                            // applied to it once. Every TR test below therefore gets the same
                            // voltage and frequency. For example, readings of 2 mH, 50 µH and 10
                            // µH pick 2 mH.
                            var maxLsValue = lsValues.Max();
                            var trUnits = new string[2];
                            var trVoltageAndFreq = GetValuesAndUnits.GetVoltageAndFreq(maxLsValue, ref trUnits);

                            //add TR tests
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                // Terminals[0] and [1] both get winding 0, and Terminals[2] gets
                                // winding loop + 1. With totalLoop 2, the tests compare winding 0
                                // with winding 1 and winding 0 with winding 2.
                                var tr = testInstance.TR();
                                tr.Integration.IntegrationValue = EnumIntegration.Short;
                                tr.Limit.Primary = 1f;
                                tr.Limit.Secondary = 100000f;
                                tr.Polarity.PolarityOptionValue.OptionValue = "+ve";
                                tr.Terminals[0].HighTerminal = windingDataTrans[0].Node1;
                                tr.Terminals[0].LowTerminal = windingDataTrans[0].Node2;
                                tr.Terminals[1].HighTerminal = windingDataTrans[0].Node1;
                                tr.Terminals[1].LowTerminal = windingDataTrans[0].Node2;
                                tr.Terminals[2].HighTerminal = windingDataTrans[loop + 1].Node1;
                                tr.Terminals[2].LowTerminal = windingDataTrans[loop + 1].Node2;
                                tr.Parameter.ParametersObjects[0].ParameterValue = trVoltageAndFreq[0];
                                tr.Parameter.ParametersObjects[0].Option.OptionValue = trUnits[0];
                                tr.Parameter.ParametersObjects[1].ParameterValue = trVoltageAndFreq[1];
                                tr.Parameter.ParametersObjects[1].Option.OptionValue = trUnits[1];
                                testWithIntegration = tr;
                                TestTakenListGeneral.Add(TestTakenOutput.GT12(EnumTestType.TR, testWithIntegration));
                            }
                            break;
                        case EnumTestType.IR:
                            // Interwinding insulation needs at least two windings, so with fewer
                            // the IR case does nothing at all, including the cross-core call
                            // below.
                            if (windingDataTrans.Count < 2)
                            {
                                break;
                            }
                            // Interwinding insulation runs separately for left-side and
                            // right-side terminals, so windings on different sides are not
                            // paired here. Pairs across sides are only handled by the cross-core
                            // call, and only when the part definition enables it.
                            AutoProgramService.IR_Interwinding("General", terminals.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList(), windingDataTrans.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList(), sp);

                            AutoProgramService.IR_Interwinding("General", terminals.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList(), windingDataTrans.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList(), sp);

                            // The cross-core call receives every terminal and every winding from
                            // both sides, unlike the two side-filtered calls above.
                            var useIRCrossCore = XMLAutoProgram.UseIRCrossCore(SelectedPartType);
                            if (useIRCrossCore)
                            {
                                AutoProgramService.IR_CrossCore("General", terminals, windingDataTrans, sp);
                            }
                            break;
                        case EnumTestType.HPAC:
                        case EnumTestType.HPDC:
                            // Both HPAC and HPDC land here. The flag depends only on the part type
                            // and is passed to whichever service call runs.
                            var useHPxCSCRNorCORE = XMLAutoProgram.UseHPxCSCRNorCORE(SelectedPartType);
                            // The call is chosen by what _testTakenGeneral holds, not by testtype.
                            // When it has an HPAC entry, HPAC runs for the HPAC case and also for
                            // the HPDC case. With neither entry nothing runs. First returns the
                            // earliest matching entry, whose Test serves as the template.
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.HPAC))
                            {
                                AutoProgramService.HPAC("General", terminals, windingDataTrans, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPAC).Test, EnumTestType.HPAC, SelectedPartType, useHPxCSCRNorCORE);
                            }
                            else if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.HPDC))
                            {
                                AutoProgramService.HPDC("General", terminals, windingDataTrans, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPDC).Test, EnumTestType.HPDC, SelectedPartType, useHPxCSCRNorCORE);
                            }
                            break;
                        case EnumTestType.MAGI:
                            // First throws when _testTakenGeneral has no MAGI entry. The catch
                            // block then reports the message, the remaining test types are
                            // skipped, and DownloadProgram is not reached.
                            AutoProgramService.MAGI("General", terminals, windingDataTrans, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.MAGI).Test);
                            break;
                        case EnumTestType.VOC:
                            var isMagiLowTerminal = XMLAutoProgram.UseMagiLowTerminal(SelectedPartType);
                            // VOC takes the MAGI template, not a VOC one, so it also throws into
                            // the catch block when no MAGI entry exists. The low-terminal flag
                            // comes from the part type.
                            AutoProgramService.VOC("General", terminals, windingDataTrans, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.MAGI).Test, SelectedPartType, isMagiLowTerminal);
                            break;
                        case EnumTestType.VS:
                            // One VS test is added per winding. The minimum unit joins the prefix
                            // n to Vs, so the window runs from 1 nVs to 10 Vs.
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                var vs = testInstance.VS();
                                vs.Integration.IntegrationValue = EnumIntegration.Short;
                                vs.Limit.Minimum = 1f;
                                vs.Limit.MinimumUnit.OptionValue = ConversionPrefixUnit.n.ToString() + ElectricalUnit.Vs.ToString();
                                vs.Limit.Maximum = 10f;
                                vs.Limit.MaximumUnit.OptionValue = ElectricalUnit.Vs.ToString();
                                vs.Terminals.HighTerminal = windingDataTrans[loop].Node1;
                                vs.Terminals.LowTerminal = windingDataTrans[loop].Node2;
                                testWithIntegration = vs;
                                TestTakenListGeneral.Add(TestTakenOutput.GT4(EnumTestType.VS, testWithIntegration));
                            }
                            break;
                        case EnumTestType.SURG:
                            // surge test
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                var surge = testInstance.SURG();
                                // The surge voltage scales the Voltage field by 7; for example,
                                // 100 gives 700 V. The second parameter is set to 10 without a
                                // unit.
                                surge.Parameter.ParametersObjects[0].ParameterValue = 7 * Voltage;
                                surge.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString();
                                surge.Parameter.ParametersObjects[1].ParameterValue = 10;
                                surge.Limit.Minimum = 1;
                                surge.Limit.MinimumUnit.OptionValue = EnergyUnit.mVsec.ToString();
                                surge.Limit.Maximum = 1;
                                surge.Limit.MaximumUnit.OptionValue = EnergyUnit.kVsec.ToString();
                                // Every pass uses HighTerminal and LowTerminal instead of a
                                // winding from the list, so this adds totalLoop surge tests on the
                                // same pair.
                                surge.Terminals.HighTerminal = HighTerminal;
                                surge.Terminals.LowTerminal = LowTerminal;
                                testWithIntegration = surge;
                                TestTakenListGeneral.Add(TestTakenOutput.GT5(EnumTestType.SURG, testWithIntegration));
                            }
                            break;
                        case EnumTestType.CTM:
                        case EnumTestType.CTP:
                            // CTM and CTP share one probe: a TR-type test from the primary pair to
                            // the secondary pair at 1 V and 1 kHz. It is measured once and never
                            // added to TestTakenListGeneral. default(EnumIntegration) is the
                            // enum's zero value.
                            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> FC_Test = testInstance.TR();
                            FC_Test.Integration.IntegrationValue = default(EnumIntegration);
                            FC_Test.Limit.Primary = 1f;
                            FC_Test.Limit.Secondary = 100000f;
                            FC_Test.Terminals[0].HighTerminal = PrimaryHighTerminal;
                            FC_Test.Terminals[0].LowTerminal = PrimaryLowTerminal;
                            FC_Test.Terminals[1].HighTerminal = PrimaryHighTerminal;
                            FC_Test.Terminals[1].LowTerminal = PrimaryLowTerminal;
                            FC_Test.Terminals[2].HighTerminal = SecondaryHighTerminal;
                            FC_Test.Terminals[2].LowTerminal = SecondaryLowTerminal;
                            FC_Test.Parameter.ParametersObjects[0].ParameterValue = 1f;
                            FC_Test.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                            FC_Test.Parameter.ParametersObjects[1].ParameterValue = 1f;
                            FC_Test.Parameter.ParametersObjects[1].Option.OptionValue = FrequencyUnit.kHz.ToString() + "";
                            testWithIntegration = FC_Test;
                            var fc_obj = MeasureService.GT12(EnumTestType.TR, testWithIntegration);
                            GetValuesAndUnits.MeasureCommand = fc_obj;
                            GetValuesAndUnits.IsTestMeasureSuccess(sp);
                            // This single reading is what the inner switch passes on as Fc_Value
                            // to CTM or CTP.
                            var Fc_Value = GetValuesAndUnits.GetTestMeasureValue(sp);

                            switch (testtype)
                            {
                                case EnumTestType.CTM:
                                    // The probe above has already been measured by the time this
                                    // check runs. A missing template only skips the service call;
                                    // it does not throw.
                                    if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTM))
                                    {
                                        AutoProgramService.CTM("General", PrimaryHighTerminal, PrimaryLowTerminal, SecondaryHighTerminal, SecondaryLowTerminal, Fc_Value, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.CTM).Test);
                                    }
                                    break;
                                case EnumTestType.CTP:
                                    if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTP))
                                    {
                                        AutoProgramService.CTP("General", PrimaryHighTerminal, PrimaryLowTerminal, SecondaryHighTerminal, SecondaryLowTerminal, Fc_Value, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.CTP).Test);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case EnumTestType.L2:
                            // Each pass uses windings 0 and 1, so totalLoop passes add that many
                            // identical L2 tests. With fewer than two windings the indexing throws
                            // into the catch block.
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                var po = testInstance.L2();
                                po.Integration.IntegrationValue = EnumIntegration.Short;
                                po.Limit.NominalRatio = 1;
                                po.Limit.NegativeError = 1;
                                po.Limit.PositiveError = 1;
                                po.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                po.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                // The frequency is RF/3 with prefix RFUnit, which is the same
                                // value the filter LS branch gave its stored test, provided RF was
                                // set there.
                                po.Parameter.ParametersObjects[2].ParameterValue = RF / 3f;
                                po.Parameter.ParametersObjects[2].Option.OptionValue = RFUnit + FrequencyUnit.Hz;
                                // terminalHiLo is reused: it first points at Terminals[0] for
                                // winding 0, then at Terminals[1] for winding 1.
                                var terminalHiLo = po.Terminals[0];
                                terminalHiLo.HighTerminal = windingDataTrans[0].Node1;
                                terminalHiLo.LowTerminal = windingDataTrans[0].Node2;
                                terminalHiLo = po.Terminals[1];
                                terminalHiLo.HighTerminal = windingDataTrans[1].Node1;
                                terminalHiLo.LowTerminal = windingDataTrans[1].Node2;
                                testWithIntegration = po;
                                TestTakenListGeneral.Add(TestTakenOutput.GT8(EnumTestType.L2, testWithIntegration));
                            }
                            break;
                        case EnumTestType.C:
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                // The first winding is tested at 3 × RF and every later one at 10
                                // × RF. With RF 15.915 and prefix k, that is about 47.7 kHz for
                                // the first and 159.15 kHz for the rest.
                                if (loop == 0)
                                {
                                    var cs = testInstance.C();
                                    cs.Integration.IntegrationValue = EnumIntegration.Short;
                                    cs.Limit.Minimum = 0.1f;
                                    cs.Limit.MinimumUnit.OptionValue = CapacitanceUnit.pF.ToString() + "";
                                    cs.Limit.Maximum = 1000f;
                                    cs.Limit.MaximumUnit.OptionValue = CapacitanceUnit.uF.ToString() + "";
                                    cs.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    cs.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    var freq = (float)(RF * 3f);
                                    // The cap compares the prefixed number, not Hz. With prefix k,
                                    // the limit of 1000000 means 1,000,000 kHz.
                                    if (freq > 1000000f)
                                    {
                                        freq = 1000000f;
                                    }
                                    cs.Parameter.ParametersObjects[1].ParameterValue = freq;
                                    cs.Parameter.ParametersObjects[1].Option.OptionValue = RFUnit + FrequencyUnit.Hz.ToString() + "";

                                    // Each side's terminal entry gets Available and Note set to
                                    // empty, a Label naming the side, and the winding node in
                                    // Used.
                                    var terminalAvailable = cs.Terminals[0];
                                    terminalAvailable.Available = "";
                                    terminalAvailable.Label = "High Terminals";
                                    terminalAvailable.Note = "";
                                    var tmpNode1 = windingDataTrans[loop].Node1;
                                    terminalAvailable.Used = tmpNode1;
                                    terminalAvailable = cs.Terminals[1];
                                    terminalAvailable.Available = "";
                                    terminalAvailable.Label = "Low Terminals";
                                    terminalAvailable.Note = "";
                                    var tmpNode2 = windingDataTrans[loop].Node2;
                                    terminalAvailable.Used = tmpNode2;
                                    testWithIntegration = cs;
                                    TestTakenListGeneral.Add(TestTakenOutput.GT10(EnumTestType.C, testWithIntegration));
                                }
                                else
                                {
                                    var cs = testInstance.C();
                                    cs.Integration.IntegrationValue = EnumIntegration.Short;
                                    cs.Limit.Minimum = 0.1f;
                                    cs.Limit.MinimumUnit.OptionValue = CapacitanceUnit.pF.ToString() + "";
                                    cs.Limit.Maximum = 1000f;
                                    cs.Limit.MaximumUnit.OptionValue = CapacitanceUnit.uF.ToString() + "";
                                    cs.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                    cs.Parameter.ParametersObjects[0].Option.OptionValue = ElectricalUnit.V.ToString() + "";
                                    var freq2 = (float)(RF * 10f);
                                    if (freq2 > 1000000f)
                                    {
                                        freq2 = 1000000f;
                                    }
                                    cs.Parameter.ParametersObjects[1].ParameterValue = freq2;
                                    cs.Parameter.ParametersObjects[1].Option.OptionValue = RFUnit + FrequencyUnit.Hz.ToString() + "";
                                    var terminalAvailable = cs.Terminals[0];
                                    terminalAvailable.Available = "";
                                    terminalAvailable.Label = "High Terminals";
                                    terminalAvailable.Note = "";
                                    var tmpNode1 = windingDataTrans[loop].Node1;
                                    terminalAvailable.Used = tmpNode1;
                                    terminalAvailable = cs.Terminals[1];
                                    terminalAvailable.Available = "";
                                    terminalAvailable.Label = "Low Terminals";
                                    terminalAvailable.Note = "";
                                    var tmpNode2 = windingDataTrans[loop].Node2;
                                    terminalAvailable.Used = tmpNode2;
                                    testWithIntegration = cs;
                                    TestTakenListGeneral.Add(TestTakenOutput.GT10(EnumTestType.C, testWithIntegration));
                                }
                            }
                            break;
                        case EnumTestType.ILK:
                            // ILK runs only when _testTakenGeneral holds an ILK template, so a
                            // missing entry just skips it without throwing.
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.ILK))
                            {
                                AutoProgramService.ILK("General", _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.ILK).Test);
                            }
                            break;
                        case EnumTestType.HPF:
                            for (var loop = 0; loop < totalLoop; loop++)
                            {
                                // Each pass makes a new HPF test whose Parameter comes from the
                                // HPF template. First throws into the catch block when no HPF
                                // entry exists. lsLeft, lsRight, lsScreen and the pass number go
                                // to the service.
                                var hpf = testInstance.HPF();
                                hpf.Parameter = _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPF).Test.Parameter;
                                AutoProgramService.HPF("General", lsLeft, lsRight, lsScreen, hpf, loop);
                            }
                            break;
                    }
                }
                // This is reached only when every test type finished without an exception. The
                // whole program is then downloaded over sp.
                DownloadProgram(sp);
            }
            catch (Exception er)
            {
                // On any failure, the tests added to TestTakenListGeneral before the exception
                // stay there. The message is shown, Wait runs, and then HideMsgEnableBtn.
                Error = false;
                var error = er.Message;
                SetMessage(error);
                Wait();
                HideMsgEnableBtn();
            }
        }
    }
}
