/*
 * Builds default test steps for a part from its terminal names and appends each step to one of
 * three global test lists, chosen by a list-type string ("General", "Audit" or "Diagnostic"); any
 * other string builds the step but stores nothing. Terminal data comes either from the caller's
 * WindingAndSide and WindingGrouped lists or from the global schematic through
 * GetTerminalWindings. Only the two IR methods talk to the tester: each builds a command with
 * MeasureService.GT2, stores it in the shared MeasureCommand property, sends it over the serial
 * port through IsTestMeasureSuccess and GetTestMeasureValue, and then sets the step's limit from
 * the reading with GetUnit and TrueValue. The other methods only set fixed limits and terminal
 * strings on a test object, which most of them receive from the caller, and format it with the
 * matching TestTakenOutput method. Terminal sets are handed to the tester as semicolon-separated
 * name strings.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Newtonsoft.Json;
using SchematicDefinition;
using Service.TestOuput;
using Service.TestType;
using Service.Tester;

namespace Service
{
    /// <summary>
    /// Has no instance state; the one shared member is MeasureCommand, which the IR methods set
    /// just before each measurement.
    /// </summary>
    public static class AutoProgramService
    {
        /// <summary>
        /// Flattens every node of every part in the global schematic into one list. Id is the
        /// node's part number as text, so all nodes of one part share an Id, and Value is the node
        /// name. A node whose CoreSide is Left maps to L and any other side maps to R. Example:
        /// part 3 with nodes "P1" (Left) and "S1" (Right) yields {"3","P1",L} and {"3","S1",R}.
        /// With no parts the result is an empty list.
        /// </summary>
        public static List<WindingAndSide> GetTerminalWindings()
        {
            var lst = new List<WindingAndSide>();
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                foreach (var node in part.Nodes)
                {
                    var side = node.CoreSide == CoreSide.Left ? EnumPlatformSide.L : EnumPlatformSide.R;
                    lst.Add(new WindingAndSide { Id = node.PartNumber.ToString(), Value = node.Name, EnmPlatformSide = side });
                }
            }

            return lst;
        }

        /// <summary>
        /// Adds insulation-resistance steps for winding groups, from the first group up to the one
        /// before the last, so the last group never gets its own step. For each group it finds
        /// windings of other parts that share one of the group's node names, measures the step on
        /// the tester, and derives the stored limit from the reading. UsedTerminals keeps its
        /// entries across iterations, so once any shared node has been found the method returns at
        /// the next check and skips the remaining groups.
        /// </summary>
        public static void IR_Interwinding(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, SerialPort sp)
        {
            var UsedTerminals = new List<WindingGrouped>();

            // With wgId.Count of 3, i takes 0 and 1; with a count of 0 or 1 the body never runs.
            for (var i = 0; i < wgId.Count - 1; i++)
            {
                // These are terminals that the current group shares with another part: a matching
                // name under a different part Id. Example: group {Id "1", Node1 "A", Node2 "B"}
                // and winding {Id "2", Value "B"} puts that winding in the list.
                var notContainedInUsedTerminals = windingAndSides
                    .Where(x => x.Id != wgId[i].Id && (x.Value == wgId[i].Node1 || x.Value == wgId[i].Node2))
                    .ToList();

                foreach (var notContained in notContainedInUsedTerminals)
                {
                    // First throws InvalidOperationException when no group carries the sharing
                    // part's Id.
                    UsedTerminals.Add(wgId.Where(x => x.Id == notContained.Id).First());
                }

                // A first group that shares a node still gets a step unless there are exactly two
                // groups. From the second group on, any shared node found so far, in this or an
                // earlier iteration, ends the method before that group's step is built.
                if (i > 0 && UsedTerminals.Count != 0)
                {
                    return;
                }
                else if (i == 0 && UsedTerminals.Count != 0 && wgId.Count == 2)
                {
                    return;
                }

                // Each group gets a new IR test with long integration and a default limit of 1
                // MOhm. That default stays when the measurement returns 0.
                var testinstance = new TestInstance();
                var ir = testinstance.IR();
                ir.Integration.IntegrationValue = EnumIntegration.Long;
                ir.Limit.LimitsObjects[0].LimitValue = 1;
                ir.Limit.LimitsObjects[0].Option.OptionValue = "MOhm";

                // The first terminal set starts with the group's own two nodes.
                var used = wgId[i].Node1 + ";" + wgId[i].Node2;

                foreach (var notContained in notContainedInUsedTerminals)
                {
                    // Adds the other node of each sharing part, leaving out CORE and SCRN names.
                    // Example: group "A;B" and part 2 holding "B" and "C" gives "A;B;C". First
                    // throws if that part has no such other node.
                    used += ";" + windingAndSides
                                      .Where(x => x.Id == notContained.Id && x.Value != notContained.Value && !x.Value.Contains("CORE") && !x.Value.Contains("SCRN"))
                                      .Select(x => x.Value)
                                      .First();
                }

                ir.Terminals[0].Used = used;

                // The second terminal set gets every non-CORE, non-SCRN name that is not an exact
                // entry of the first set, joined with ';'. Example: terminals A, B, C, D, E with
                // used "A;B;C" give available "D;E".
                var used_ = used.Split(';');
                var available = "";
                var counter = 0;
                var lstused = new List<string>();
                var all = windingAndSides.Where(x => !x.Value.Contains("CORE") && !x.Value.Contains("SCRN"));

                foreach (var w in all)
                {
                    if (Array.IndexOf(used_, w.Value) == -1)
                    {
                        if (counter > 0)
                        {
                            available += ";" + w.Value;
                        }
                        else
                        {
                            if (!lstused.Exists(x => x == w.Value))
                            {
                                available = w.Value;
                            }
                        }

                        lstused.Add(w.Value);
                        counter += 1;
                    }
                }

                ir.Terminals[1].Used = available;

                // The test is set to 500 V before the command text is built from it.
                ir.Parameter.ParametersObjects[0].ParameterValue = 500;
                ir.Parameter.ParametersObjects[0].Option.OptionValue = "V";

                // GT2 turns the configured test into command text. The two helper calls below read
                // MeasureCommand, so it has to be assigned before either of them runs.
                string irCommand = MeasureService.GT2(EnumTestType.IR, ir);

                MeasureCommand = irCommand;

                // Sends the measure command first; GetTestMeasureValue then requests the reading
                // and returns 0 if none can be parsed.
                IsTestMeasureSuccess(sp);

                float TestMeasureValue = GetTestMeasureValue(sp);

                // Readings above 200 MOhm get a fixed 100 MOhm limit. Lower readings get a limit
                // of about half the reading. A failed or unparsed measurement returns 0, which
                // keeps the default 1 MOhm limit.
                if (TestMeasureValue > 200E6)
                {
                    ir.Limit.LimitsObjects[0].LimitValue = 100;
                    ir.Limit.LimitsObjects[0].Option.OptionValue = "MOhm";
                }
                else if (TestMeasureValue > 0)
                {
                    // Example: 37e6 Ohm halves to 18.5e6, which is 3.7 steps of 5e6, rounds to 4,
                    // and gives 20e6. Math.Round without a mode rounds halves to even, so 25e6
                    // gives 12.5e6, 2.5 steps, 2, and a limit of 10e6.
                    var f = TestMeasureValue / 2;

                    // A reading below 5e6 halves to under half a step and rounds to 0, so newLimit
                    // becomes 0.
                    var newLimit = (float)Math.Round(f / 5E6, 0) * 5E6f;

                    // 20e6 gives "M", and TrueValue scales it to "20", so the stored limit is 20
                    // "MOhm". For newLimit 0, GetUnit returns "" and TrueValue gives "0", so the
                    // limit becomes 0 "Ohm".
                    var TenFactor = AutoProgramService.GetUnit(newLimit);

                    var value = float.Parse(AutoProgramService.TrueValue(newLimit, TenFactor));

                    ir.Limit.LimitsObjects[0].LimitValue = value;
                    ir.Limit.LimitsObjects[0].Option.OptionValue = TenFactor + "Ohm";
                }

                // The list type picks the target list and the formatter (GT2, GT2Audit or
                // GT2Diagnostic). With any other value the step has been measured but is not
                // stored.
                if (TestListType == "General")
                {
                    GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.IR, ir));
                }
                else if (TestListType == "Audit")
                {
                    GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT2Audit(EnumTestType.IR, ir));
                }
                else if (TestListType == "Diagnostic")
                {
                    GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT2Diagnostic(EnumTestType.IR, ir));
                }
            }
        }

        // IR CrossCore - should be performed only when there is CORE/SCRN in one of the sides
        public static void IR_CrossCore(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, SerialPort sp)
        {
            // Adds one IR step between the two platform sides when one side carries both a CORE
            // and a SCRN terminal. CROSSCORE collects every name on that side, including its
            // winding names, and the opposite side becomes the other terminal set. The left side
            // is checked first, so when both sides qualify the left side is the core side. When
            // neither qualifies, CROSSCORE stays empty and the method returns before any
            // measurement.
            var CROSSCORE = "";

            EnumPlatformSide usedSide = EnumPlatformSide.L;
            // Both conditions must hold on the same side: one name containing "CORE" and one
            // containing "SCRN".
            if (windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList().Exists(x => x.Value.Contains("CORE"))
                && windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.L).ToList().Exists(x => x.Value.Contains("SCRN")))
            {
                usedSide = EnumPlatformSide.R;
                var lst = new List<string>();
                var counter = 0;

                var terms = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.L);
                // Joins the side's names with ';' and skips repeats, because lst holds every name
                // seen so far. Example: "P1","CORE","SCRN","P1" gives "P1;CORE;SCRN".
                foreach (var w in terms)
                {
                    if (counter == 0)
                    {
                        CROSSCORE = w.Value;
                    }
                    else if (counter > 0 && !lst.Exists(x => x == w.Value))
                    {
                        CROSSCORE += ";" + w.Value;
                    }
                    counter += 1;
                    lst.Add(w.Value);
                }
            }
            else if (windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList().Exists(x => x.Value.Contains("CORE"))
                     && windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.R).ToList().Exists(x => x.Value.Contains("SCRN")))
            {
                usedSide = EnumPlatformSide.L;
                var lst = new List<string>();
                var counter = 0;

                // Mirror of the left-side branch, run only when the left side lacks CORE or SCRN.
                var terms = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.R);
                foreach (var w in terms)
                {
                    if (counter == 0)
                    {
                        CROSSCORE = w.Value;
                    }
                    else if (counter > 0 && !lst.Exists(x => x == w.Value))
                    {
                        CROSSCORE += ";" + w.Value;
                    }
                    counter += 1;
                    lst.Add(w.Value);
                }
            }

            var available = "";
            var lstused = new List<string>();
            var counter_ = 0;
            // Terminals on the side opposite the core side, joined the same way with repeats
            // dropped. When no side qualified, usedSide stays L, but the empty CROSSCORE stops the
            // method below.
            var allOthers = windingAndSides.Where(x => x.EnmPlatformSide == usedSide);

            foreach (var w in allOthers)
            {
                if (counter_ == 0)
                {
                    available = w.Value;
                }
                else if (counter_ > 0 && !lstused.Exists(x => x == w.Value))
                {
                    available += ";" + w.Value;
                }
                counter_ += 1;
                lstused.Add(w.Value);
            }

            // Nothing is measured or stored when either terminal set is empty.
            if (string.IsNullOrEmpty(available) || string.IsNullOrEmpty(CROSSCORE))
            {
                return;
            }

            var testinstance = new TestInstance();
            var ir = testinstance.IR();
            ir.Integration.IntegrationValue = EnumIntegration.Long;
            ir.Limit.LimitsObjects[0].LimitValue = 1;
            ir.Limit.LimitsObjects[0].Option.OptionValue = "MOhm";
            // Terminals[0] is the opposite side and Terminals[1] is the core/screen side.
            ir.Terminals[0].Used = available;
            ir.Terminals[1].Used = CROSSCORE;
            ir.Parameter.ParametersObjects[0].ParameterValue = 500;
            ir.Parameter.ParametersObjects[0].Option.OptionValue = "V";

            string irCommand = MeasureService.GT2(EnumTestType.IR, ir);

            MeasureCommand = irCommand;

            // Same measurement sequence as IR_Interwinding: MeasureCommand is set first, then the
            // test is sent and the reading is fetched.
            IsTestMeasureSuccess(sp);

            float TestMeasureValue = GetTestMeasureValue(sp);

            // Same limit rule as IR_Interwinding: a reading above 200e6 gets 100 MOhm, a positive
            // reading gets half of it rounded to 5 MOhm steps, and 0 keeps the 1 MOhm default.
            if (TestMeasureValue > 200E6)
            {
                ir.Limit.LimitsObjects[0].LimitValue = 100;
                ir.Limit.LimitsObjects[0].Option.OptionValue = "MOhm";
            }
            else if (TestMeasureValue > 0)
            {
                var f = TestMeasureValue / 2;

                var newLimit = (float)Math.Round(f / 5E6, 0) * 5E6f;

                var TenFactor = AutoProgramService.GetUnit(newLimit);

                var value = float.Parse(AutoProgramService.TrueValue(newLimit, TenFactor));

                ir.Limit.LimitsObjects[0].LimitValue = value;
                ir.Limit.LimitsObjects[0].Option.OptionValue = TenFactor + "Ohm";
            }
            // Unmatched list types leave the measured step unstored.
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.IR, ir));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT2Audit(EnumTestType.IR, ir));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT2Diagnostic(EnumTestType.IR, ir));
            }
        }

        /// <summary>
        /// Fills in the caller's HPAC test with two terminal sets and a 30 mA limit, then stores
        /// it; the tester is not contacted. With HPxCSCRNorCORE true, terminals come from the
        /// global schematic through GetTerminalWindings and windingAndSides is ignored: names
        /// without SCRN or CORE form the first set, and SCRN or CORE names from either side form
        /// the second. With it false, left-side names of windingAndSides form the first set and
        /// right-side names the second. If either set is empty, the method returns and leaves the
        /// test unchanged.
        /// </summary>
        public static void HPAC(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> hpac, EnumTestType enumTestType, string selectedPartType, bool HPxCSCRNorCORE)
        {
            string availableTerminalsForHPAC1 = "";
            List<string> temp1 = new List<string>();
            int count1 = 0;
            string usedTerminalForHPAC1 = "";
            List<string> temp = new List<string>();
            int count = 0;

            if (HPxCSCRNorCORE)
            {
                // GetTerminalWindings rebuilds its list from the schematic on each call, here and
                // again for the second set.
                var termsL1 = GetTerminalWindings().Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE")).ToList();
                // temp1 records every name added so far, so a repeat is skipped. Example:
                // "P1","P2","P1" gives "P1;P2".
                foreach (var w in termsL1)
                {
                    if (count1 == 0)
                    {
                        availableTerminalsForHPAC1 = w.Value;
                    }
                    else
                    {
                        if (count1 > 0 && !temp1.Exists(x => x == w.Value))
                        {
                            availableTerminalsForHPAC1 += ";" + w.Value;
                        }

                    }
                    count1 += 1;
                    temp1.Add(w.Value);
                }

                // Takes names containing SCRN or CORE from both platform sides, not only the
                // right.
                var termsR1 = GetTerminalWindings().Where(x => x.Value.Contains("SCRN") || x.Value.Contains("CORE")).ToList();
                foreach (var w in termsR1)
                {
                    if (count == 0)
                    {
                        usedTerminalForHPAC1 = w.Value;
                    }
                    else
                    {
                        if (count > 0 && !temp.Exists(x => x == w.Value))
                        {
                            usedTerminalForHPAC1 += ";" + w.Value;
                        }

                    }
                    count += 1;
                    temp.Add(w.Value);
                }
            }
            else
            {
                // Without the flag, the split follows platform side only, so CORE or SCRN names
                // stay on whichever side they belong to.
                var termsL = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.L);
                foreach (var w in termsL)
                {
                    if (count1 == 0)
                    {
                        availableTerminalsForHPAC1 = w.Value;
                    }
                    else
                    {
                        if (count1 > 0 && !temp1.Exists(x => x == w.Value))
                        {
                            availableTerminalsForHPAC1 += ";" + w.Value;
                        }

                    }
                    count1 += 1;
                    temp1.Add(w.Value);
                }

                var termsR = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.R);
                foreach (var w in termsR)
                {
                    if (count == 0)
                    {
                        usedTerminalForHPAC1 = w.Value;
                    }
                    else
                    {
                        if (count > 0 && !temp.Exists(x => x == w.Value))
                        {
                            usedTerminalForHPAC1 += ";" + w.Value;
                        }

                    }
                    count += 1;
                    temp.Add(w.Value);
                }
            }

            // The stored test always has both terminal sets filled.
            if (string.IsNullOrEmpty(availableTerminalsForHPAC1) ||
                string.IsNullOrEmpty(usedTerminalForHPAC1))
            {
                return;
            }

            // Overwrites whatever limit the passed test held.
            hpac.Limit.LimitsObjects[0].LimitValue = 30;
            hpac.Limit.LimitsObjects[0].Option.OptionValue = "mA";
            hpac.Terminals[0].Used = availableTerminalsForHPAC1;
            hpac.Terminals[1].Used = usedTerminalForHPAC1;

            // HPAC steps use the GT23 formatter family.
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(EnumTestType.HPAC, hpac));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT23Audit(EnumTestType.HPAC, hpac));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT23Diagnostic(EnumTestType.HPAC, hpac));
            }
        }

        /// <summary>
        /// Uses the same terminal selection as HPAC, but with a 1 uA limit and the HPDC formatters.
        /// It stores nothing and leaves the test unchanged when either terminal set is empty.
        /// </summary>
        public static void HPDC(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> hpdc, EnumTestType enumTestType, string selectedPartType, bool HPxCSCRNorCORE)
        {
            string availableTerminalsForHPDC = "";
            List<string> temp = new List<string>();
            int count = 0;
            string usedTerminalForHPDC = "";
            List<string> temp1 = new List<string>();
            int count1 = 0;

            if (HPxCSCRNorCORE)
            {
                // With HPxCSCRNorCORE true, both sets come from the schematic: non-SCRN/CORE names
                // first, SCRN/CORE names second.
                var termsL1 = GetTerminalWindings().Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE")).ToList();
                foreach (var w in termsL1)
                {
                    if (count == 0)
                    {
                        availableTerminalsForHPDC = w.Value;
                    }
                    else
                    {
                        if (count > 0 && !temp.Exists(x => x == w.Value))
                        {
                            availableTerminalsForHPDC += ";" + w.Value;
                        }

                    }
                    count += 1;
                    temp.Add(w.Value);
                }

                var termsR1 = GetTerminalWindings().Where(x => x.Value.Contains("SCRN") || x.Value.Contains("CORE")).ToList();
                foreach (var w in termsR1)
                {
                    if (count1 == 0)
                    {
                        usedTerminalForHPDC = w.Value;
                    }
                    else
                    {
                        if (count1 > 0 && !temp1.Exists(x => x == w.Value))
                        {
                            usedTerminalForHPDC += ";" + w.Value;
                        }

                    }
                    count1 += 1;
                    temp1.Add(w.Value);
                }
            }
            else
            {
                // With the flag false, left-side names of windingAndSides form the first set and
                // right-side names the second, with repeats dropped.
                var termsL = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.L);
                foreach (var w in termsL)
                {
                    if (count == 0)
                    {
                        availableTerminalsForHPDC = w.Value;
                    }
                    else
                    {
                        if (count > 0 && !temp.Exists(x => x == w.Value))
                        {
                            availableTerminalsForHPDC += ";" + w.Value;
                        }

                    }
                    count += 1;
                    temp.Add(w.Value);
                }

                var termsR = windingAndSides.Where(x => x.EnmPlatformSide == EnumPlatformSide.R);
                foreach (var w in termsR)
                {
                    if (count1 == 0)
                    {
                        usedTerminalForHPDC = w.Value;
                    }
                    else
                    {
                        if (count1 > 0 && !temp1.Exists(x => x == w.Value))
                        {
                            usedTerminalForHPDC += ";" + w.Value;
                        }

                    }
                    count1 += 1;
                    temp1.Add(w.Value);
                }
            }

            if (string.IsNullOrEmpty(availableTerminalsForHPDC) ||
                string.IsNullOrEmpty(usedTerminalForHPDC))
            {
                return;
            }
            var testinstance = new TestInstance();

            // Overwrites the passed test's limit with 1 uA.
            hpdc.Limit.LimitsObjects[0].LimitValue = 1;
            hpdc.Limit.LimitsObjects[0].Option.OptionValue = "uA";
            hpdc.Terminals[0].Used = availableTerminalsForHPDC;
            hpdc.Terminals[1].Used = usedTerminalForHPDC;
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(EnumTestType.HPDC, hpdc));

            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT23Audit(EnumTestType.HPDC, hpdc));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT23Diagnostic(EnumTestType.HPDC, hpdc));
            }

        }

        /// <summary>
        /// Applies fixed settings to a caller-built MAGI test whose high and low terminals are
        /// already set, then stores it. If either terminal is null or empty, it returns before
        /// changing anything.
        /// </summary>
        public static void MAGI(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> magi)
        {
            if (string.IsNullOrEmpty(magi.Terminals.HighTerminal) ||
string.IsNullOrEmpty(magi.Terminals.LowTerminal))
            {
                return;
            }

            magi.Integration.IntegrationValue = EnumIntegration.Long;
            // The limit is a window from 1 uA to 2 A, marked with the "><" option.
            magi.Limit.Minimum = 1;
            magi.Limit.MinimumUnit.OptionValue = "uA";
            magi.Limit.Maximum = 2;
            magi.Limit.MaximumUnit.OptionValue = "A";
            magi.Limit.LimitOptionValue.OptionValue = "><";
            magi.Terminals = magi.Terminals;
            // MAGI steps use the GT21 formatter family.
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT21(EnumTestType.MAGI, magi));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT21Audit(EnumTestType.MAGI, magi));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT21Diagnostic(EnumTestType.MAGI, magi));
            }
        }

        /// <summary>
        /// Adds one voltage step for each winding group other than the pair driven by the MAGI
        /// test. Each step reuses the MAGI terminals as its first pair and takes the group's Node1
        /// as the second high terminal. The second low terminal is the MAGI low terminal when
        /// UseMagiLowTerminal is true, and the group's Node2 otherwise. Nothing is added when the
        /// MAGI terminals are missing.
        /// </summary>
        public static void VOC(string TestListType, List<WindingAndSide> windingAndSides, List<WindingGrouped> wgId, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> magi, string selectedPartType, bool UseMagiLowTerminal)
        {
            if (string.IsNullOrEmpty(magi.Terminals.HighTerminal) ||
string.IsNullOrEmpty(magi.Terminals.LowTerminal))
            {
                return;
            }

            foreach (var wId in wgId)
            {
                // Matching is by order: MAGI on A/B skips group {A,B} but not {B,A}.
                if (wId.Node1 == magi.Terminals.HighTerminal && wId.Node2 == magi.Terminals.LowTerminal)
                {
                    continue;
                }

                // A new test per group keeps each step's limits and terminals separate.
                TestInstance testinstance = new TestInstance();
                ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test = testinstance.VOC();

                test.Integration.IntegrationValue = EnumIntegration.Long;
                // The limit window runs from 0.1 mV to 650 V.
                test.Limit.Minimum = 0.1f;
                test.Limit.MinimumUnit.OptionValue = "mV";
                test.Limit.Maximum = 650;
                test.Limit.MaximumUnit.OptionValue = "V";
                test.Terminals[0] = magi.Terminals;
                test.Terminals[1].HighTerminal = wId.Node1;

                test.Terminals[1].LowTerminal = UseMagiLowTerminal ? magi.Terminals.LowTerminal : wId.Node2;


                // Catches pairs that match only after the low-terminal substitution. Example: with
                // UseMagiLowTerminal true, MAGI A/B and group {A,C} give A/B again and are
                // skipped.
                if (test.Terminals[0].HighTerminal == test.Terminals[1].HighTerminal && test.Terminals[0].LowTerminal == test.Terminals[1].LowTerminal)
                {
                    continue;
                }

                test.Measurement.MeasurementOptionValue.OptionValue = "AC Voltage";
                test.Polarity.PolarityOptionValue.OptionValue = "+ve";

                // The MAGI's parameter 0 goes to index 0 and its parameter 1 goes to index 2.
                // Index 1 of the new test keeps its default.
                test.Parameter.ParametersObjects[0].ParameterValue = magi.Parameter.ParametersObjects[0].ParameterValue;
                test.Parameter.ParametersObjects[0].Option.OptionValue = magi.Parameter.ParametersObjects[0].Option.OptionValue;
                test.Parameter.ParametersObjects[2].ParameterValue = magi.Parameter.ParametersObjects[1].ParameterValue;
                test.Parameter.ParametersObjects[2].Option.OptionValue = magi.Parameter.ParametersObjects[1].Option.OptionValue;
                test.Limit.LimitOptionValue.OptionValue = "><";

                // VOC steps use the GT14 formatter family.
                if (TestListType == "General")
                {
                    GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT14(EnumTestType.VOC, test));
                }
                else if (TestListType == "Audit")
                {
                    GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT14Audit(EnumTestType.VOC, test));
                }
                else if (TestListType == "Diagnostic")
                {
                    GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT14Diagnostic(EnumTestType.VOC, test));
                }
            }
        }

        /// <summary>
        /// Places the primary and secondary pairs on a caller-built CTM test and stores it. With
        /// MeasureTR below 1.1, the primary pair goes on Terminals[0]; at 1.1 or above the pairs
        /// swap. Example: 0.5 keeps the primary pair first, and 10 puts the secondary pair first.
        /// </summary>
        public static void CTM(string TestListType, string PrimaryHighTerminal, string PrimaryLowTerminal, string SecondaryHighTerminal, string SecondaryLowTerminal, float MeasureTR, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            test.Integration.IntegrationValue = EnumIntegration.Long;
            if (MeasureTR < 1.1)
            {
                test.Terminals[0].HighTerminal = PrimaryHighTerminal; //PrimaryHighTerminal
                test.Terminals[0].LowTerminal = PrimaryLowTerminal;  //PrimaryLowTerminal
                test.Terminals[1].HighTerminal = SecondaryHighTerminal; //SecondaryHighTerminal
                test.Terminals[1].LowTerminal = SecondaryLowTerminal;//SecondaryLowTerminal
            }
            else
            {
                test.Terminals[0].HighTerminal = SecondaryHighTerminal;
                test.Terminals[0].LowTerminal = SecondaryLowTerminal;
                test.Terminals[1].HighTerminal = PrimaryHighTerminal;
                test.Terminals[1].LowTerminal = PrimaryLowTerminal;
            }
            // Limit.Primary is fixed at 1 and Limit.Secondary at 100000 whichever way the pairs
            // were placed.
            test.Limit.Primary = 1;
            test.Limit.Secondary = 100000;

            // CTM steps use the GT13 formatter family.
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT13(EnumTestType.CTM, test));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT13Audit(EnumTestType.CTM, test));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT13Diagnostic(EnumTestType.CTM, test));
            }
        }

        /// <summary>
        /// Uses the same MeasureTR rule as CTM to order the primary and secondary pairs, then sets
        /// a -360 to 360 limit window and stores the test with the GT29 formatters.
        /// </summary>
        public static void CTP(string TestListType, string PrimaryHighTerminal, string PrimaryLowTerminal, string SecondaryHighTerminal, string SecondaryLowTerminal, float MeasureTR, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            test.Integration.IntegrationValue = EnumIntegration.Long;
            if (MeasureTR < 1.1)
            {
                test.Terminals[0].HighTerminal = PrimaryHighTerminal;
                test.Terminals[0].LowTerminal = PrimaryLowTerminal;
                test.Terminals[1].HighTerminal = SecondaryHighTerminal;
                test.Terminals[1].LowTerminal = SecondaryLowTerminal;
            }
            else
            {
                test.Terminals[0].HighTerminal = SecondaryHighTerminal;
                test.Terminals[0].LowTerminal = SecondaryLowTerminal;
                test.Terminals[1].HighTerminal = PrimaryHighTerminal;
                test.Terminals[1].LowTerminal = PrimaryLowTerminal;
            }

            // The window stays the same when the pairs are swapped.
            test.Limit.Minimum = -360;
            test.Limit.Maximum = 360;

            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT29(EnumTestType.CTP, test));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT29Audit(EnumTestType.CTP, test));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT29Diagnostic(EnumTestType.CTP, test));
            }

        }

        /// <summary>
        /// Sets long integration and a 10 mA limit on the caller's test and stores it with the GT2
        /// formatter family. The caller supplies the terminals, and this method does not change
        /// them.
        /// </summary>
        public static void ILK(string TestListType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            test.Integration.IntegrationValue = EnumIntegration.Long;
            test.Limit.LimitsObjects[0].LimitValue = 10;
            test.Limit.LimitsObjects[0].Option.OptionValue = "mA";
            if (TestListType == "General")
            {
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.ILK, test));
            }
            else if (TestListType == "Audit")
            {
                GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT2Audit(EnumTestType.ILK, test));
            }
            else if (TestListType == "Diagnostic")
            {
                GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT2Diagnostic(EnumTestType.ILK, test));
            }
        }
        /// <summary>
        /// With Index 0, the first set is all Left names and the second is all Right names followed
        /// by the first Screen name. Example: Left [A,B], Right [C,D], Screen [S] gives "A;B" and
        /// "C;D;S". With any other Index, the first set is the last Left name plus the last Right
        /// name, "B;D" here, and the second set is "S" alone.
        /// </summary>
        public static void HPF(string TestListType, List<string> Left, List<string> Right, List<string> Screen, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test, int Index)
        {
            if (Index == 0)
            {
                string Leftterminals = string.Empty;
                string Rightterminals = string.Empty;

                // The last item gets no ';', so the string has separators only between names.
                for (var i = 0; i < Left.Count; i++)
                {
                    if (i == Left.Count - 1)
                    {
                        Leftterminals += Left[i];
                    }
                    else
                    {
                        Leftterminals += Left[i] + ";";
                    }
                }
                for (var i = 0; i < Right.Count; i++)
                {
                    if (i == Right.Count - 1)
                    {
                        // The screen name is added after the last Right name only. With Right
                        // empty, Rightterminals stays "" and Screen is not read.
                        Rightterminals += Right[i] + ";" + Screen[0];
                    }
                    else
                    {

                        Rightterminals += Right[i] + ";";
                    }
                }

                test.Limit.LimitsObjects[0].LimitValue = 10;
                test.Limit.LimitsObjects[0].Option.OptionValue = "mA";
                test.Terminals[0].Used = Leftterminals;
                test.Terminals[1].Used = Rightterminals;

                if (TestListType == "General")
                {
                    GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(EnumTestType.HPF, test));

                }
                else if (TestListType == "Audit")
                {
                    GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT23Audit(EnumTestType.HPF, test));
                }
                else if (TestListType == "Diagnostic")
                {
                    GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT23Diagnostic(EnumTestType.HPF, test));
                }
            }
            else
            {
                // Only the last item of each list is kept, because both loop bodies act only at i
                // == Count - 1. Left [A,B] and Right [C,D] give "B;D"; with Right empty the result
                // is "B;".
                string LeftTerminalswithScreen = string.Empty;

                for (var i = 0; i < Left.Count; i++)
                {
                    if (i == Left.Count - 1)
                    {
                        LeftTerminalswithScreen += Left[i] + ";";
                    }
                }

                for (var i = 0; i < Right.Count; i++)
                {
                    if (i == Right.Count - 1)
                    {
                        LeftTerminalswithScreen += Right[i];
                    }
                }

                // Both branches use the same 10 mA limit and the GT23 formatter family.
                test.Limit.LimitsObjects[0].LimitValue = 10;
                test.Limit.LimitsObjects[0].Option.OptionValue = "mA";
                test.Terminals[0].Used = LeftTerminalswithScreen;
                // Screen[0] throws ArgumentOutOfRangeException when Screen is empty.
                test.Terminals[1].Used = Screen[0];

                if (TestListType == "General")
                {
                    GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(EnumTestType.HPF, test));
                }
                else if (TestListType == "Audit")
                {
                    GlobalVariableService.TestTakenListAudit.Add(TestTakenOutput.GT23Audit(EnumTestType.HPF, test));
                }
                else if (TestListType == "Diagnostic")
                {
                    GlobalVariableService.TestTakenListDiagnostic.Add(TestTakenOutput.GT23Diagnostic(EnumTestType.HPF, test));
                }

            }

        }
        /// <summary>
        /// Holds the command text of the IR step being measured. Both IsTestMeasureSuccess and
        /// GetTestMeasureValue read it, and being static it is shared by every caller of this
        /// class.
        /// </summary>
        private static string MeasureCommand { get; set; }

        /// <summary>
        /// Removes every occurrence of the literal ", **********" from the stored command, prefixes
        /// "E_MEAS_TEST_A," and ends it with "\r\n" plus Environment.NewLine. Returns true only
        /// when the reply contains "A_ACK_MEAS_E"; the empty reply from a failed write gives false.
        /// </summary>
        private static bool IsTestMeasureSuccess(SerialPort sp)
        {
            string dataReceived = Measure("E_MEAS_TEST_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);
            return dataReceived.Contains("A_ACK_MEAS_E") ? true : false;
        }

        /// <summary>
        /// Writes one command and collects reply lines until the line that closes that command's
        /// reply. The command's prefix picks the closing line: "E_MEAS_TEST_A" stops on
        /// "A_ACK_MEAS_E" or "A_ERROR_E", "E_MEAS_SCOMP_A" on "A_SCOMP_E", and "E_CMEAS_A" on
        /// "A_RES_E,2". Closing lines are kept in the result. Returns "" if the write throws.
        /// </summary>
        private static string Measure(string command, SerialPort sp)
        {
            string dataReceived = "";
            // The list holds a single command, so the loop below runs once.
            List<string> commands = new List<string>()
            {
                command
            };
            foreach (var comm in commands)
            {
                try
                {
                    sp.Write(comm);
                }
                catch (Exception)
                {
                    return "";
                }

                // The loop exits when a terminating response line arrives, or when nothing has
                // arrived for the port's ReadTimeout. ReadLine may also block until that timeout.
                var idle = System.Diagnostics.Stopwatch.StartNew();
                while (true)
                {
                    if (sp.BytesToRead > 0)
                    {
                        idle.Restart();
                        // ReadLine drops the port's newline; "\n" is added back so the collected
                        // lines stay separable.
                        string res = sp.ReadLine() + "\n";

                        // Either status line ends reading for any command and is not added to the
                        // result.
                        if (res.Contains("A_STAT,-1,0") || res.Contains("A_STAT,0,0"))
                            break;

                        #region IR MEAS

                        // A command that matches none of the three prefixes has its lines read and
                        // discarded until a status line or the idle timeout.
                        if (comm.Contains("E_MEAS_TEST_A"))
                        {
                            if (res.Contains("A_ACK_MEAS_E") || res.Contains("A_ERROR_E"))
                            {
                                dataReceived += res;
                                break;
                            }
                            dataReceived += res;
                        }

                        #endregion

                        #region SCERROR

                        else if (comm.Contains("E_MEAS_SCOMP_A"))
                        {
                            if (res.Contains("A_SCOMP_E"))
                            {
                                dataReceived += res;
                                break;
                            }
                            dataReceived += res;
                        }
                        #endregion
                        #region RCOMP
                        else if (comm.Contains("E_CMEAS_A"))
                        {
                            // This closing line is the one GetTestMeasureValue later checks for
                            // "PASS".
                            if (res.Contains("A_RES_E,2"))
                            {
                                dataReceived += res;
                                break;
                            }

                            dataReceived += res;
                        }
                        #endregion
                    }
                    else if (sp.ReadTimeout != SerialPort.InfiniteTimeout && idle.ElapsedMilliseconds > sp.ReadTimeout)
                    {
                        break;
                    }
                }
            }
            return dataReceived;
        }

        /// <summary>
        /// Sends the stored command with the "E_CMEAS_A," prefix and extracts a number from the
        /// reply. It scans lines from last to first: an "A_RES_E,2,PASS" line arms the search, and
        /// the first "A_RES_E,0," line above it is parsed. Returns 0 when no PASS line exists, when
        /// another "A_RES_E,2," line comes before the value line, or on any exception.
        /// </summary>
        private static float GetTestMeasureValue(SerialPort sp)
        {
            try
            {
                string receivedData = Measure("E_CMEAS_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);

                // Splitting drops empty entries, so blank lines do not shift the indexes.
                string[] lastData = receivedData.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                bool a_res_e_found = false;
                float measuredResult = 0;
                // Example: lines "A_RES_E,0,a,b,c,d,3.2E8" then "A_RES_E,2,PASS". Going backward,
                // PASS sets the flag, and the line above is split on commas; index 6 is "3.2E8",
                // which parses to 3.2e8.
                for (int i = lastData.Length - 1; i >= 0; i--)
                {
                    if (lastData[i].Contains("A_RES_E,2,PASS"))
                    {
                        a_res_e_found = true;
                    }
                    else if (lastData[i].Contains("A_RES_E,2,") && a_res_e_found)
                    {
                        a_res_e_found = false;
                        break;
                    }

                    if (lastData[i].Contains("A_RES_E,0,") && a_res_e_found)
                    {
                        // The value is parsed with the invariant culture. Any exception here,
                        // including a missing field, makes the method return 0.
                        measuredResult = float.Parse(lastData[i].Split(',')[6], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    }
                }
                // Round-trips the float through its string form. This depends on the current
                // culture.
                return float.Parse(measuredResult.ToString());
            }
            catch
            {

                return 0;
            }
        }

        /// <summary>
        /// Returns the SI prefix for the largest power of 1000 not above Value, checking from 1e18
        /// downward. Values from 1 up to below 1000 get "", because the 1e2, 1e1 and 1e0 branches
        /// all return it. Zero, negative values and anything below 1e-18 also end in "". Example:
        /// 20e6 gives "M", 4700 gives "k", and 0.0025 gives "m".
        /// </summary>
        public static string GetUnit(double Value)
        {
            if (Value >= 1e18)
                return "E";
            else if (Value >= 1e15)
                return "P";
            else if (Value >= 1e12)
                return "T";
            else if (Value >= 1e9)
                return "G";
            else if (Value >= 1e6)
                return "M";
            else if (Value >= 1e3)

                return "k";
            else if (Value >= 1e2)

                return "";
            else if (Value >= 1e1)

                return "";
            else if (Value >= 1e0)

                return "";
            else if (Value >= 1e-3)
                return "m";
            else if (Value >= 1e-6)
                return "u";
            else if (Value >= 1e-9)
                return "n";
            else if (Value >= 1e-12)
                return "p";
            else if (Value >= 1e-15)
                return "f";
            else if (Value >= 1e-18)
                return "a";
            else
                return "";
        }

        /// <summary>
        /// Scales Value into the unit named by a GetUnit prefix and formats it with at most four
        /// decimals in the current culture. A leading '-' is removed from the text form and added
        /// back to the result, so the division works on the magnitude. Example: (20e6,"M") gives
        /// "20", (1234.56789,"k") gives "1.2346", and (-0.0025,"m") gives "-2.5". Both "k" and "K"
        /// mean thousands, and a unit matching no branch formats the unscaled value with group
        /// separators.
        /// </summary>
        public static string TrueValue(double Value, string Unit)
        {
            bool MinusValue = false;
            string tempValue = Value.ToString();
            string firstChar = tempValue.Substring(0, 1);

            if (firstChar == "-")
            {
                MinusValue = true;
                tempValue = tempValue.Remove(0, 1);
                Value = Convert.ToDouble(tempValue);
            }

            if (Unit == "E")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e18).ToString("0.####");
                }
                else
                {
                    return (Value / 1e18).ToString("0.####");
                }
            }
            else if (Unit == "P")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e15).ToString("0.####");
                }
                else
                {
                    return (Value / 1e15).ToString("0.####");
                }
            }
            else if (Unit == "T")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e12).ToString("0.####");
                }
                else
                {
                    return (Value / 1e12).ToString("0.####");
                }
            }
            else if (Unit == "G")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e9).ToString("0.####");
                }
                else
                {
                    return (Value / 1e9).ToString("0.####");
                }
            }
            else if (Unit == "M")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e6).ToString("0.####");
                }
                else
                {
                    return (Value / 1e6).ToString("0.####");
                }
            }
            else if (Unit == "k" || Unit == "K")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e3).ToString("0.####");
                }
                else
                {
                    return (Value / 1e3).ToString("0.####");
                }
            }
            else if (Unit == "")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e0).ToString("0.####");
                }
                else
                {
                    return (Value / 1e0).ToString("0.####");
                }
            }
            else if (Unit == "m")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-3).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-3).ToString("0.####");
                }
            }
            else if (Unit == "u")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-6).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-6).ToString("0.####");
                }
            }
            else if (Unit == "n")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-9).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-9).ToString("0.####");
                }
            }
            else if (Unit == "p")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-12).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-12).ToString("0.####");
                }
            }
            else if (Unit == "f")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-15).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-15).ToString("0.####");
                }
            }
            else if (Unit == "a")
            {
                if (MinusValue)
                {
                    return "-" + (Value / 1e-18).ToString("0.####");
                }
                else
                {
                    return (Value / 1e-18).ToString("0.####");
                }
            }
            else return Value.ToString("#,0");
        }
    }
}
