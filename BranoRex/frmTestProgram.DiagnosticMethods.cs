/*
 * Opens the editor dialog for one diagnostic test step, either to add a new step or to edit an
 * existing one, and writes the result back into the diagnostic test list. On edit the test object
 * is the stored step's test, and STRX and WATX power limits are first set from
 * GlobalVariableService.ChangeLimitSTRX_WATX. On add the test object comes from a TestInstance
 * method named after the test type. The type's group in TestTypesGrouping.TestTypesGroupings then
 * picks both the dialog class and the interface the dynamic test object is converted to. After OK,
 * lbxTestsTakenDiagnostic and GlobalVariableService.TestTakenListDiagnostic are changed together
 * so their entries stay index-aligned.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.TestType;

namespace BranoRex;

public partial class frmTestProgram : Form
{
    /// <summary>
    /// testTypeIndex serves as the EnumTestType value and also as the index into lbxTestList.
    /// testTakenDiagnostic is read only on Edit. On Edit, testTakenIndex must point at the step
    /// being edited, because the default -1 would make the indexed list writes after OK fail.
    /// </summary>
    public void AddOrEditTestDiagnostic(EnumTestAction action, int testTypeIndex,
        Model.TestProgram.TestTakenDiagnostic testTakenDiagnostic, int testTakenIndex = -1)
    {
        var testTypeGroups = new List<TestTypesGrouping>();
        // The group table is a shared static list. Each branch below filters it to one group and
        // checks whether that group contains testTypeIndex.
        testTypeGroups = TestTypesGrouping.TestTypesGroupings;

        // frmTest is typed as the common base FormTest so that every specific dialog below can be
        // assigned to it, shown, and read through TestTakenDiagnostic afterwards. Every supported
        // branch replaces this instance before it is shown.
        FormTest frmTest = new FormTest(testTypeIndex);
        // The enum value has two uses: its name selects the factory method on Add, and it is
        // passed to each dialog.
        EnumTestType testType = (EnumTestType)testTypeIndex;
        // The instance is used only on the Add path, as the target of the reflected factory call.
        TestInstance testInstance = new TestInstance();
        // dynamic lets one variable hold any concrete test type. Member access on it (the Limit
        // writes) and the later conversions to interfaces are resolved at run time, so a mismatch
        // throws there rather than failing to compile.
        dynamic prmTest;
        // Edit works on the stored step's test object; Add builds a new one.
        if (action == EnumTestAction.Edit)
        {
            prmTest = testTakenDiagnostic.Test;

            // Only the Edit path applies this flag, and only to STRX and WATX. Other test types,
            // and newly added tests, keep the limits they already carry. The bound is written
            // before the dialog is built, so the dialog sees it.
            if (GlobalVariableService.ChangeLimitSTRX_WATX)
            {
                if (testType == EnumTestType.STRX)
                {
                    // This assumes the STRX limit has at least one entry in LimitsObjects. The Max
                    // value and the readable text are set together so the displayed range matches
                    // the bound that is enforced.
                    prmTest.Limit.LimitsObjects[0].Option.Range1.Max = 40f;
                    prmTest.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                    prmTest = testTakenDiagnostic.Test;
                }

                if (testType == EnumTestType.WATX)
                {
                    // WATX keeps three separate unit ranges (maximum, minimum, nominal). All three
                    // get the same bound so none of them allows more than the others.
                    prmTest.Limit.MaximumUnit.Range1.Max = 40f;
                    prmTest.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                    prmTest.Limit.MinimumUnit.Range1.Max = 40f;
                    prmTest.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                    prmTest.Limit.NominalUnit.Range1.Max = 40f;
                    prmTest.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                    prmTest = testTakenDiagnostic.Test;
                }
            }
            else
            {
                if (testType == EnumTestType.STRX)
                {
                    // Without the global flag, the wider 6000 bound applies. The flag decides the
                    // upper power limit every time an existing STRX or WATX step is edited.
                    prmTest.Limit.LimitsObjects[0].Option.Range1.Max = 6000f;
                    prmTest.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                    prmTest = testTakenDiagnostic.Test;
                }

                if (testType == EnumTestType.WATX)
                {
                    prmTest.Limit.MaximumUnit.Range1.Max = 6000f;
                    prmTest.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                    prmTest.Limit.MinimumUnit.Range1.Max = 6000f;
                    prmTest.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                    prmTest.Limit.NominalUnit.Range1.Max = 6000f;
                    prmTest.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                    prmTest = testTakenDiagnostic.Test;
                }
            }
        }
        else
        {
            try
            {
                // Reflection calls the public method on TestInstance whose name equals the enum
                // member name, with no arguments; for example, testType STRX calls
                // TestInstance.STRX(). If no such method exists, GetMethod returns null and Invoke
                // throws, as does any exception inside the factory. The catch turns every such
                // case into a silent return, with no dialog and no list change.
                prmTest = testInstance.GetType().GetMethod($"{testType}").Invoke(testInstance, null);
            }
            catch
            {
                return;
            }
        }
        
       
        
        DialogResult dialog;
        // Groups are tested in order from GT1 to GT29, and the first one containing testTypeIndex
        // wins, so a type listed in two groups gets the earlier group's dialog. Each check builds
        // a new filtered list, and Exists compares the stored EnmTestType with testTypeIndex.
        if (testTypeGroups
            .Where(x => x.GroupType == EnumGroupType.GT1).ToList()
            .Exists(x => x.EnmTestType == testTypeIndex))
        {
            // Converting from dynamic happens at run time. If the test object does not implement
            // this interface, the conversion throws here, and this method does not catch it. GT4,
            // GT24 and GT25 use this same interface, so the group, not the interface, decides
            // which dialog opens.
            ITest<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax, IUserOffset,
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest1(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT2).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            // GT23 converts to this identical interface. GT10 and GT11 use the same shape but with
            // ILimitMinMax and ILimitMatchingNominalRatio limits.
            ITestHiLoAvailUsed<IIntegration, IParameter,
                ITerminalAvailableAndUsed,
                ILimitAny, IUserOffset, ICompensationAny>
                test = prmTest;
            frmTest = new BranoRex.TestType.frmTest2(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT3).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestHiLoAvailUsedNoIntegration<IParameter, 
                ITerminalAvailableAndUsed, ILimitMinMax, 
                IUserOffset, 
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest3(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT4).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest4(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT5).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            // Unlike the GT3 shape, this one keeps high and low terminals while also leaving out
            // the integration parameter.
            ITestNoIntegrationWithCompensation<IParameter,
                ITerminalHighAndLow,
                ILimitMinMax,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest5(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT6).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest<IIntegration, IParameter,
                ITerminal,
                ILimit,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest6(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT7).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWith2TerminalsXY<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMatchingXYResistance,
                IUserOffset, ICompensationAny> test = prmTest;
            // GT7 and GT8 share ITestWith2TerminalsXY and differ only in the limit type: XY
            // resistance matching here, nominal ratio matching in GT8.
            frmTest = new BranoRex.TestType.frmTest7(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT8)
                 .ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWith2TerminalsXY<IIntegration, IParameter,
                ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset,
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest8(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT9)
                 .ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestHiLoAddCompensation<IIntegration, IParameter,
                ITerminalHighAndLow, ITerminalAvailableAndUsed, 
                ILimitMinMax,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest9(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT10).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestHiLoAvailUsed<IIntegration, IParameter,
                ITerminalAvailableAndUsed,
                ILimitMinMax, IUserOffset, ICompensationAny>
                test = prmTest;
            frmTest = new BranoRex.TestType.frmTest10(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT11).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestHiLoAvailUsed<IIntegration, IParameter,
                ITerminalAvailableAndUsed,
                ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>
                test = prmTest;
            frmTest = new BranoRex.TestType.frmTest11(SelectedTab, testType, test);
        }
         else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT12).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithPolarity<IIntegration, 
                IParameter, ITerminalHighAndLow,
                ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity,
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest12(SelectedTab, testType, test);
        }
         else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT13).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
         {
             // Same interface as GT12; only the dialog class differs.
             ITestWithPolarity<IIntegration, IParameter,
                 ITerminalHighAndLow,
                 ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity,
                 ICompensationAny> test = prmTest;
             frmTest = new BranoRex.TestType.frmTest13(SelectedTab, testType, test);
         }
         else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT14).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
         {
             ITestWithMeasurementAndPolarity<IIntegration, IParameter,
                 ITerminalHighAndLow,
                 ILimitMinMax, IUserOffset, IPolarity, IMeasurement,
                 ICompensationAny> test = prmTest;
             frmTest = new BranoRex.TestType.frmTest14(SelectedTab, testType, test);
         }
         else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT15).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
         {
             // GT29 converts to this same interface but opens frmTest29.
             ITestWithManyTerminals<IIntegration, IParameter,
                 ITerminalHighAndLow,
                 ILimitMinMax, IUserOffset, ICompensationAny> test = prmTest;
             frmTest = new BranoRex.TestType.frmTest15(SelectedTab, testType, test);
         }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT16).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter,
                ITerminalInputAndOutput,
                ILimitMinMax, IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest16(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT17).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithReferenceImpedance<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax, IUserOffset,
                IReferenceImpedance, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest17(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT18).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            // This shape carries two terminal sets: one with a common terminal and one plain high
            // and low pair.
            ITestWith2Terminals<IIntegration, IParameter,
                ITerminalHighAndLowWithCommon, ITerminalHighAndLow,
                ILimitMinMax, IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest18(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT19).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest2HiLoWithCompensation<IIntegration, IParameter,
                ITerminal2HighAndLowWithOptional,
                ILimitMinMax, IUserOffset,
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest19(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT20).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithFrequency<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitAny,
                IUserOffset, IFrequency, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest20(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT21).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithMeasurement<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax,
                IUserOffset, IFrequency, IMeasurement,
                ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest21(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT22).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitAny,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest22(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT23).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestHiLoAvailUsed<IIntegration, IParameter,
                ITerminalAvailableAndUsed,
                ILimitAny,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest23(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT24).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest24(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT25).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITest<IIntegration, IParameter,
                ITerminalHighAndLow,
                ILimitMinMax,
                IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest25(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT26).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestTrim test = prmTest;
            // The trim dialog is the only one built without SelectedTab.
            frmTest = new BranoRex.TestType.frmTrim(testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT27).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            // Relay output and wait steps use single-parameter interfaces, unlike the measurement
            // groups above.
            ITestRelay<IRelay> test = prmTest;
            frmTest = new BranoRex.TestType.frmOut(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT28).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWait<IWait> test = prmTest;
            frmTest = new BranoRex.TestType.frmWait(SelectedTab, testType, test);
        }
        else if (testTypeGroups
                 .Where(x => x.GroupType == EnumGroupType.GT29).ToList()
                 .Exists(x => x.EnmTestType == testTypeIndex))
        {
            ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = prmTest;
            frmTest = new BranoRex.TestType.frmTest29(SelectedTab, testType, test);
        }
        
        else
        {
            // A type found in none of the 29 groups gets this message, and the method returns
            // before any dialog opens or any list changes.
            MessageBox.Show(Properties.Resources.TestNotSupported, Properties.Resources.CaptionNotSupported,MessageBoxButtons.OK);
            return; 
        }

        // The title is taken from lbxTestList at testTypeIndex, so it is correct only if that list
        // box holds its entries in enum order. An index past its end throws.
        frmTest.Text = lbxTestList.Items[testTypeIndex].ToString();
        frmTest.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
        // ShowDialog blocks until the dialog closes. Only OK with a non-null TestTakenDiagnostic
        // changes anything, so Cancel or a null result leaves both lists untouched.
        dialog = frmTest.ShowDialog();
        if (dialog == DialogResult.OK)
        {
            if (frmTest.TestTakenDiagnostic is not null)
            {
                if (action == EnumTestAction.Edit)
                {
                    // Edit replaces the step in place at the same index in both the global list
                    // and the list box. The list box text gets
                    // RefreshEditDiagTestNumber(testTakenIndex) appended, which the Add path does
                    // not do.
                    GlobalVariableService.TestTakenListDiagnostic[testTakenIndex] = frmTest.TestTakenDiagnostic;
                    lbxTestsTakenDiagnostic.Items[testTakenIndex] = frmTest.TestTakenDiagnostic.UIOutput + RefreshEditDiagTestNumber(testTakenIndex);
                    OwnerObjectTestProgram.UnsaveChanges();
                }
                else
                {
                    // With a selection, the new step goes directly after the selected one; with no
                    // selection, it goes at the end.
                    int selIndex = lbxTestsTakenDiagnostic.SelectedIndex;
                    if (selIndex >= 0)
                    {
                        // The step is appended first and then moved. Example: with five entries
                        // and the third selected (selIndex 2), the step is appended at index 5, so
                        // indexDiff is 5; it is removed there, reinserted at 3, and the selection
                        // moves to 3.
                        lbxTestsTakenDiagnostic.Items.Add(frmTest.TestTakenDiagnostic.UIOutput);
                        GlobalVariableService.TestTakenListDiagnostic.Add(frmTest.TestTakenDiagnostic);

                        // indexDiff comes from the list box count, so it points at the
                        // just-appended global entry only while both lists have the same length.
                        int indexDiff = lbxTestsTakenDiagnostic.Items.Count - 1;
                        string fileOutput = GlobalVariableService.TestTakenListDiagnostic[indexDiff].FileOutput;
                        // The entry is rebuilt by parsing its FileOutput with
                        // TestProgramService.ExtractTestDiagnostic. The list therefore holds the
                        // parsed object at the new position, not the dialog's object, whereas the
                        // end-append branch below stores the dialog's object directly.
                        Model.TestProgram.TestTakenDiagnostic testTakenAddedDiff = TestProgramService.ExtractTestDiagnostic(fileOutput);
                        
                        GlobalVariableService.TestTakenListDiagnostic.RemoveAt(indexDiff);
                        GlobalVariableService.TestTakenListDiagnostic.Insert(selIndex + 1, testTakenAddedDiff);

                        // The list box entry is moved the same way, keeping the list box indices
                        // aligned with the global list.
                        lbxTestsTakenDiagnostic.Items.RemoveAt(indexDiff);
                        lbxTestsTakenDiagnostic.Items.Insert(selIndex + 1, frmTest.TestTakenDiagnostic.UIOutput);
                        lbxTestsTakenDiagnostic.SelectedIndex = selIndex + 1;
                        // Focus goes back to the list box so keyboard input acts on the new
                        // selection.
                        lbxTestsTakenDiagnostic.Focus();
                    }
                    else
                    {
                        lbxTestsTakenDiagnostic.Items.Add(frmTest.TestTakenDiagnostic.UIOutput);
                        GlobalVariableService.TestTakenListDiagnostic.Add(frmTest.TestTakenDiagnostic);
                    }

                    // This call is reached only after an add. The edit branch makes its own call,
                    // and cancel or an unsupported type makes none.
                    OwnerObjectTestProgram.UnsaveChanges();
                }
            }
        }
    }
}
