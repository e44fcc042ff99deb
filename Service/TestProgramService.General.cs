/*
 * Turns one comma-separated test line into a TestTakenGeneral record. The first field is parsed as
 * an EnumTestType name, and a parameterless method of the same name is invoked by reflection on a
 * new TestInstance. The shared static TestTypesGrouping.TestTypesGroupings list is then scanned
 * group by group, GT1 to GT29, for the type's numeric value. The first group that lists it selects
 * a pair of calls: the TestTypesGroupingService method of that group builds test.Test from the
 * reflected result and the split fields, and only then does the UIOutputService method of the same
 * group derive test.UIOutput from that Test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType;
using Newtonsoft.Json;
using Service.TestOuput;
using Service.TestType;

namespace Service
{
    public partial class TestProgramService: Model.TestProgram.TestProgram
    {

        /// <summary>
        /// Static and stateless apart from the shared grouping list. TestLine must be non-null, or
        /// Split throws a NullReferenceException. Its first field must parse as an EnumTestType, or
        /// Enum.Parse throws an ArgumentException.
        /// </summary>
        public static  TestTakenGeneral ExtractTest(string TestLine)
        {
            // A fresh service is created on every call, but only the one method of the matching
            // group is ever called on it.
            TestTypesGroupingService testTypesGroupingService = new TestTypesGroupingService();

            // Empty fields are kept, so "A,5," splits into three entries with the last one empty.
            // The whole array, including the type name at index 0, goes to the group method, which
            // reads the remaining fields by position.
            var TestTaken = TestLine.Split(',');

            // This overload is case-sensitive. It also accepts a numeric string, which yields that
            // value even if no member is defined for it. The reflection lookup below would then
            // find no method, and the group scan would likely match nothing.
            EnumTestType TestType = (EnumTestType)Enum.Parse(typeof(EnumTestType), TestTaken[0]);

            // The groupings store the test type as a number, so the enum is converted once here
            // and compared by value in every branch.
            int TestTypeIndex = (int)TestType;

            // FileOutput keeps the raw, unsplit line. Test and UIOutput are filled only if a group
            // matches further down.
            var test = new TestTakenGeneral
            {
                EnmTestType = TestType,
                FileOutput = TestLine
            };

     
            TestInstance testClass = new TestInstance();

            // The lookup uses the enum member's name exactly. GetMethod returns null when no
            // public method has that name, and it throws AmbiguousMatchException when the name is
            // overloaded.
            var methodtest = testClass.GetType().GetMethod(test.EnmTestType.ToString());

            // Passing null as the arguments requires the found method to take no parameters. With
            // ?. the result is null when no method was found, and the null is passed on to the
            // group method. P is dynamic, so binding against it happens at run time inside the
            // group methods.
            dynamic P = methodtest?.Invoke(testClass,null) ;

            List<TestTypesGrouping> testTypesGroupings =new List<TestTypesGrouping>();
         

            // The static list is used directly. Each branch below re-filters it from the start, so
            // the cost grows with both the list size and the group's position in the chain.
            testTypesGroupings = TestTypesGrouping.TestTypesGroupings;

            // Branches are tested in order, and the first group containing the type wins. A type
            // value listed under both GT3 and GT5 would run only the GT3 pair. Where is applied
            // before Exists, so every grouping entry is visited before the membership test.
            if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT1).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                // Builds the parsed test object from the reflected value P and the split fields.
                // It must run before the UI call, which reads test.Test.
                test.Test = testTypesGroupingService.GT1(TestType, P, TestTaken);
                // Derives the display output from the Test just assigned, using the method of the
                // same group, so both steps interpret the line the same way.
                test.UIOutput = UIOutputService.GT1(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT2).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                // Same two-step pattern as GT1. Every group from here to GT29 pairs the
                // grouping-service method and the UIOutputService method of the same name.
                test.Test = testTypesGroupingService.GT2(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT2(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT3).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT3(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT3(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT4).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT4(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT4(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT5).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT5(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT5(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT6).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT6(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT6(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT7).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT7(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT7(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT8).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT8(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT8(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT9).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT9(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT9(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT10).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT10(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT10(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT11).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT11(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT11(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT12).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT12(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT12(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT13).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT13(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT13(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT14).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT14(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT14(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT15).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT15(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT15(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT16).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT16(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT16(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT17).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT17(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT17(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT18).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT18(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT18(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT19).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT19(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT19(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT20).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT20(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT20(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT21).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT21(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT21(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT22).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT22(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT22(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT23).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT23(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT23(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT24).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT24(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT24(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT25).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT25(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT25(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT26).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT26(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT26(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT27).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT27(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT27(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT28).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                test.Test = testTypesGroupingService.GT28(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT28(TestType, test.Test);
            }
            else if (testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT29).ToList().Exists(x => x.EnmTestType == TestTypeIndex))
            {
                // GT29 is the last group checked. A type listed in no group falls through with
                // nothing assigned and no exception raised.
                test.Test = testTypesGroupingService.GT29(TestType, P, TestTaken);
                test.UIOutput = UIOutputService.GT29(TestType, test.Test);
            }

            // When no group matched, the returned record carries only EnmTestType and FileOutput.
            // Test and UIOutput keep their defaults, so callers need to allow for them being
            // unset.
            return test;
        }
    }
}
