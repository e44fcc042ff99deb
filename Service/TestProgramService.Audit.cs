/*
 * Turns one comma-separated test line into a TestTakenAudit record. The first field names an
 * EnumTestType, and a parameterless method of the same name on TestInstance is invoked by
 * reflection to create a starting test object. The type's integer value is looked up in the shared
 * TestTypesGrouping.TestTypesGroupings table. The first group type that lists it, checked from GT1
 * through GT29, picks a matching pair of builders: TestTypesGroupingService builds the test from
 * the split fields, and UIOutputService then renders that result for display. The raw line is kept
 * on the audit next to both results.
 */
using Model.Enums;
using Model.TestProgram;
using Service.TestOuput;
using Service.TestType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace Service
{
    public partial class TestProgramService : TestProgram
    {
        /// <summary>
        /// Static, so it needs no TestProgramService instance. A null TestLine throws on Split. An
        /// empty line splits to a single empty field, which Enum.Parse rejects, so every usable
        /// line must start with a test type name.
        /// </summary>
        public static TestTakenAudit ExtractTestAudit(string TestLine)
        {
            // A new grouping service is created on each call. The UI side is called through
            // UIOutputService's type instead, so only this builder needs an instance.
            TestTypesGroupingService TestTypesGroupingService = new TestTypesGroupingService();
            // Every field goes on to the chosen builder, including the type name at index 0, so
            // builders read their values by position after it. A line such as "Name,1,2" yields
            // three fields: "Name", "1" and "2".
            string[] extractCmd = TestLine.Split(',');
            // The parse is case-sensitive and throws if the first field is not an enum name or a
            // numeric string. A numeric first field parses even when no member has that value.
            EnumTestType enmTestType = (EnumTestType)Enum.Parse(typeof(EnumTestType), extractCmd[0]);
            // The grouping table stores test types as plain ints, so the enum is converted once
            // here for every comparison below.
            int testTypeIndex = (int)enmTestType;
            TestTakenAudit TestAudit = new TestTakenAudit();
            TestAudit.EnmTestType = enmTestType;
            // The full unsplit line is stored, so the audit can reproduce the original input next
            // to the parsed test.
            TestAudit.FileOutput = TestLine;
            TestInstance TheTestInstance = new TestInstance();
            // The lookup finds a public method whose name is exactly the enum member's name. If
            // there is none, the null-conditional leaves Test null and the builders receive null.
            // Because Test is dynamic, each GTn call below is bound at runtime using the object's
            // actual type.
            dynamic Test = TheTestInstance.GetType().GetMethod(enmTestType.ToString())?.Invoke(TheTestInstance, null);
            List<TestTypesGrouping> TestTypesGroupings = new List<TestTypesGrouping>();
            // The list actually used is the static TestTypesGroupings collection, so every call
            // reads the same shared table. A change to that table changes routing for all later
            // lines.
            TestTypesGroupings = TestTypesGrouping.TestTypesGroupings;
            // The Where/ToList/Exists chain holds only when some entry has both GroupType GT1 and
            // the line's integer type. For example, if the type's value is 7, this branch runs
            // only if an entry pairs GT1 with 7. Because the chain is an if/else-if ladder, a type
            // listed under several groups is handled only by the lowest-numbered one.
            if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT1).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The builder fills the reflected test object from the split fields. Its result
                // replaces TestAudit.Test and becomes the input for the UI step.
                TestAudit.Test = TestTypesGroupingService.GT1(enmTestType, Test, extractCmd);
                // This runs after the build step because it reads the finished TestAudit.Test.
                // Swapping the two lines would render an unset test.
                TestAudit.UIOutput = TestOuput.UIOutputService.GT1(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT2).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Every later branch follows the GT1 pattern. Each GTn grouping-service method is
                // paired with the UIOutputService method of the same number, so adding a group
                // type means adding both methods and a matching branch.
                TestAudit.Test = TestTypesGroupingService.GT2(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT2(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT3).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT3(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT3(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT4).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT4(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT4(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT5).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT5(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT5(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT6).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT6(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT6(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT7).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT7(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT7(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT8).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT8(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT8(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT9).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT9(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT9(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT10).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT10(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT10(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT11).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT11(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT11(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT12).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT12(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT12(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT13).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Matching still goes by group number rather than by position in the table. Moving
                // an entry to a different GroupType moves its type to a different builder pair.
                TestAudit.Test = TestTypesGroupingService.GT13(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT13(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT14).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT14(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT14(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT15).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT15(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT15(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT16).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT16(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT16(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT17).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT17(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT17(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT18).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT18(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT18(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT19).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT19(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT19(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT20).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT20(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT20(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT21).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT21(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT21(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT22).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT22(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT22(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT23).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT23(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT23(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT24).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT24(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT24(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT25).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT25(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT25(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT26).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT26(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT26(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT27).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT27(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT27(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT28).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                TestAudit.Test = TestTypesGroupingService.GT28(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT28(enmTestType, TestAudit.Test);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT29).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This is the last group checked. A type missing from GT1 through GT29 gets
                // neither Test nor UIOutput set in this method.
                TestAudit.Test = TestTypesGroupingService.GT29(enmTestType, Test, extractCmd);
                TestAudit.UIOutput = TestOuput.UIOutputService.GT29(enmTestType, TestAudit.Test);
            }
            // The audit is returned even when no group matched. In that case only EnmTestType and
            // FileOutput are set here, so callers should not assume Test or UIOutput were filled.
            return TestAudit;
        }
    }
}
