/*
 * Learns new test limits from a single run on the tester and writes them back into the shared test
 * list. ProgExecution sends the loaded program over the serial port and keeps only the result
 * lines of the reply. It turns each result line into a RunProgramDetail, groups those records per
 * test and reads one measured value per group. It then rewrites that stored test's limits
 * according to its test type. Along the way it reports progress through backgroundWorker1 and
 * shows a growing status text through SetMessage and Wait. Last, it replaces
 * GlobalVariableService.TestTakenListGeneral, advances the form's Index and closes the form when
 * called on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Tester;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.Helper;
using Service.TestOuput;
using BranoRex.Properties;
using Conversion = Service.Helper.Conversion;
using GlobalVariableService = Service.GlobalVariableService;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        /// <summary>
        /// Runs the loaded program once on the tester over the given port and learns new limits
        /// from the measured results. Each test in GlobalVariableService.TestTakenListGeneral gets
        /// new limits, each failed test or short circuit adds a line to the message, and then the
        /// global list is replaced. Any answer other than OK only shows the failed message.
        /// </summary>
        private void ProgExecution(DialogResult Confirmation, SerialPort sp)
        {
            // WholeMessage only ever grows: each failure adds a line and the finish text is added
            // last. Each SetMessage call gets the full text so far, so earlier failure lines are
            // shown again with every later one.
            string WholeMessage = string.Empty;
            // Counts passes over the tester. The loop body ends with an unconditional break, so
            // the value is 1 when it is copied into timesForaverage.
            int NumbersOfTestTaken = 0;
            // Declared outside the loop, so records from every pass would collect here. The
            // grouping below reads the whole set, not just the latest reply.
            var RunProgramDetailSet = new List<RunProgramDetail>();
            // Holds the list as it was at the start. The global property is assigned a new list at
            // the end, built from this reference and from learnedTests.
            var generalTests = GlobalVariableService.TestTakenListGeneral;
            // Only an OK answer contacts the tester. Any other DialogResult goes to the else
            // branch, which leaves the global list untouched.
            if (Confirmation == DialogResult.OK)
            {
                // Runs exactly once, because the body ends with break and nothing inside loops
                // back.
                while (true)
                {
                    // Gets the 0-based test numbers of every result record whose pass/fail field
                    // is non-zero in this pass. If several records of one test fail, that test
                    // appears more than once, and its failure line is then added once per entry.
                    var listerrorindex = new List<int>();
                    NumbersOfTestTaken++;
                    var last = generalTests.Count;
                    // The whole reply comes back as one string before any parsing starts. Nothing
                    // is parsed while the run is still in progress.
                    var s = Service.Tester.RunProgramService.RunBySerialPort(sp);
                    // Splits the reply into lines using the separator field. Empty pieces are
                    // dropped, so blank lines never become records.
                    var tmpMsg = s.Split(separator, StringSplitOptions.RemoveEmptyEntries).ToList();
                    // A line counts as a result record when it contains "A_RES_E,0," anywhere in
                    // it. Each such line needs at least nine comma-separated fields, because
                    // fields 0 to 8 are read below. A shorter line throws
                    // IndexOutOfRangeException.
                    var listResult = tmpMsg.Where(x => x.Contains("A_RES_E,0,")).ToList();
                    for (int i = 0; i < listResult.Count; i++)
                    {
                        var one = listResult[i];
                        // Field layout as read here: 2 is the test number, 3 the test name, 4 the
                        // sub-type, 5 and 6 hex pass/fail codes, 7 the result and 8 the sign. For
                        // example, a record whose field 2 is "3" belongs to generalTests[2].
                        var tmp = one.Split(',').ToArray();
                        // Field 2 is a 1-based test number and is stored 0-based. That 0-based
                        // value later indexes generalTests, so it must be below
                        // generalTests.Count.
                        RunProgramDetailSet.Add(new RunProgramDetail
                        {
                            Index = int.Parse(tmp[2]) - 1,
                            TestName = tmp[3],
                            SubType = tmp[4],
                            PassFail = tmp[5].HexToInt() == 0 ? EnumPassFail.PASS : EnumPassFail.FAIL,
                            PassFailHex = tmp[6],
                            Result = tmp[7],
                            Sign = tmp[8]
                        });
                        // The failure list is built from field 6, the same text kept in
                        // PassFailHex. The PassFail property set above comes from field 5, and
                        // nothing below reads it.
                        var tempPassFail = tmp[6].HexToInt() == 0 ? EnumPassFail.PASS : EnumPassFail.FAIL;
                        if (tempPassFail == EnumPassFail.FAIL)
                        {
                            // Uses the same 0-based conversion as Index above, so entries here
                            // compare equal to resultGroups[i].Index in every failure check below.
                            // int.Parse throws FormatException on a non-numeric field.
                            listerrorindex.Add(int.Parse(tmp[2]) - 1);
                        }
                    }
                    // Each group must hold at least this many records, because mytemp[y] is read
                    // for every y below that count. Otherwise ArgumentOutOfRangeException is
                    // thrown.
                    var timesForaverage = NumbersOfTestTaken;
                    // first is the number of stored tests. It bounds which groups are handled and
                    // is the divisor for progress. With an empty list no group passes i < first,
                    // so the division never runs.
                    var first = generalTests.Count;
                    // Counts handled groups and drives the progress value.
                    var j = 0;
                    // Collects the rewritten tests that replace their stored counterparts at the
                    // end. Types outside the switch add nothing here.
                    var learnedTests = new List<TestTakenGeneral>();
                    // The key is the pair of index and name. Records with the same test number but
                    // different names form separate groups, and both groups point at the same
                    // stored test. Each group keeps its records in reply order.
                    var resultGroups = RunProgramDetailSet.GroupBy(x => new { x.Index, x.TestName })
                        .Select(g => new { Index = g.Key.Index, TestName = g.Key.TestName, Result = g.ToList() })
                        .Select(x => new
                        {
                            Index = x.Index,
                            TestName = x.TestName,
                            ListOfMeasureValue = x.Result
                        }).ToList();
                    // Declared outside the group loop and overwritten inside it for each group.
                    // Each switch case therefore sees the value parsed from its own group.
                    var measuredValue = 0f;
                    // The groups are handled in order of first appearance, not by index. i counts
                    // groups, while resultGroups[i].Index picks the test in generalTests.
                    for (int i = 0; i < resultGroups.Count; i++)
                    {
                        // The group's RunProgramDetail records; only their Result text is used
                        // below.
                        var mytemp = resultGroups[i].ListOfMeasureValue;
                        // With a single pass, timesForaverage is 1, so only the first result of
                        // each group is read. measuredValue is that result parsed as a number.
                        for (int y = 0; y < timesForaverage; y++)
                        {
                            // nums is created anew on every inner pass and receives the single
                            // parsed value.
                            var nums = new List<double>();
                            // The tester writes numbers with a dot, so they are read with the
                            // invariant culture.
                            double value = double.Parse(mytemp[y].Result, System.Globalization.CultureInfo.InvariantCulture);
                            nums.Add(value);
                            // Narrowed to float, so precision beyond about seven significant
                            // digits is lost before any limit is computed.
                            measuredValue = (float)nums[y];
                        }

                        // min and max hold the limits parsed back from formatted text. Because
                        // they are declared inside the group loop, a case that sets only the
                        // maximum never sees a minimum left over from an earlier group.
                        var min = 0.0f;
                        var max = 0.0f;
                        // mint and maxt hold the number text from FormatNumber. mintu and maxtu
                        // hold the unit prefix text from FormatUnit, which is placed in front of
                        // each type's base unit.
                        var mint = string.Empty;
                        var maxt = string.Empty;
                        var mintu = string.Empty;
                        var maxtu = string.Empty;
                        // Groups at a position of generalTests.Count or higher are skipped. They
                        // add nothing to learnedTests and do not advance the progress.
                        if (i < first)
                        {
                            // storedTest is the stored test that this result group belongs to,
                            // found by the 0-based index from field 2.
                            var storedTest = generalTests[resultGroups[i].Index];
                            // Only the test types listed below produce an entry in learnedTests. A
                            // stored test of any other type keeps its old limits in the list
                            // written back at the end.
                            switch (storedTest.EnmTestType)
                            {
                                case EnumTestType.R:
                                    // An explicit cast: a stored test of type R whose Test object
                                    // does not implement this interface throws
                                    // InvalidCastException here. The same holds for every cast in
                                    // the cases below.
                                    var testInstruction = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;

                                    // Above 0.0005 the test gets a full window. The minimum comes
                                    // from MinResult and the maximum from MaxResult, each with its
                                    // own unit prefix followed by "Ohm".
                                    if (measuredValue > 0.0005)
                                    {
                                        // The number text and the prefix come from the same
                                        // MinResult or MaxResult value, so they stay paired. The
                                        // stored limit is the parsed number text, not the raw
                                        // value.
                                        mint = FormatNumber(MinResult(measuredValue));
                                        maxt = FormatNumber(MaxResult(measuredValue));
                                        mintu = FormatUnit(MinResult(measuredValue));
                                        maxtu = FormatUnit(MaxResult(measuredValue));
                                        // float.Parse uses the current culture, so the text from
                                        // FormatNumber must be readable in that culture or a
                                        // FormatException is thrown.
                                        min = (float.Parse(mint));
                                        max = (float.Parse(maxt));
                                        testInstruction.Limit.Minimum = min;
                                        testInstruction.Limit.MinimumUnit.OptionValue =
                                            mintu + "Ohm";
                                        testInstruction.Limit.Maximum = max;
                                        testInstruction.Limit.MaximumUnit.OptionValue =
                                           maxtu + "Ohm";

                                    }
                                    else
                                    {
                                        // At or below 0.0005 only the maximum is rewritten. The
                                        // minimum and its unit keep their old values.
                                        if (MaxResult(measuredValue) > 0.0005)
                                        {
                                            maxt = FormatNumber(MaxResult(measuredValue));
                                            maxtu = FormatUnit(MaxResult(measuredValue));
                                        }
                                        else
                                        {
                                            // A smaller maximum is raised to 0.0005, number and
                                            // unit prefix alike.
                                            maxt =FormatNumber(0.0005);
                                            maxtu = FormatUnit(0.0005);
                                        }
                                        // max is parsed from whichever maximum text was chosen
                                        // above, either the MaxResult value or the 0.0005 floor.
                                        max = (float.Parse(maxt));
                                        testInstruction.Limit.Maximum = max;
                                        testInstruction.Limit.MaximumUnit.OptionValue =  maxtu + "Ohm";
                                        // The comparison is switched to "<" so the test checks an
                                        // upper bound only. The window branch above never sets
                                        // this option, so there it keeps its previous value.
                                        testInstruction.Limit.LimitOptionValue.OptionValue = "<";
                                    }
                                    // Adds one "Failed R" line for each failure entry matching
                                    // this group's test number. After each line it shows the whole
                                    // text and waits. The same pattern repeats in the cases below
                                    // with their own message text.
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            // Set to false before every failure message here and
                                            // in the other cases. In the shown code it is set to
                                            // true only when the run was not confirmed.
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }
                                    // The entry is added whether the test passed or failed, so
                                    // limits are learned even from a failing result.
                                    learnedTests.Add(TestTakenOutput.GT4(storedTest.EnmTestType,
                                        testInstruction));
                                    break;
                                case EnumTestType.LS:
                                    var testInstruction2 = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // LS has no threshold branch, so it always gets a minimum and
                                    // maximum from MinResult and MaxResult, with the unit "H".
                                    mint = FormatNumber(MinResult(measuredValue));
                                    maxt = FormatNumber(MaxResult(measuredValue));
                                    mintu = FormatUnit(MinResult(measuredValue));
                                    maxtu = FormatUnit(MaxResult(measuredValue));
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction2.Limit.Minimum = min;
                                    testInstruction2.Limit.MinimumUnit.OptionValue =
                                        mintu + "H";
                                    testInstruction2.Limit.Maximum = max;
                                    testInstruction2.Limit.MaximumUnit.OptionValue =
                                       maxtu + "H";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }
                                    learnedTests.Add(TestTakenOutput.GT1(storedTest.EnmTestType,
                                        testInstruction2));
                                    break;
                                case EnumTestType.TR:
                                    // TR stores a ratio of measured value to 1 with 10% either
                                    // side. For example, a measured 2.5 gives 2.5:1 accepted from
                                    // 2.25 to 2.75. The primary value is stored unrounded.
                                    var testInstruction12 = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)storedTest.Test;
                                    testInstruction12.Limit.Primary = measuredValue;
                                    testInstruction12.Limit.Secondary = 1.0f;
                                    testInstruction12.Limit.NegativeErrorPercent = 10;
                                    testInstruction12.Limit.PositiveErrorPercent = 10;
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage =
                                                $"{WholeMessage}{Resources.Failed} {storedTest.EnmTestType}{Environment.NewLine}";
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT12(storedTest.EnmTestType,
                                        testInstruction12));
                                    break;
                                case EnumTestType.IR:
                                    var testInstruction13 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // IR gets a single limit of half the measured value, written
                                    // to the first limit object. For example, a measured 200 gives
                                    // a limit built from 100. LimitsObjects needs at least one
                                    // entry.
                                    mint = FormatNumber(measuredValue/2);
                                    testInstruction13.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                    mintu = FormatUnit(measuredValue / 2);
                                    testInstruction13.Limit.LimitsObjects[0].Option.OptionValue =
                                        mintu + "Ohm";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            // A failed IR test is reported as a short circuit,
                                            // naming the Used text of the first two terminals with
                                            // ";" turned into ",". Terminals needs at least two
                                            // entries. Here a space separates the two terminal
                                            // lists.
                                            WholeMessage = WholeMessage + Resources.ThereIsShortCircuit1 + ": " + Environment.NewLine
                                               + Resources.ThereIsShortCircuit2 + ": IR" + Environment.NewLine + Resources.ThereIsShortCircuit3 + ": " + testInstruction13.Terminals[0].Used.Replace(";", ",")
                                               +
                                               " " + Resources.ThereIsShortCircuit4 + ": " + testInstruction13.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }
                                    learnedTests.Add(TestTakenOutput.GT2(storedTest.EnmTestType,
                                        testInstruction13));
                                    break;
                                case EnumTestType.HPAC:
                                    var testInstruction14 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // HPAC gets twice the measured value as its single limit, with
                                    // unit "A". For example, a measured 0.002 gives 0.004.
                                    if (measuredValue > 0.000001)
                                    {
                                        mint = FormatNumber(measuredValue * 2);
                                        testInstruction14.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                        mintu = FormatUnit(measuredValue * 2);
                                        testInstruction14.Limit.LimitsObjects[0].Option.OptionValue =
                                            mintu + "A";
                                    }
                                    else
                                    {
                                        // At or below 0.000001 the limit is set to 0.000001
                                        // itself, so a measured 0.0000005 also yields 0.000001.
                                        mint = FormatNumber(0.000001);
                                        testInstruction14.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                        mintu = FormatUnit(0.000001);
                                        testInstruction14.Limit.LimitsObjects[0].Option.OptionValue =
                                            mintu + "A";
                                    }

                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            // Same short-circuit message as IR but naming HPAC. No
                                            // space is added between the first terminal list and
                                            // the second label.
                                            WholeMessage = WholeMessage + Resources.ThereIsShortCircuit1 + ": "+ Environment.NewLine + Resources.ThereIsShortCircuit2 + ": HPAC" + Environment.NewLine + Resources.ThereIsShortCircuit3 + ": " + testInstruction14.Terminals[0].Used.Replace(";", ",")
                                               + Resources.ThereIsShortCircuit4 + ": " + testInstruction14.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }
                                    learnedTests.Add(TestTakenOutput.GT23(storedTest.EnmTestType,
                                        testInstruction14));
                                    break;
                                case EnumTestType.HPDC:
                                    var testInstruction15 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // HPDC also doubles the measured value but has no lower floor,
                                    // so a measured 0 gives a limit of 0.
                                    mint = FormatNumber(measuredValue * 2);
                                    testInstruction15.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                    mintu = FormatUnit(measuredValue * 2);
                                    testInstruction15.Limit.LimitsObjects[0].Option.OptionValue =
                                        mintu + "A";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            // Same short-circuit message layout as HPAC, naming
                                            // HPDC.
                                            WholeMessage = WholeMessage + Resources.ThereIsShortCircuit1 + ": "+ Environment.NewLine + Resources.ThereIsShortCircuit2 + ": HPDC" + Environment.NewLine + Resources.ThereIsShortCircuit3 + ": " + testInstruction15.Terminals[0].Used.Replace(";", ",")
                                               + Resources.ThereIsShortCircuit4 + ": " + testInstruction15.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT23(storedTest.EnmTestType,
                                        testInstruction15));
                                    break;
                                case EnumTestType.MAGI:
                                    var testInstruction22 = (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)storedTest.Test;
                                    // MAGI follows the R scheme with a threshold of 0.001 and the
                                    // unit "A". Above the threshold it gets a full window;
                                    // otherwise it gets an upper bound only, with "<".
                                    if (measuredValue > 0.001)
                                    {
                                        mint = FormatNumber(MinResult(measuredValue));
                                        maxt = FormatNumber(MaxResult(measuredValue));
                                        mintu = FormatUnit(MinResult(measuredValue));
                                        maxtu = FormatUnit(MaxResult(measuredValue));
                                        min = (float.Parse(mint));
                                        max = (float.Parse(maxt));
                                        testInstruction22.Limit.Minimum = min;
                                        testInstruction22.Limit.MinimumUnit.OptionValue =
                                            mintu + "A";
                                        testInstruction22.Limit.Maximum = max;
                                        testInstruction22.Limit.MaximumUnit.OptionValue =
                                            maxtu + "A";

                                    }
                                    else
                                    {
                                        // At or below the 0.001 threshold, only the maximum and
                                        // the "<" option are rewritten; the minimum is left as it
                                        // was.
                                        if (MaxResult(measuredValue) > 0.001)
                                        {
                                            maxt = FormatNumber(MaxResult(measuredValue));
                                            maxtu = FormatUnit(MaxResult(measuredValue));
                                        }
                                        else
                                        {
                                            // As with DC resistance, a smaller maximum is raised
                                            // to 0.001, number and unit prefix alike.
                                            maxt = FormatNumber(0.001);
                                            maxtu = FormatUnit(0.001);
                                        }
                                        max = (float.Parse(maxt));
                                        testInstruction22.Limit.Maximum = max;
                                        testInstruction22.Limit.MaximumUnit.OptionValue = maxtu + "A";
                                        testInstruction22.Limit.LimitOptionValue.OptionValue = "<";
                                    }

                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT21(storedTest.EnmTestType,
                                        testInstruction22));
                                    break;
                                case EnumTestType.VOC:
                                    var testInstruction23 = (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)storedTest.Test;
                                    // VOC takes its window from MinResult and MaxResult but never
                                    // calls FormatUnit. The number text from FormatNumber is
                                    // stored with the plain unit "V".
                                    mint = FormatNumber(MinResult(measuredValue));
                                    maxt = FormatNumber(MaxResult(measuredValue));
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction23.Limit.Minimum = min;
                                    testInstruction23.Limit.MinimumUnit.OptionValue =
                                        "V";
                                    testInstruction23.Limit.Maximum = max;
                                    testInstruction23.Limit.MaximumUnit.OptionValue =
                                        "V";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT14(storedTest.EnmTestType,
                                        testInstruction23));
                                    break;
                                case EnumTestType.VS:
                                    var testInstruction24 = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // VS uses the same MinResult and MaxResult window with unit
                                    // prefixes, and the base unit "Vs".
                                    mint = FormatNumber(MinResult(measuredValue));
                                    maxt = FormatNumber(MaxResult(measuredValue));
                                    mintu = FormatUnit(MinResult(measuredValue));
                                    maxtu = FormatUnit(MaxResult(measuredValue));
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction24.Limit.Minimum = min;
                                    testInstruction24.Limit.MinimumUnit.OptionValue =
                                        mintu + "Vs";
                                    testInstruction24.Limit.Maximum = max;
                                    testInstruction24.Limit.MaximumUnit.OptionValue =
                                        maxtu + "Vs";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT4(storedTest.EnmTestType,
                                        testInstruction24));
                                    break;
                                case EnumTestType.SURG:
                                    // SURG casts to an interface without integration. Otherwise it
                                    // follows the same window scheme, with the base unit "Vsec".
                                    var testInstruction25 = (ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;
                                    mint = FormatNumber(MinResult(measuredValue));
                                    maxt = FormatNumber(MaxResult(measuredValue));
                                    mintu = FormatUnit(MinResult(measuredValue));
                                    maxtu = FormatUnit(MaxResult(measuredValue));
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction25.Limit.Minimum = min;
                                    testInstruction25.Limit.MinimumUnit.OptionValue =
                                        mintu + "Vsec";
                                    testInstruction25.Limit.Maximum = max;
                                    testInstruction25.Limit.MaximumUnit.OptionValue =
                                        maxtu + "Vsec";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT5(storedTest.EnmTestType,
                                        testInstruction25));
                                    break;
                                case EnumTestType.CTM:
                                    var testInstruction26 = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)storedTest.Test;
                                    // Unlike TR, the primary value is rounded to four decimals
                                    // (FormatNumber would drop its prefix, 1000 giving 1), and the
                                    // tolerance is 5%. For example, a measured 4.33 gives 4.33:1
                                    // accepted from about 4.11 to 4.55.
                                    var y = (float)Math.Round(measuredValue, 4);
                                    // Unlike TR, the primary is the rounded value, while the
                                    // secondary stays fixed at 1.
                                    testInstruction26.Limit.Primary = y;
                                    testInstruction26.Limit.Secondary = 1.0f;
                                    testInstruction26.Limit.NegativeErrorPercent = 5;
                                    testInstruction26.Limit.PositiveErrorPercent = 5;
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT13(storedTest.EnmTestType,
                                        testInstruction26));
                                    break;
                                case EnumTestType.CTP:
                                    var testInstruction27 = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // CTP uses an absolute window of 5 either side, with no unit
                                    // written. For example, a measured 100 gives limits 95 to 105,
                                    // and a measured 3 gives a minimum of -2.
                                    float redut = measuredValue - 5;
                                    float addup = measuredValue + 5;
                                    mint = FormatNumber(redut);
                                    maxt = FormatNumber(addup);
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction27.Limit.Minimum = min;
                                    testInstruction27.Limit.Maximum = max;
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT29(storedTest.EnmTestType,
                                        testInstruction27));
                                    break;
                                case EnumTestType.L2:
                                    var testInstruction28 = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // L2 stores the measured value as the nominal ratio, with a
                                    // negative and positive error of 1 each.
                                    testInstruction28.Limit.NominalRatio = measuredValue;
                                    testInstruction28.Limit.NegativeError = 1f;
                                    testInstruction28.Limit.PositiveError = 1f;
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT8(storedTest.EnmTestType,
                                        testInstruction28));
                                    break;
                                case EnumTestType.C:
                                    var testInstruction18 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // C gets the MinResult and MaxResult window, each with its own
                                    // unit prefix followed by "F".
                                    mint = FormatNumber(MinResult(measuredValue));
                                    maxt = FormatNumber(MaxResult(measuredValue));
                                    mintu = FormatUnit(MinResult(measuredValue));
                                    maxtu = FormatUnit(MaxResult(measuredValue));
                                    min = (float.Parse(mint));
                                    max = (float.Parse(maxt));
                                    testInstruction18.Limit.Minimum = min;
                                    testInstruction18.Limit.MinimumUnit.OptionValue =
                                        mintu + "F";
                                    testInstruction18.Limit.Maximum = max;
                                    testInstruction18.Limit.MaximumUnit.OptionValue =
                                        maxtu + "F";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT10(storedTest.EnmTestType,
                                        testInstruction18));
                                    break;
                                case EnumTestType.ILK:
                                    var testInstruction35 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)storedTest.Test;
                                    // ILK takes the measured value itself as its single limit,
                                    // with the unit "A". HPF below does the same but is added to
                                    // learnedTests through GT23 instead of GT2.
                                    mint = FormatNumber(measuredValue);
                                    testInstruction35.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                    mintu = FormatUnit(measuredValue);
                                    testInstruction35.Limit.LimitsObjects[0].Option.OptionValue =
                                        mintu + "A";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT2(storedTest.EnmTestType,
                                        testInstruction35));
                                    break;
                                case EnumTestType.HPF:
                                    var testInstruction36 = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)storedTest.Test;
                                    mint = FormatNumber(measuredValue);
                                    testInstruction36.Limit.LimitsObjects[0].LimitValue = float.Parse(mint);
                                    mintu = FormatUnit(measuredValue);
                                    testInstruction36.Limit.LimitsObjects[0].Option.OptionValue =
                                        mintu + "A";
                                    for (int o = 0; o < listerrorindex.Count; o++)
                                    {
                                        if (listerrorindex[o] == resultGroups[i].Index)
                                        {
                                            Error = false;
                                            WholeMessage = WholeMessage + Resources.Failed + " " +
                                                           storedTest.EnmTestType.ToString() +
                                                           Environment.NewLine;
                                            SetMessage(WholeMessage);
                                            Wait();
                                        }
                                    }

                                    learnedTests.Add(TestTakenOutput.GT23(storedTest.EnmTestType,
                                        testInstruction36));
                                    break;
                            }
                            // j advances only for groups that reached the switch, including types
                            // the switch does not handle. Integer division gives whole percents,
                            // so j = 3 with first = 4 reports 75.
                            j++;
                            // ReportProgress throws InvalidOperationException if the worker does
                            // not report progress.
                            backgroundWorker1.ReportProgress(j * 100 / first);
                        }

                    }

                    // The global list is replaced with a new list in which each stored test that
                    // got a result is the entry built in this run; any other keeps its place.
                    GlobalVariableService.TestTakenListGeneral = generalTests.Select(x => learnedTests.FirstOrDefault(l => ReferenceEquals(l.Test, x.Test)) ?? x).ToList();

                    break;
                }
                // The form's Index advances once per confirmed run, after the global list has been
                // replaced.
                Index++;
                Error = false;
                // The finish text is appended after any failure lines, so the last message shows
                // the failures and the finish together.
                WholeMessage = WholeMessage + Resources.LearningProcessFinish;
                SetMessage(WholeMessage);
                Wait();
            }
            else
            {
                // An unconfirmed run never contacts the tester and leaves the global list as it
                // was. It shows only the Failed text, replacing any earlier message.
                Error = true;
                var s = Resources.Failed;
                SetMessage(s);
                Wait();
            }
            // The form is closed only when this runs on the UI thread. When called from another
            // thread, for example from the background worker, InvokeRequired is true and the form
            // stays open.
            if (!InvokeRequired)
            {
                Close();
            }
        }
    }
}
