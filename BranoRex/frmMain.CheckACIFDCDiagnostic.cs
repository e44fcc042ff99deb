/*
 * Collects terminal names from a list of taken diagnostics into two form-level lists, one for
 * high-voltage test types and one for the other measured types, keeping each name at most once per
 * list. Each diagnostic's EnmTestType picks a branch. The branch then reads names either from the
 * semicolon-separated Used string of every terminal entry, or from HighTerminal and LowTerminal
 * pairs. Nothing is cleared, so a caller wanting a fresh result has to empty
 * lsTerminalsHighVoltageTest and lsTerminalsXTest first; both lists keep first-seen order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model;
using Model.TestProgram;
using System.Xml.Serialization;
using Service;
using Model.Enums;
using System.Linq.Expressions;
using Timer = System.Windows.Forms.Timer;
using System.Numerics;

namespace BranoRex
{
    public partial class frmMain : Form
    {
               
        /// <summary>
        /// Sorts the terminals of each diagnostic into two lists: lsTerminalsHighVoltageTest for
        /// IR, HPDC, HPAC, DCRT, ACRT, DCVB and ACVB, and lsTerminalsXTest for R, LS, LP, QL, D, Z and
        /// TR. Both lists are only added to here, so terminals from earlier calls stay in them.
        /// </summary>
        private void CheckACIFDCDiag(List<TestTakenDiagnostic> lsDiag)
        {
            // Diagnostics are visited in list order, so names land in each list in order of first
            // appearance across diagnostics. An empty lsDiag leaves both lists unchanged, and a
            // test type that no branch matches is skipped.
            for (int i = 0; i < lsDiag.Count; i++)
            {

                // The seven high-voltage branches from here down to ACVB run the same body, so a
                // change to how Used is parsed has to be repeated in each of them.
                if (lsDiag[i].EnmTestType == EnumTestType.HPDC)
                {
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        // Used holds several terminal names joined by ';', so "T1;T2" yields T1
                        // and T2. Split keeps empty entries, so "T1;;T2" or a trailing ';' also
                        // yields an empty string, which is then added like any other name.
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            // List.Contains is a linear scan, and this check keeps each name once
                            // in this list only. A name already in lsTerminalsXTest is still added
                            // here, because the two lists are checked separately.
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.HPAC)
                {
                    // HPAC collects exactly as HPDC does: every name in every entry's Used string
                    // goes into lsTerminalsHighVoltageTest.
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.DCRT)
                {
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.ACRT)
                {
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.IR)
                {
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.DCVB)
                {
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.ACVB)
                {
                    // ACVB is the last high-voltage branch. A diagnostic whose Used names were
                    // already collected by an earlier diagnostic adds nothing here.
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        var insulationWiredTerminal = lsDiag[i].Test.Terminals[j].Used.Split(';');

                        foreach (var terminal in insulationWiredTerminal)
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }

                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.R
                    || lsDiag[i].EnmTestType == EnumTestType.LS
                    || lsDiag[i].EnmTestType == EnumTestType.LP
                    || lsDiag[i].EnmTestType == EnumTestType.QL
                    || lsDiag[i].EnmTestType == EnumTestType.D
                    || lsDiag[i].EnmTestType == EnumTestType.Z)
                {
                    // For these six types the pair is read from the Terminals object itself rather
                    // than from an indexed entry, so one high/low pair is taken per diagnostic.
                    string highTerminal = lsDiag[i].Test.Terminals.HighTerminal;
                    string lowTerminal = lsDiag[i].Test.Terminals.LowTerminal;

                    // High and low are checked one after the other, so if both hold "T1" the
                    // second check finds it and only one entry is added.
                    if (!lsTerminalsXTest.Contains(highTerminal))
                    {
                        lsTerminalsXTest.Add(highTerminal);
                    }

                    if (!lsTerminalsXTest.Contains(lowTerminal))
                    {
                        lsTerminalsXTest.Add(lowTerminal);
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.TR)
                {
                    // TR diagnostics can carry several terminal entries, so each entry's pair is
                    // collected. For example, entries (A,B) and (B,C) add A, B, C in that order.
                    for (int j = 0; j < lsDiag[i].Test.Terminals.Count; j++)
                    {
                        string highTerminal = lsDiag[i].Test.Terminals[j].HighTerminal;
                        string lowTerminal = lsDiag[i].Test.Terminals[j].LowTerminal;

                        if (!lsTerminalsXTest.Contains(highTerminal))
                        {
                            lsTerminalsXTest.Add(highTerminal);
                        }

                        // Low is checked after high, so for a pair seen for the first time the
                        // high name lands before the low name in lsTerminalsXTest.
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
