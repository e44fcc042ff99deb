/*
 * Builds comma-separated command strings for a tester from a configured test, and for a few test
 * types sends one over a serial port and reads a float back. Measure and MeasureValues pick a
 * builder by test type and cast the untyped test object to the interface that builder takes. Only
 * R, the six LS/LP types, TR, MAGI, LVOC and VOC are routed there; the other builders are not
 * called from this class. Each builder appends the type, then text from the output services, then
 * node numbers found by terminal name in the shared GlobalVariableService.Schematic, which must
 * therefore be set before any builder runs. Some builders also read the shared
 * GlobalVariableService.ExternalSource, and each one ends by turning every ", " in the assembled
 * text into ",".
 */
using Model;
using Model.Enums;
using Model.TestType.Interface;
using SchematicDefinition;
using Service.TestOuput;
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;

namespace Service.Tester
{
    /// <summary>
    /// Turns a configured test into a comma-separated tester command and, through Measure, sends it
    /// over a serial port. Every builder starts the command with the enum name of the test type,
    /// for example "LS", because appending the enum to a StringBuilder writes its name and
    /// not its number.
    /// </summary>
    public static class MeasureService
    {
        /// <summary>
        /// Builds the measure command for the test, sends it to the tester over the serial port and reads the measured value back.
        /// </summary>
        public static float Measure(EnumTestType enumTestType, object test, string comPort)
        {
            // Stays 0, and is returned as 0, when the dialogue reports that the measurement did
            // not succeed.
            float measure = 0;
            // Stays empty for any type the switch below does not list; the empty command is still
            // handed to the dialogue and the port is still opened.
            string measureCommand = "";
            // The dialogue gets the port name here and the command only after the switch, so both
            // are set before its methods are called below.
            frmMeasurementDialogue measurementDialogue = new() { ComPort = comPort };
            // Each branch casts the untyped test to the interface its builder takes; an object
            // that does not implement it throws InvalidCastException before the port is touched.
            switch (enumTestType)
            {
                // R goes through GT4, which sends only the integration and the high and low nodes,
                // without the parameter text.
                case EnumTestType.R:
                    measureCommand = GT4(enumTestType, (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test);
                    break;
                // The winding inductances go through GT1. Since the type here is neither a wattage
                // nor a magnetising current, GT1 always takes its last branch, with the V/C signal
                // argument.
                case EnumTestType.LS:
                case EnumTestType.LP:
                case EnumTestType.LSB:
                case EnumTestType.LPB:
                case EnumTestType.LSBX:
                case EnumTestType.LPBX:
                    measureCommand = GT1(enumTestType, (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test);
                    break;
                // TR goes through GT12, which reads Terminals[0], [1] and [2], so the test must
                // carry at least three terminal pairs. The polarity the test also carries does not
                // appear in the command.
                case EnumTestType.TR:
                    measureCommand = GT12(enumTestType, (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)test);
                    break;
                // MAGI uses GT21, which inserts the measurement prefix between the parameter text
                // and the integration.
                case EnumTestType.MAGI:
                    measureCommand = GT21(enumTestType, (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)test);
                    break;
                // LVOC and VOC use GT14. Since the type is not VOCX or VOCP, GT14 takes the branch
                // without the external source fields and without the trailing ",0".
                case EnumTestType.LVOC:
                case EnumTestType.VOC:
                    measureCommand = GT14(enumTestType, (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)test);
                    break;
            }

            // Set before the port is opened, so the command is in place when the dialogue's
            // methods run against the port.
            measurementDialogue.MeasureCommand = measureCommand;
            using SerialPort serialPort = new(comPort, 9600, Parity.None, 8, StopBits.One) { Encoding = UTF8Encoding.UTF8, NewLine = "\n", WriteTimeout = 20000, Handshake = Handshake.RequestToSend };
            // Open throws if the port does not exist or is already in use; the exception then
            // leaves the method and no value is returned.
            serialPort.Open();
            // The success check runs first and the value is read only after it passes. Both calls
            // use the same open port, so this order has to be kept.
            if (measurementDialogue.IsTestMeasureSuccess(serialPort))
            {
                measure = measurementDialogue.GetTestMeasureValue(serialPort);
            }

            // Either the value read back from the tester or 0 when the check failed.
            return measure;
        }
        /// <summary>
        /// Builds the measure command for the test and returns a fixed measure value without measuring.
        /// </summary>
        public static float MeasureValues(EnumTestType enumTestType, object test)
        {
            // The value returned for every type, listed in the switch or not; nothing in the
            // method changes it.
            float measure = 10;
            string measureCommand = "";
            // The casts and builders still run here, so a test object of the wrong shape throws
            // InvalidCastException, and the builders need GlobalVariableService.Schematic to be
            // set, even though only the fixed value comes back.
            switch (enumTestType)
            {
                case EnumTestType.R:
                    measureCommand = GT4(enumTestType, (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test);
                    break;
                case EnumTestType.LS:
                case EnumTestType.LP:
                case EnumTestType.LSB:
                case EnumTestType.LPB:
                case EnumTestType.LSBX:
                case EnumTestType.LPBX:
                    measureCommand = GT1(enumTestType, (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test);
                    break;
                case EnumTestType.TR:
                    measureCommand = GT12(enumTestType, (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)test);
                    break;
                case EnumTestType.MAGI:
                    measureCommand = GT21(enumTestType, (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)test);
                    break;
                case EnumTestType.LVOC:
                case EnumTestType.VOC:
                    measureCommand = GT14(enumTestType, (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)test);
                    break;
            }
            // Always 10, so a caller cannot tell from the result whether the switch matched.
            return measure;
        }
        /// <summary>
        /// Builds the command for single-winding tests with one high and one low terminal. The
        /// external-source wattage (WATX, WATP) and magnetising current (MAGX, MAGP) branches add the
        /// external source type, gain and trim tolerance right after the type, and end with the
        /// current transformer, its turns ratio and a literal 0.
        /// </summary>
        public static string GT1(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The two source branches differ only in the ",R" field that MAGX/MAGP insert between
            // the parameter text and the integration.
            if (_testType == EnumTestType.WATX || _testType == EnumTestType.WATP)
            {
                // The type comes first in every branch; the external source fields follow it
                // directly, before the parameter text.
                stringBuilder.Append(_testType);
                // The external source fields come from the shared
                // GlobalVariableService.ExternalSource and not from the test, so every WATX or
                // WATP command built while it is unchanged carries the same three values.
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.Type);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                // The parameter text has its ", " turned into "," here and again by the final
                // Replace; running it twice gives the same result.
                stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                // FirstOrDefault yields 0 when no schematic node has the terminal's name, so an
                // unknown terminal is written as node 0 and no error is raised. With HighTerminal
                // matching node 4 and LowTerminal matching node 9, the next two appends add
                // ",4,9".
                byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                stringBuilder.Append($",{highNode}");
                stringBuilder.Append($",{lowNode}");
                // The current transformer and its turns ratio follow the two nodes; the literal
                // ",0" then ends both external source branches.
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.CurrentTransformer);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio);
                stringBuilder.Append(",0");
            }
            else if (_testType == EnumTestType.MAGX || _testType == EnumTestType.MAGP)
            {
                stringBuilder.Append(_testType);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.Type);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                // The only field this branch adds over the WATX/WATP branch. It sits after the
                // parameter text and before the integration, so every later field is one position
                // further along than in a WATX command.
                stringBuilder.Append(",R");
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                stringBuilder.Append($",{highNode}");
                stringBuilder.Append($",{lowNode}");
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.CurrentTransformer);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio);
                stringBuilder.Append(",0");
            }
            else
            {
                // Taken by every type other than WATX, WATP, MAGX and MAGP, including the LS/LP
                // types routed here from Measure.
                stringBuilder.Append(_testType);
                string secondArgument = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
                // Only an exact "V" from the prefix service gives ",V"; any other text, an empty
                // string included, gives ",C", so this field is always one of the two.
                secondArgument = secondArgument == "V" ? ",V" : ",C";
                stringBuilder.Append(secondArgument);
                stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                // Each lookup scans GlobalVariableService.Schematic.Nodes in list order and takes
                // the first node with a matching name, so of two nodes sharing a name the earlier
                // one is written.
                byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                stringBuilder.Append($",{highNode}");
                stringBuilder.Append($",{lowNode}");
            }
            // The final Replace removes the space after every comma in the whole command,
            // including any that came from the integration output.
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text, the integration when there is one, and then, for
        /// each entry in Terminals, the nodes of its semicolon-separated Used names. The first node
        /// of an entry follows a comma and the rest follow a space, so each entry forms one
        /// comma-separated field.
        /// </summary>
        public static string GT2(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            // `is object` is a null check. With no integration its text is left out entirely, and
            // the node fields follow the parameter text directly.
            if (_test.Integration is object)
            {
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            }
            foreach (var t in _test.Terminals)
            {
                // Split(';') keeps empty pieces, so "A;;B" gives three lookups and the empty name
                // is looked up like any other, giving 0 when no node matches it.
                string[] terminalsUsed = t.Used.Split(';');
                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    var node = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        // For Used "A;B;C" matching nodes 2, 5 and 6, the loop appends ",2 5 6".
                        stringBuilder.Append($",{node}");
                    }
                    else
                    {
                        stringBuilder.Append($" {node}");
                    }
                }
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Sends only the type, the integration and the two nodes. For example, "R" plus
        /// the integration text, then ",4,9" for nodes 4 and 9.
        /// </summary>
        public static string GT4(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode}");
            stringBuilder.Append($",{lowNode}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text from ParameterMeasureOutput with "0" as its second
        /// argument, and one high/low node pair. Its interface has no integration, so none is
        /// written.
        /// </summary>
        public static string GT5(EnumTestType _testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            // Uses ParameterMeasureOutput rather than ParameterFileOutput; GT8 calls the same
            // method with "*" instead of "0".
            stringBuilder.Append(ParameterOutputService.ParameterMeasureOutput(_test.Parameter, "0"));
            byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode}");
            stringBuilder.Append($",{lowNode}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the integration and two high/low node pairs taken from Terminals[0] and
        /// Terminals[1], with no parameter text. The test must carry at least two pairs, and any
        /// after the second are not written.
        /// </summary>
        public static string GT7(EnumTestType _testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            // Order is high1, low1, high2, low2: nodes 1, 2, 3 and 4 append ",1,2,3,4".
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the same two node pairs as GT7, but after the type it adds a signal prefix field
        /// and the parameter text from ParameterMeasureOutput with "*", before the integration.
        /// </summary>
        public static string GT8(EnumTestType _testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new();
            stringBuilder.Append(_testType);
            // The prefix is written as the service returns it, with no mapping to "V" or "C" as in
            // GT1 and GT9; an empty prefix leaves only the comma.
            string secondArgumentOutput = "," + SecondArgumentOutputService.SignalParameterPrefixMeasureOutput(_test.Parameter);
            stringBuilder.Append(secondArgumentOutput);
            stringBuilder.Append(ParameterOutputService.ParameterMeasureOutput(_test.Parameter, "*"));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the V/C field, the parameter text, the integration and two high/low
        /// node pairs, then the nodes of the semicolon-separated names in
        /// TerminalAvailableAndUsed.Used as one more field.
        /// </summary>
        public static string GT9(EnumTestType _testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            string secondArgument = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
            // Same mapping as in GT1: only "V" gives ",V", anything else gives ",C".
            secondArgument = secondArgument == "V" ? ",V" : ",C";
            stringBuilder.Append(secondArgument);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            // With the pairs on nodes 1, 2, 3 and 4 and Used "X;Y" on nodes 8 and 9, the command
            // ends ",1,2,3,4,8 9".
            string[] terminalsUsed = _test.TerminalAvailableAndUsed.Used.Split(';');
            for (int i = 0; i < terminalsUsed.Length; i++)
            {
                var node = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                if (i == 0)
                {
                    stringBuilder.Append($",{node}");
                }
                else
                {
                    stringBuilder.Append($" {node}");
                }
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Same layout as GT2, except that the integration is always passed to the output service,
        /// with no null check first.
        /// </summary>
        public static string GT10(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            foreach (var t in _test.Terminals)
            {
                // Each Terminals entry becomes one field; an entry whose Used holds a single name
                // gives just ",n".
                string[] terminalsUsed = t.Used.Split(';');
                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    var node = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        stringBuilder.Append($",{node}");
                    }
                    else
                    {
                        stringBuilder.Append($" {node}");
                    }
                }
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Builds the command in the same layout as GT10; only the test's limit type differs, and
        /// no limit value appears in the command.
        /// </summary>
        public static string GT11(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            foreach (var t in _test.Terminals)
            {
                string[] terminalsUsed = t.Used.Split(';');
                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    var node = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        stringBuilder.Append($",{node}");
                    }
                    else
                    {
                        stringBuilder.Append($" {node}");
                    }
                }
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text, the integration and three high/low node pairs from
        /// Terminals[0] to Terminals[2], so the test needs at least three pairs. The test's
        /// polarity and ratio limits are not written.
        /// </summary>
        public static string GT12(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].LowTerminal).Select(t => t.Node).FirstOrDefault();
            // Pairs go out in index order, each high before its low, giving six node fields.
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            stringBuilder.Append($",{highNode3}");
            stringBuilder.Append($",{lowNode3}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// CTM leaves out the voltage-specified-or-auto field. Every other type gets it between
        /// the type and the parameter text, so field positions after it shift by one between the
        /// two.
        /// </summary>
        public static string GT13(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            if (_testType != EnumTestType.CTM)
            {
                // The prefix is written as the service returns it, with no V/C mapping.
                stringBuilder.Append("," + SecondArgumentOutputService.VoltageSpecifiedOrAutoParameterPrefixFileOutput(_test.Parameter));
            }
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            // Only the first two pairs are read, although GT12 reads three pairs from a test of
            // the same interface.
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            return stringBuilder.ToString().Replace(", ", ",");
        }

        // IvIp command
        public static string GT14(EnumTestType _testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // VOCX and VOCP add the three external source fields after the type and a trailing
            // ",0"; LVOC, VOC and any other type take the shorter branch.
            if (_testType == EnumTestType.VOCX || _testType == EnumTestType.VOCP)
            {
                stringBuilder.Append(_testType);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.Type);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                stringBuilder.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                string secondArgument = SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement);
                // A measurement prefix of exactly "M" is written as "R"; any other prefix is
                // written unchanged. So "M" with nodes 1, 2, 3 and 4 gives ",R", then the
                // integration, then ",1,2,3,4".
                if (secondArgument == "M") secondArgument = "R";
                stringBuilder.Append("," + secondArgument);
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
                byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
                stringBuilder.Append($",{highNode1}");
                stringBuilder.Append($",{lowNode1}");
                stringBuilder.Append($",{highNode2}");
                stringBuilder.Append($",{lowNode2}");
                // Ends only the external source branch; the other branch stops after the fourth
                // node.
                stringBuilder.Append(",0");
            }
            else
            {
                stringBuilder.Append(_testType);
                stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                // Mapped the same way as in the first branch, so both branches turn "M" into "R".
                string secondArgument = SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement);
                if (secondArgument == "M") secondArgument = "R";
                stringBuilder.Append("," + secondArgument);
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
                byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
                stringBuilder.Append($",{highNode1}");
                stringBuilder.Append($",{lowNode1}");
                stringBuilder.Append($",{highNode2}");
                stringBuilder.Append($",{lowNode2}");
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text, the integration and the first three high/low pairs
        /// of a many-terminal test. Only indexes 0 to 2 are read, so entries past the third are not
        /// written and the test needs at least three.
        /// </summary>
        public static string GT15(EnumTestType _testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            stringBuilder.Append($",{highNode3}");
            stringBuilder.Append($",{lowNode3}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// The high and low nodes of the first two terminals are looked up by name. The whole list
        /// is then appended again in its input/output form.
        /// </summary>
        public static string GT16(EnumTestType _testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            // Terminals needs at least two entries; the input/output text appended after the four
            // nodes also passes through the final Replace.
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            stringBuilder.Append(TerminalOutputService.ITerminalInputAndOutputMeasureOutput(_test.Terminals));
            return stringBuilder.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes the type, the parameter text, the reference impedance text, the integration and
        /// one high/low pair. GT17 is the only builder that writes a reference impedance, and it
        /// sits between the parameter and the integration.
        /// </summary>
        public static string GT17(EnumTestType _testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(ReferenceImpedanceOutputService.ReferenceImpedanceFileOutput(_test.ReferenceImpedance));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes five nodes in order: input high, input low, input common, output high and output
        /// low. For input nodes 1, 2, 3 and output nodes 5, 6 the command ends ",1,2,3,5,6".
        /// </summary>
        public static string GT18(EnumTestType _testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte commonNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.CommonTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.OutputTerminal.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.OutputTerminal.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{commonNode}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// For each entry in Terminals, writes four fields: Terminal1's high node and the optional
        /// node separated by a space, Terminal1's low, Terminal2's high and Terminal2's low. The
        /// compensation text follows all entries; GT19 is the only builder that writes
        /// compensation.
        /// </summary>
        public static string GT19(EnumTestType _testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            foreach (var t in _test.Terminals)
            {
                byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t1 => t1.Name == t.Terminal1.HighTerminal).Select(t1 => t1.Node).FirstOrDefault();
                // The optional terminal's Value is looked up like any other name, so a value
                // naming no node writes 0 beside the high node.
                byte optionalNode1 = GlobalVariableService.Schematic.Nodes.Where(t1 => t1.Name == t.OptionalTerminal.Value).Select(t1 => t1.Node).FirstOrDefault();
                byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t1 => t1.Name == t.Terminal1.LowTerminal).Select(t1 => t1.Node).FirstOrDefault();
                byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t1 => t1.Name == t.Terminal2.HighTerminal).Select(t1 => t1.Node).FirstOrDefault();
                byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t1 => t1.Name == t.Terminal2.LowTerminal).Select(t1 => t1.Node).FirstOrDefault();
                // The final Replace turns each ", " into ","; the space between the two nodes
                // stays because no comma comes before it. High 3 with optional 7 becomes ",3 7",
                // and with nodes 4, 5 and 6 the entry ends ",3 7,4,5,6".
                stringBuilder.Append($", {highNode1} {optionalNode1}");
                stringBuilder.Append($", {lowNode1}");
                stringBuilder.Append($", {highNode2}");
                stringBuilder.Append($", {lowNode2}");
            }
            // Appended after the loop, so it follows the last entry's nodes, or the integration
            // when Terminals is empty.
            stringBuilder.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text, the measurement prefix, the integration and one
        /// high/low pair.
        /// </summary>
        public static string GT21(EnumTestType _testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            // Unlike GT14, the prefix is not remapped, so an "M" is written as "M".
            stringBuilder.Append("," + SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Builds the same string as GT2 for the same kind of test: the integration only when
        /// present, then one field per Terminals entry with its Used nodes joined by spaces.
        /// </summary>
        public static string GT23(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            if (_test.Integration is object)
            {
                stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            }
            foreach (var t in _test.Terminals)
            {
                string[] terminalsUsed = t.Used.Split(';');
                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    var node = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        stringBuilder.Append($",{node}");
                    }
                    else
                    {
                        stringBuilder.Append($" {node}");
                    }
                }
            }
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Writes the type, the parameter text, the integration and one high/low pair, with no
        /// second argument field between the type and the parameter.
        /// </summary>
        public static string GT25(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode}");
            stringBuilder.Append($",{lowNode}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Builds the same string as the last branch of GT1: the type, the V/C field, the parameter
        /// text, the integration and one high/low pair.
        /// </summary>
        public static string GT24(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            string secondArgument = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
            secondArgument = secondArgument == "V" ? ",V" : ",C";
            stringBuilder.Append(secondArgument);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode}");
            stringBuilder.Append($",{lowNode}");
            return stringBuilder.ToString().Replace(", ", ",");
        }
        /// <summary>
        /// Reads only the first two pairs of a many-terminal test, where GT15 reads three; the rest
        /// is laid out the same.
        /// </summary>
        public static string GT26(EnumTestType _testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(_testType);
            stringBuilder.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            stringBuilder.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowNode2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            stringBuilder.Append($",{highNode1}");
            stringBuilder.Append($",{lowNode1}");
            stringBuilder.Append($",{highNode2}");
            stringBuilder.Append($",{lowNode2}");
            return stringBuilder.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Returns the unit text for a test type, for example "H" for LS and "Ohm" for R.
        /// </summary>
        public static string Unit(Model.Enums.EnumTestType TestType)
        {
            // Several types share a unit; every listed type maps to one of Ohm, H, F, Vs, Vsec, W,
            // A, V, dB or Degs.
            switch (TestType)
            {
                case EnumTestType.CTY: return "Ohm";
                case EnumTestType.R: return "Ohm";
                case EnumTestType.R2: return "Ohm";
                case EnumTestType.Z: return "Ohm";
                case EnumTestType.ZB: return "Ohm";
                case EnumTestType.ZBX: return "Ohm";
                case EnumTestType.RLS: return "Ohm";
                case EnumTestType.RLP: return "Ohm";
                case EnumTestType.IR: return "Ohm";
                case EnumTestType.IRF: return "Ohm";
                case EnumTestType.LS: return "H";
                case EnumTestType.LP: return "H";
                case EnumTestType.LSB: return "H";
                case EnumTestType.LPB: return "H";
                case EnumTestType.LSBX: return "H";
                case EnumTestType.LPBX: return "H";
                case EnumTestType.LL: return "H";
                case EnumTestType.C: return "F";
                case EnumTestType.VS: return "Vs";
                case EnumTestType.SURG: return "Vsec";
                case EnumTestType.WATT: return "W";
                case EnumTestType.WATX: return "W";
                case EnumTestType.WATP: return "W";
                case EnumTestType.STRW: return "W";
                case EnumTestType.STRX: return "W";
                case EnumTestType.STRP: return "W";
                case EnumTestType.MAGI: return "A";
                case EnumTestType.MAGX: return "A";
                case EnumTestType.MAGP: return "A";
                case EnumTestType.ILK: return "A";
                case EnumTestType.HPDC: return "A";
                case EnumTestType.HPAC: return "A";
                case EnumTestType.HPF: return "A";
                case EnumTestType.LVOC: return "V";
                case EnumTestType.VOC: return "V";
                case EnumTestType.VOCX: return "V";
                case EnumTestType.VOCP: return "V";
                case EnumTestType.DCRT: return "V";
                case EnumTestType.ACRT: return "V";
                case EnumTestType.DCVB: return "V";
                case EnumTestType.ACVB: return "V";
                case EnumTestType.ILOS: return "dB";
                case EnumTestType.RLOS: return "dB";
                case EnumTestType.LBAL: return "dB";
                case EnumTestType.GBAL: return "dB";
                case EnumTestType.RESP: return "dB";
                case EnumTestType.ANGL: return "Degs";
                case EnumTestType.PHAS: return "Degs";
                case EnumTestType.CTP: return "Degs";
                // Any type not listed, TR and CTM among them, gives an empty string rather than an
                // exception.
                default : return "";
            }
        }
    }
}
