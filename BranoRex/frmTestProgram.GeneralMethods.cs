/*
 * Opens the editing dialog for one general test and stores the accepted result in the program's
 * general test list. For a new test, it builds a default test object by calling the TestInstance
 * method whose name matches the test type. For an edit, it reuses the stored test, first resetting
 * the STRX or WATX power limit to a top of 40 or 6000 depending on a global flag. It then finds
 * the test type's group in TestTypesGrouping.TestTypesGroupings, casts the test to the interface
 * that group's dialog takes, and shows that dialog modally. When the dialog returns OK with a
 * result, the result replaces or is inserted into GlobalVariableService.TestTakenListGeneral and
 * the lbxTestsTakenGeneral list box together, so the two stay aligned index for index.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Model.TestType.Interface;
using Model.Enums;
using Service.TestType;
using System.Linq;
using Service;
using Model.TestType;
using System.Drawing;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        #region Public Method

        /// <summary>
        /// The action argument chooses between building a new test and editing testTaken.
        /// testTypeIndex is used both as the EnumTestType value and as the row of lbxTestList that
        /// supplies the dialog title. testTakenIndex is read only on Edit, where it must be a valid
        /// position in both TestTakenListGeneral and lbxTestsTakenGeneral; the default of -1 would
        /// fail those indexers. On Add, testTaken is not read, and the new test goes after the
        /// selected row or at the end.
        /// </summary>
        public void AddOrEditTestGeneral(EnumTestAction action,
                                 int testTypeIndex,
                                 Model.TestProgram.TestTakenGeneral testTaken,
                                 int testTakenIndex = -1)
        {
            List<TestTypesGrouping> TestTypesGroupings = new List<TestTypesGrouping>();
            // The shared static groupings table is what every branch below filters by group to
            // check whether testTypeIndex is listed.
            TestTypesGroupings = TestTypesGrouping.TestTypesGroupings;
            // Each branch that goes on to show a dialog replaces this form with its own dialog,
            // and the unsupported branch returns before it is used.
            FormTest activeForm = new FormTest(testTypeIndex);

            //Create test class by enum, enum value and command string method name are the same.
            EnumTestType enamTestType = (EnumTestType)testTypeIndex;

            // Only the Add path uses this, as the target of the factory call made by name.
            TestInstance testInstance = new TestInstance();
            // Declared dynamic so the limit member chains and the interface casts below resolve at
            // run time. A test of the wrong shape therefore fails with an exception while running,
            // not at compile time.
            dynamic aTest;

            if (action == EnumTestAction.Edit)
            {
                // Any test type other than STRX and WATX is edited exactly as stored, with no
                // limit change.
                aTest = testTaken.Test;
                // With the global flag on, STRX and WATX get a top of 40 with the text "100mW to
                // 40W"; with it off, the later branches set 6000 with "100mW to 6kW". The value is
                // written on every edit, so a test saved under one setting takes the other
                // setting's top when it is reopened while the flag differs.
                if (GlobalVariableService.ChangeLimitSTRX_WATX && enamTestType == EnumTestType.STRX)
                {
                    // Only the first entry of LimitsObjects is changed, so the STRX limit
                    // needs at least one entry. With none, this line throws.
                    testTaken.Test.Limit.LimitsObjects[0].Option.Range1.Max = 40f;
                    // The readable text is set together with Max so the range shown matches the
                    // numeric maximum.
                    testTaken.Test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                    aTest = testTaken.Test;
                }
                else if (GlobalVariableService.ChangeLimitSTRX_WATX && enamTestType == EnumTestType.WATX)
                {
                    // WATX keeps separate maximum, minimum and nominal units.
                    // All three get the same top limit so their ranges agree.
                    testTaken.Test.Limit.MaximumUnit.Range1.Max = 40f;
                    testTaken.Test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";

                    testTaken.Test.Limit.MinimumUnit.Range1.Max = 40f;
                    testTaken.Test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";

                    testTaken.Test.Limit.NominalUnit.Range1.Max = 40f;
                    testTaken.Test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";

                    aTest = testTaken.Test;
                }
                else if (enamTestType == EnumTestType.STRX)
                {
                    // With the flag off, STRX's first limit entry gets the wider top of 6000 and
                    // the matching text. As in the flag branch, this still needs at least one
                    // entry in LimitsObjects.
                    testTaken.Test.Limit.LimitsObjects[0].Option.Range1.Max = 6000f;
                    testTaken.Test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                    aTest = testTaken.Test;
                }
                else if (enamTestType == EnumTestType.WATX)
                {
                    // With the flag off, all three WATX units get the same 6000 top and text, so
                    // their ranges stay consistent with each other.
                    testTaken.Test.Limit.MaximumUnit.Range1.Max = 6000f;
                    testTaken.Test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";

                    testTaken.Test.Limit.MinimumUnit.Range1.Max = 6000f;
                    testTaken.Test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";

                    testTaken.Test.Limit.NominalUnit.Range1.Max = 6000f;
                    testTaken.Test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";

                    aTest = testTaken.Test;
                }
            }
            else{
                // On Add, a fresh test is made by name: the enum value's name is looked up as a
                // public method on TestInstance and invoked with no arguments.
                try
                {
                    // If no method has that name, GetMethod returns null and Invoke throws. That
                    // error, or any exception from the factory method itself, lands in the catch
                    // below. For example, a value not defined in EnumTestType prints as its
                    // number, which matches no method name.
                    aTest = testInstance.GetType().GetMethod(enamTestType.ToString()).Invoke(testInstance, null);
                }
                catch
                {
                    // Returns silently: no message is shown and neither list changes.
                    return;
                }
            }

            //Add user interface by test type
            DialogResult rt;
            // Groups are tried in order from GT1 to GT29, and the first group that lists
            // testTypeIndex wins, so a type listed under two groups opens the earlier group's
            // dialog. The casts in these branches are not inside a try, so a test object lacking
            // its group's interface throws out of this method before any dialog opens.
            if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT1).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT1, GT4, GT24 and GT25 cast to the same interface but open different dialogs.
                // The group decides the dialog, not the interface.
                ITest<IIntegration,
                      IParameter,
                      ITerminalHighAndLow,
                      ILimitMinMax,
                      IUserOffset,
                      ICompensationAny> typeObject = (ITest<IIntegration,
                                           IParameter,
                                           ITerminalHighAndLow,
                                           ILimitMinMax,
                                           IUserOffset,
                                           ICompensationAny>)aTest;

                // frmTest1 receives the selected tab, the test type and the cast test. Every
                // dialog in this chain is built the same way except frmTrim.
                activeForm = new TestType.frmTest1(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT2).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT2 accepts any limit kind. GT10 uses the same interface shape but
                // requires min/max limits.
                ITestHiLoAvailUsed<IIntegration,
                                   IParameter,
                                   ITerminalAvailableAndUsed,
                                   ILimitAny,
                                   IUserOffset,
                                   ICompensationAny> typeObject = (ITestHiLoAvailUsed<IIntegration,
                                                                   IParameter,
                                                                   ITerminalAvailableAndUsed,
                                                                   ILimitAny,
                                                                   IUserOffset,
                                                                   ICompensationAny>)aTest;

                // GT2 uses available/used terminals in place of the high/low terminals of GT1.
                activeForm = new TestType.frmTest2(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT3).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT3 has no integration type parameter, so the test needs only parameter,
                // terminal, min/max limit, offset and compensation parts.
                ITestHiLoAvailUsedNoIntegration<IParameter,
                                                ITerminalAvailableAndUsed,
                                                ILimitMinMax,
                                                IUserOffset,
                                                ICompensationAny> typeObject = (ITestHiLoAvailUsedNoIntegration<IParameter,
                                                                                ITerminalAvailableAndUsed,
                                                                                ILimitMinMax,
                                                                                IUserOffset,
                                                                                ICompensationAny>)aTest;

                activeForm = new TestType.frmTest3(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT4).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration,
                      IParameter,
                      ITerminalHighAndLow,
                      ILimitMinMax,
                      IUserOffset,
                      ICompensationAny> typeObject = (ITest<IIntegration,
                                           IParameter,
                                           ITerminalHighAndLow,
                                           ILimitMinMax,
                                           IUserOffset,
                                           ICompensationAny>)aTest;
                // Uses the same cast as GT1 and differs only in the dialog it opens.
                activeForm = new TestType.frmTest4(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT5).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT5 also drops the integration part but keeps high/low terminals and min/max
                // limits.
                ITestNoIntegrationWithCompensation<IParameter,
                                                        ITerminalHighAndLow,
                                                        ILimitMinMax,
                                                        IUserOffset,
                                                        ICompensationAny> typeObject = (ITestNoIntegrationWithCompensation<IParameter,
                                                                                                        ITerminalHighAndLow,
                                                                                                        ILimitMinMax,
                                                                                                        IUserOffset,
                                                                                                        ICompensationAny>)aTest;
                activeForm = new TestType.frmTest5(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT6).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT6 takes the plain ITerminal and ILimit parameters rather than a specialised
                // terminal or limit kind.
                ITest<IIntegration,
                     IParameter,
                     ITerminal,
                     ILimit,
                     IUserOffset,
                     ICompensationAny> typeObject = (ITest<IIntegration,
                                          IParameter,
                                          ITerminal,
                                          ILimit,
                                          IUserOffset,
                                          ICompensationAny>)aTest;
                activeForm = new TestType.frmTest6(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT7).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT7 and GT8 differ only in the limit kind, XY resistance matching against
                // nominal ratio matching. The cast must match the group or it throws.
                ITestWith2TerminalsXY<IIntegration,
                                      IParameter,
                                      ITerminalHighAndLow,
                                      ILimitMatchingXYResistance,
                                      IUserOffset,
                                      ICompensationAny> typeObject = (ITestWith2TerminalsXY<IIntegration,
                                                                      IParameter,
                                                                      ITerminalHighAndLow,
                                                                      ILimitMatchingXYResistance,
                                                                      IUserOffset,
                                                                      ICompensationAny>)aTest;

                activeForm = new TestType.frmTest7(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT8).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT8 opens frmTest8 with the nominal ratio matching limit in place of GT7's XY
                // resistance limit.
                ITestWith2TerminalsXY<IIntegration,
                                      IParameter,
                                      ITerminalHighAndLow,
                                      ILimitMatchingNominalRatio,
                                      IUserOffset,
                                      ICompensationAny> typeObject = (ITestWith2TerminalsXY<IIntegration,
                                                                      IParameter,
                                                                      ITerminalHighAndLow,
                                                                      ILimitMatchingNominalRatio,
                                                                      IUserOffset,
                                                                      ICompensationAny>)aTest;

                activeForm = new TestType.frmTest8(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT9).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT9 carries two terminal kinds at once, high/low and available/used, so its
                // interface has seven type arguments.
                ITestHiLoAddCompensation<IIntegration,
                                        IParameter,
                                        ITerminalHighAndLow,
                                        ITerminalAvailableAndUsed,
                                        ILimitMinMax,
                                        IUserOffset,
                                        ICompensationAny> typeObject = (ITestHiLoAddCompensation<IIntegration,
                                                                        IParameter,
                                                                        ITerminalHighAndLow,
                                                                        ITerminalAvailableAndUsed,
                                                                        ILimitMinMax,
                                                                        IUserOffset,
                                                                        ICompensationAny>)aTest;

                activeForm = new TestType.frmTest9(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT10).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration,
                                   IParameter,
                                   ITerminalAvailableAndUsed,
                                   ILimitMinMax,
                                   IUserOffset,
                                   ICompensationAny> typeObject = (ITestHiLoAvailUsed<IIntegration,
                                                                  IParameter,
                                                                  ITerminalAvailableAndUsed,
                                                                  ILimitMinMax,
                                                                  IUserOffset,
                                                                  ICompensationAny>)aTest;

                activeForm = new TestType.frmTest10(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT11).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT11 keeps the available/used terminal shape of GT2 and GT10 but takes a nominal
                // ratio matching limit, the same limit kind GT8 uses on high/low terminals.
                ITestHiLoAvailUsed<IIntegration,
                                   IParameter,
                                   ITerminalAvailableAndUsed,
                                   ILimitMatchingNominalRatio,
                                   IUserOffset,
                                   ICompensationAny> typeObject = (ITestHiLoAvailUsed<IIntegration,
                                                                   IParameter,
                                                                   ITerminalAvailableAndUsed,
                                                                   ILimitMatchingNominalRatio,
                                                                   IUserOffset,
                                                                   ICompensationAny>)aTest;

                activeForm = new TestType.frmTest11(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT12).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT12 and GT13 cast to the same polarity interface and differ only in the
                // dialog they open.
                ITestWithPolarity<IIntegration,
                                  IParameter,
                                  ITerminalHighAndLow,
                                  ILimitPrimarySecondaryRatioAndTurns,
                                  IUserOffset,
                                  IPolarity,
                                  ICompensationAny> typeObject = (ITestWithPolarity<IIntegration,
                                                                  IParameter,
                                                                  ITerminalHighAndLow,
                                                                  ILimitPrimarySecondaryRatioAndTurns,
                                                                  IUserOffset,
                                                                  IPolarity,
                                                                  ICompensationAny>)aTest;

                activeForm = new TestType.frmTest12(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT13).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithPolarity<IIntegration,
                                  IParameter,
                                  ITerminalHighAndLow,
                                  ILimitPrimarySecondaryRatioAndTurns,
                                  IUserOffset,
                                  IPolarity,
                                  ICompensationAny> typeObject = (ITestWithPolarity<IIntegration,
                                                                  IParameter,
                                                                  ITerminalHighAndLow,
                                                                  ILimitPrimarySecondaryRatioAndTurns,
                                                                  IUserOffset,
                                                                  IPolarity,
                                                                  ICompensationAny>)aTest;

                activeForm = new TestType.frmTest13(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT14).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT14 adds both a polarity part and a measurement part to the high/low, min/max
                // shape.
                ITestWithMeasurementAndPolarity<IIntegration,
                                                IParameter,
                                                ITerminalHighAndLow,
                                                ILimitMinMax,
                                                IUserOffset,
                                                IPolarity,
                                                IMeasurement,
                                                ICompensationAny> typeObject = (ITestWithMeasurementAndPolarity<IIntegration,
                                                                                IParameter,
                                                                                ITerminalHighAndLow,
                                                                                ILimitMinMax,
                                                                                IUserOffset,
                                                                                IPolarity,
                                                                                IMeasurement,
                                                                                ICompensationAny>)aTest;

                activeForm = new TestType.frmTest14(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT15).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT15 and GT29 cast to the same many-terminals interface and differ only in the
                // dialog they open.
                ITestWithManyTerminals<IIntegration,
                                       IParameter,
                                       ITerminalHighAndLow,
                                       ILimitMinMax,
                                       IUserOffset,
                                       ICompensationAny> typeObject = (ITestWithManyTerminals<IIntegration,
                                                            IParameter,
                                                            ITerminalHighAndLow,
                                                            ILimitMinMax,
                                                            IUserOffset,
                                                            ICompensationAny>)aTest;

                activeForm = new TestType.frmTest15(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT16).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT16 uses input/output terminals in place of high/low terminals.
                ITestWithManyTerminalsInputAndOutput<IIntegration,
                                                     IParameter,
                                                     ITerminalInputAndOutput,
                                                     ILimitMinMax,
                                                     IUserOffset,
                                                     ICompensationAny> typeObject = (ITestWithManyTerminalsInputAndOutput<IIntegration,
                                                                                    IParameter,
                                                                                    ITerminalInputAndOutput,
                                                                                    ILimitMinMax,
                                                                                    IUserOffset,
                                                                                    ICompensationAny>)aTest;

                activeForm = new TestType.frmTest16(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT17).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT17 adds a reference impedance part to the high/low, min/max shape.
                ITestWithReferenceImpedance<IIntegration,
                                            IParameter,
                                            ITerminalHighAndLow,
                                            ILimitMinMax,
                                            IUserOffset,
                                            IReferenceImpedance,
                                            ICompensationAny> typeObject = (ITestWithReferenceImpedance<IIntegration,
                                                                            IParameter,
                                                                            ITerminalHighAndLow,
                                                                            ILimitMinMax,
                                                                            IUserOffset,
                                                                            IReferenceImpedance,
                                                                            ICompensationAny>)aTest;

                activeForm = new TestType.frmTest17(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT18).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT18 carries two terminal sets: one high/low with a common terminal, and one
                // plain high/low.
                ITestWith2Terminals<IIntegration,
                                    IParameter,
                                    ITerminalHighAndLowWithCommon,
                                    ITerminalHighAndLow,
                                    ILimitMinMax,
                                    IUserOffset,
                                    ICompensationAny> typeObject = (ITestWith2Terminals<IIntegration,
                                                                    IParameter,
                                                                    ITerminalHighAndLowWithCommon,
                                                                    ITerminalHighAndLow,
                                                                    ILimitMinMax,
                                                                    IUserOffset,
                                                                    ICompensationAny>)aTest;
                activeForm = new TestType.frmTest18(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT19).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT19 uses the two-pair high/low terminal type that has optional terminals.
                ITest2HiLoWithCompensation<IIntegration,
                                            IParameter,
                                            ITerminal2HighAndLowWithOptional,
                                            ILimitMinMax,
                                            IUserOffset,
                                            ICompensationAny> typeObject = (ITest2HiLoWithCompensation<IIntegration,
                                                                            IParameter,
                                                                            ITerminal2HighAndLowWithOptional,
                                                                            ILimitMinMax,
                                                                            IUserOffset,
                                                                            ICompensationAny>)aTest;

                activeForm = new TestType.frmTest19(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT20).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT20 adds a frequency part and, like GT2, accepts any limit kind.
                ITestWithFrequency<IIntegration,
                                   IParameter,
                                   ITerminalHighAndLow,
                                   ILimitAny,
                                   IUserOffset,
                                   IFrequency,
                                   ICompensationAny> typeObject = (ITestWithFrequency<IIntegration,
                                                               IParameter,
                                                               ITerminalHighAndLow,
                                                               ILimitAny,
                                                               IUserOffset,
                                                               IFrequency,
                                                               ICompensationAny>)aTest;


                activeForm = new TestType.frmTest20(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT21).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT21 has both frequency and measurement parts, with min/max limits and no
                // polarity part.
                ITestWithMeasurement<IIntegration,
                                     IParameter,
                                     ITerminalHighAndLow,
                                     ILimitMinMax,
                                     IUserOffset,
                                     IFrequency,
                                     IMeasurement,
                                     ICompensationAny> typeObject = (ITestWithMeasurement<IIntegration,
                                                                     IParameter,
                                                                     ITerminalHighAndLow,
                                                                     ILimitMinMax,
                                                                     IUserOffset,
                                                                     IFrequency,
                                                                     IMeasurement,
                                                                     ICompensationAny>)aTest;


                activeForm = new TestType.frmTest21(SelectedTab, enamTestType, typeObject);

            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT22).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT22 uses the base ITest shape of GT1 but accepts any limit kind instead of
                // min/max.
                ITest<IIntegration,
                       IParameter,
                       ITerminalHighAndLow,
                       ILimitAny,
                       IUserOffset,
                       ICompensationAny> typeObject = (ITest<IIntegration,
                                            IParameter,
                                            ITerminalHighAndLow,
                                            ILimitAny,
                                            IUserOffset,
                                            ICompensationAny>)aTest;

                activeForm = new TestType.frmTest22(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT23).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT23 casts exactly like GT2 and opens its own dialog.
                ITestHiLoAvailUsed<IIntegration,
                                      IParameter,
                                      ITerminalAvailableAndUsed,
                                      ILimitAny,
                                      IUserOffset,
                                      ICompensationAny> typeObject = (ITestHiLoAvailUsed<IIntegration,
                                                                      IParameter,
                                                                      ITerminalAvailableAndUsed,
                                                                      ILimitAny,
                                                                      IUserOffset,
                                                                      ICompensationAny>)aTest;

                activeForm = new TestType.frmTest23(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT24).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration,
                      IParameter,
                      ITerminalHighAndLow,
                      ILimitMinMax,
                      IUserOffset,
                      ICompensationAny> typeObject = (ITest<IIntegration,
                                           IParameter,
                                           ITerminalHighAndLow,
                                           ILimitMinMax,
                                           IUserOffset,
                                           ICompensationAny>)aTest;

                activeForm = new TestType.frmTest24(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT25).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration,
                      IParameter,
                      ITerminalHighAndLow,
                      ILimitMinMax,
                      IUserOffset,
                      ICompensationAny> typeObject = (ITest<IIntegration,
                                           IParameter,
                                           ITerminalHighAndLow,
                                           ILimitMinMax,
                                           IUserOffset,
                                           ICompensationAny>)aTest;

                activeForm = new TestType.frmTest25(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT26).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT26 casts to the non-generic ITestTrim, and frmTrim is the only dialog here
                // built without SelectedTab.
                ITestTrim typeObject = (ITestTrim)aTest;
                activeForm = new TestType.frmTrim(enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT27).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT27 wraps only a relay part, with no limit, terminal or compensation parts.
                ITestRelay<IRelay> typeObject = (ITestRelay<IRelay>)aTest;
                activeForm = new TestType.frmOut(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT28).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT28 wraps only a wait part.
                ITestWait<IWait> typeObject = (ITestWait<IWait>)aTest;
                activeForm = new TestType.frmWait(SelectedTab, enamTestType, typeObject);
            }
            else if (TestTypesGroupings.Where(x => x.GroupType == EnumGroupType.GT29).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminals<IIntegration,
                                       IParameter,
                                       ITerminalHighAndLow,
                                       ILimitMinMax,
                                       IUserOffset,
                                       ICompensationAny> typeObject = (ITestWithManyTerminals<IIntegration,
                                                                       IParameter,
                                                                       ITerminalHighAndLow,
                                                                       ILimitMinMax,
                                                                       IUserOffset,
                                                                       ICompensationAny>)aTest;

                activeForm = new TestType.frmTest29(SelectedTab, enamTestType, typeObject);
            }
            else
            {
                // A type listed under no group from GT1 to GT29, including one missing from the
                // groupings table altogether, gets this message, and neither list changes.
                MessageBox.Show(Properties.Resources.TestNotSupported, Properties.Resources.CaptionNotSupported, MessageBoxButtons.OK);
                return;
            }


            // The title comes from the lbxTestList row at testTypeIndex, so that list box must be
            // ordered like EnumTestType. An index past its end throws here, after the test has
            // already been built.
            activeForm.Text = lbxTestList.Items[testTypeIndex].ToString();
            // The font is assigned after the dialog is constructed, so it replaces whatever font
            // the dialog set up for itself.
            activeForm.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);

            // ShowDialog blocks until the dialog closes, and only an OK result leads to any change
            // in the lists.
            rt = activeForm.ShowDialog();


            if (rt == DialogResult.OK)
            {
                // An OK result with no TestTakenGeneral leaves both lists unchanged.
                if (activeForm.TestTakenGeneral != null)
                {
                    if (action == EnumTestAction.Edit)
                    {
                        // Edit replaces the entry at the same index in both the global list and
                        // the list box, which keeps them aligned. The list box text is the
                        // dialog's UIOutput with the result of RefreshEditGenTestNumber appended.
                        GlobalVariableService.TestTakenListGeneral[testTakenIndex] = activeForm.TestTakenGeneral;
                        lbxTestsTakenGeneral.Items[testTakenIndex] = activeForm.TestTakenGeneral.UIOutput + RefreshEditGenTestNumber(testTakenIndex);
                        // Called once the lists are updated, on the edit path here and on the add
                        // path below.
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                    else
                    {

                        // SelectedIndex is -1 when no row is selected, which sends the new test to
                        // the end of the list.
                        int indexToInsertItem = lbxTestsTakenGeneral.SelectedIndex;


                        if (indexToInsertItem >= 0)
                        {
                            // Inserting after the selection works by appending first and then
                            // moving the last item. For example, with 5 tests and row 2 selected,
                            // the append makes 6 items, listItemCount is 5, and the item at 5 is
                            // removed and re-inserted at 3, which then becomes the selected row.
                            lbxTestsTakenGeneral.Items.Add(activeForm.TestTakenGeneral.UIOutput);
                            GlobalVariableService.TestTakenListGeneral.Add(activeForm.TestTakenGeneral);
                            int listItemCount = lbxTestsTakenGeneral.Items.Count - 1;

                            string testTakenString = GlobalVariableService.TestTakenListGeneral[listItemCount].FileOutput; // script file string
                            // The list stores not the dialog's own object but a test rebuilt by
                            // ExtractTest from that script string. What is kept is what the script
                            // text reproduces, while the list box still shows the dialog's
                            // UIOutput.
                            Model.TestProgram.TestTakenGeneral extractedTest = Service.TestProgramService.ExtractTest(testTakenString);
                            // Removing the appended item before inserting keeps the target in
                            // range: indexToInsertItem is at most the old count minus one, so
                            // inserting at indexToInsertItem + 1 is at most the old count, which
                            // is valid again after the removal.
                            GlobalVariableService.TestTakenListGeneral.RemoveAt(listItemCount);
                            GlobalVariableService.TestTakenListGeneral.Insert(indexToInsertItem + 1, extractedTest);

                            // The list box gets the same remove and insert, so its rows stay
                            // aligned with TestTakenListGeneral.
                            lbxTestsTakenGeneral.Items.RemoveAt(listItemCount);
                            lbxTestsTakenGeneral.Items.Insert(indexToInsertItem + 1, activeForm.TestTakenGeneral.UIOutput);
                            // The new row is selected and focused, so a following add with the
                            // same selection lands directly after it.
                            lbxTestsTakenGeneral.SelectedIndex = indexToInsertItem + 1;
                            lbxTestsTakenGeneral.Focus();
                        }
                        else
                        {
                            // With no selection, the dialog's own object is appended as is, with
                            // no round trip through the script text.
                            lbxTestsTakenGeneral.Items.Add(activeForm.TestTakenGeneral.UIOutput);
                            GlobalVariableService.TestTakenListGeneral.Add(activeForm.TestTakenGeneral);
                        }

                        OwnerObjectTestProgram.UnsaveChanges();

                        // Only the add path calls this, because an add shifts the positions of the
                        // tests after it, while an edit leaves every position unchanged.
                        RefreshAuditAndDiagnosticTestNumber();
                    }
                }
            }
        }

        #endregion
    }
}
