/*
 * Collects the distinct terminal names used by a list of general test steps and sorts them into
 * two form-level lists by test type. High-voltage tests add every semicolon-separated name from
 * each terminal row's Used string to lsTerminalsHighVoltageTest. The X-family tests add high and
 * low terminal names to lsTerminalsXTest. Both lists are only appended to here, never cleared, so
 * names from earlier calls remain and each name appears once, in the order first met. A test type
 * that matches no branch adds nothing.
 */
using System.Xml.Serialization;
using AT5600ControlLibrary;
using Model;
using Model.Enums;
using Model.TestProgram;
using Newtonsoft.Json;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Walks lsGen in order and picks one branch per step from EnmTestType, so each step feeds
        /// at most one of the two lists; an empty lsGen leaves both lists unchanged.
        /// </summary>
        private void CheckACIFDCGen(List<Model.TestProgram.TestTakenGeneral> lsGen)
        {
            for (int i = 0; i < lsGen.Count; i++)
            {
                // The seven high-voltage test types (IR, HPDC, HPAC, DCRT, ACRT, DCVB, ACVB) gather terminals the
                // same way, from the Used string of each terminal row, into the high-voltage list.
                if (lsGen[i].EnmTestType == EnumTestType.IR)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        // Split keeps empty segments, so a Used string such as "T1;;T2" yields T1,
                        // an empty name and T2, and the empty name is stored once like any other;
                        // a string with no semicolon yields itself as a single name.
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            // Contains scans the whole list, which keeps names unique at the cost
                            // of a linear search per name; for example, with T1 already present,
                            // "T1;T3" adds only T3.
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.HPDC)
                {
                    // HPDC gathers terminals the same way as IR and into the same list, so a
                    // terminal shared with an earlier IR step is not added again.
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.HPAC)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.DCRT)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.ACRT)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.DCVB)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.ACVB)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.MAGX
                    || lsGen[i].EnmTestType == EnumTestType.WATX
                    || lsGen[i].EnmTestType == EnumTestType.STRX
                    || lsGen[i].EnmTestType == EnumTestType.LSBX
                    || lsGen[i].EnmTestType == EnumTestType.LPBX
                    || lsGen[i].EnmTestType == EnumTestType.ZBX)
                {
                    // These six types read a single high/low pair from the Terminals collection
                    // itself rather than from its rows, so each step adds at most two names.
                    string highTerminal = lsGen[i].Test.Terminals.HighTerminal;
                    string lowTerminal = lsGen[i].Test.Terminals.LowTerminal;
                    if (!lsTerminalsXTest.Contains(highTerminal))
                    {
                        lsTerminalsXTest.Add(highTerminal);
                    }
                    // This check runs separately from the high terminal's check, so when both ends
                    // name the same terminal it is added only once.
                    if (!lsTerminalsXTest.Contains(lowTerminal))
                    {
                        lsTerminalsXTest.Add(lowTerminal);
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.VOCX)
                {
                    // VOCX reads a high/low pair from each terminal row, so one step can add two
                    // names per row; for example, rows (A,B) and (B,C) add A, B and C to
                    // lsTerminalsXTest.
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        string highTerminal = lsGen[i].Test.Terminals[j].HighTerminal;
                        string lowTerminal = lsGen[i].Test.Terminals[j].LowTerminal;
                        if (!lsTerminalsXTest.Contains(highTerminal))
                        {
                            lsTerminalsXTest.Add(highTerminal);
                        }
                        if (!lsTerminalsXTest.Contains(lowTerminal))
                        {
                            lsTerminalsXTest.Add(lowTerminal);
                        }
                    }
                }
            }
        }
    }
}
