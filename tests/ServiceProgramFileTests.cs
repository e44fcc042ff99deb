/*
 * Checks that the program-file service reads a program text into its model and writes it back
 * unchanged. A full CRLF program, with every section and one test line of each group kind, is
 * parsed; each test line is compared with the service's own group writer where one exists, and the
 * whole output is compared with the input. A second test builds a program from test objects,
 * writes it, and reads the text back. The rest check that malformed test lines throw, that the
 * auto-program HPF path adds a line built from the given terminal lists, and that an out-of-range
 * value throws with its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Enums;
using Model.ProgramOption;
using Model.TestProgram;
using Service;
using Service.TestOuput;
using Service.TestType;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the xUnit collection with the schematic menu tests, so these never run in parallel
    /// with them while GlobalVariableService state is read or changed.
    /// </summary>
    [Collection("GlobalVariableService")]
    public class ServiceProgramFileTests
    {
        // One line of every group kind (GT1..GT29), with limits, user offsets and compensation set.
        static readonly string[] TestLines =
        {
            "LS, VPA, 12.5m, 12.5, M, A1, A2, 7n, 2n, -05.00, 05.00, 4n, **********",
            "IR, XA, 500, L, C1 C2 , C1 C2 , 2M, 3M, 4, **********",
            "DCVB, VA, 1m, 1, A1 A2 , B1 B2 , 10, 500, 2k, 5, **********",
            "VS, VA, M, A1, A2, 7u, 1u, 2m, 3n, **********",
            "SURG, VA, 1k, 10, 0.0000, A1, A2, 2m, 1m, 5m, 1u, **********",
            "CTY, X, 02.00, A1 A2, B1 B2, 20k, **********",
            "R2, XA, M, A1, A2, B1, B2, 10m, 1, 2, -05.00, 05.00, 3m, **********",
            "L2, VAA, 1, 1k, M, A1, A2, B1, B2, 500m, 1.2, -03.00, 04.00, 2n, **********",
            "LL, VVA, 10m, 1k, M, A1, A2, B1, B2, C1 C2 , 5n, 10n, 20n, 3n, **********",
            "C, VA, 1, 1k, M, A1 B1 , A2 B2 , 3n, 10p, 1n, 5p, **********",
            "C2, XA, 10m, 1k, M, A1 , A2 , B1 , B2 , 100m, 2, -05.00, 05.00, 3m, **********",
            "TR, PA, 1, 1k, M, A1, A2, B1, B2, C1, C2, 2m, 1:10, -02.00, 03.00, +, 5m, **********",
            "CTM, PA, 1, 2, 3, L, A1, A2, B1, B2, 1m, 1:100k, -01.00, 01.00, -, 2m, **********",
            "VOC, AVVA, 1, 50, 2, M, A1, A2, B1, B2, 3m, 100m, 650, +, 4m, **********",
            "PHAS, VA, 10m, 1k, M, A1, A2, B1, B2, C1, C2, 2, -10, 10, 1, **********",
            "ILOS, VA, 1, 1k, M, A1, A2, B1, B2, 600, 600, 1, -3, 3, 2, **********",
            "RLOS, VA, 1, 1k, M, A1, A2, 600, 0, 1, -20, 0, 2, **********",
            "LBAL, VA, 1, 1k, M, A1, A2, A3, B1, B2, 1, -60, 0, 2, **********",
            "GBAL, V, 1, 1k, M, A1 A3, A2, B1, B2, C1 C3, C2, D1, D2, 2, -60, 0, **********",
            "RESP, VA, 1, 1k, 1k 2k 5k, M, A1, A2, B1, B2, 1, -3, 3, 2, **********",
            "PWRF, RVA, 10, 50, M, A1, A2, 100m, 200m, 900m, 50m, **********",
            "STRW, XA, 100, 50, 1, A1, A2, 1, 10, 2, **********",
            "HPF, XA, 1k, 2, A1 A2 , B1 SC1 , 5u, 1m, 2u, **********",
            "Z, VVA, 10m, 1k, M, A1, A2, 5m, 1, 2, 3m, **********",
            "WATT, VVA, 100, 100, 50, M, A1, A2, 5m, 1, 2, 3m, **********",
            "TRIM, , Adjust the previous test on failure, Trimming Adjustment, TRIM, False, **********",
            "OUT, X, 05, **********",
            "WAIT, 1, 500m, 1, **********",
            "CTP, VA, 1, 2, 3, M, A1, A2, B1, B2, 1, -2, 3, 4, **********",
            // A bias current under 1 mA, as the writer gives it.
            "LSB, VVN, 10m, 1k, 500u, M, A1, A2, 0, 20m, 0, **********",
        };

        // The program's own writer for a group, where 003 holds one (the others are written by the forms).
        static string Rewrite(TestTakenGeneral t)
        {
            // First throws if the test type has no grouping entry; adding 1 to GroupType gives the
            // number in the writer's name, so GroupType 0 looks up GT1.
            int group = (int)TestTypesGrouping.TestTypesGroupings.First(x => x.EnmTestType == (int)t.EnmTestType).GroupType + 1;
            // GetMethod returns null when FileOutputService has no public GTn method for the
            // group, and the ?. then gives null to the caller; Invoke gets a null target because
            // the writers are static.
            return (string)typeof(FileOutputService).GetMethod("GT" + group)?.Invoke(null, new object[] { t.EnmTestType, t.Test });
        }

        [Fact]
        public void CrlfProgramReadsIntoModelAndWritesBackIdentical()
        {
            // Sections, blank lines included, are laid out exactly as the writer produces them,
            // because the last assertion compares the written text with this input character for
            // character.
            var lines = new List<string> { "[Definition]", "", "01", "", "[Part]", "", "PART1", "", "[Fixture]", "", "FIX1", "",
                "[Schematic]", "", "1, L, 1, A1, 1", "1, R, 2, B1, 2", "", "[Header]", "", "00010000100010", "", "", "1,5,0,0", "",
                "[Bins]", "", "3", "", "[Listing]", "" };
            lines.AddRange(TestLines);
            lines.AddRange(new[] { "", "[Error Codes]", "", "1, #FF0000, E1", "29, #00FF00, E29", "", "[Custom Text]", "", "TRUE",
                "Line one", "*", "*", "*", "*", "*", "Line seven", "", "[External Source]", "", "AC,1,2,3,4,5,6,7,1" });
            // The text ends with a trailing CRLF; the output is converted from Environment.NewLine
            // to CRLF before the comparison, so the check holds with either line ending.
            string file = string.Join("\r\n", lines) + "\r\n";

            var program = new TestProgramService(file);

            Assert.Equal("PART1", program.Part.Value);
            // Values[1] is the second schematic line, "1, R, 2, B1, 2".
            Assert.Equal(EnumPlatformSide.R, program.Schematic.Values[1].PlatformSide);
            Assert.Equal("1,5,0,0", program.Header.AqlValue);
            // A "*" line reads back as an empty string: Values[1] comes from the first "*" after
            // "Line one".
            Assert.Equal("", program.CustomTextOption.Values[1]);
            Assert.Equal("1", program.ExternalSource.AmplifierDCCoupled);
            // Index 1 is the second error-code line, "29, #00FF00, E29".
            Assert.Equal("E29", program.GetTestTakenListGenErrorCode(program.ListingGenErrorColorcode.Value)[1].ErrorCode);

            var tests = program.GetTestTakenListGeneral(program.ListingGeneral.Value);
            // Each parsed test keeps its source line unchanged as FileOutput, in listing order.
            Assert.Equal(TestLines, tests.Select(t => t.FileOutput));
            foreach (var t in tests)
            {
                Assert.NotNull(t.Test);
                Assert.NotNull(t.UIOutput);
                string rewritten = Rewrite(t);
                // A null result means the group has no writer here; such lines are checked only by
                // the whole-file comparison.
                if (rewritten != null)
                    Assert.Equal(t.FileOutput, rewritten);
            }
            Assert.StartsWith("High-Pot Filter", tests.Single(t => t.EnmTestType == EnumTestType.HPF).UIOutput);
            // The first test is the LS line, whose UI text pads the high terminal with 57 spaces
            // before the low terminal.
            Assert.Contains("\tHigh Terminal: A1" + new string(' ', 57) + "Low Terminal: A2", tests[0].UIOutput);
            // The VS line's user offset of 7u is shown as "7 uVs".
            Assert.Contains("User Offset:  7 uVs", tests.Single(t => t.EnmTestType == EnumTestType.VS).UIOutput);

            Assert.Equal(file, program.GetTestProgramOutput().Replace(Environment.NewLine, "\r\n"));
        }

        [Fact]
        public void WrittenProgramReadsBack()
        {
            var instance = new TestInstance();
            // dynamic is used because each TestInstance method returns a differently shaped test
            // object; the offset and WAIT values set here are the ones checked after the round
            // trip.
            dynamic l2 = instance.L2();
            l2.UserOffset.UserOffsetEnable = true;
            l2.UserOffset.UserOffsetValue = 0.5f;
            dynamic wait = instance.WAIT();
            wait.Wait.WaitObjects[0].Value = 2;
            wait.Wait.WaitObjects[0].Option.OptionValue = "Sec";
            wait.Wait.WaitObjects[1].Value = 1;
            // Each builder gives a TestTaken whose FileOutput becomes one line of its listing,
            // ended with a newline as the reader expects.
            TestTakenGeneral general = TestTakenOutput.GT8(EnumTestType.L2, l2);
            TestTakenAudit audit = TestTakenOutput.GT28Audit(EnumTestType.WAIT, wait);
            TestTakenDiagnostic diagnostic = TestTakenOutput.GT26Diagnostic(EnumTestType.TRIM, instance.TRIM());
            // Only some sections are set; the fixture, for one, is left unset.
            var program = new TestProgramService
            {
                Part = new Part { Value = "P2" },
                Header = ProgramOptionService.GetHeader(new HeaderOption { StopOnFail = true }),
                ListingGeneral = new ListingGeneral { Value = general.FileOutput + Environment.NewLine },
                ListingAudit = new ListingAudit { RunAuditTest = "5", Value = audit.FileOutput + Environment.NewLine },
                ListingDiagnostic = new ListingDiagnostic { Value = diagnostic.FileOutput + Environment.NewLine },
                ListingDiagErrorColorcode = new ListingDiagErrorColorCode { Value = "3, #0000FF, E3" + Environment.NewLine },
            };

            var back = new TestProgramService(program.GetTestProgramOutput());

            // The fixture was never set, yet it reads back as the part value P2.
            Assert.Equal("P2", back.Fixture.Value);
            // This is the header string expected when StopOnFail is the only option set.
            Assert.Equal("00010000000010", back.Header.Value);
            var l2Back = back.GetTestTakenListGeneral(back.ListingGeneral.Value).Single();
            Assert.Equal(general.FileOutput, l2Back.FileOutput);
            Assert.Equal(0.5f, (float)l2Back.Test.UserOffset.UserOffsetValue);
            Assert.Equal("5", back.ListingAudit.RunAuditTest);
            var waitBack = back.GetTestTakenListAudit(back.ListingAudit.Value).Single();
            Assert.Equal(1f, (float)waitBack.Test.Wait.WaitObjects[1].Value);
            // The audit line read back is rewritten with the GT28 writer and must match the line
            // that was written.
            Assert.Equal(audit.FileOutput, FileOutputService.GT28(EnumTestType.WAIT, waitBack.Test));
            var trimBack = back.GetTestTakenListDiagnostic(back.ListingDiagnostic.Value).Single();
            Assert.Equal(diagnostic.UIOutput, trimBack.UIOutput);
            Assert.Equal("E3", back.GetTestTakenListDiagErrorCode(back.ListingDiagErrorColorcode.Value).Single().ErrorCode);
        }

        [Fact]
        public void MalformedTestLineIsRefused()
        {
            // An unknown code fails Enum.Parse; a known code with missing fields runs off the end.
            Assert.Throws<ArgumentException>(() => TestProgramService.ExtractTest("LX, VN, M, A1, A2, 0, 0, 0, **********"));
            // A known code with too few fields fails while reading past the end of the split
            // fields, not with a parse error.
            Assert.Throws<IndexOutOfRangeException>(() => TestProgramService.ExtractTestAudit("LS, VPA, 12.5m"));
        }

        [Fact]
        public void AutoProgramHpfUsesTheTestsOwnTerminals()
        {
            dynamic hpf = new TestInstance().HPF();
            // The test is appended to GlobalVariableService.TestTakenListGeneral, so the check
            // takes the last HPF entry there; the expected line has the first list as "A1 A2 " and
            // the second and third lists joined as "B1 SC1 ".
            AutoProgramService.HPF("General", new List<string> { "A1", "A2" }, new List<string> { "B1" }, new List<string> { "SC1" }, hpf, 0);

            var added = GlobalVariableService.TestTakenListGeneral.Last(t => t.EnmTestType == EnumTestType.HPF);
            Assert.Equal("HPF, XN, 0, 0, A1 A2 , B1 SC1 , 0, 10m, **********", added.FileOutput);
        }

        [Fact]
        public void OutOfRangeInputIsRefusedWithItsMessage()
        {
            // The range is 1m to 5 V and the value 9 is above it; the exception's message begins
            // with the fixed text shown, followed by the name passed in.
            var e = Assert.Throws<Exception>(() => InputValidationService.ValidateInputRange("Voltage", RangeService.SetRange("1m", "5", "V"), "V", 9));
            Assert.StartsWith("{0} is not within the range of allowed value. Voltage", e.Message);
        }
    }
}
