/*
 * Fills test objects that already exist from a test definition split into text lines. l[0] holds
 * the test-type name, which some limit readers switch on, and l[1] holds a short string of
 * indicator letters. The lines after that carry parameters, integration, terminals, user offset,
 * limits and compensation, in a layout that differs per test type. Each public GTn method casts
 * the dynamic object to one interface shape, reads its indicator letters, and then moves an
 * integer cursor through l, calling private readers in a fixed order; readers that take ref int
 * advance that cursor, the others read one line they are given. Numeric fields are split into
 * number and prefix letters with Common helpers and rescaled through RealValue, TrueValue,
 * LimitsValues and ConvertToProperValue to a unit taken from ';'-separated option choices or from
 * UnitUsed. Available-terminal lists are built from the node names in
 * GlobalVariableService.Schematic.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Helper;
using Service.Properties;
using SchematicDefinition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Service.TestType
{
    /// <summary>
    /// The class has no fields, so each public method depends only on its arguments and on the
    /// current schematic, and calls do not affect each other. The public methods differ in which
    /// lines of l they read and in what order. Each method's order must match the line layout of
    /// its test types exactly, because once the cursor is one line off, every later reader receives
    /// the wrong line.
    /// </summary>
    public class TestTypesGroupingService
    {
        /// <summary>
        /// TestType for (LS, LP, LSB, LPB, ZB, LSBX, LPBX, ZBX, QL, D, RLS, RLP, MAGX, WATX, ANGL, MAGP, WATP)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">the list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT1(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout: indicator letters, parameters, integration, high terminal, low
            // terminal, user offset, one to three limit lines, then one line per compensation
            // object. The dynamic argument is converted to this interface at run time, so an
            // object of another shape fails here before any line is read. The same object is
            // filled in place and returned.
            var s = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            // indexHigh is the cursor into l. It starts on the indicator line l[1], and every read
            // below adds one before indexing, so each reader receives the line after the previous
            // one. indexSepOpt is a character position inside the indicator line, not a line
            // index.
            int indexHigh = 1, indexSepOpt = 0;
            string sepOptInd = string.Empty;//Separation/Option Indicator
            // These empty defaults matter in the two-letter layout, where sepOptInd is never
            // assigned and stays empty.
            string limitOptionValueIndicator = string.Empty;
            string userOffsetIndicator = string.Empty;

            // The indicator line has either three letters (separation/option, limit, user offset)
            // or two (limit, user offset), and a trimmed length above 2 selects the three-letter
            // layout. For "CPA" the letters are C, P and A. For "PA", sepOptInd stays empty and P
            // and A fill the other two. A trimmed line shorter than two characters makes the else
            // branch index past its end.
            int lLength = l[indexHigh].Trim().Length;
            if (lLength > 2)
            {
                sepOptInd = l[indexHigh].Trim()[indexSepOpt].ToString().ToUpper();
                limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt + 1].ToString().ToUpper();
                userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt + 2].ToString().ToUpper();
            }
            else
            {
                limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt].ToString().ToUpper();
                userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt + 1].ToString().ToUpper();
            }


            string[] signalType;
            // Only the letter "C" gives signal type "A". Any other letter, and the empty sepOptInd
            // of the two-letter layout, gives "V". The one-element array supplies the first signal
            // parameter that GetParameterObjects reads.
            switch (sepOptInd == "C" ? "A" : "V")
            {
                case "A":
                    signalType = new string[] { "A" };
                    break;
                default:
                    signalType = new string[] { "V" };
                    break;
            }

            // Parameter lines start right after the indicator line, one per parameter that
            // actually consumes a line. GetParameterObjects leaves indexHigh on the last line it
            // read, so the next line is integration.
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            // The compound assignment runs before indexing, so this reads the line after the last
            // parameter and leaves indexHigh on it.
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // Arguments are evaluated left to right. The first += 1 therefore gives the
            // high-terminal line and the second the low-terminal line, each one line further on.
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            // The chosen unit string is passed to GetUserOffset. The default case makes the method
            // throw Resources.InvalidTestType for any type outside its list, after parameters,
            // integration and terminals have already been written into the object.
            switch (testType)
            {
                case EnumTestType.LS:
                case EnumTestType.LP:
                case EnumTestType.LSB:
                case EnumTestType.LPB:
                    measunit = "nH";
                    break;
                case EnumTestType.ZB:
                    measunit = "mOhm";
                    break;
                case EnumTestType.LSBX:
                case EnumTestType.LPBX:
                    measunit = "nH";
                    break;
                case EnumTestType.ZBX:
                    measunit = "mOhm";
                    break;
                case EnumTestType.QL:
                case EnumTestType.D:
                    measunit = "";
                    break;
                case EnumTestType.RLS:
                case EnumTestType.RLP:
                    measunit = "mOhm";
                    break;
                case EnumTestType.MAGX:
                    measunit = "mA";
                    break;
                case EnumTestType.WATX:
                    measunit = "W";
                    break;
                case EnumTestType.ANGL:
                    measunit = "Degs";
                    break;
                case EnumTestType.MAGP:
                    measunit = "mA";
                    break;
                case EnumTestType.WATP:
                    measunit = "W";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            // The user-offset line follows the low terminal. The offset is enabled only when the
            // last indicator letter is "A": the third letter in the three-letter layout, the
            // second in the two-letter one.
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // GetLimitMinMax reads one to three lines, depending on the limit letter, and moves
            // indexHigh to the last of them.
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            // Compensation lines come last. GetCompensationObjects reads one per compensation
            // object, each after moving the cursor one line on.
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (ILK, IR, IRF)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> GT2(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for ILK, IR and IRF: indicator letters, parameters, integration, two
            // used-terminal lines, user offset, one line per limit object, then compensation. Both
            // terminals are of the available/used kind.
            var s = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)specificTest;

            // Only the second character of the indicator line is read. That letter is passed to
            // GetUserOffset below as the enable flag, so "A" in that position turns the offset on.
            // GetLimitAny needs no letter because it reads one line per limit object.
            int indexHigh = 1, indexSepOpt = 1;
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt].ToString().ToUpper();

            // A null signal-type array means no signal parameter of these types may consume a
            // line. GetParameterObjects indexes the array only when such a parameter reads a line.
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // Looks ahead at both terminal lines without moving the cursor. The two lines joined
            // by a space form the set of used nodes. Every schematic node outside that set goes
            // into one available list, which both terminals share.
            string terminalAvailableNodeNames = GetTerminalAvailableNodeNames(l[indexHigh + 1].TrimStart() + " " + l[indexHigh + 2].TrimStart());
            // Spaces between node names become semicolons, so "N1 N2" is stored as "N1;N2".
            GetTerminalsAvailableAndUsed(s.Terminals[0], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            GetTerminalsAvailableAndUsed(s.Terminals[1], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);

            string measunit;
            switch (testType)
            {
                case EnumTestType.ILK:
                    measunit = "uA";
                    break;
                case EnumTestType.IR:
                case EnumTestType.IRF:
                    measunit = "MOhms";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // GetLimitAny receives the index by value, starts reading at it, and does not move
            // indexHigh.
            GetLimitAny(s.Limit, indexHigh += 1, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (DCVB, ACVB)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT3(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for DCVB and ACVB: indicator letters, parameters, two used-terminal
            // lines, user offset, limit lines, compensation. There is no integration line.
            var s = (ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            // indexSepOpt starts at -1 because every read below adds one before indexing, so the
            // reads take characters 0, 1 and so on in order.
            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 selects the limit layout and character 1 is the user-offset flag.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            // These types have no integration line, so the terminal lines follow the parameters
            // directly.
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            // Builds one available list from the two used-terminal lines before the cursor moves
            // onto them; both terminals share it.
            string terminalAvailableNodeNames = GetTerminalAvailableNodeNames(l[indexHigh + 1].TrimStart() + " " + l[indexHigh + 2].TrimStart());
            GetTerminalsAvailableAndUsed(s.Terminals[0], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            GetTerminalsAvailableAndUsed(s.Terminals[1], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);

            string measunit;
            switch (testType)
            {
                case EnumTestType.DCVB:
                case EnumTestType.ACVB:
                    measunit = "V";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (R, LV)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT4(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for the types this method accepts: indicator letters, integration, high
            // terminal, low terminal, user offset, limit lines, compensation. No parameter lines
            // are read.
            var s = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 ends up selecting the limit layout in GetLimitMinMax, and character 1 is
            // passed to GetUserOffset as the offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            // With no parameter lines, integration is l[2] and the terminals are l[3] and l[4].
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            // Only R and VS pass this switch; any other type throws.
            switch (testType)
            {
                case EnumTestType.R:
                    measunit = "mOhm";
                    break;
                case EnumTestType.VS:
                    measunit = "uVs";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (SURG)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT5(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for SURG: indicator letters, parameters, high terminal, low terminal,
            // user offset, limit lines, compensation. There is no integration line.
            var s = (ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 is the limit letter and character 1 the user-offset flag.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            // With no integration line, the two terminal lines follow the parameters directly.
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.SURG:
                    measunit = "mVsec";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType with parameters only, read from the last lines
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> GT6(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Fills only the parameter objects, taking them from the end of l rather than from the
            // line after the indicator.
            var s = (ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny>)specificTest;

            // GetParameterObjects reads from l[li + 1] onwards, so starting at Count - 3 puts its
            // reads on the last two lines; with ten lines it reads l[8] and l[9]. Its counting
            // pass also looks at one line per parameter object, so more than two objects would
            // index past the end of l.
            int indexHigh = l.Count() - 3;
            // Integration, terminals, limits, offset and compensation on the object are left as
            // they were. No test-type check is made.
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            return s;
        }
        /// <summary>
        /// TestType for (R2)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> GT7(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for R2: indicator letters, integration, two high/low pairs, user offset,
            // four limit lines, compensation. No parameter lines are read.
            var s = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = 1;
            // Only character 1 is read, and it becomes the user-offset flag. The X/Y limit reader
            // always takes four lines, so it needs no letter.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt].ToString().ToUpper();

            // With no parameter lines, integration is l[2], followed by the two high/low pairs on
            // l[3] to l[6].
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.R2:
                    measunit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // Reads X resistance, Y resistance, then the negative and positive error percentages
            // from the next four lines.
            GetLimitMatchingXYResistance(s.Limit, ref indexHigh, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (L2)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> GT8(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for L2: indicator letters, parameters, integration, two high/low pairs,
            // user offset, three ratio lines, compensation.
            var s = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // There are three letters. The first two set the signal types of the first and second
            // signal parameter, and the third is the user-offset flag. For "CVA" the signal types
            // are {"A", "V"} and the offset is enabled.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            string[] signalType = new string[2];
            signalType[0] = integrationIndicator == "C" ? "A" : "V";
            signalType[1] = limitOptionValueIndicator == "C" ? "A" : "V";

            // The two-element array allows at most two signal parameters to consume a line.
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.L2:
                    measunit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // The nominal-ratio reader always takes three lines, so no limit letter is needed.
            GetLimitMatchingNominalRatio(s.Limit, ref indexHigh, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (LL)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT9(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for LL: indicator letters, parameters, integration, two high/low pairs,
            // one used-terminal line, user offset, limit lines, compensation.
            var s = (ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 sets the signal type, character 1 selects the limit layout, and
            // character 2 is the user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            string[] signalType = new string[1];
            signalType[0] = integrationIndicator == "C" ? "A" : "V";

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            // After the two terminal pairs, the cursor sits on the second low terminal. The five
            // lines joined here are the used-terminal line that comes next plus the four terminal
            // lines just read. The available list therefore excludes every node named by either
            // pair or by the used line.
            string terminalAvailableNodeNames =
                GetTerminalAvailableNodeNames(
                    l[indexHigh + 1].TrimStart() + " " +
                    l[indexHigh].TrimStart() + " " +
                    l[indexHigh - 1].TrimStart() + " " +
                    l[indexHigh - 2].TrimStart() + " " +
                    l[indexHigh - 3].TrimStart()
                    );
            // The used-terminal line is consumed only now, after it has already been folded into
            // the available list.
            GetTerminalsAvailableAndUsed(s.TerminalAvailableAndUsed, l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);

            string measunit;
            switch (testType)
            {
                case EnumTestType.LL:
                    measunit = "nH";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            // The offset line follows the used-terminal line.
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (C)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT10(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for C: indicator letters, parameters, integration, two used-terminal
            // lines, user offset, limit lines, compensation.
            var s = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 selects the limit layout in GetLimitMinMax, and character 1 is the
            // user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            GetIntegration(s.Integration, l[indexHigh += 1]);

            // Looks ahead at the two used-terminal lines without moving the cursor; the nodes they
            // name are left out of the shared available list.
            string terminalAvailableNodeNames = GetTerminalAvailableNodeNames(l[indexHigh + 1].TrimStart() + " " + l[indexHigh + 2].TrimStart());

            GetTerminalsAvailableAndUsed(s.Terminals[0], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            GetTerminalsAvailableAndUsed(s.Terminals[1], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            string measunit;
            switch (testType)
            {
                case EnumTestType.C:
                    measunit = "pF";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (C2)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> GT11(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for C2: indicator letters, parameters, integration, four used-terminal
            // lines, user offset, three ratio lines, compensation.
            var s = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)specificTest;

            // indexSepOpt is incremented from 0 before use, so only character 1 is read. It
            // becomes the user-offset flag.
            int indexHigh = 1, indexSepOpt = 0;
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // Two available lists are built before the cursor moves. The first comes from the
            // lines of the first terminal pair, the second from the next two lines. Each list
            // excludes only the nodes of its own pair, so a node used by the other pair can still
            // appear as available.
            string terminalAvailableNodeNames1 = GetTerminalAvailableNodeNames(l[indexHigh + 1].TrimStart() + " " + l[indexHigh + 2].TrimStart());
            string terminalAvailableNodeNames2 = GetTerminalAvailableNodeNames(l[indexHigh + 3].TrimStart() + " " + l[indexHigh + 4].TrimStart());

            GetTerminalsAvailableAndUsed(s.Terminals[0], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames1);
            GetTerminalsAvailableAndUsed(s.Terminals[1], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames1);
            // The third and fourth terminals share the second available list.
            GetTerminalsAvailableAndUsed(s.Terminals[2], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames2);
            GetTerminalsAvailableAndUsed(s.Terminals[3], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames2);
            string measunit;
            switch (testType)
            {
                case EnumTestType.C2:
                    measunit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMatchingNominalRatio(s.Limit, ref indexHigh, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (TR)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> GT12(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for TR: indicator letters, parameters, integration, three high/low
            // pairs, user offset, three or four limit lines, polarity, compensation.
            var s = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 selects the primary/secondary limit layout: "P" reads three lines and
            // "T" reads four. Character 1 is the user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            // The three high/low pairs take six lines.
            GetTerminalsHighAndLow(s.Terminals[2], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.TR:
                    measunit = "";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitPrimarySecondaryRatioAndTurns(s.Limit, ref indexHigh, l, integrationIndicator);
            // The polarity line sits between the last limit line and the first compensation line.
            GetPolarity(s.Polarity.PolarityOptionValue, l[indexHigh += 1]);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (TRL, SyncronousInductance)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> GT13(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for TRL and CTM: indicator letters, parameters, integration, two
            // high/low pairs, user offset, limit lines, polarity, compensation.
            var s = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator, limitOptionValueIndicator;
            // CTM has no leading integration letter. Skipping this read leaves indexSepOpt one
            // step behind, so for CTM the limit letter comes from character 0 and the offset flag
            // from character 1. For the other types, character 0 is read here and the following
            // reads take characters 1 and 2.
            if (testType != EnumTestType.CTM)
            {
                integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            }
            limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            // Only TRL and CTM pass this switch; other types throw.
            switch (testType)
            {
                case EnumTestType.TRL:
                case EnumTestType.CTM:
                    measunit = "";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // The limit letter is "P" (ratio and error percentages, three lines) or "T" (turns and
            // their tolerances, four lines).
            GetLimitPrimarySecondaryRatioAndTurns(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetPolarity(s.Polarity.PolarityOptionValue, l[indexHigh += 1]);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (LVOC, VOC, VOCX, VOCP)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> GT14(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for LVOC, VOC, VOCX and VOCP: indicator letters, parameters,
            // integration, two high/low pairs, user offset, limit lines, polarity, compensation.
            var s = (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // The whole indicator line, lower-cased, is kept only to decide which letter layout
            // applies below.
            string integrationIndicator = l[indexHigh].Trim().ToLower();
            string measurementIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string sepOptInd = "";
            // A four-letter indicator line with "c" or "v" in any position carries a separation
            // letter in third place, which moves the offset flag to fourth place. For "MPCA",
            // measurement is M, limit P, separation C and offset flag A, which gives signal type
            // "A". For "MPA", the offset flag is A and the signal type falls back to "V".
            if ((integrationIndicator.ToCharArray().Length == 4) && (integrationIndicator.Contains("c") || integrationIndicator.Contains("v")))
            {
                sepOptInd = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            }

            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            // The measurement option is set from the first letter before any lines are read.
            GetMeasurement(s.Measurement.MeasurementOptionValue, measurementIndicator);
            string[] signalType = new string[1];
            signalType[0] = sepOptInd == "C" ? "A" : "V";

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.LVOC:
                case EnumTestType.VOC:
                case EnumTestType.VOCX:
                case EnumTestType.VOCP:
                    measunit = "mV";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            // Polarity is read from the line after the last limit line.
            GetPolarity(s.Polarity.PolarityOptionValue, l[indexHigh += 1]);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (PHAS, PHAS2)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT15(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for PHAS and CTP: indicator letters, parameters, integration, two or
            // three high/low pairs, user offset, limit lines, compensation.
            var s = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 selects the limit layout and character 1 is the user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // CTP reads two high/low pairs and every other type reads three, so the two cases
            // differ by two terminal lines, and every later line shifts by two.
            if (testType == EnumTestType.CTP)
            {
                GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
                GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            }
            else
            {
                GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
                GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
                GetTerminalsHighAndLow(s.Terminals[2], l[indexHigh += 1], l[indexHigh += 1]);
            }
            string measunit;
            // Only PHAS and CTP pass this switch.
            switch (testType)
            {
                case EnumTestType.PHAS:
                    measunit = "Degs";
                    break;
                case EnumTestType.CTP:
                    measunit = "Degs";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (ILOS)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> GT16(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for ILOS: indicator letters, parameters, integration, two input/output
            // pairs (four lines), two resistance lines, user offset, limit lines, compensation.
            var s = (ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);

            // Both resistance lines are located relative to the integration line: the four
            // terminal lines take offsets +1 to +4, so the resistances sit at +5 and +6. With
            // integration at l[5], the terminals are l[6] to l[9] and the resistances l[10] and
            // l[11].
            int indexInterTest = (indexHigh + 5);
            int indexOutputTest = (indexHigh + 6);
            GetTerminalsInputAndOutput(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1], l[indexInterTest]);
            GetTerminalsInputAndOutput(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1], l[indexOutputTest]);
            // The two terminal calls leave the cursor on the last terminal line. This skip jumps
            // over both resistance lines, so the user offset is read from the line after them,
            // which is l[12] in the example.
            indexHigh += 2;
            string measunit;
            switch (testType)
            {
                case EnumTestType.ILOS:
                    measunit = "dB";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (RLOS)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> GT17(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for RLOS: indicator letters, parameters, integration, high terminal, low
            // terminal, reference-impedance real and imaginary lines, user offset, limit lines,
            // compensation.
            var s = (ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            // The real and imaginary parts take the two lines right after the terminals.
            GetReferenceImpedance(s.ReferenceImpedance, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.RLOS:
                    measunit = "dB";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (LBAL)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT18(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for LBAL: indicator letters, parameters, integration, input high, low
            // and common, output high and low, user offset, limit lines, compensation.
            var s = (ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // The input side takes three lines (high, low, common) and the output side two.
            GetTerminalsHighAndLowWithCommon(s.InputTerminalWithCommon, l[indexHigh += 1], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.OutputTerminal, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.LBAL:
                    measunit = "dB";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType with two high/low terminal pairs and an optional terminal
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> GT19(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout: indicator letters, parameters, integration, two four-line terminal
            // groups, compensation lines, limit lines. No test-type switch is made and no user
            // offset is read, so any type is accepted.
            var s = (ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Only character 0 is read, and it selects the limit layout.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            // Each call consumes four lines: a high line that may carry an optional terminal after
            // it, then low, high and low.
            GetTerminal2HighAndLowWithOptional(s.Terminals[0], l, ref indexHigh);
            GetTerminal2HighAndLowWithOptional(s.Terminals[1], l, ref indexHigh);
            // Here compensation comes before the limits. GetCompensationAny takes the start index
            // by value and reads one line per compensation object from it.
            GetCompensationAny(s.Compensation, indexHigh += 1, l);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);

            return s;
        }
        /// <summary>
        /// TestType for (RESP)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> GT20(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for RESP: indicator letters, parameters, frequency list, integration,
            // two high/low pairs, user offset, one line per limit object, compensation.
            var s = (ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            // Character 1 is the user-offset flag.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            // The frequency list takes one line between the parameters and the integration line.
            GetFrequencyList(s.Frequency, l[indexHigh += 1]);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.RESP:
                    measunit = "dB";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            // GetLimitAny reads from this index without moving the cursor. The separate step below
            // moves the cursor one more line before compensation is read.
            GetLimitAny(s.Limit, indexHigh += 1, l);
            indexHigh += 1;
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (MAGI, PF)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> GT21(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for MAGI and PWRF: indicator letters, parameters, integration, high
            // terminal, low terminal, user offset, limit lines, compensation.
            var s = (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 sets the measurement option, character 1 selects the limit layout, and
            // character 2 is the user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string measurementIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetMeasurement(s.Measurement.MeasurementOptionValue, integrationIndicator);
            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            // Only MAGI and PWRF pass this switch.
            switch (testType)
            {
                case EnumTestType.MAGI:
                    measunit = "mA";
                    break;
                case EnumTestType.PWRF:
                    measunit = "";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, measurementIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);
            return s;
        }
        /// <summary>
        /// TestType for (STRW, STRX, STRP)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> GT22(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for STRW, STRX and STRP: indicator letters, parameters, high terminal,
            // low terminal, user offset, one line per limit object, compensation. There is no
            // integration line.
            var s = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            // Character 1 is the user-offset flag.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            // With no integration line, the terminals follow the parameters directly.
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.STRW:
                case EnumTestType.STRX:
                case EnumTestType.STRP:
                    measunit = "W";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitAny(s.Limit, indexHigh += 1, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (HPDC, HPAC, DCRT, ACRT, HPF)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> GT23(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for HPDC, HPAC, DCRT, ACRT and HPF: indicator letters, parameters, two
            // used-terminal lines, user offset, one line per limit object, compensation. There is
            // no integration line.
            var s = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            // Character 1 is the user-offset flag; limits need no letter because one line is read
            // per limit object.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);

            // Looks ahead at both used-terminal lines, without moving the cursor, to build the
            // available list the two terminals share.
            string terminalAvailableNodeNames = GetTerminalAvailableNodeNames(l[indexHigh + 1].TrimStart() + " " + l[indexHigh + 2].TrimStart());
            GetTerminalsAvailableAndUsed(s.Terminals[0], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            GetTerminalsAvailableAndUsed(s.Terminals[1], l[indexHigh += 1].Trim().Replace(" ", ";"), terminalAvailableNodeNames);
            string measunit;
            switch (testType)
            {
                case EnumTestType.HPDC:
                    measunit = "uA";
                    break;
                case EnumTestType.HPAC:
                    measunit = "mA";
                    break;
                case EnumTestType.DCRT:
                case EnumTestType.ACRT:
                    measunit = "V";
                    break;
                case EnumTestType.HPF:
                    measunit = "uA";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitAny(s.Limit, indexHigh += 1, l);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (Z)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT24(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for Z: indicator letters, parameters, integration, high terminal, low
            // terminal, user offset, limit lines, compensation.
            var s = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // The letters are, in order: separation (sets the signal type), limit layout,
            // user-offset flag.
            string sepOptInd = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            string[] signalType = new string[1];
            signalType[0] = sepOptInd == "C" ? "A" : "V";

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.Z:
                    measunit = "mOhm";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (WATT)
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT25(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for WATT is the same as for Z, but the indicator letters come in a
            // different order.
            var s = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Limit layout comes first, separation second and the user-offset flag third. For
            // "PCA" the limit letter is P, the signal type "A" and the offset enabled.
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string sepOptInd = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string userOffsetIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            string[] signalType = new string[1];
            signalType[0] = sepOptInd == "C" ? "A" : "V";

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, signalType);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals, l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                case EnumTestType.WATT:
                    measunit = "mW";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }
            GetUserOffset(s.UserOffset, userOffsetIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, limitOptionValueIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for Trim: the fields of TestTrim in order after the code
        /// (Label, Note, TestLabel, TestType, IsAdjusted).
        /// </summary>
        public ITestTrim GT26(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Fields come from fixed line positions rather than through a cursor; l[0] and l[4]
            // are not read.
            var s = (ITestTrim)specificTest;
            s.Label = l[1].Trim();
            s.Note = l[2].Trim();
            s.TestLabel = l[3].Trim();
            s.TestType = testType;
            // bool.Parse accepts "True" or "False" in any letter case and throws FormatException
            // for anything else.
            s.IsAdjusted = bool.Parse(l[5].Trim());
            return s;
        }
        /// <summary>
        /// TestType for (RELAY) 
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestRelay<IRelay> GT27(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Sets only the relay states; no unit or terminal reading happens for this test.
            var s = (ITestRelay<IRelay>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            // The relay states are read from l[2] as hex digits.
            GetRelay(s.Relay, l[indexHigh += 1]);

            return s;
        }

        /// <summary>
        /// TestType for Wait
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWait<IWait> GT28(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Fills only the wait objects of the test.
            var s = (ITestWait<IWait>)specificTest;

            // The wait values are read from l[2] on.
            int indexHigh = 2;
            // GetWaitObjects reads l[li] before moving on, unlike the readers that add one first,
            // so it starts on l[2] itself.
            GetWaitObjects(s.Wait.WaitObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// TestType for (PHAS2) with two terminal pairs
        /// </summary>
        /// <param name="testType">Gets the Test Type</param>
        /// <param name="specificTest">Gets the test object to fill</param>
        /// <param name="l">The list of strings</param>
        /// <returns>The filled test</returns>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT29(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // Line layout for CTP: indicator letters, parameters, integration, two high/low pairs,
            // user offset, limit lines, compensation.
            var s = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;

            int indexHigh = 1, indexSepOpt = -1;
            // Character 0 selects the limit layout and character 1 is the user-offset flag.
            string integrationIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();
            string limitOptionValueIndicator = l[indexHigh].Trim()[indexSepOpt = indexSepOpt + 1].ToString().ToUpper();

            GetParameterObjects(testType, s.Parameter.ParametersObjects, l, ref indexHigh, null);
            GetIntegration(s.Integration, l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[0], l[indexHigh += 1], l[indexHigh += 1]);
            GetTerminalsHighAndLow(s.Terminals[1], l[indexHigh += 1], l[indexHigh += 1]);
            string measunit;
            switch (testType)
            {
                // Only CTP passes this switch.
                case EnumTestType.CTP:
                    measunit = "Degs";
                    break;
                default:
                    throw new Exception(Resources.InvalidTestType);
            }

            GetUserOffset(s.UserOffset, limitOptionValueIndicator, l[indexHigh += 1].Trim(), measunit, testType);
            GetLimitMinMax(s.Limit, ref indexHigh, l, integrationIndicator);
            GetCompensationObjects(s.Compensation.CompensationObjects, l, ref indexHigh, "", testType);

            return s;
        }
        /// <summary>
        /// Fills each parameter object from the lines after li, in list order, and leaves li on the
        /// last line consumed. A first pass counts how many of the next Count lines contain a
        /// number. A parameter without an "auto" choice always consumes a line. A parameter
        /// offering "auto" consumes one only when every counted line holds a number; otherwise it
        /// is set to Auto without consuming a line. Parameters whose label contains "signal" also
        /// take the next entry of signalType.
        /// </summary>
        private void GetParameterObjects(EnumTestType TestType, List<IParameterObject> paramObjs, string[] l, ref int li, string[] signalType)
        {
            // intSignal starts at -1 so that the first signal parameter read uses signalType[0].
            // intNumberPresent counts the numeric lines.
            int intSignal = -1, intNumberPresent = 0;

            // The counting pass looks at the next Count lines without moving li, so those lines
            // must exist even if some parameters end up Auto and consume none.
            for (int i = 1; i < paramObjs.Count + 1; i++)
            {
                if (Common.IsNumberPresent(l[li + i]))
                {
                    intNumberPresent = intNumberPresent + 1;
                }
            }

            for (int i = 0; i < paramObjs.Count; i++)
            {
                IParameterObject paramObj = paramObjs[i];

                // The label test ignores case, so labels such as "Signal Level" or "AC signal"
                // both draw a signal-type entry.
                if (paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase))
                {
                    if (!paramObj.Option.OptionChoices.Contains("auto", StringComparison.OrdinalIgnoreCase))
                    {
                        intSignal = intSignal + 1;
                        // The += 1 inside the argument moves the shared cursor before the line is
                        // read.
                        GetParameterObject(TestType, paramObj, l[li += 1], signalType[intSignal]);
                    }
                    else if (paramObj.Option.OptionChoices.Contains("auto", StringComparison.OrdinalIgnoreCase) && intNumberPresent == paramObjs.Count)
                    {
                        intSignal = intSignal + 1;
                        GetParameterObject(TestType, paramObj, l[li += 1], signalType[intSignal]);
                    }
                    else
                    {
                        // The parameter is set to Auto without consuming a line, so the next
                        // parameter reads the line this one would have used. With three
                        // parameters, only two numeric lines among the three counted, and the
                        // third parameter offering auto, the first two are read and the cursor
                        // advances by two.
                        paramObj.Option.OptionValue = "Auto";
                    }
                }
                else
                {
                    if (!paramObj.Option.OptionChoices.Contains("auto", StringComparison.OrdinalIgnoreCase))
                    {
                        // Parameters that are not signals pass an empty signal type.
                        GetParameterObject(TestType, paramObj, l[li += 1], "");
                    }
                    else if (paramObj.Option.OptionChoices.Contains("auto", StringComparison.OrdinalIgnoreCase) && intNumberPresent == paramObjs.Count)
                    {
                        GetParameterObject(TestType, paramObj, l[li += 1], "");
                    }
                    else
                    {
                        paramObj.Option.OptionValue = "Auto";
                    }
                }
            }
        }
        /// <summary>
        /// Turns one trimmed field into ParameterValue and Option.OptionValue. The field's letters
        /// first decide whether the number stays as written (valueOnly) or is rescaled by
        /// LimitsValues to a unit among the choices. A unit is then chosen by signal type, by fixed
        /// label/type rules, or by prefix letter. Finally, when a prefix is still set,
        /// ConvertToProperValue scales the value from that prefix to the chosen unit.
        /// </summary>
        private void GetParameterObject(EnumTestType TestType, IParameterObject paramObj, string paramValueAndUnit, string signalType = "")
        {
            paramValueAndUnit = paramValueAndUnit.Trim();
            string unitPrefix = Common.GetAlphaStringOnly(paramValueAndUnit.Trim());
            var optionChoices = new string[] { };
            // For "Bias Current" the choices array is left empty. The generic prefix lookups over
            // it then find nothing, and the fixed Bias Current units below apply instead.
            if (paramObj.ParameterLabel == "Bias Current")
            {
            }
            else
            {
                // Empty entries, for example from a trailing ';', are dropped before matching.
                optionChoices = paramObj.Option.OptionChoices.Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            }

            float floatValue = 0;
            bool valueOnly = false;
            string measUnit = string.Empty;
            // Signal fields of WATT and VOC keep the number exactly as written, without any
            // rescaling.
            if ((TestType == EnumTestType.WATT && paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase) == true)
                || (TestType == EnumTestType.VOC && paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase) == true))
            {
                valueOnly = true;
            }
            else if ((TestType == EnumTestType.LL) && (paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase) == true) && signalType == "V")
            {
                // For an LL voltage signal the value is scaled against the single choice "mV". A
                // bare "0.5" with no letters matches no choice, so LimitsValuesLL returns 500 with
                // unit "m". The rules below then store 500 with unit "mV" and make no further
                // conversion.
                floatValue = (float)LimitsValuesLL(paramValueAndUnit, "mV", out measUnit);
                valueOnly = true;
            }
            else
            {
                // In all other cases the number stays as written only when the field's letters
                // equal the first character of some option choice.
                valueOnly = CheckIfExistOnOptionChoices(unitPrefix, paramObj.Option.OptionChoices);
            }
            if (!valueOnly)
            {
                if (paramObj.ParameterLabel == "Bias Current")
                {
                    if (TestType == EnumTestType.LSB || TestType == EnumTestType.LPB || TestType == EnumTestType.ZB)
                    {
                        // Against the single choice "mA" this produces a value and measUnit; the
                        // branches below then replace or keep that value.
                        floatValue = (float)LimitsValues(paramValueAndUnit, "mA", out measUnit);
                        // The checks run in this order, so a string containing both "n" and "m"
                        // takes the "n" branch. A string with no listed letter is multiplied by
                        // 1000. A prefixed number is kept as written: the conversion at the end
                        // scales it from its prefix to mA.
                        if (paramValueAndUnit.Contains("n"))
                        {
                            floatValue = Common.GetFloatNumberOnly(paramValueAndUnit);
                        }
                        else if (paramValueAndUnit.Contains("u"))
                        {
                            floatValue = Common.GetFloatNumberOnly(paramValueAndUnit);
                        }
                        else if (paramValueAndUnit.Contains("m"))
                        {
                        }
                        else if (paramValueAndUnit.Contains("k"))
                        {
                            floatValue = Common.GetFloatNumberOnly(paramValueAndUnit);
                        }
                        else if (paramValueAndUnit.Contains("M"))
                        {
                            floatValue = Common.GetFloatNumberOnly(paramValueAndUnit);
                        }
                        else
                        {
                            floatValue = floatValue * 1000;
                        }
                    }
                    else
                    {
                        // Bias Current of other test types is scaled against its own option
                        // choices, like any other parameter.
                        floatValue = (float)LimitsValues(paramValueAndUnit, paramObj.Option.OptionChoices, out measUnit);
                    }
                }
                else
                {
                    floatValue = (float)LimitsValues(paramValueAndUnit, paramObj.Option.OptionChoices, out measUnit);
                }

                // The rescaled number is written back into the field string, so the shared code
                // below reads it with GetFloatNumberOnly just as it reads an unscaled field.
                paramValueAndUnit = Convert.ToString(floatValue);
                if (!string.IsNullOrEmpty(paramObj.Option.OptionChoices))
                {
                    // The first letter of the unit that GetUnit picks for measUnit becomes the
                    // prefix used by the final conversion.
                    unitPrefix = GetUnit(paramObj.Option, measUnit).Substring(0, 1);
                }
            }

            string unit = "";

            // Signal parameters match a unit by signal type. Fixed label/type pairs get a base
            // unit and have the prefix cleared, which skips the final conversion. Everything else
            // is matched by prefix letter.
            if (paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase))
            {
                if ((TestType == EnumTestType.LL) && (paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase) == true) && signalType == "V" && unitPrefix == "")
                {
                    // A bare LL voltage-signal value is stored in millivolts.
                    unit = "mV";
                }
                else if (string.IsNullOrWhiteSpace(unitPrefix))
                {
                    // With no prefix, the choice equal to the signal type, such as "V", is taken,
                    // ignoring case.
                    unit = optionChoices.FirstOrDefault(s => s.Equals(signalType, StringComparison.InvariantCultureIgnoreCase));
                }
                else
                {
                    // With a prefix, the choice must contain the signal type and start with the
                    // prefix. Prefix "m" with type "A" picks "mA" when it is listed.
                    unit = optionChoices.FirstOrDefault(s => s.Contains(signalType) && s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
                }
            }
            else if (paramObj.ParameterLabel == "Bias Current")
            {
                if (TestType == EnumTestType.LSBX || TestType == EnumTestType.LPBX || TestType == EnumTestType.ZBX)
                {
                    // The X bias types take amperes and clear the prefix, so no conversion
                    // follows. The other types use milliamperes and keep their prefix.
                    unit = "A";
                    unitPrefix = "";
                }
                else
                {
                    unit = "mA";
                }
            }
            else if ((paramObj.ParameterLabel == "Nominal V" && TestType == EnumTestType.VOC)
                || (paramObj.ParameterLabel == "Nominal V" && TestType == EnumTestType.WATT))
            {
                // Clearing the prefix here and in the next three branches skips the final
                // conversion, so the number stays as read against a fixed base unit.
                unit = "V";
                unitPrefix = "";
            }
            else if (
                    (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.STRW)
                    || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.ILK)
                    || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.LVOC)
                    || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.MAGI)
                    || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.PWRF)
                )
            {
                unit = "V";
                unitPrefix = "";
            }
            else if (
                    (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.STRW)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.ACVB)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.ACRT)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.HPAC)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.ILK)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.MAGI)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.VOC)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.WATT)
                    || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.PWRF)
                )
            {
                unit = "Hz";
                unitPrefix = "";
            }
            else if (
                    (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.STRW)
                    || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.STRX)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.ACVB)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.DCVB)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.ACRT)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.DCRT)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.HPAC)
                    || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPAC)
                    || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.HPDC)
                    || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPDC)
                    || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPF)
                )

            {
                unit = "sec";
                unitPrefix = "";
            }
            else if (paramObj.Option.OptionValue == "Auto" && paramObj.ParameterLabel == "Winding Inductance" && TestType == EnumTestType.SURG)
            {
                // An Auto winding inductance stays Auto only when the field is zero. Any other
                // value leaves unit empty and is handled by the fallback further down.
                switch (paramValueAndUnit)
                {
                    case "0":
                    case "0.0000":
                        unit = "Auto";
                        unitPrefix = "";
                        break;
                }
            }
            else
            {
                // Takes the first choice that starts with the prefix letter. An empty prefix never
                // equals a one-character substring, so unit is null in that case.
                unit = optionChoices.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
            }

            // The LL millivolt case keeps the float returned by LimitsValuesLL. Every other case
            // parses the possibly rewritten field again.
            if (TestType == EnumTestType.LL && (paramObj.ParameterLabel.Contains("signal", StringComparison.OrdinalIgnoreCase) == true) && signalType == "V" && unitPrefix == "")
            {
                paramObj.ParameterValue = floatValue;
            }
            else
            {
                paramObj.ParameterValue = Common.GetFloatNumberOnly(paramValueAndUnit);
            }

            // A found unit always wins. Without one: a null OptionValue stays null; an Auto option
            // with a zero field stays Auto; otherwise GetUnit picks a unit from the field's
            // letters, and an empty value is stored when there are no choices.
            if (!string.IsNullOrWhiteSpace(unit))
            {
                paramObj.Option.OptionValue = unit;
            }
            else
            {
                if (paramObj.Option.OptionValue != null)
                {
                    if (string.Equals(paramObj.Option.OptionValue, "auto", StringComparison.OrdinalIgnoreCase) && (paramValueAndUnit == "0" || paramValueAndUnit == "0.0000"))
                    {
                        paramObj.Option.OptionValue = "Auto";
                    }
                    else
                    {
                        unit = GetUnit(paramObj.Option, Common.GetAlphaStringOnly(paramValueAndUnit));
                        paramObj.Option.OptionValue = optionChoices.Length != 0 ? unit : "";
                    }
                }
            }

            // A prefix that is still set means the number is still in prefix units, so it is
            // rescaled to the chosen unit. Branches that cleared the prefix skip this step.
            if (!string.IsNullOrWhiteSpace(unitPrefix))
            {
                float value = paramObj.ParameterValue;
                string toUnit = paramObj.Option.OptionValue;
                paramObj.ParameterValue = ConvertToProperValue(value, unitPrefix, toUnit);
            }
        }
        /// <summary>
        /// Scales value from a prefix letter to the unit named toUnit. Nothing changes when toUnit
        /// is empty or already starts with the same letter; the comparison is case-sensitive, so
        /// "m" into "mA" changes nothing but "m" into "MOhm" does. Otherwise the result is value
        /// times 10 to the power p plus t. p is Common.GetMathPowerValue of the prefix. t is minus
        /// that of toUnit's first letter, or 0 when toUnit is an EnumBaseUnit name. If the helper
        /// gives 3 for "k" and -3 for "m", 2 with prefix "k" into "mA" becomes 2,000,000.
        /// </summary>
        private float ConvertToProperValue(float value, string fromUnitPrefix, string toUnit)
        {
            if (toUnit != "")
            {
                if (fromUnitPrefix != toUnit.Substring(0, 1))
                {
                    string[] enumBaseUnit = Enum.GetNames(typeof(Model.Enums.EnumBaseUnit));
                    int fromUnitPrefixValue = Common.GetMathPowerValue(fromUnitPrefix);
                    int toUnitPrefixValue = 0;
                    bool baseUnit = false;

                    foreach (string unit in enumBaseUnit)
                    {
                        // The base-unit test ignores case and needs the whole of toUnit to equal
                        // an enum name, so a prefixed unit never counts as base.
                        if (toUnit.Equals(unit, StringComparison.InvariantCultureIgnoreCase))
                        {
                            baseUnit = true;
                            break;
                        }
                    }

                    if (!baseUnit)
                    {
                        toUnitPrefixValue = Common.GetMathPowerValue(toUnit.Substring(0, 1)) * -1;
                    }
                    return (float)(value * Math.Pow(10, fromUnitPrefixValue + toUnitPrefixValue));
                }
                else
                {
                    return value;
                }
            }
            else
            {
                return value;
            }
        }
        /// <summary>
        /// Fills one compensation entry from its field. The fields "**********", "0.0000" and "0"
        /// only set DisableLoadComp and leave value and option as they were. Any other field gets
        /// its option choices from UnitUsed, has its number read, and has that number rescaled into
        /// the type's default prefix. For R, a bare "5" becomes TrueValue(5, "m") = 5000 mOhm.
        /// </summary>
        private void GetCompensationObject(ICompensationObject compObj, string paramValueAndUnit, EnumTestType TestType, string signalType = "")
        {
            paramValueAndUnit = paramValueAndUnit.Trim();
            // The enum name is the key that UnitUsed switches on.
            string testType = Convert.ToString(TestType);
            if (!(paramValueAndUnit == "**********" || paramValueAndUnit == "0.0000" || paramValueAndUnit == "0"))
            {
                string defaultPrefix = string.Empty;
                string unitPrefix = Common.GetAlphaStringOnly(paramValueAndUnit.Trim());
                // For every field that is not a disable marker, the choices are overwritten with
                // the single unit UnitUsed returns.
                compObj.Option.OptionChoices = UnitUsed(testType, out defaultPrefix);
                var optionChoices = compObj.Option.OptionChoices.Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                string unit = "";

                unit = optionChoices.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

                if (string.IsNullOrWhiteSpace(unitPrefix))
                {
                    compObj.Value = Common.GetFloatNumberOnly(paramValueAndUnit);
                }
                else
                {
                    compObj.Value = Common.GetFloatNumberOnly(paramValueAndUnit);
                }

                string value = string.Empty;

                // Three scaling cases. A bare number with a default prefix is treated as a base
                // value and converted to that prefix. A bare number without a default prefix is
                // kept. A prefixed number is taken to base units by RealValue and then to the
                // default prefix, so R with "2" and prefix "k" gives 2,000,000 mOhm.
                if (unitPrefix == "" && defaultPrefix != "")
                {
                    value = TrueValue(compObj.Value, defaultPrefix);
                }
                else if (unitPrefix == "" && defaultPrefix == "")
                {
                    value = Convert.ToString(compObj.Value);
                }
                else
                {
                    double realValues = RealValue(compObj.Value.ToString(), unitPrefix);
                    value = TrueValue(realValues, defaultPrefix);
                }

                // The string from TrueValue or Convert.ToString is parsed back with the invariant
                // number format.
                float flt = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                compObj.Value = flt;
                // When no choice starts with the prefix, unit is null, so the first choice is
                // used, or an empty string when UnitUsed returned none.
                compObj.Option.OptionValue = unit ?? (optionChoices.Length != 0 ? optionChoices[0] : "");
                compObj.DisableLoadComp = string.Empty;
            }
            // The same three marker fields that skipped the block above now mark the entry as
            // disabled; a real value cleared the flag above.
            switch (paramValueAndUnit)
            {
                case "**********":
                case "0.0000":
                case "0":
                    compObj.DisableLoadComp = "DisableLoadComp";
                    break;
            }
        }
        /// <summary>
        /// Maps a test-type name to the unit string that becomes the option choices, and to that
        /// unit's prefix letter; "LS" gives "nH" and "n". Unitless types such as R2, QL or TR, and
        /// names not listed, return empty strings for both, so callers keep a bare number unscaled.
        /// Matching is exact and case-sensitive against the enum names callers pass in.
        /// </summary>
        private string UnitUsed(string TestType, out string DefaultPrefix)
        {
            switch (TestType)
            {
                case "R":
                    DefaultPrefix = "m";
                    return "mOhm";
                case "R2":
                    DefaultPrefix = "";
                    return "";
                case "VS":
                    DefaultPrefix = "u";
                    return "uVs";
                case "LS":
                case "LP":
                    DefaultPrefix = "n";
                    return "nH";
                case "L2":
                    DefaultPrefix = "";
                    return "";
                case "LSB":
                case "LPB":
                    DefaultPrefix = "n";
                    return "nH";
                case "LL":
                    DefaultPrefix = "n";
                    return "nH";
                case "Z":
                case "ZB":
                    DefaultPrefix = "m";
                    return "mOhm";
                case "RLS":
                case "RLP":
                    DefaultPrefix = "m";
                    return "mOhm";
                case "QL":
                    DefaultPrefix = "";
                    return "";
                case "D":
                    DefaultPrefix = "";
                    return "";
                case "ANGL":
                    DefaultPrefix = "";
                    return "Degs";
                case "C":
                    DefaultPrefix = "p";
                    return "pF";
                case "C2":
                    DefaultPrefix = "";
                    return "";
                case "TR":
                    DefaultPrefix = "";
                    return "";
                case "TRL":
                    DefaultPrefix = "";
                    return "";
                case "LVOC":
                    DefaultPrefix = "m";
                    return "mV";
                case "PHAS":
                    DefaultPrefix = "";
                    return "Degs";
                case "ILOS":
                case "RLOS":
                case "LBAL":
                case "GBAL":
                case "RESP":
                    DefaultPrefix = "";
                    return "dB";
                case "MAGI":
                    DefaultPrefix = "m";
                    return "mA";
                case "VOC":
                    DefaultPrefix = "m";
                    return "mV";
                case "WATT":
                    DefaultPrefix = "m";
                    return "mW";
                case "STRW":
                    DefaultPrefix = "";
                    return "W";
                case "ILK":
                case "MAGX":
                    DefaultPrefix = "m";
                    return "mA";
                case "VOCX":
                    DefaultPrefix = "m";
                    return "mV";
                case "WATX":
                    DefaultPrefix = "";
                    return "W";
                case "STRX":
                    DefaultPrefix = "";
                    return "W";
                case "LSBX":
                case "LPBX":
                    DefaultPrefix = "n";
                    return "nH";
                case "ZBX":
                    DefaultPrefix = "m";
                    return "mOhm";
                case "IR":
                    DefaultPrefix = "M";
                    return "MOhms";
                case "HPDC":
                    DefaultPrefix = "u";
                    return "uA";
                case "HPAC":
                    DefaultPrefix = "m";
                    return "mA";
                case "DCRT":
                case "ACRT":
                case "DCVB":
                case "ACVB":
                    DefaultPrefix = "";
                    return "V";
                case "SURG":
                    DefaultPrefix = "m";
                    return "mVsec";
                case "MAGP":
                    DefaultPrefix = "m";
                    return "mA";
                case "VOCP":
                    DefaultPrefix = "m";
                    return "mV";
                case "WATP":
                    DefaultPrefix = "";
                    return "W";
                case "STRP":
                    DefaultPrefix = "";
                    return "W";
                case "PWRF":
                    DefaultPrefix = "";
                    return "";
                case "HPF":
                    DefaultPrefix = "u";
                    return "uA";
                case "IRF":
                    DefaultPrefix = "M";
                    return "MOhm";
                default:
                    DefaultPrefix = "";
                    return "";
            }
        }
        /// <summary>
        /// Case is ignored because the line is upper-cased first. S, M and L map to Short, Medium
        /// and Long; any other text, including an empty line, gives Medium.
        /// </summary>
        private static void GetIntegration(IIntegration integration, string l)
        {
            l = l.Trim().ToUpper();
            integration.IntegrationValue = l.Trim() switch
            {
                "s" or "S" => EnumIntegration.Short,
                "m" or "M" => EnumIntegration.Medium,
                "l" or "L" => EnumIntegration.Long,
                _ => EnumIntegration.Medium,
            };
        }
        /// <summary>
        /// Both lines are stored trimmed, with no check against the schematic's node names.
        /// </summary>
        private static void GetTerminalsHighAndLow(ITerminalHighAndLow terminal, string high, string low)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();
        }
        /// <summary>
        /// Used node names are stored semicolon-separated. The available list is stored exactly as
        /// GetTerminalAvailableNodeNames built it.
        /// </summary>
        private static void GetTerminalsAvailableAndUsed(ITerminalAvailableAndUsed terminal, string used, string available)
        {
            used = used.Trim().Replace(" ", ";");
            terminal.Used = used;
            terminal.Available = available;
        }
        /// <summary>
        /// Stores the terminal pair and reduces the resistance field to a base-unit number. A bare
        /// "50" stays 50. A value with a prefix goes through RealValue and then TrueValue with an
        /// empty prefix, so "2" with prefix "k" becomes 2000.
        /// </summary>
        private void GetTerminalsInputAndOutput(ITerminalInputAndOutput terminal, string high, string low, string resistance)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();

            terminal.TextValue.Value = Common.GetFloatNumberOnly(resistance.Trim());
            string unitPrefifx = Common.GetAlphaStringOnly(resistance.Trim());

            string value;

            if (unitPrefifx?.Length == 0)
            {
                value = Convert.ToString(terminal.TextValue.Value);
            }
            else
            {
                double realValues = RealValue(terminal.TextValue.Value.ToString(), unitPrefifx);
                value = TrueValue(realValues, "");
            }
            // Parsed back with the invariant number format from the string produced above.
            terminal.TextValue.Value = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
        }
        /// <summary>
        /// Three lines in order: high, low and common, each stored trimmed.
        /// </summary>
        private void GetTerminalsHighAndLowWithCommon(ITerminalHighAndLowWithCommon terminal, string high, string low, string common)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();
            terminal.CommonTerminal = common.Trim();
        }

        /// <summary>
        /// Consumes four lines from the cursor. The first is split on whitespace: its first token
        /// is the high terminal of Terminal1, and when it has more than one token, its last token
        /// is the optional terminal. "H1 X9" gives high H1 and optional X9, while "H1" gives an
        /// empty optional. A blank first line has no tokens, so First() throws.
        /// </summary>
        private void GetTerminal2HighAndLowWithOptional(ITerminal2HighAndLowWithOptional terminal, string[] l, ref int li)
        {
            string[] trim = l[(li += 1)].Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Arguments run left to right, so the low terminal of Terminal1 is the second line and
            // Terminal2 takes the third and fourth.
            GetTerminalsHighAndLow(terminal.Terminal1, trim.First(), l[(li += 1)]);
            GetTerminalsHighAndLow(terminal.Terminal2, l[(li += 1)], l[(li += 1)]);
            if (trim.Length == 1)
            {
                terminal.OptionalTerminal.Value = "";
            }
            else
            {
                terminal.OptionalTerminal.Value = trim.Last();
            }
        }
        /// <summary>
        /// Fills the user offset from its line. The list of unit choices comes from UnitUsed for
        /// the test type. The value is the line's number when the indicator is "A", and 0
        /// otherwise. It is then scaled the same way as compensation values: for R, "2" becomes
        /// TrueValue(2, "m") = 2000 mOhm.
        /// </summary>
        private void GetUserOffset(IUserOffset userOffset, string userOffsetIndicator, string l, string defUnit, EnumTestType TestType)
        {
            string testType = Convert.ToString(TestType);

            //Default Value. 
            string defaultPrefix = string.Empty;
            string unitPrefix = Common.GetAlphaStringOnly(l.Trim());
            userOffset.UserOffsetValueUnit = UnitUsed(testType, out defaultPrefix);
            var optionsValueUnit = userOffset.UserOffsetValueUnit.Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            string unit = "";

            unit = optionsValueUnit.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

            // Only an upper-case "A" enables the offset; every caller upper-cases the letter
            // before passing it.
            userOffset.UserOffsetEnable = (userOffsetIndicator == "A");


            if (string.IsNullOrWhiteSpace(unitPrefix))
            {
                userOffset.UserOffsetValue = userOffset.UserOffsetEnable
                                       ? Common.GetFloatNumberOnly(l)
                                       : 0;
            }
            else
            {
                userOffset.UserOffsetValue = userOffset.UserOffsetEnable
                                      ? Common.GetFloatNumberOnly(l)
                                      : 0;
            }

            string value = string.Empty;

            if (unitPrefix == "" && defaultPrefix != "")
            {
                value = TrueValue(userOffset.UserOffsetValue.Value, defaultPrefix);
            }
            else if (unitPrefix == "" && defaultPrefix == "")
            {
                value = Convert.ToString(userOffset.UserOffsetValue.Value);
            }
            else
            {
                // A disabled offset still runs through this scaling, and 0 stays 0.
                double realValues = RealValue(userOffset.UserOffsetValue.ToString(), unitPrefix);
                value = TrueValue(realValues, defaultPrefix);
            }
            float flt = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            userOffset.UserOffsetValue = flt;
            // A unit starting with the field's prefix is preferred. Failing that, the first
            // UnitUsed entry is used, or an empty string when the type has none.
            userOffset.UserOffsetValueUnit = unit ?? (optionsValueUnit.Length != 0 ? optionsValueUnit[0] : "");
        }
        /// <summary>
        /// The limit letter sets both how many lines are read and which fields they fill. P
        /// (percent) and D (plus/minus) read nominal, negative and positive. V reads minimum and
        /// maximum, G a minimum only, and L a maximum only. A value is kept as written when its
        /// letters match a choice, and rescaled by LimitsValues otherwise. The cursor ends on the
        /// last line read.
        /// </summary>
        private void GetLimitMinMax(ILimitMinMax limit, ref int li, string[] l, string limitOptionValueIndicator)
        {
            int limitsCount = 0;
            // Any other letter reads no lines, and limits[0] below then throws
            // ArgumentOutOfRangeException.
            switch (limitOptionValueIndicator)
            {
                case "P":
                    limitsCount = 3;
                    break;
                case "D":
                    limitsCount = 3;
                    break;
                case "V":
                    limitsCount = 2;
                    break;
                case "G":
                    limitsCount = 1;
                    break;
                case "L":
                    limitsCount = 1;
                    break;
            }

            List<string> limits = new List<string>();
            for (int i = 0; i < limitsCount; i++)
            {
                limits.Add(l[li += 1].Trim());
            }

            // The letters of the first limit line drive the first unit check in every layout.
            string limitUnit = Common.GetAlphaStringOnly(limits[0]);

            switch (limitOptionValueIndicator)
            {
                case "P":
                    limit.LimitOptionValue.OptionValue = "%";
                    if (limitsCount == 3)
                    {
                        bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.NominalUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Nominal = Common.GetFloatNumberOnly(limits[0]);
                            // The unit is looked up from what is left of the field once its number
                            // part is removed.
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, limits[0].Replace(Common.GetNumberOnly(limits[0]), ""));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Nominal = (float)LimitsValues(limits[0], limit.NominalUnit.OptionChoices, out measUnit);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, measUnit);
                        }

                        // Error percentages are stored as read, with no unit scaling.
                        limit.Negative = Common.GetFloatNumberOnly(limits[1]);
                        limit.Positive = Common.GetFloatNumberOnly(limits[2]);
                        // l[0] holds the test-type name. For these types the unit is forced,
                        // whatever GetUnit picked. In the P and D layouts only the nominal unit is
                        // forced; in V, G and L all three units are.
                        switch (l[0])
                        {
                            case "PHAS":
                            case "ANGL":
                                limit.NominalUnit.OptionValue = "Degs";
                                break;
                            case "ILOS":
                            case "RLOS":
                            case "LBAL":
                            case "GBAL":
                                limit.NominalUnit.OptionValue = "dB";
                                break;
                        }
                    }
                    break;
                case "D":
                    // Read the same way as P; only the option value shown differs.
                    limit.LimitOptionValue.OptionValue = "+/-";
                    if (limitsCount == 3)
                    {
                        bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.NominalUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Nominal = Common.GetFloatNumberOnly(limits[0]);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Nominal = (float)LimitsValues(limits[0], limit.NominalUnit.OptionChoices, out measUnit);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, measUnit);
                        }

                        limit.Negative = Common.GetFloatNumberOnly(limits[1]);
                        limit.Positive = Common.GetFloatNumberOnly(limits[2]);

                        switch (l[0])
                        {
                            case "PHAS":
                            case "ANGL":
                                limit.NominalUnit.OptionValue = "Degs";
                                break;
                            case "ILOS":
                            case "RLOS":
                            case "LBAL":
                            case "GBAL":
                                limit.NominalUnit.OptionValue = "dB";
                                break;
                        }
                    }
                    break;
                case "V":
                    limit.LimitOptionValue.OptionValue = "><";
                    if (limitsCount == 2)
                    {
                        bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.MinimumUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Minimum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Minimum = (float)LimitsValues(limits[0], limit.MinimumUnit.OptionChoices, out measUnit);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, measUnit);
                        }
                        // The maximum is checked against its own letters, so minimum and maximum
                        // may carry different prefixes.
                        limitUnit = Common.GetAlphaStringOnly(limits[1]);
                        valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.MaximumUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Maximum = Common.GetFloatNumberOnly(limits[1]);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, Common.GetAlphaStringOnly(limits[1]));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Maximum = (float)LimitsValues(limits[1], limit.MaximumUnit.OptionChoices, out measUnit);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, measUnit);
                        }

                        switch (l[0])
                        {
                            case "PHAS":
                            case "ANGL":
                                limit.MinimumUnit.OptionValue = "Degs";
                                limit.MaximumUnit.OptionValue = "Degs";
                                limit.NominalUnit.OptionValue = "Degs";
                                break;
                            case "ILOS":
                            case "RLOS":
                            case "LBAL":
                            case "GBAL":
                                limit.MinimumUnit.OptionValue = "dB";
                                limit.MaximumUnit.OptionValue = "dB";
                                limit.NominalUnit.OptionValue = "dB";
                                break;
                        }
                    }
                    break;
                case "G":
                    // Only the minimum is filled; the maximum and nominal values keep whatever
                    // they held before.
                    limit.LimitOptionValue.OptionValue = ">";
                    if (limitsCount == 1)
                    {
                        bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.MinimumUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Minimum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Minimum = (float)LimitsValues(limits[0], limit.MinimumUnit.OptionChoices, out measUnit);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, measUnit);
                        }
                        switch (l[0])
                        {
                            case "PHAS":
                            case "ANGL":
                                limit.MinimumUnit.OptionValue = "Degs";
                                limit.MaximumUnit.OptionValue = "Degs";
                                limit.NominalUnit.OptionValue = "Degs";
                                break;
                            case "ILOS":
                            case "RLOS":
                            case "LBAL":
                            case "GBAL":

                                limit.MinimumUnit.OptionValue = "dB";
                                limit.MaximumUnit.OptionValue = "dB";
                                limit.NominalUnit.OptionValue = "dB";
                                break;
                        }
                    }
                    break;
                case "L":
                    // Only the maximum is filled; the minimum and nominal values keep whatever
                    // they held before.
                    limit.LimitOptionValue.OptionValue = "<";
                    if (limitsCount == 1)
                    {
                        bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.MaximumUnit.OptionChoices);
                        if (valueOnly)
                        {
                            limit.Maximum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string measUnit = string.Empty;
                            limit.Maximum = (float)LimitsValues(limits[0], limit.MaximumUnit.OptionChoices, out measUnit);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, measUnit);
                        }
                        switch (l[0])
                        {
                            case "PHAS":
                            case "ANGL":
                                limit.MinimumUnit.OptionValue = "Degs";
                                limit.MaximumUnit.OptionValue = "Degs";
                                limit.NominalUnit.OptionValue = "Degs";
                                break;
                            case "ILOS":
                            case "RLOS":
                            case "LBAL":
                            case "GBAL":
                                limit.MinimumUnit.OptionValue = "dB";
                                limit.MaximumUnit.OptionValue = "dB";
                                limit.NominalUnit.OptionValue = "dB";
                                break;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Assigns one line per limit object, starting at indexLimitsStart. The loop stops before
        /// the last line of the array, and lines beyond the number of objects are passed over.
        /// STRW, STRX and RESP scale the value to base units by its prefix and force the unit to
        /// "W" or "dB". Every other type, STRP included, keeps the number as written and picks a
        /// unit from the field's letters through GetUnit.
        /// </summary>
        private void GetLimitAny(ILimitAny limit, int indexLimitsStart, string[] listSringLine)
        {
            int limitIndex = 0;
            for (int i = indexLimitsStart; i < listSringLine.Length - 1; i++)
            {
                string measUnit = string.Empty;
                if (limitIndex < limit.LimitsObjects.Count)
                {
                    string limitTmp = listSringLine[i].Trim();
                    // An empty trimmed line makes this substring call throw. The two sign branches
                    // below handle the value in the same way.
                    string tmp = limitTmp.Substring(0, 1);
                    if (tmp == "-")
                    {
                        switch (listSringLine[0])
                        {
                            case "STRW":
                            case "STRX":
                            case "RESP":
                                string unitPrefix = Common.GetAlphaStringOnly(limitTmp);
                                float value = Common.GetFloatNumberOnly(limitTmp);
                                // For these types, "2" with prefix "k" becomes 2000.
                                limit.LimitsObjects[limitIndex].LimitValue = (float)RealValue(value.ToString(), unitPrefix);
                                break;
                            default:
                                limit.LimitsObjects[limitIndex].LimitValue = Common.GetFloatNumberOnly(limitTmp);
                                break;
                        }
                    }
                    else
                    {
                        switch (listSringLine[0])
                        {
                            case "STRW":
                            case "STRX":
                            case "RESP":
                                string unitPrefix = Common.GetAlphaStringOnly(limitTmp);
                                float value = Common.GetFloatNumberOnly(limitTmp);
                                limit.LimitsObjects[limitIndex].LimitValue = (float)RealValue(value.ToString(), unitPrefix);
                                break;
                            default:
                                limit.LimitsObjects[limitIndex].LimitValue = Common.GetFloatNumberOnly(limitTmp);
                                break;
                        }
                    }
                    switch (listSringLine[0])
                    {
                        case "RESP":
                            limit.LimitsObjects[limitIndex].Option.OptionValue = "dB";
                            break;
                        case "STRW":
                        case "STRX":
                            limit.LimitsObjects[limitIndex].Option.OptionValue = "W";
                            break;
                        default:
                            // The letters left after the number part is removed select the unit
                            // among this limit object's own choices.
                            limit.LimitsObjects[limitIndex].Option.OptionValue = GetUnit(limit.LimitsObjects[limitIndex].Option, limitTmp.Replace(Common.GetNumberOnly(limitTmp), ""));
                            break;
                    }

                }
                limitIndex++;
            }
        }
        /// <summary>
        /// Reads four lines: X resistance, Y resistance, negative error percent and positive error
        /// percent. Only X and Y go through the unit check; the percentages are stored as read. The
        /// cursor ends on the fourth line.
        /// </summary>
        private void GetLimitMatchingXYResistance(ILimitMatchingXYResistance limit, ref int li, string[] l)
        {
            int limitsCount = 4;
            List<string> limits = new List<string>();
            for (int i = 0; i < limitsCount; i++)
            {
                limits.Add(l[li += 1].Trim());
            }

            limit.NegativeErrorPercent = Common.GetFloatNumberOnly(limits[2]);
            limit.PositiveErrorPercent = Common.GetFloatNumberOnly(limits[3]);

            string limitUnit = Common.GetAlphaStringOnly(limits[0]);
            bool valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.XResistanceUnit.OptionChoices);
            if (valueOnly)
            {
                limit.XResistance = Common.GetFloatNumberOnly(limits[0]);
                limit.XResistanceUnit.OptionValue = GetUnit(limit.XResistanceUnit, limits[0].Replace(Common.GetNumberOnly(limits[0]), ""));
            }
            else
            {
                string measUnit = string.Empty;
                limit.XResistance = (float)LimitsValues(limits[0], limit.XResistanceUnit.OptionChoices, out measUnit);
                limit.XResistanceUnit.OptionValue = GetUnit(limit.XResistanceUnit, measUnit);
            }

            limitUnit = Common.GetAlphaStringOnly(limits[1]);
            valueOnly = CheckIfExistOnOptionChoices(limitUnit, limit.YResistanceUnit.OptionChoices);
            if (valueOnly)
            {
                limit.YResistance = Common.GetFloatNumberOnly(limits[1]);
                limit.YResistanceUnit.OptionValue = GetUnit(limit.YResistanceUnit, limits[1].Replace(Common.GetNumberOnly(limits[1]), ""));
            }
            else
            {
                string measUnit = string.Empty;
                limit.YResistance = (float)LimitsValues(limits[1], limit.YResistanceUnit.OptionChoices, out measUnit);
                limit.YResistanceUnit.OptionValue = GetUnit(limit.YResistanceUnit, measUnit);
            }
        }
        /// <summary>
        /// Reads three lines: nominal ratio, negative error and positive error. The errors are
        /// stored as read. A ratio with letters is taken to base units, so "2" with prefix "k"
        /// becomes 2000; a bare ratio is kept.
        /// </summary>
        private void GetLimitMatchingNominalRatio(ILimitMatchingNominalRatio limit, ref int li, string[] l)
        {
            int limitsCount = 3;
            List<string> limits = new List<string>();
            for (int i = 0; i < limitsCount; i++)
            {
                limits.Add(l[li += 1].Trim());
            }
            if (limitsCount == 3)
            {
                limit.NominalRatio = Common.GetFloatNumberOnly(limits[0]);
                limit.NegativeError = Common.GetFloatNumberOnly(limits[1]);
                limit.PositiveError = Common.GetFloatNumberOnly(limits[2]);
            }

            string unitPrefifx = Common.GetAlphaStringOnly(limits[0].Trim());
            string defaultPrefix = "";
            string value = string.Empty;
            // defaultPrefix is always empty here, so only the field's letters decide the branch.
            if (unitPrefifx == "" && defaultPrefix == "")
            {
                value = Convert.ToString(limit.NominalRatio);
            }
            else
            {
                double realValues = RealValue(limit.NominalRatio.ToString(), unitPrefifx);
                value = TrueValue(realValues, "");
            }

            float flt = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            limit.NominalRatio = flt;
        }
        /// <summary>
        /// "P" reads three lines: "primary:secondary", then negative and positive error. "T" reads
        /// four: primary turns and their tolerance, then secondary turns and their tolerance. Each
        /// number goes through Conversion.ToBase with its own letters. Any other letter reads
        /// nothing and leaves both the limit and the cursor unchanged.
        /// </summary>
        private void GetLimitPrimarySecondaryRatioAndTurns(ILimitPrimarySecondaryRatioAndTurns limit, ref int li, string[] l, string limitOptionValueIndicator)
        {
            int limitsCount = 0;
            switch (limitOptionValueIndicator)
            {
                case "P":
                    limitsCount = 3;
                    break;
                case "T":
                    limitsCount = 4;
                    break;
            }

            List<string> limits = new List<string>();
            for (int i = 0; i < limitsCount; i++)
            {
                limits.Add(l[li += 1].Trim());
            }

            string unitPrefifx = string.Empty;
            switch (limitOptionValueIndicator)
            {
                case "P":
                    limit.LimitOptionValue.OptionValue = "%";
                    // The ratio line must contain a colon, or Split(':')[1] below throws
                    // IndexOutOfRangeException.
                    limit.Primary = Common.GetFloatNumberOnly(limits[0].Split(':')[0]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[0].Trim().Split(':')[0]);
                    limit.Primary = Conversion.ToBase(limit.Primary, unitPrefifx);
                    limit.Secondary = Common.GetFloatNumberOnly(limits[0].Split(':')[1]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[0].Trim().Split(':')[1]);
                    limit.Secondary = Conversion.ToBase(limit.Secondary, unitPrefifx);
                    limit.NegativeErrorPercent = Common.GetFloatNumberOnly(limits[1]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[1].Trim());
                    limit.NegativeErrorPercent = Conversion.ToBase(limit.NegativeErrorPercent, unitPrefifx);
                    limit.PositiveErrorPercent = Common.GetFloatNumberOnly(limits[2]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[2].Trim());
                    limit.PositiveErrorPercent = Conversion.ToBase(limit.PositiveErrorPercent, unitPrefifx);
                    break;
                case "T":
                    limit.LimitOptionValue.OptionValue = "#";
                    limit.PrimaryTurns = Common.GetFloatNumberOnly(limits[0]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[0].Trim());
                    limit.PrimaryTurns = Conversion.ToBase(limit.PrimaryTurns, unitPrefifx);
                    limit.PrimaryTurnsPosNeg = Common.GetFloatNumberOnly(limits[1]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[1].Trim());
                    limit.PrimaryTurnsPosNeg = Conversion.ToBase(limit.PrimaryTurnsPosNeg, unitPrefifx);
                    limit.SecondaryTurns = Common.GetFloatNumberOnly(limits[2]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[2].Trim());
                    limit.SecondaryTurns = Conversion.ToBase(limit.SecondaryTurns, unitPrefifx);
                    limit.SecondaryTurnsPosNeg = Common.GetFloatNumberOnly(limits[3]);
                    unitPrefifx = Common.GetAlphaStringOnly(limits[3].Trim());
                    limit.SecondaryTurnsPosNeg = Conversion.ToBase(limit.SecondaryTurnsPosNeg, unitPrefifx);
                    break;
            }
        }
        /// <summary>
        /// Picks a unit name from the option's ';'-separated choices. With no prefix, it returns
        /// the first choice that is also an EnumBaseUnit name (exact and case-sensitive), or null.
        /// With a prefix, it returns the first choice whose first character equals the whole
        /// prefix, so only a one-letter prefix can match; failing that, the base-unit rule applies.
        /// For choices "mA;A", "m" gives "mA".
        /// </summary>
        private string GetUnit(IOption option, string unitPrefix)
        {
            string[] optionChoices = option.OptionChoices.Split(';');
            string unit;

            if (string.IsNullOrWhiteSpace(unitPrefix))
            {
                string[] enumBaseUnit = Enum.GetNames(typeof(Model.Enums.EnumBaseUnit));
                return optionChoices.Intersect(enumBaseUnit).FirstOrDefault();
            }
            else
            {
                unit = string.Empty;
                if (optionChoices.Length != 0 && optionChoices[0] != "")
                {
                    unit = optionChoices.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
                }
                if (unit == null)
                {
                    string[] enumBaseUnit = Enum.GetNames(typeof(Model.Enums.EnumBaseUnit));
                    unit = optionChoices.Intersect(enumBaseUnit).FirstOrDefault();
                }
                // An empty choices string splits into one empty entry, and the prefix itself is
                // then returned as the unit.
                if (optionChoices[0] == "" && optionChoices.Length == 1)
                {
                    unit = unitPrefix;
                }
                return unit;
            }
        }
        /// <summary>
        /// Collects the name of every node of every part of the current schematic, in part order,
        /// keeping duplicates.
        /// </summary>
        private List<string> GetTerminalNodeNames()
        {
            List<string> nodes = new List<string>();

            foreach (SchematicPart part in GlobalVariableService.Schematic.Parts)
            {
                foreach (SchematicNode node in part.Nodes)
                {
                    nodes.Add(node.Name);
                }
            }
            return nodes;
        }
        /// <summary>
        /// Returns the schematic's node names that are not in the space-separated used string,
        /// joined with ';'. Except works as a set operation, so a repeated schematic name appears
        /// once, in first-seen order. With nodes A, B, C, B and used "A C", the result is "B". When
        /// every node is used, the result is empty.
        /// </summary>
        private string GetTerminalAvailableNodeNames(string used)
        {
            used = used.Trim();
            // Splitting on single spaces leaves empty entries where spaces repeat; they match no
            // node name.
            List<string> usedNodeNames = used.Split(' ').ToList();
            List<string> terminalInListNodeNodeNames = new List<string>();
            foreach (SchematicPart part in GlobalVariableService.Schematic.Parts)
            {
                foreach (SchematicNode node in part.Nodes)
                {
                    terminalInListNodeNodeNames.Add(node.Name);
                }
            }
            List<string> notUsedNodes = terminalInListNodeNodeNames.Except(usedNodeNames).ToList();
            string terminalAvailable = "";
            for (int i = 0; i < notUsedNodes.Count; i++)
            {
                if (i == 0)
                {
                    terminalAvailable = notUsedNodes[i];
                }
                else
                {
                    terminalAvailable = terminalAvailable + ";" + notUsedNodes[i];
                }
            }
            return terminalAvailable;
        }
        /// <summary>
        /// Reads one line per compensation object, moving the shared cursor before each read, so it
        /// ends on the last compensation line.
        /// </summary>
        private void GetCompensationObjects(List<ICompensationObject> compObjs, string[] l, ref int li, string signalType, EnumTestType TestType)
        {
            EnumTestType x = TestType;
            foreach (ICompensationObject obj in compObjs)
            {
                GetCompensationObject(obj, l[li += 1], x, "");
            }
        }
        /// <summary>
        /// The choices are lower-cased before matching, but the trimmed line is compared as is, so
        /// a matched value is stored lower-case and an upper-case letter in the line never matches.
        /// An empty line matches the first choice, since every string contains the empty string.
        /// With no match, the last choice is stored in its original case.
        /// </summary>
        private void GetPolarity(IOption option, string l)
        {
            string optionValue = option.OptionChoices.ToLower().Split(';').FirstOrDefault(o => o.Contains(l.Trim()));
            if (string.IsNullOrWhiteSpace(optionValue))
            {
                optionValue = option.OptionChoices.Split(';').LastOrDefault();
            }
            option.OptionValue = optionValue;
        }
        /// <summary>
        /// Takes the first choice whose first character contains the indicator letter,
        /// case-sensitively. An empty indicator matches the first choice; with no match, the last
        /// choice is used.
        /// </summary>
        private void GetMeasurement(IOption option, string measurementIndicator)
        {
            string optionValue = option.OptionChoices.Split(';').FirstOrDefault(o => o.Substring(0, 1).Contains(measurementIndicator.Trim()));
            if (string.IsNullOrWhiteSpace(optionValue))
            {
                optionValue = option.OptionChoices.Split(';').LastOrDefault();
            }
            option.OptionValue = optionValue;
        }
        /// <summary>
        /// Both parts are stored in Ohm. A part with letters is taken to base units, so "1" with
        /// prefix "k" becomes 1000; a bare number is kept.
        /// </summary>
        private void GetReferenceImpedance(IReferenceImpedance ri, string real, string imaginary)
        {
            ri.Real = Common.GetFloatNumberOnly(real);
            ri.RealOptionValue.OptionValue = "Ohm";

            string unitPrefifx = Common.GetAlphaStringOnly(real.Trim());
            string defaultPrefix = "";

            string value = string.Empty;
            if (unitPrefifx == "" && defaultPrefix == "")
            {
                value = Convert.ToString(ri.Real);
            }
            else
            {
                double realValues = RealValue(ri.Real.ToString(), unitPrefifx);
                value = TrueValue(realValues, "");
            }

            float flt = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            ri.Real = flt;


            ri.Imaginary = Common.GetFloatNumberOnly(imaginary);
            ri.ImaginaryOptionValue.OptionValue = "Ohm";

            unitPrefifx = Common.GetAlphaStringOnly(imaginary.Trim());
            defaultPrefix = "";

            value = string.Empty;
            if (unitPrefifx == "" && defaultPrefix == "")
            {
                value = Convert.ToString(ri.Imaginary);
            }
            else
            {
                double realValues = RealValue(ri.Imaginary.ToString(), unitPrefifx);
                value = TrueValue(realValues, "");
            }

            flt = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
            ri.Imaginary = flt;
        }
        /// <summary>
        /// Reads one line per compensation object, starting at indexStart, which is passed by
        /// value. Values are stored as read, with no prefix scaling. "Test Fixture Scaling" always
        /// gets "dB"; the other entries pick a unit from the letters left after the number part is
        /// removed.
        /// </summary>
        private void GetCompensationAny(ICompensationAny compensation, int indexStart, string[] l)
        {
            int intComp = 0;
            for (int i = indexStart; i < (compensation.CompensationObjects.Count + indexStart); i++)
            {
                string limitTmp = l[i].Trim();
                compensation.CompensationObjects[intComp].Value = Common.GetFloatNumberOnly(limitTmp);
                if (compensation.CompensationObjects[intComp].Label == "Test Fixture Scaling")
                {
                    compensation.CompensationObjects[intComp].Option.OptionValue = "dB";
                }
                else
                {
                    compensation.CompensationObjects[intComp].Option.OptionValue = GetUnit(compensation.CompensationObjects[intComp].Option, limitTmp.Replace(Common.GetNumberOnly(limitTmp), ""));
                }

                intComp++;
            }
        }
        /// <summary>
        /// Splits the line on whitespace and rebuilds each token as its number part followed by the
        /// unit GetUnit picks for the token's remaining letters, joining the tokens with ';'. A
        /// bare token gets the first base-unit choice; a token whose letters are "k" gets the first
        /// choice starting with k. An empty line gives an empty list.
        /// </summary>
        private void GetFrequencyList(IFrequency freq, string frequencyList)
        {
            string[] trim = frequencyList.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string freqlist = "";
            for (int i = 0; i < trim.Length; i++)
            {
                if (i == 0)
                {
                    freqlist = Common.GetNumberOnly(trim[i]) + GetUnit(freq.NewFrequencyOptionValue, trim[i].Replace(Common.GetNumberOnly(trim[i]), ""));
                }
                else
                {
                    freqlist = freqlist + ";" + Common.GetNumberOnly(trim[i]) + GetUnit(freq.NewFrequencyOptionValue, trim[i].Replace(Common.GetNumberOnly(trim[i]), ""));
                }
            }
            freq.FrequencyList = freqlist;
        }
        /// <summary>
        /// Spaces are removed, and the hex text is turned into a binary string and reversed, so the
        /// last binary digit sets relay 0, the one before it relay 1, and so on. Each '1' sets On
        /// and any other character Off. If HexToBinary gives "0101", relays 0 and 2 are On and 1
        /// and 3 Off. The relay list needs at least as many objects as binary digits, or indexing
        /// throws.
        /// </summary>
        private void GetRelay(IRelay relay, string hexSumValue)
        {
            string value = hexSumValue.Replace(" ", "");
            string tmp = value.Trim();
            string bin = Service.Helper.Conversion.HexToBinary(tmp);
            int totalLength = bin.Length;
            string reversedString = Common.ReverseString(bin);
            string reversedStringWithZeroPadding = reversedString.Substring(0, totalLength);
            int count = 0;
            foreach (var item in reversedStringWithZeroPadding)
            {
                relay.RelayObjects[count].Option.OptionValue = item == '1' ? "On" : "Off";
                count++;
            }

        }

        /// <summary>
        /// Each wait object reads its own field, starting at l[li]; a disabled duration is written
        /// without the later fields, so the line end leaves them unchanged.
        /// </summary>
        private void GetWaitObjects(List<IWaitObject> compObjs, string[] l, ref int li, string signalType, EnumTestType TestType)
        {
            EnumTestType x = TestType;

            foreach (IWaitObject obj in compObjs)
            {

                // Unlike the other readers, the line is read before the cursor moves, so li ends
                // one past the last wait line.
                GetWaitObject(obj, l[li], x, "");
                li++;
            }
        }
        /// <summary>
        /// All spaces are removed first. A non-zero Duration gets the choices "mSec;Sec": a bare
        /// number is taken as seconds and a number with any letters as milliseconds, so "2.5" gives
        /// 2.5 Sec and "500m" gives 500 mSec. A Duration of "0" only sets DisableDuration. Other
        /// labels take the number unless the field is the ten-asterisk marker, which leaves their
        /// value unchanged.
        /// </summary>
        private void GetWaitObject(IWaitObject compObj, string WaitValue, EnumTestType TestType, string signalType = "")
        {
            WaitValue = WaitValue.Replace(" ", "");
            if (WaitValue != "0" && compObj.Label == "Duration")
            {
                string unitPrefix = Common.GetAlphaStringOnly(WaitValue.Trim());
                compObj.Option.OptionChoices = "mSec;Sec";
                var optionChoices = compObj.Option.OptionChoices.Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
                string unit = "";

                unit = optionChoices.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

                if (string.IsNullOrWhiteSpace(unitPrefix))
                {
                    compObj.Value = Common.GetFloatNumberOnly(WaitValue);
                    compObj.Option.OptionValue = "Sec";
                }
                else
                {
                    compObj.Value = Common.GetFloatNumberOnly(WaitValue);
                    compObj.Option.OptionValue = "mSec";
                }
            }
            else if (WaitValue == "0" && compObj.Label == "Duration")
            {
                compObj.DisableDuration = "DisableDuration";
            }
            else if (compObj.Label != "Duration" && WaitValue != "**********")
            {
                compObj.Value = Common.GetFloatNumberOnly(WaitValue);
            }
        }

        //converts the unit to a power based unit
        private double NearestValue(string Unit)
        {
            // Maps a prefix letter to its magnitude; LimitsValues uses this to place each option
            // choice on one scale. An empty prefix, which one-letter choices such as "A" receive,
            // maps to 1e2, and an unknown letter maps to 0. Only k has an upper-case alias.
            if (Unit == "E")
            {
                return 1e18;
            }
            else if (Unit == "P")
                return 1e15;
            else if (Unit == "T")
                return 1e12;
            else if (Unit == "G")
                return 1e9;
            else if (Unit == "M")
                return 1e6;
            else if (Unit == "k" || Unit == "K")
                return 1e3;
            else if (Unit == "")
                return 1e2;
            else if (Unit == "m")
                return 1e-3;
            else if (Unit == "u")
                return 1e-6;
            else if (Unit == "n")
                return 1e-9;
            else if (Unit == "p")
                return 1e-12;
            else if (Unit == "f")
                return 1e-15;
            else if (Unit == "a")
                return 1e-18;

            return 0;
        }

        //converts to power based unit to an alphadecimal unit; G15 keeps small values (4 Ohm is 0.000004 MOhm)
        private static string TrueValue(double Value, string Unit)
        {
            // The sign is stripped before dividing and put back after formatting, so only the
            // magnitude is divided by the prefix factor and formatted with G15. TrueValue(4700,
            // "k") gives "4.7" and TrueValue(-0.005, "m") gives "-5".
            bool isNegative = false;
            string value1 = Value.ToString();
            string firstStr = value1.Substring(0, 1);
            if (firstStr == "-")
            {
                isNegative = true;
                value1 = value1.Remove(0, 1);
                Value = Convert.ToDouble(value1);
            }

            if (Unit == "E")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e18).ToString("G15");
                }
                else
                {
                    return (Value / 1e18).ToString("G15");
                }
            }
            else if (Unit == "P")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e15).ToString("G15");
                }
                else
                {
                    return (Value / 1e15).ToString("G15");
                }
            }
            else if (Unit == "T")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e12).ToString("G15");
                }
                else
                {
                    return (Value / 1e12).ToString("G15");
                }

            }
            else if (Unit == "G")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e9).ToString("G15");
                }
                else
                {
                    return (Value / 1e9).ToString("G15");
                }
            }
            else if (Unit == "M")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e6).ToString("G15");
                }
                else
                {
                    return (Value / 1e6).ToString("G15");
                }

            }
            else if (Unit == "k" || Unit == "K")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e3).ToString("G15");
                }
                else
                {
                    return (Value / 1e3).ToString("G15");
                }


            }
            else if (Unit == "")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1.0).ToString("G15");
                }
                else
                {
                    return (Value / 1.0).ToString("G15");
                }

            }
            else if (Unit == "m")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-3).ToString("G15");
                }
                else
                {
                    return (Value / 1e-3).ToString("G15");
                }

            }
            else if (Unit == "u")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-6).ToString("G15");
                }
                else
                {
                    return (Value / 1e-6).ToString("G15");
                }

            }
            else if (Unit == "n")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-9).ToString("G15");
                }
                else
                {
                    return (Value / 1e-9).ToString("G15");
                }

            }
            else if (Unit == "p")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-12).ToString("G15");
                }
                else
                {
                    return (Value / 1e-12).ToString("G15");
                }
            }
            else if (Unit == "f")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-15).ToString("G15");
                }
                else
                {
                    return (Value / 1e-15).ToString("G15");
                }

            }
            else if (Unit == "a")
            {
                if (isNegative)
                {
                    return "-" + (Value / 1e-18).ToString("G15");
                }
                else
                {
                    return (Value / 1e-18).ToString("G15");
                }

            }
            // An unknown prefix falls through to a grouped integer format with no division, so
            // 4700.4 becomes "4,700" under a culture that groups digits with commas.
            return Value.ToString("#,0");
        }
        /// <summary>
        /// Returns a field's number in a unit from the ';'-separated choices, and that unit's
        /// prefix letter in Unit. A bare number is returned as written, with an empty Unit. With no
        /// choices, a prefixed number is taken to base units and Unit is empty. A prefix that
        /// matches a choice keeps the number and returns that prefix. A prefix that matches no
        /// choice is rescaled to the choice whose magnitude is closest.
        /// </summary>
        private double LimitsValues(string Value, string OptionLimit, out string Unit)
        {
            string sOptionLimit = OptionLimit;
            string sValue = Value;
            string sUnitNoReal = string.Empty;

            double realVal = 0;
            string sUnit = Common.GetAlphaStringOnly(sValue);
            string val = Common.GetNumberOnly(sValue);

            string tmpLimit = string.Empty;
            bool check = true;
            if (sOptionLimit == "" && sUnit == "")
            {
                tmpLimit = "";
            }
            else if (sOptionLimit == "" && sUnit != "")
            {
                realVal = RealValue(val, sUnit);
                check = false;
            }
            else
            {
                // Finds the first choice starting with the field's letters. An empty prefix never
                // matches, which leaves null.
                tmpLimit = sOptionLimit.Split(';').FirstOrDefault(s => s.Substring(0, 1).Equals(sUnit, StringComparison.InvariantCulture));
            }

            bool checkNumb = false;
            // Rescaling path. The field is taken to base units unless its letters still pass
            // CheckIfExistOnOptionChoices. Each choice then gets a magnitude from its first
            // letter, and one-letter choices count as 1e2.
            if (sUnit != "" && tmpLimit == null)
            {
                string val1 = string.Empty;
                if (CheckIfExistOnOptionChoices(sUnit, OptionLimit))
                {
                    val1 = Common.GetFloatNumberOnly(sValue).ToString();
                }
                else
                {
                    val1 = Convert.ToString(RealValue(val, sUnit));
                }

                var unitlists = sOptionLimit.Split(';');

                double[] arr = new double[unitlists.Length];


                for (int i = 0; i < unitlists.Length; i++)
                {

                    if (unitlists[i].Length > 1)
                    {
                        arr[i] = NearestValue(unitlists[i].Substring(0, 1));
                    }
                    else
                    {
                        arr[i] = NearestValue("");
                    }

                }

                // Each magnitude is cast to long before the distance is taken, so magnitudes below
                // 1 count as 0. With choices "mH;H" and 5 with prefix "u", the base value is 5e-6,
                // the distances are about 5e-6 for mH and 100 for H, so mH wins. GetUnitValue then
                // gives "m", and TrueValue turns the value into 0.005.
                var units = arr.OrderBy(x => Math.Abs((long)x - Convert.ToDouble(val1))).First(); // get the closest number

                sUnitNoReal = GetUnitValue(units);

                string val3 = TrueValue(Convert.ToDouble(val1), sUnitNoReal);

                realVal = Convert.ToDouble(val3);
            }
            else
            {
                checkNumb = true;
            }
            // Returns in this order: a bare number first, then a matched prefix, then the rescaled
            // or base value computed above.
            if ((sUnit == "" && check == true))
            {
                Unit = sUnit;
                return Convert.ToDouble(sValue);
            }
            else if ((tmpLimit != null && checkNumb == true && check == true))
            {
                Unit = sUnit;
                return Convert.ToDouble(val);
            }
            else
            {
                Unit = sUnitNoReal;
                return realVal;
            }
        }
        /// <summary>
        /// Works like LimitsValues, except that the closest-choice path runs whenever no choice
        /// starts with the field's letters, a bare number included, and there is no early return
        /// for bare numbers. Called with the single choice "mV", a bare "0.5" matches nothing, is
        /// scaled into the milli magnitude and comes back as 500 with Unit "m".
        /// </summary>
        private double LimitsValuesLL(string Value, string OptionLimit, out string Unit) 
        {
            string sOptionLimit = OptionLimit;
            string sValue = Value;
            string sUnitNoReal = string.Empty;

            double realVal = 0;
            string sUnit = Common.GetAlphaStringOnly(sValue);
            string val = Common.GetNumberOnly(sValue);

            string tmpLimit = string.Empty;
            bool check = true;
            if (sOptionLimit == "" && sUnit == "")
            {
                tmpLimit = "";
            }
            else if (sOptionLimit == "" && sUnit != "")
            {
                realVal = RealValue(val, sUnit);
                check = false;
            }
            else
            {
                tmpLimit = sOptionLimit.Split(';').FirstOrDefault(s => s.Substring(0, 1).Equals(sUnit, StringComparison.InvariantCulture));
            }

            bool checkNumb = false;
            if (tmpLimit == null)
            {
                string val1 = string.Empty;
                if (CheckIfExistOnOptionChoices(sUnit, OptionLimit))
                {
                    val1 = Common.GetFloatNumberOnly(sValue).ToString();
                }
                else
                {
                    val1 = Convert.ToString(RealValue(val, sUnit));
                }

                var unitlists = sOptionLimit.Split(';');

                double[] arr = new double[unitlists.Length];


                for (int i = 0; i < unitlists.Length; i++)
                {

                    if (unitlists[i].Length > 1)
                    {
                        arr[i] = NearestValue(unitlists[i].Substring(0, 1));
                    }
                    else
                    {
                        arr[i] = NearestValue("");
                    }

                }

                var units = arr.OrderBy(x => Math.Abs((long)x - Convert.ToDouble(val1))).First(); // get the closest number

                sUnitNoReal = GetUnitValue(units);

                string val3 = TrueValue(Convert.ToDouble(val1), sUnitNoReal);

                realVal = Convert.ToDouble(val3);
            }
            else
            {
                checkNumb = true;
            }
            
            if ((tmpLimit != null && checkNumb == true && check == true))
            {
                Unit = sUnit;
                return Convert.ToDouble(val);
            }
            else
            {
                Unit = sUnitNoReal;
                return realVal;
            }
        }
        /// <summary>
        /// Maps a magnitude back to a prefix letter by descending thresholds. Anything from 1 up to
        /// just below 1e3 gives an empty prefix, so the 1e2 that NearestValue gives one-letter
        /// choices maps back to no prefix. Values below 1e-18, zero included, also give an empty
        /// prefix.
        /// </summary>
        private string GetUnitValue(double Value)
        {
            if (Value >= 1E18) return "E";
            else if (Value >= 1E15) return "P";
            else if (Value >= 1E12) return "T";
            else if (Value >= 1E9) return "G";
            else if (Value >= 1E6) return "M";
            else if (Value >= 1E3) return "k";
            else if (Value >= 1E2) return "";
            else if (Value >= 1E1) return "";
            else if (Value >= 1.0) return "";
            else if (Value >= 1E-3) return "m";
            else if (Value >= 1E-6) return "u";
            else if (Value >= 1E-9) return "n";
            else if (Value >= 1E-12) return "p";
            else if (Value >= 1E-15) return "f";
            else if (Value >= 1E-18) return "a";

            return "";
        }
        //converts an alphadecimal unit to a real unit
        private static double RealValue(string Value, string Unit)
        {
            if (Value?.Length == 0)
            {
                return 0;
            }
            else
            {
                double realAmount = Convert.ToDouble(Value);

                // Multiplies by the factor of the prefix letter, so "4.7" with "k" gives 4700.
                // Case matters except for k and K: "M" is 1e6 but "m" is 1e-3. Any other string,
                // including an empty or multi-letter one, multiplies by 1.
                return realAmount * Unit switch
                {
                    "Q" => 1e30,
                    "R" => 1e27,
                    "Y" => 1e24,
                    "Z" => 1e21,
                    "E" => 1e18,
                    "P" => 1e15,
                    "T" => 1e12,
                    "G" => 1e9,
                    "M" => 1e6,
                    "k" or "K" => 1e3,
                    "m" => 1e-3,
                    "u" => 1e-6,
                    "n" => 1e-9,
                    "p" => 1e-12,
                    "f" => 1e-15,
                    "a" => 1e-18,
                    "z" => 1e-21,
                    "y" => 1e-24,
                    "r" => 1e-27,
                    "q" => 1e-30,
                    _ => 1,
                };
            }
        }
        //this checks if the value of unit i'm passing is correct with the selected unit
        private bool CheckIfExistOnOptionChoices(string Unit, string OptionChoices)
        {
            // The word "Auto" is treated as the letter A, so it matches any choice starting with
            // A.
            if (Unit == "Auto")
            {
                Unit = "A";
            }

            bool result = false;

            // An empty unit never matches, and neither does an empty choices string.
            if (Unit == "" && OptionChoices == "")
            {
                return result;
            }
            var optUnitsList = OptionChoices.Split(';');

            if (optUnitsList.Length == 1 && optUnitsList[0] == "")
            {
            }
            else
            {
                for (int i = 0; i < optUnitsList.Length; i++)
                {
                    if (Unit == "")
                    {
                        return false;
                    }
                    // The whole unit is compared with a single character, so only a one-letter
                    // unit can match. ("m", "mA;A") gives true, while ("mA", "mA;A") and ("k",
                    // "mA;A") give false.
                    var currentUnit = optUnitsList[i].Substring(0, 1);
                    if (currentUnit == Unit)
                    {
                        return true;
                    }
                }
            }
            return result;
        }
    }
}
