/*
 * Decides which fixture compensations (short-circuit, open-circuit, load) the loaded test programs
 * need, and runs them on the instrument over a serial port. The Compensate* entry points read the
 * three test-taken lists held by GlobalVariableService and call the matching
 * IsCompensationTypeAvailable check on each list. When any list needs the compensation and the
 * caller's confirmation is OK, they repeat the serial exchange until it reports PASS or NONE or
 * the user cancels a retry prompt. Each exchange writes one command line, then reads lines until a
 * status line, a result line or a line whose second field is "2" arrives. The port comes from the
 * caller and is neither opened nor closed here, while MeasureCompensation asks for confirmation
 * itself and runs the measure form of the short- or open-circuit command.
 */
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.Helper;
using Service.Properties;
using System.IO.Ports;

namespace Service.Tester
{
    /// <summary>
    /// All members are static, so an instance carries no state.
    /// </summary>
    public class CompensationService
    {
        /// <summary>
        /// Reports whether any test in a General test-taken list needs the given compensation type.
        /// Short- and open-circuit are decided by test type alone, while load compensation also
        /// requires the test's first compensation value to be positive. An empty list gives false
        /// for every type, as does any enum value without a case here.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListGeneral(List<TestTakenGeneral> testTakenList, EnumCompensationType enumCompensationType)
        {
            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    // Select maps each test to whether its type is in the short-circuit set, and
                    // Any stops at the first true. For example, types [C, LS] map to [false, true]
                    // and give true. The set is rebuilt for each element checked.
                    bool isShortCircuitExist = testTakenList.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isShortCircuitExist => isShortCircuitExist);
                    return isShortCircuitExist;
                case EnumCompensationType.OpenCircuit:
                    bool isOpenCircuitExist = testTakenList.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isOpenCircuitExist => isOpenCircuitExist);
                    return isOpenCircuitExist;
                case EnumCompensationType.LoadCompensation:
                    // Returns on the first qualifying test, so later tests are not inspected once
                    // one is found.
                    foreach (var testTaken in testTakenList)
                    {
                        bool isExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isExist)
                        {
                            // Test is accessed through dynamic, so Compensation is looked up at
                            // run time, and the test object must expose a Compensation member or
                            // the runtime binder throws. Only a CompensationAny value passes the
                            // type pattern; a null or any other type skips this test.
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensation)
                            {
                                // Only the first compensation object is checked, and the list must
                                // hold at least one. For example, a first value of 2 returns true,
                                // while 0 or a negative value moves on to the next test.
                                if (compensation.CompensationObjects[0].Value > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    // Reached when no test is both of a load-compensation type and has a positive
                    // first value, which includes an empty list.
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same decision as the General variant, applied to the audit test-taken list; the
        /// Compensate* methods combine the results of all three list kinds.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListAudit(List<TestTakenAudit> testTakenListAudit, EnumCompensationType enumCompensationType)
        {
            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    bool isShortCircuitExist = testTakenListAudit.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isShortCircuitExist => isShortCircuitExist);
                    return isShortCircuitExist;
                case EnumCompensationType.OpenCircuit:
                    bool isOpenCircuitExist = testTakenListAudit.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isOpenCircuitExist => isOpenCircuitExist);
                    return isOpenCircuitExist;
                case EnumCompensationType.LoadCompensation:
                    foreach (var testTaken in testTakenListAudit)
                    {
                        bool isExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isExist)
                        {
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensation)
                            {
                                if (compensation.CompensationObjects[0].Value > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same decision as the General variant, applied to the diagnostic test-taken list.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListDiagnostic(List<TestTakenDiagnostic> testTakenListDiagnostic, EnumCompensationType enumCompensationType)
        {
            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    bool isShortCircuitExist = testTakenListDiagnostic.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isShortCircuitExist => isShortCircuitExist);
                    return isShortCircuitExist;
                case EnumCompensationType.OpenCircuit:
                    bool isOpenCircuitExist = testTakenListDiagnostic.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType)).Any(isOpenCircuitExist => isOpenCircuitExist);
                    return isOpenCircuitExist;
                case EnumCompensationType.LoadCompensation:
                    foreach (var testTaken in testTakenListDiagnostic)
                    {
                        bool isExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isExist)
                        {
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensation)
                            {
                                if (compensation.CompensationObjects[0].Value > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Test types that need short-circuit compensation: the series quantities. A new list is
        /// built on every call, so callers cannot change the set that later calls see.
        /// </summary>
        private static List<EnumTestType> ShortCircuit()
        {
            // Several of these types, such as R, LS and Z, also appear in the load-compensation
            // set, so one test can call for both kinds.
            List<EnumTestType> listOfTestType = new()
            {
                EnumTestType.R,
                EnumTestType.R2,
                EnumTestType.LS,
                EnumTestType.LSB,
                EnumTestType.LSBX,
                EnumTestType.L2,
                EnumTestType.LL,
                EnumTestType.Z,
                EnumTestType.ZB,
                EnumTestType.ZBX,
                EnumTestType.RLS,
                EnumTestType.QL
            };

            return listOfTestType;
        }

        /// <summary>
        /// Test types that need open-circuit compensation: the shunt quantities.
        /// </summary>
        private static List<EnumTestType> OpenCircuit()
        {
            // No type here is also in the short-circuit set, so a single test type selects at most
            // one of the two fixture compensations.
            List<EnumTestType> listOfTestType = new()
            {
                EnumTestType.LP,
                EnumTestType.LPB,
                EnumTestType.LPBX,
                EnumTestType.RLP,
                EnumTestType.C,
                EnumTestType.C2,
                EnumTestType.D,
                EnumTestType.ANGL
            };

            return listOfTestType;
        }

        /// <summary>
        /// Test types for which load compensation is considered: those whose test carries a "Load
        /// Compensation" entry. Membership here is necessary but not sufficient, because the test's
        /// first compensation value must also be positive.
        /// </summary>
        private static List<EnumTestType> LoadCompensation()
        {
            // A fresh list is built per call, as with the other sets; each availability check
            // calls this once per test inside its loop.
            List<EnumTestType> listOfTestType = new()
            {
                EnumTestType.R2,
                EnumTestType.L2,
                EnumTestType.R,
                EnumTestType.VS,
                EnumTestType.LS,
                EnumTestType.LSB,
                EnumTestType.ZB,
                EnumTestType.LSBX,
                EnumTestType.ZBX,
                EnumTestType.QL,
                EnumTestType.RLS,
                EnumTestType.Z,
                EnumTestType.WATT,
                EnumTestType.MAGX,
                EnumTestType.MAGP,
                EnumTestType.WATX,
                EnumTestType.WATP,
                EnumTestType.ANGL,
                EnumTestType.PHAS,
                EnumTestType.STRW,
                EnumTestType.STRX,
                EnumTestType.STRP,
                EnumTestType.LL,
                EnumTestType.C,
                EnumTestType.C2,
                EnumTestType.TR,
                EnumTestType.TRL,
                EnumTestType.LVOC,
                EnumTestType.ILOS,
                EnumTestType.RLOS,
                EnumTestType.LBAL,
                EnumTestType.RESP,
                EnumTestType.MAGI,
                EnumTestType.PWRF,
                EnumTestType.VOC,
                EnumTestType.VOCX,
                EnumTestType.VOCP,
                EnumTestType.ILK,
                EnumTestType.IR,
                EnumTestType.HPDC,
                EnumTestType.HPAC,
                EnumTestType.DCRT,
                EnumTestType.ACRT,
                EnumTestType.DCVB,
                EnumTestType.ACVB,
                EnumTestType.SURG,
                EnumTestType.HPF,
                EnumTestType.IRF,
                EnumTestType.CTM,
                EnumTestType.CTP
            };
            return listOfTestType;
        }

        /// <summary>
        /// Runs a short-circuit compensation with the plain command and returns whatever
        /// RunShortCircuitCompensation collected; CompensateRunShortCircuit inspects that text.
        /// </summary>
        public static string RunShortCircuitCompensationBySerialPort(SerialPort sp)
        {
            // The command carries its own line ending from Environment.NewLine, because
            // SerialPort.Write, unlike WriteLine, appends none.
            string updatedLog = RunShortCircuitCompensation("E_SCOMP_A" + Environment.NewLine, sp);
            return updatedLog;
        }

        /// <summary>
        /// Sends one command and blocks until the reply ends. It returns the third comma field of
        /// the result line, the raw lines read so far, or an empty string, and callers look for
        /// PASS or NONE anywhere in it. The loop has no exit of its own besides the ending lines,
        /// so it returns only when one of them arrives or ReadLine throws.
        /// </summary>
        public static string RunShortCircuitCompensation(string command, SerialPort sp)
        {
            string finalResult = "";
            try
            {
                // Any write failure is replaced by a new Exception carrying the two TakesVeryLong
                // resource texts, so the original exception type and message do not reach the
                // caller.
                sp.Write(command);
            }
            catch (Exception)
            {
                throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
            }
            while (true)
            {
                // ReadLine is only called once at least one byte is waiting, though it may still
                // wait for the rest of that line.
                if (sp.BytesToRead > 0)
                {
                    // ReadLine strips the port's newline, so "\n" is added back. With the default
                    // "\n" newline, an instrument line ending in "\r\n" comes back as "...\r" and
                    // becomes "...\r\n" again, which the Replace and Split below depend on.
                    string dataToRead = sp.ReadLine() + "\n";
                    // Either status line ends the exchange at once and returns what was gathered
                    // so far, which is empty if it is the first line. For a command other than the
                    // two short-circuit ones, the branch below is skipped, so all other lines are
                    // dropped and only a status line ends the loop.
                    if (dataToRead.Contains("A_STAT,-1,0") || dataToRead.Contains("A_STAT,0,0"))
                    {
                        break;
                    }
                    else if (command.Contains("E_SCOMP_A") || command.Contains("E_MEAS_SCOMP_A"))
                    {
                        // The result line replaces everything gathered before it. For example,
                        // "A_SCOMP_E,1,PASS\r\n" loses its ending, splits into ["A_SCOMP_E", "1",
                        // "PASS"] and returns "PASS". The line must hold at least three comma
                        // fields.
                        if (dataToRead.Contains("A_SCOMP_E"))
                        {
                            dataToRead = dataToRead.Replace("\r\n", "").Split(',')[2];
                            finalResult = dataToRead;
                            break;
                        }
                        else
                        {
                            // Other lines are appended with their endings, so the return value can
                            // be a multi-line log when no result line arrives.
                            finalResult += dataToRead;
                            // ReadLine yields one line at a time, so this split normally gives a
                            // single entry, which Last() picks.
                            var getLastLines = dataToRead.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            var splitLastLine = getLastLines.Last().Split(',');
                            if (splitLastLine.Length > 1)
                            {
                                // A second field of exactly "2" ends the exchange and keeps the
                                // gathered lines; "Q,2,7" stops it, while "Q,20" or a one-field
                                // line does not.
                                if (splitLastLine[1] == "2")
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Empty only when a status line came first; every caller then finds neither PASS nor
            // NONE and goes to its retry prompt.
            return finalResult;
        }

        /// <summary>
        /// Open-circuit counterpart of RunShortCircuitCompensationBySerialPort, used by
        /// CompensateRunOpenCircuit.
        /// </summary>
        public static string RunOpenCircuitCompensationBySerialPort(SerialPort sp)
        {
            var updatedLog = RunOpenCircuitCompensation("E_OCOMP_A" + Environment.NewLine, sp);
            return updatedLog;
        }

        /// <summary>
        /// Same exchange rules as RunShortCircuitCompensation, except that only the two
        /// open-circuit commands enable collection and the result line is the one containing
        /// A_OCOMP_E.
        /// </summary>
        public static string RunOpenCircuitCompensation(string command, SerialPort sp)
        {
            string finalResult = "";
            try
            {
                sp.Write(command);
            }
            catch (Exception)
            {
                throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
            }
            while (true)
            {
                if (sp.BytesToRead > 0)
                {
                    string dataToRead = sp.ReadLine() + "\n";
                    if (dataToRead.Contains("A_STAT,-1,0") || dataToRead.Contains("A_STAT,0,0"))
                    {
                        break;
                    }
                    else if (command.Contains("E_OCOMP_A") || command.Contains("E_MEAS_OCOMP_A"))
                    {
                        // The third comma field of the result line is returned alone, replacing
                        // the lines gathered earlier.
                        if (dataToRead.Contains("A_OCOMP_E"))
                        {
                            dataToRead = dataToRead.Replace("\r\n", "").Split(',')[2];
                            finalResult = dataToRead;
                            break;
                        }
                        else
                        {
                            // Unmatched lines accumulate, and a second field of "2" ends the read,
                            // as in the short-circuit exchange.
                            finalResult += dataToRead;
                            var getLastLines = dataToRead.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            var splitLastLine = getLastLines.Last().Split(',');
                            if (splitLastLine.Length > 1)
                            {
                                if (splitLastLine[1] == "2")
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return finalResult;
        }

        /// <summary>
        /// Runs the load-compensation exchange for each entry of the commands list, with the same
        /// reading rules as RunShortCircuitCompensation and A_LCOMP_E as the result line.
        /// </summary>
        public static string RunLoadCompensationBySerialPort(SerialPort sp)
        {
            string updatedLog = "";
            // The list holds one command, so the outer loop runs once. With more entries, each
            // break below would leave only the inner read loop and then move to the next command.
            List<string> commands = new()
            {
                "E_LCOMP_A" + Environment.NewLine
            };

            foreach (string command in commands)
            {
                try
                {
                    sp.Write(command);
                }
                catch (Exception)
                {
                    throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                }
                while (true)
                {
                    if (sp.BytesToRead > 0)
                    {
                        string dataToRead = sp.ReadLine() + "\n";
                        if (dataToRead.Contains("A_STAT,-1,0") || dataToRead.Contains("A_STAT,0,0"))
                        {
                            break;
                        }
                        else if (command.Contains("E_LCOMP_A"))
                        {
                            if (dataToRead.Contains("A_LCOMP_E"))
                            {
                                dataToRead = dataToRead.Replace("\r\n", "").Split(',')[2];
                                // The result line discards the lines gathered earlier for this
                                // command.
                                updatedLog = dataToRead;
                                break;
                            }
                            else
                            {
                                updatedLog += dataToRead;
                                var getLastLines = dataToRead.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                var splitLastLine = getLastLines.Last().Split(',');
                                if (splitLastLine.Length > 1)
                                {
                                    if (splitLastLine[1] == "2")
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // As in the other exchanges, this is empty when a status line arrived before anything
            // else.
            return updatedLog;
        }

        /// <summary>
        /// Runs the measure form of a fixture compensation for one requested type. Short-circuit
        /// wins when both are listed, because the open-circuit branch is an else. A list holding
        /// only load compensation, or an empty list, runs nothing and returns an empty string.
        /// </summary>
        public static string MeasureCompensation(List<EnumCompensationType> enmCompensationType, SerialPort sp)
        {
            // Both flags start true, so a type that is not requested never triggers the
            // not-performed warning at the end.
            bool isShortCircuitCompensationPerformed = true;
            bool isOpenCircuitCompensationPerformed = true;
            var finalMeasurementResult = "";
            CompensationService compensationService = new();
            if (enmCompensationType.Exists(en => en == EnumCompensationType.ShortCircuit))
            {
                // Cancelling this first prompt skips the serial exchange entirely and leads to the
                // warning below.
                var confirmation = UiMessageBox.Show(Resources.ShortCircuitFixtureCompensation1 + Environment.NewLine + Resources.ShortCircuitFixtureCompensation2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (confirmation == DialogResult.OK)
                {
                    // Repeats until the instrument reports PASS or NONE or the user picks Cancel
                    // on the retry prompt; Retry sends the same measure command again.
                    while (true)
                    {
                        finalMeasurementResult = CompensationService.RunShortCircuitCompensation("E_MEAS_SCOMP_A" + Environment.NewLine, sp);
                        // PASS is matched anywhere in the returned text, so a gathered log line
                        // that contains it also counts.
                        if (finalMeasurementResult.Contains("PASS"))
                        {
                            UiMessageBox.Show(Resources.FixtureCompensationSuccess1 + Environment.NewLine + Environment.NewLine + Resources.FixtureCompensationSuccess2, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else if (finalMeasurementResult.Contains("NONE"))
                        {
                            // NONE ends the loop without clearing the flag, so no not-performed
                            // warning follows.
                            UiMessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else
                        {
                            // Any other reply, including an empty one, brings up the Retry/Cancel
                            // prompt.
                            var checkAgain = UiMessageBox.Show(Resources.ShortCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.ShortCircuitFixtureCompensationFail2, Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                            if (checkAgain == DialogResult.Cancel)
                            {
                                isShortCircuitCompensationPerformed = false;
                                break;
                            }
                        }
                    }

                }
                else
                {
                    isShortCircuitCompensationPerformed = false;
                }
            }
            else if (enmCompensationType.Exists(en => en == EnumCompensationType.OpenCircuit))
            {
                var confirmation = UiMessageBox.Show(Resources.OpenCircuitFixtureCompensation1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensation2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        finalMeasurementResult = CompensationService.RunOpenCircuitCompensation("E_MEAS_OCOMP_A" + Environment.NewLine, sp);
                        // Unlike the short-circuit branch, a passing open-circuit run ends without
                        // a success message.
                        if (finalMeasurementResult.Contains("PASS"))
                        {
                            break;
                        }
                        else if (finalMeasurementResult.Contains("NONE"))
                        {
                            UiMessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else
                        {
                            var checkAgain = UiMessageBox.Show(Resources.OpenCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensationFail2, Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                            if (checkAgain == DialogResult.Cancel)
                            {
                                isOpenCircuitCompensationPerformed = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isOpenCircuitCompensationPerformed = false;
                }
            }

            // At most one flag can be false, because only one branch runs, and either one produces
            // the same single warning.
            if (!isShortCircuitCompensationPerformed || !isOpenCircuitCompensationPerformed)
            {
                UiMessageBox.Show(Resources.CompensationNotPerform, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // After a cancelled retry, this holds the last failing reply. After a cancelled first
            // prompt, it is empty.
            return finalMeasurementResult;
        }


        /// <summary>
        /// Decides whether testing may go on as far as short-circuit compensation is concerned. If
        /// no test in the general, audit or diagnostic list needs it, it returns true without using
        /// confirmation or the port. Otherwise the caller's confirmation must be OK, the exchange
        /// repeats until PASS or NONE, and false comes only from a non-OK confirmation or a
        /// cancelled retry.
        /// </summary>
        public static bool CompensateRunShortCircuit(DialogResult confirmation, SerialPort sp)
        {
            bool isContinue = true;
            // All three global lists are checked every time, even when the first already needs
            // compensation, and each must be non-null because the checks enumerate it.
            bool isShortCircuitCompensationRequired = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.ShortCircuit);
            bool isShortCircuitCompensationRequiredAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.ShortCircuit);
            bool isShortCircuitCompensationRequiredDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.ShortCircuit);
            // One run covers all three lists; they are not compensated separately.
            if (isShortCircuitCompensationRequired || isShortCircuitCompensationRequiredAudit || isShortCircuitCompensationRequiredDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        var resultOfShortCircuitCompensation = CompensationService.RunShortCircuitCompensationBySerialPort(sp);
                        if (resultOfShortCircuitCompensation.Contains("PASS"))
                        {
                            break;
                        }
                        else if (resultOfShortCircuitCompensation.Contains("NONE"))
                        {
                            // NONE shows the no-program message but leaves isContinue true, so
                            // testing may continue.
                            UiMessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else
                        {
                            // Retry reruns the plain short-circuit command, while Cancel makes the
                            // method return false.
                            var checkAgain = UiMessageBox.Show(Resources.ShortCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.ShortCircuitFixtureCompensationFail2, Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                            if (checkAgain == DialogResult.Cancel)
                            {
                                isContinue = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isContinue = false;
                }
            }
            return isContinue;
        }

        /// <summary>
        /// Open-circuit counterpart of CompensateRunShortCircuit, with the same return rules and
        /// the open-circuit check across the three global lists.
        /// </summary>
        public static bool CompensateRunOpenCircuit(DialogResult confirmation, SerialPort sp)
        {
            bool isContinue = true;
            bool isOpenCircuitCompensationRequired = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.OpenCircuit);
            bool isOpenCircuitCompensationRequiredAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.OpenCircuit);
            bool isOpenCircuitCompensationRequiredDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.OpenCircuit);
            if (isOpenCircuitCompensationRequired || isOpenCircuitCompensationRequiredAudit || isOpenCircuitCompensationRequiredDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        var resultOfOpenCircuitCompensation = CompensationService.RunOpenCircuitCompensationBySerialPort(sp);
                        if (resultOfOpenCircuitCompensation.Contains("PASS"))
                        {
                            break;
                        }
                        else if (resultOfOpenCircuitCompensation.Contains("NONE"))
                        {
                            UiMessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else
                        {
                            var checkAgain = UiMessageBox.Show(Resources.OpenCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensationFail2, Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                            if (checkAgain == DialogResult.Cancel)
                            {
                                isContinue = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isContinue = false;
                }
            }
            return isContinue;
        }

        /// <summary>
        /// Load-compensation counterpart. It is required only when some test of a load type has a
        /// positive first compensation value, and the exchange sends E_LCOMP_A.
        /// </summary>
        public static bool CompensateRunLoadCompensation(DialogResult confirmation, SerialPort sp)
        {
            bool isContinue = true;
            CompensationService compensationService = new();


            bool isLoadCompensationRequired = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.LoadCompensation);
            bool isLoadCompensationRequiredAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.LoadCompensation);
            bool isLoadCompensationRequiredDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.LoadCompensation);
            // A need found in any one list is enough to run the load compensation once.
            if (isLoadCompensationRequired || isLoadCompensationRequiredAudit || isLoadCompensationRequiredDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        var resultOfLoadCompensation = CompensationService.RunLoadCompensationBySerialPort(sp);
                        if (resultOfLoadCompensation.Contains("PASS"))
                        {
                            break;
                        }
                        else if (resultOfLoadCompensation.Contains("NONE"))
                        {
                            UiMessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }
                        else
                        {
                            // The failure prompt uses the load-compensation resource texts, and
                            // choosing Cancel returns false.
                            var checkAgain = UiMessageBox.Show(Resources.LoadCompernsationFail1 + Environment.NewLine + Resources.LoadCompernsationFail2, Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                            if (checkAgain == DialogResult.Cancel)
                            {
                                isContinue = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    isContinue = false;
                }
            }
            // True when no load compensation is needed, after PASS, or after NONE.
            return isContinue;
        }
    }
}
