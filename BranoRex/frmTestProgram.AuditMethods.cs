/*
 * Builds or reuses the test object for one audit step and uses the TestTypesGrouping table to
 * match its type index to one of many group-specific settings dialogs. It shows that dialog
 * modally and, on OK, writes the result back into GlobalVariableService.TestTakenListAudit and the
 * lbxTestsTakenAudit listbox. The steps run in a fixed order. First the test is obtained, from the
 * existing entry on Edit or by reflection on TestInstance on Add, and STRX or WATX power limits
 * are adjusted on Edit. Then the dialog is chosen and built, titled from lbxTestList, given a
 * fixed font and shown. Last, the result is stored, the owning test program is marked as changed
 * and, after an Add, the numbering is refreshed. The test travels as a dynamic value until it is
 * assigned to the interface that the chosen dialog's constructor expects.
 */
#nullable disable
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BranoRex.TestType;

using Model.TestProgram;
using Service;
using Service.TestType;

using Model.Enums;

using Model.TestType.Interface;
using SchematicDefinition;
using Model;

using System.Drawing;

namespace BranoRex
{
    public partial class frmTestProgram
    {
        /// <summary>
        /// Opens the settings dialog for one audit test step and writes the result into the audit
        /// list. On Edit the dialog is seeded with testTakenAudit.Test and testTakenIndex picks the
        /// slot to overwrite. On Add a fresh test is built from testType and testTakenIndex is not
        /// read. GlobalVariableService.TestTakenListAudit and lbxTestsTakenAudit are kept the same
        /// length, so entry i in one matches row i in the other.
        /// </summary>
        public void AddOrEditTestAudit(EnumTestAction action, int testTypeIndex, TestTakenAudit testTakenAudit, int testTakenIndex = -1)
        {
            List<TestTypesGrouping> _testTypesGroupings = new();
            _testTypesGroupings = TestTypesGrouping.TestTypesGroupings;
            // Every branch of the group chain below either assigns frmTest or returns, so the
            // dialog that is titled and shown is always one built by that chain.
            FormTest frmTest = new FormTest(testTypeIndex);
            // The cast does not check the range. An index with no matching enum member makes
            // ToString yield its digits. On Add, GetMethod then finds no method of that name,
            // Invoke throws, and the catch below ends the call.
            EnumTestType testType = (EnumTestType)testTypeIndex;
            // Created on every call but read only on the Add path, where its public methods serve
            // as factories that are looked up by the enum name.
            TestInstance testInstance = new TestInstance();
            // Declared dynamic so that one variable can hold the object from either path and be
            // handed to whichever group interface the dialog needs. Member access on test is also
            // bound at run time, not checked at compile time.
            dynamic test;
            // Any action other than Edit takes the Add path. On Edit, testTakenAudit must not be
            // null, because its Test is read straight away.
            if (action == EnumTestAction.Edit)
            {
                // For every type other than STRX and WATX, this is the object the dialog receives,
                // with no limit changes applied.
                test = testTakenAudit.Test;
                // Only STRX and WATX are adjusted, and only on Edit. The flag picks a ceiling
                // of 40 W or 6000 W (6 kW), and the readable text must match the number. These
                // writes change testTakenAudit.Test before the dialog opens, so they stay in place
                // even if the dialog is cancelled or the type is unsupported.
                if (GlobalVariableService.ChangeLimitSTRX_WATX)
                {
                    // Compared by enum value. For every other type neither inner branch runs, and
                    // test keeps the value set just above.
                    if (testType == EnumTestType.STRX)
                    {
                        // STRX keeps its range in the first LimitsObjects entry, so that list
                        // must hold at least one item.
                        testTakenAudit.Test.Limit.LimitsObjects[0].Option.Range1.Max = 40F;
                        // Max and the readable text are written as a pair. Changing one without
                        // the other would leave the text describing a ceiling that differs from
                        // the stored Max.
                        testTakenAudit.Test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                        // test is read again after the limit writes, so the dialog is handed
                        // testTakenAudit.Test as it stands once they are done.
                        test = testTakenAudit.Test;
                    }
                    else if (testType == EnumTestType.WATX)
                    {
                        // WATX keeps maximum, minimum and nominal as separate units. All three get
                        // the same ceiling so that none is left at the other limit.
                        testTakenAudit.Test.Limit.MaximumUnit.Range1.Max = 40F;
                        testTakenAudit.Test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        testTakenAudit.Test.Limit.MinimumUnit.Range1.Max = 40F;
                        testTakenAudit.Test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        testTakenAudit.Test.Limit.NominalUnit.Range1.Max = 40F;
                        testTakenAudit.Test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        test = testTakenAudit.Test;
                    }
                }
                else
                {
                    // Reached whenever ChangeLimitSTRX_WATX is false. An STRX or WATX test that
                    // earlier received the 40 W ceiling is set back to 6 kW the next time it is
                    // edited with the flag off.
                    if (testType == EnumTestType.STRX)
                    {
                        // Same targets as the flag branch above, but with the 6 kW ceiling.
                        testTakenAudit.Test.Limit.LimitsObjects[0].Option.Range1.Max = 6000F;
                        // 6000F expresses 6 kW in the same unit as the 40F used for 40 W in the
                        // flag branch, so both branches store watts.
                        testTakenAudit.Test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                        test = testTakenAudit.Test;
                    }
                    else if (testType == EnumTestType.WATX)
                    {
                        // All three WATX units receive the same 6000 value, mirroring the three 40
                        // W writes in the flag branch.
                        testTakenAudit.Test.Limit.MaximumUnit.Range1.Max = 6000F;
                        testTakenAudit.Test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        testTakenAudit.Test.Limit.MinimumUnit.Range1.Max = 6000F;
                        testTakenAudit.Test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        testTakenAudit.Test.Limit.NominalUnit.Range1.Max = 6000F;
                        testTakenAudit.Test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        test = testTakenAudit.Test;
                    }
                }
            }
            else
            {
                // The Add path never runs the STRX and WATX limit writes, so a newly built test
                // keeps whatever ceiling its TestInstance factory gives it.
                try
                {
                    // On Add, TestInstance must have a public parameterless method named exactly
                    // like the enum member, for example STRX. If none exists, GetMethod yields
                    // null and Invoke throws. Any exception thrown inside the factory method is
                    // caught the same way. Both cases end the method silently, with no dialog and
                    // no change.
                    test = testInstance.GetType().GetMethod(testType.ToString()).Invoke(testInstance, null);
                }
                catch
                {
                    // Ends the call without the message box that the unsupported-type path shows.
                    // A failed Add therefore gives the user no visible sign.
                    return;
                }
            }
            // Groups are tested in order GT1 to GT29, and the first group listing testTypeIndex
            // picks the dialog. If a type is listed in two groups, the earlier one wins. Each
            // branch assigns the dynamic test to that group's interface. This conversion is
            // checked at run time and throws if the test object does not implement that interface.
            var testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT1).ToList();
            // Exists compares the int testTypeIndex with each row's EnmTestType. Each GT step
            // filters the table again, so a type found only in GT29 causes 29 filter passes before
            // its dialog is chosen.
            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT4, GT24 and GT25 convert to exactly this interface as well. The group, not the
                // interface, decides which dialog class opens.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG0 = test;
                // SelectedTab belongs to this form and is passed on with the type and the test.
                // Every dialog except the trim dialog takes these three arguments in this order.
                frmTest = new TestType.frmTest1(SelectedTab, testType, atTestG0);
            }
            else
            {
                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT2).ToList();
                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                {
                    // GT23 converts to this identical ITestHiLoAvailUsed with ILimitAny. GT10 and
                    // GT11 use the same interface with ILimitMinMax and ILimitMatchingNominalRatio
                    // instead.
                    ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> atTestG1 = test;
                    frmTest = new TestType.frmTest2(SelectedTab, testType, atTestG1);
                }
                else
                {
                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT3).ToList();
                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                    {
                        // This interface has no IIntegration argument. The object must provide
                        // only the parameter, available/used terminal, min/max limit, offset and
                        // compensation parts.
                        ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> atTestG2 = test;
                        frmTest = new TestType.frmTest3(SelectedTab, testType, atTestG2);
                    }
                    else
                    {
                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT4).ToList();
                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                        {
                            // The interface is the same as in GT1, but the dialog is frmTest4. A
                            // type also listed in GT1 would open frmTest1 instead, because GT1 is
                            // tested first.
                            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG3 = test;
                            frmTest = new TestType.frmTest4(SelectedTab, testType, atTestG3);
                        }
                        else
                        {
                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT5).ToList();
                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                            {
                                // Like GT3, this interface has no integration argument, but it
                                // uses high/low terminals where GT3 uses available/used terminals.
                                ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG4 = test;
                                frmTest = new TestType.frmTest5(SelectedTab, testType, atTestG4);
                            }
                            else
                            {
                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT6).ToList();
                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                {
                                    // The only group whose terminal and limit arguments are the
                                    // base ITerminal and ILimit rather than one of the more
                                    // specific kinds.
                                    ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> atTestG5 = test;
                                    frmTest = new TestType.frmTest6(SelectedTab, testType, atTestG5);
                                }
                                else
                                {
                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT7).ToList();
                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                    {
                                        // GT7 and GT8 share ITestWith2TerminalsXY and differ only
                                        // in the limit argument: XY resistance matching here and
                                        // nominal ratio matching in GT8.
                                        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> atTestG6 = test;
                                        frmTest = new TestType.frmTest7(SelectedTab, testType, atTestG6);
                                    }
                                    else
                                    {
                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT8).ToList();
                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                        {
                                            // The nominal-ratio limit kind also appears in GT11,
                                            // paired there with available/used terminals instead
                                            // of high/low ones.
                                            ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> atTestG7 = test;
                                            frmTest = new TestType.frmTest8(SelectedTab, testType, atTestG7);
                                        }
                                        else
                                        {
                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT9).ToList();
                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                            {
                                                // One of two group interfaces that take two terminal
                                                // arguments, here high/low and available/used. GT18
                                                // is the other.
                                                ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> atTestG8 = test;
                                                frmTest = new TestType.frmTest9(SelectedTab, testType, atTestG8);
                                            }
                                            else
                                            {
                                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT10).ToList();
                                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                {
                                                    // Same interface shape as GT2 and GT23, except that
                                                    // the limit argument is ILimitMinMax.
                                                    ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> atTestG9 = test;
                                                    frmTest = new TestType.frmTest10(SelectedTab, testType, atTestG9);
                                                }
                                                else
                                                {
                                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT11).ToList();
                                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                    {
                                                        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> atTestG10 = test;
                                                        frmTest = new TestType.frmTest11(SelectedTab, testType, atTestG10);
                                                    }
                                                    else
                                                    {
                                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT12).ToList();
                                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                        {
                                                            // GT12 and GT13 convert to the identical
                                                            // ITestWithPolarity type with the primary/secondary
                                                            // ratio-and-turns limit. They differ only in the
                                                            // dialog class they open.
                                                            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> atTestG11 = test;
                                                            frmTest = new TestType.frmTest12(SelectedTab, testType, atTestG11);
                                                        }
                                                        else
                                                        {
                                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT13).ToList();
                                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                            {
                                                                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> atTestG12 = test;
                                                                frmTest = new TestType.frmTest13(SelectedTab, testType, atTestG12);
                                                            }
                                                            else
                                                            {
                                                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT14).ToList();
                                                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                {
                                                                    // Combines the polarity argument of GT12 and GT13
                                                                    // with an IMeasurement argument and a plain min/max
                                                                    // limit.
                                                                    ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> atTestG13 = test;
                                                                    frmTest = new TestType.frmTest14(SelectedTab, testType, atTestG13);
                                                                }
                                                                else
                                                                {
                                                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT15).ToList();
                                                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                    {
                                                                        // GT29 uses this same interface but opens frmTest29,
                                                                        // and GT15 is tested first.
                                                                        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG14 = test;
                                                                        frmTest = new TestType.frmTest15(SelectedTab, testType, atTestG14);
                                                                    }
                                                                    else
                                                                    {
                                                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT16).ToList();
                                                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                        {
                                                                            // The terminal argument here is
                                                                            // ITerminalInputAndOutput, which appears in no other
                                                                            // group.
                                                                            ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> atTestG15 = test;
                                                                            frmTest = new TestType.frmTest16(SelectedTab, testType, atTestG15);
                                                                        }
                                                                        else
                                                                        {
                                                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT17).ToList();
                                                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                            {
                                                                                // IReferenceImpedance appears only in this group's
                                                                                // interface, as an extra argument between the offset
                                                                                // and the compensation.
                                                                                ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> atTestG16 = test;
                                                                                frmTest = new TestType.frmTest17(SelectedTab, testType, atTestG16);
                                                                            }
                                                                            else
                                                                            {
                                                                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT18).ToList();
                                                                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                {
                                                                                    // The second group with two terminal arguments. Here
                                                                                    // the first one is a high/low terminal with a common
                                                                                    // terminal.
                                                                                    ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG17 = test;
                                                                                    frmTest = new TestType.frmTest18(SelectedTab, testType, atTestG17);
                                                                                }
                                                                                else
                                                                                {
                                                                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT19).ToList();
                                                                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                    {
                                                                                        // ITerminal2HighAndLowWithOptional is used by this
                                                                                        // group alone.
                                                                                        ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> atTestG18 = test;
                                                                                        frmTest = new TestType.frmTest19(SelectedTab, testType, atTestG18);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT20).ToList();
                                                                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                        {
                                                                                            // GT20 and GT21 both carry IFrequency. GT20 pairs it
                                                                                            // with ILimitAny, while GT21 adds IMeasurement and
                                                                                            // uses ILimitMinMax.
                                                                                            ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> atTestG19 = test;
                                                                                            frmTest = new TestType.frmTest20(SelectedTab, testType, atTestG19);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT21).ToList();
                                                                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                            {
                                                                                                ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> atTestG20 = test;
                                                                                                frmTest = new TestType.frmTest21(SelectedTab, testType, atTestG20);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT22).ToList();
                                                                                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                {
                                                                                                    // The same generic ITest as GT1 except for the limit
                                                                                                    // argument, which is ILimitAny here instead of
                                                                                                    // ILimitMinMax.
                                                                                                    ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> atTestG21 = test;
                                                                                                    frmTest = new TestType.frmTest22(SelectedTab, testType, atTestG21);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT23).ToList();
                                                                                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                    {
                                                                                                        // The interface is identical to the one in GT2, but
                                                                                                        // the dialog class is frmTest23.
                                                                                                        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> atTestG22 = test;
                                                                                                        frmTest = new TestType.frmTest23(SelectedTab, testType, atTestG22);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT24).ToList();
                                                                                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                        {
                                                                                                            // GT24 and GT25 both repeat GT1's interface, and
                                                                                                            // each still opens its own dialog class.
                                                                                                            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG23 = test;
                                                                                                            frmTest = new TestType.frmTest24(SelectedTab, testType, atTestG23);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT25).ToList();
                                                                                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                            {
                                                                                                                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG24 = test;
                                                                                                                frmTest = new TestType.frmTest25(SelectedTab, testType, atTestG24);
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT26).ToList();
                                                                                                                if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                                {
                                                                                                                    // The trim dialog is the only one built without
                                                                                                                    // SelectedTab.
                                                                                                                    ITestTrim atTestG25 = test;
                                                                                                                    // ITestTrim takes no type arguments, unlike every
                                                                                                                    // other group interface in this chain.
                                                                                                                    frmTest = new TestType.frmTrim(testType, atTestG25);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT27).ToList();
                                                                                                                    if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                                    {
                                                                                                                        // The relay interface has a single IRelay argument
                                                                                                                        // and none of the integration, terminal, limit,
                                                                                                                        // offset or compensation arguments used by the
                                                                                                                        // measuring groups.
                                                                                                                        ITestRelay<IRelay> atTestG26 = test;
                                                                                                                        frmTest = new TestType.frmOut(SelectedTab, testType, atTestG26);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT28).ToList();
                                                                                                                        if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                                        {
                                                                                                                            // Like the relay group, the wait group's interface
                                                                                                                            // has one argument, IWait, and its own dialog class.
                                                                                                                            ITestWait<IWait> atTestG27 = test;
                                                                                                                            frmTest = new TestType.frmWait(SelectedTab, testType, atTestG27);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            testTypeGroup = _testTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT29).ToList();
                                                                                                                            if (testTypeGroup.Exists(x => x.EnmTestType == testTypeIndex))
                                                                                                                            {
                                                                                                                                // GT29 is the last group tested and reuses GT15's
                                                                                                                                // interface. A type listed in none of the 29 groups
                                                                                                                                // falls through to the message below.
                                                                                                                                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> atTestG28 = test;
                                                                                                                                frmTest = new TestType.frmTest29(SelectedTab, testType, atTestG28);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                // Types in no group end here, and the audit list and
                                                                                                                                // listbox are left untouched.
                                                                                                                                MessageBox.Show(Properties.Resources.TestNotSupported, Properties.Resources.CaptionNotSupported);
                                                                                                                                // Returning here also skips the title lookup, so
                                                                                                                                // lbxTestList is not indexed for an unsupported
                                                                                                                                // type.
                                                                                                                                return;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The title is taken from lbxTestList at testTypeIndex, so that list must be ordered
            // by the enum values of EnumTestType.
            frmTest.Text = this.lbxTestList.Items[testTypeIndex].ToString();
            // Applied after construction, so every test dialog gets the same 8.25 pt regular font,
            // whichever group branch built it.
            frmTest.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            // Modal. The code below runs only after the dialog closes.
            var dialogResult = frmTest.ShowDialog();

            // Cancel or any other result skips all writes below, though the STRX or WATX limit
            // changes made before the dialog opened remain.
            if (dialogResult == DialogResult.OK)
            {
                // Even after OK, a dialog that produced no TestTakenAudit changes nothing.
                if (frmTest.TestTakenAudit != null)
                {
                    // On Edit, testTakenIndex must be a valid position in both collections. The
                    // default of -1 is meant only for Add.
                    if (action == EnumTestAction.Edit)
                    {
                        // Edit replaces the item in place in both the list and the listbox, so
                        // positions and the selection stay where they were. The listbox row also
                        // gets the text returned by RefreshEditAudTestNumber appended.
                        GlobalVariableService.TestTakenListAudit[testTakenIndex] = frmTest.TestTakenAudit;
                        // Only Edit appends RefreshEditAudTestNumber's text to the row. Rows added
                        // on the Add path hold UIOutput alone.
                        this.lbxTestsTakenAudit.Items[testTakenIndex] = frmTest.TestTakenAudit.UIOutput + this.RefreshEditAudTestNumber(testTakenIndex);
                        // Called only after both the list entry and the listbox row were replaced,
                        // and the same call follows the Add paths.
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                    else
                    {
                        // SelectedIndex is -1 when no row is selected. In that case the new step
                        // goes to the end.
                        var selTestType = this.lbxTestsTakenAudit.SelectedIndex;
                        // A non-negative index means a row is selected, and the new step is placed
                        // right after it.
                        if (selTestType >= 0)
                        {
                            // The new step goes directly after the selected row. It is first
                            // appended and then moved. For example, with 5 rows and row 2
                            // selected, it is added at index 5, removed, and inserted at index 3,
                            // which then becomes selected.
                            this.lbxTestsTakenAudit.Items.Add(frmTest.TestTakenAudit.UIOutput);
                            // Both collections grow by one here. The new index below is correct
                            // for the list only because the two had equal length before these
                            // appends.
                            GlobalVariableService.TestTakenListAudit.Add(frmTest.TestTakenAudit);
                            // Taken from the listbox count just after the append, so it is the
                            // last index in both collections.
                            var newTestIndex = this.lbxTestsTakenAudit.Items.Count - 1;
                            // The object stored in the list is rebuilt from the dialog's
                            // FileOutput by ExtractTestAudit. The listbox still shows the dialog's
                            // UIOutput. In this path the list and the listbox therefore do not
                            // receive the same object.
                            var fileOutput = GlobalVariableService.TestTakenListAudit[newTestIndex].FileOutput;
                            // FileOutput is read back from the entry just added to the list, which
                            // is the dialog's object, and ExtractTestAudit builds the object that
                            // is stored.
                            var objTestTakenAudit = TestProgramService.ExtractTestAudit(fileOutput);
                            // Both collections must be changed in the same order here, or row i
                            // and list entry i stop matching.
                            GlobalVariableService.TestTakenListAudit.RemoveAt(newTestIndex);
                            // The insert position is one past the selected row. With 5 rows and
                            // row 4 (the last) selected, the step is added at 5, removed and
                            // inserted at 5 again. The net effect is an append, but the list holds
                            // the rebuilt object.
                            GlobalVariableService.TestTakenListAudit.Insert(selTestType + 1, objTestTakenAudit);
                            // Removal happens before insertion, at the same index as in the list,
                            // so both collections shift their later rows by the same amount.
                            this.lbxTestsTakenAudit.Items.RemoveAt(newTestIndex);
                            // The row text is the dialog's UIOutput, without the number suffix
                            // that Edit appends.
                            this.lbxTestsTakenAudit.Items.Insert(selTestType + 1, frmTest.TestTakenAudit.UIOutput);
                            // Both collections are already in their final order here, so any
                            // SelectedIndexChanged handler sees the new step at its final
                            // position.
                            this.lbxTestsTakenAudit.SelectedIndex = selTestType + 1;
                            // Gives the listbox keyboard focus, so arrow keys act on the new
                            // selection.
                            this.lbxTestsTakenAudit.Focus();
                        }
                        else
                        {
                            // With no selection, the dialog's object is stored as is, not rebuilt
                            // from FileOutput as in the branch above.
                            this.lbxTestsTakenAudit.Items.Add(frmTest.TestTakenAudit.UIOutput);
                            // With no selection, the selection and focus stay as they were, and
                            // the new step is the last row in both collections.
                            GlobalVariableService.TestTakenListAudit.Add(frmTest.TestTakenAudit);
                        }
                        // Runs for both Add paths. Test numbering is refreshed only after an Add,
                        // because an Edit does not change positions.
                        OwnerObjectTestProgram.UnsaveChanges();
                        // Runs after both collections reached their final order, so it sees the
                        // new step wherever it was placed.
                        this.RefreshDiagnosticTestNumber();
                    }
                }
            }
        }
    }
}
