using System.Xml.Serialization;
using AT5600ControlLibrary;
using Model;
using Model.DataObject;
using Model.Enums;
using Model.Extensions;
using Model.Helpers;
using Model.TestProgram;
using Newtonsoft.Json;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using static Model.Helpers.Utils;
using static Service.FileOps;
using Color = Model.Helpers.Color;


namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Test types not listed in any branch contribute nothing, and an empty lsGen leaves both
        /// lists unchanged.
        /// </summary>
        private void CheckACIFDCGen(List<Model.TestProgram.TestTakenGeneral> lsGen)
        {
            // Walks every test once and appends to the two form-level lists without clearing them,
            // so repeated calls keep earlier terminals; callers clear them first if a fresh set is
            // wanted.
            for (int i = 0; i < lsGen.Count; i++)
            {
                // The seven generator test types from line 24 to line 30 all gather terminals the
                // same way, from the Used string of each terminal row, into the high-voltage list.
                if (lsGen[i].EnmTestType == EnumTestType.ProgramLine24_ACIFDCGen)
                {
                    for (int j = 0; j < lsGen[i].Test.Terminals.Count; j++)
                    {
                        // Used holds several terminals joined by ';'. Split keeps empty pieces, so
                        // "H1;;X1" or a trailing ';' adds an empty string once to the list; a null
                        // Used throws here.
                        foreach (var terminal in lsGen[i].Test.Terminals[j].Used.Split(';'))
                        {
                            // List.Contains keeps each terminal at most once while preserving
                            // first-seen order; the check is case-sensitive, so "h1" and "H1" both
                            // stay.
                            if (!lsTerminalsHighVoltageTest.Contains(terminal))
                            {
                                lsTerminalsHighVoltageTest.Add(terminal);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine25_ACIFACGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine26_ACIFFreqGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine27_DCIFDCGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine28_DCIFACGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine29_DCIFFreqGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine30_ACDCIFGen)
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
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine15_XTest
                    || lsGen[i].EnmTestType == EnumTestType.ProgramLine17_XTest
                    || lsGen[i].EnmTestType == EnumTestType.ProgramLine18_XTest
                    || lsGen[i].EnmTestType == EnumTestType.ProgramLine20_XTest
                    || lsGen[i].EnmTestType == EnumTestType.ProgramLine21_XTest
                    || lsGen[i].EnmTestType == EnumTestType.ProgramLine22_XTest)
                {
                    string highTerminal = lsGen[i].Test.Terminals.HighTerminal;
                    string lowTerminal = lsGen[i].Test.Terminals.LowTerminal;
                    // High and low are checked separately, so a pair with the same terminal on
                    // both sides adds it once; a null terminal is added once like any other value.
                    if (!lsTerminalsXTest.Contains(highTerminal))
                    {
                        lsTerminalsXTest.Add(highTerminal);
                    }
                    if (!lsTerminalsXTest.Contains(lowTerminal))
                    {
                        lsTerminalsXTest.Add(lowTerminal);
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.ProgramLine16_XTestMulti)
                {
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
