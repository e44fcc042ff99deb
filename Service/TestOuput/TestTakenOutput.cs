/*
 * Wraps a test step into one of three record kinds: TestTakenGeneral, TestTakenAudit or
 * TestTakenDiagnostic. Each record holds the test type, the test object and two outputs built from
 * it. The caller picks a method by test family and record kind. That method passes its two
 * arguments unchanged to the same-named family method on UIOutputService and then on
 * FileOutputService, and stores both results beside the inputs. The class holds no state, so calls
 * do not affect each other and can be made in any order. Within a family, the three record kinds
 * differ only in their result type, because all three call the same pair of service methods.
 */
using Model.TestProgram;
using Model.TestType.Interface;
using Model.Enums;

namespace Service.TestOuput;
/// <summary>
/// Static and stateless, with nothing cached between calls. Passing the same test twice produces
/// two separate records, and both service methods run again for each one.
/// </summary>
public static class TestTakenOutput
{
    /// <summary>
    /// Family 1 takes a test with high and low terminals and min/max limits. Neither argument is
    /// checked here. testType is stored as given, even if it names some other family, and test goes
    /// to both services as is. Whatever happens on a null or mismatched argument is decided inside
    /// UIOutputService.GT1 and FileOutputService.GT1.
    /// </summary>
    public static TestTakenGeneral GT1(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // Target-typed new builds the declared return type. Object initializers run top to bottom,
        // so the UI call finishes before the file call starts. If the UI call throws, the file
        // call never runs and no record is returned.
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT1(testType, test),
            FileOutput = FileOutputService.GT1(testType, test),
        };
    }

    /// <summary>
    /// Takes the same inputs and makes the same service calls as GT1. Only the result type marks
    /// the record as an audit. A change to the outputs of any of the three family-1 methods must be
    /// made in all three for the record kinds to stay alike.
    /// </summary>
    public static TestTakenAudit GT1Audit(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT1(testType, test),
            FileOutput = FileOutputService.GT1(testType, test),
        };
    }

    public static TestTakenDiagnostic GT1Diagnostic(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // The outputs are computed once, here, when the record is built. Nothing in this class
        // recomputes them later.
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT1(testType, test),
            FileOutput = FileOutputService.GT1(testType, test),
        };
    }

    /// <summary>
    /// Family 2 takes the high/low test variant with available and used terminals and an
    /// unconstrained ILimitAny limit. Its parameter type is exactly the same as GT23's, so the
    /// compiler cannot catch a family-23 test sent here. Only the method name decides which service
    /// pair receives it.
    /// </summary>
    public static TestTakenGeneral GT2(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT2(testType, test),
            FileOutput = FileOutputService.GT2(testType, test),
        };
    }

    /// <summary>
    /// Audit form of family 2. It calls the GT2 service methods, not the GT23 ones, even though the
    /// parameter types are identical.
    /// </summary>
    public static TestTakenAudit GT2Audit(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT2(testType, test),
            FileOutput = FileOutputService.GT2(testType, test),
        };
    }

    public static TestTakenDiagnostic GT2Diagnostic(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT2(testType, test),
            FileOutput = FileOutputService.GT2(testType, test),
        };
    }

    /// <summary>
    /// Family 4 has the very same parameter type as GT1, so the two are told apart by name alone.
    /// Calling the wrong one compiles and quietly routes the test through the other family's
    /// service methods.
    /// </summary>
    public static TestTakenGeneral GT4(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT4(testType, test),
            FileOutput = FileOutputService.GT4(testType, test),
        };
    }

    public static TestTakenAudit GT4Audit(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT4(testType, test),
            FileOutput = FileOutputService.GT4(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of family 4. As in every method here, the record's Test property receives
    /// the caller's test argument directly.
    /// </summary>
    public static TestTakenDiagnostic GT4Diagnostic(EnumTestType testType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT4(testType, test),
            FileOutput = FileOutputService.GT4(testType, test),
        };
    }

    /// <summary>
    /// Family 5 takes a test with five type parameters. It drops the IIntegration parameter that
    /// every other family from 1 to 23 carries, but keeps compensation, limits and user offset.
    /// </summary>
    public static TestTakenGeneral GT5(EnumTestType testType,
        ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT5(testType, test),
            FileOutput = FileOutputService.GT5(testType, test),
        };
    }

    public static TestTakenAudit GT5Audit(EnumTestType testType,
        ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT5(testType, test),
            FileOutput = FileOutputService.GT5(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of family 5. It passes the five-parameter test to the GT5 service methods
    /// without converting it to any wider interface.
    /// </summary>
    public static TestTakenDiagnostic GT5Diagnostic(EnumTestType testType,
        ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT5(testType, test),
            FileOutput = FileOutputService.GT5(testType, test),
        };
    }

    /// <summary>
    /// Family 8 takes a test with two terminal sets, X and Y, and limits given as a matching
    /// nominal ratio. The record stores it in the same Test property every other family uses.
    /// Because each assignment compiles, that property accepts all of these test interface types.
    /// </summary>
    public static TestTakenGeneral GT8(EnumTestType testType,
        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset,
            ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT8(testType, test),
            FileOutput = FileOutputService.GT8(testType, test),
        };
    }

    public static TestTakenAudit GT8Audit(EnumTestType testType,
        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset,
            ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT8(testType, test),
            FileOutput = FileOutputService.GT8(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of family 8. Only the limit interface and the two-terminal test interface
    /// separate its signature from the family-1 methods.
    /// </summary>
    public static TestTakenDiagnostic GT8Diagnostic(EnumTestType testType,
        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset,
            ICompensationAny> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT8(testType, test),
            FileOutput = FileOutputService.GT8(testType, test),
        };
    }

    /// <summary>
    /// Family 10 uses the same ITestHiLoAvailUsed interface as families 2 and 23. Its signature
    /// differs from theirs only in the limit type, ILimitMinMax instead of ILimitAny.
    /// </summary>
    public static TestTakenGeneral GT10(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT10(testType, test),
            FileOutput = FileOutputService.GT10(testType, test),
        };
    }

    public static TestTakenAudit GT10Audit(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT10(testType, test),
            FileOutput = FileOutputService.GT10(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of family 10. Like the other two family-10 methods, it calls the GT10
    /// service pair.
    /// </summary>
    public static TestTakenDiagnostic GT10Diagnostic(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT10(testType, test),
            FileOutput = FileOutputService.GT10(testType, test),
        };
    }

    /// <summary>
    /// Family 12 takes a test that also carries polarity, with primary/secondary ratio-and-turns
    /// limits, giving seven type parameters. Its signature is identical to GT13's, so, as with GT1
    /// and GT4, only the method name picks the service pair.
    /// </summary>
    public static TestTakenGeneral GT12(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT12(testType, test),
            FileOutput = FileOutputService.GT12(testType, test),
        };
    }

    public static TestTakenAudit GT12Audit(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT12(testType, test),
            FileOutput = FileOutputService.GT12(testType, test),
        };
    }

    public static TestTakenDiagnostic GT12Diagnostic(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT12(testType, test),
            FileOutput = FileOutputService.GT12(testType, test),
        };
    }

    /// <summary>
    /// Family 13 matches family 12 in parameters and record shape. The only difference is the
    /// service methods it calls, GT13 on both services.
    /// </summary>
    public static TestTakenGeneral GT13(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT13(testType, test),
            FileOutput = FileOutputService.GT13(testType, test),
        };
    }

    public static TestTakenAudit GT13Audit(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT13(testType, test),
            FileOutput = FileOutputService.GT13(testType, test),
        };
    }

    public static TestTakenDiagnostic GT13Diagnostic(EnumTestType testType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset,
            IPolarity, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT13(testType, test),
            FileOutput = FileOutputService.GT13(testType, test),
        };
    }

    /// <summary>
    /// Family 14 adds both polarity and measurement type parameters, eight in all. Together with
    /// family 21, it has the widest test interface in this class.
    /// </summary>
    public static TestTakenGeneral GT14(EnumTestType testType,
        ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT14(testType, test),
            FileOutput = FileOutputService.GT14(testType, test),
        };
    }

    public static TestTakenAudit GT14Audit(EnumTestType testType,
        ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT14(testType, test),
            FileOutput = FileOutputService.GT14(testType, test),
        };
    }

    public static TestTakenDiagnostic GT14Diagnostic(EnumTestType testType,
        ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT14(testType, test),
            FileOutput = FileOutputService.GT14(testType, test),
        };
    }

    /// <summary>
    /// Family 21 also has eight type parameters. It carries frequency where family 14 carries
    /// polarity, and keeps measurement and min/max limits.
    /// </summary>
    public static TestTakenGeneral GT21(EnumTestType testType,
        ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT21(testType, test),
            FileOutput = FileOutputService.GT21(testType, test),
        };
    }

    public static TestTakenAudit GT21Audit(EnumTestType testType,
        ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT21(testType, test),
            FileOutput = FileOutputService.GT21(testType, test),
        };
    }

    public static TestTakenDiagnostic GT21Diagnostic(EnumTestType testType,
        ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency,
            IMeasurement, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT21(testType, test),
            FileOutput = FileOutputService.GT21(testType, test),
        };
    }

    /// <summary>
    /// Family 23 shares its exact parameter type with family 2, so only the name separates the two.
    /// Both build records in the same way and differ only in the GT23 service calls.
    /// </summary>
    public static TestTakenGeneral GT23(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT23(testType, test),
            FileOutput = FileOutputService.GT23(testType, test),
        };
    }

    public static TestTakenAudit GT23Audit(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT23(testType, test),
            FileOutput = FileOutputService.GT23(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of family 23. It calls the GT23 service methods, never the GT2 ones.
    /// </summary>
    public static TestTakenDiagnostic GT23Diagnostic(EnumTestType testType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny
        > test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT23(testType, test),
            FileOutput = FileOutputService.GT23(testType, test),
        };
    }

    /// <summary>
    /// GT26 records a trim step, which adjusts the test before it.
    /// </summary>
    public static TestTakenGeneral GT26(EnumTestType testType, ITestTrim test)
    {
        // A trim test arrives as the plain ITestTrim interface, with no generic parameters. This
        // method builds its record from the trim step alone and reads or changes no other record.
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT26(testType, test),
            FileOutput = FileOutputService.GT26(testType, test),
        };
    }

    public static TestTakenAudit GT26Audit(EnumTestType testType, ITestTrim test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT26(testType, test),
            FileOutput = FileOutputService.GT26(testType, test),
        };
    }

    /// <summary>
    /// Diagnostic form of the trim step. It calls the same GT26 service pair as the general and
    /// audit forms.
    /// </summary>
    public static TestTakenDiagnostic GT26Diagnostic(EnumTestType testType, ITestTrim test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT26(testType, test),
            FileOutput = FileOutputService.GT26(testType, test),
        };
    }

    /// <summary>
    /// Family 28 takes a wait step typed as ITestWait&lt;IWait&gt;. Its type carries no terminals,
    /// limits, offset or compensation, yet its record still gets both a UI output and a file
    /// output, like the measured tests.
    /// </summary>
    public static TestTakenGeneral GT28(EnumTestType testType,
        ITestWait<IWait> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT28(testType, test),
            FileOutput = FileOutputService.GT28(testType, test),
        };
    }

    public static TestTakenAudit GT28Audit(EnumTestType testType,
        ITestWait<IWait> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT28(testType, test),
            FileOutput = FileOutputService.GT28(testType, test),
        };
    }

    public static TestTakenDiagnostic GT28Diagnostic(EnumTestType testType,
        ITestWait<IWait> test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT28(testType, test),
            FileOutput = FileOutputService.GT28(testType, test),
        };
    }

    /// <summary>
    /// Family 29 takes a test spanning many terminals, with high/low terminal, min/max limit,
    /// integration and compensation types. Apart from the many-terminal test interface, these match
    /// family 1.
    /// </summary>
    public static TestTakenGeneral GT29(EnumTestType testType,
        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT29(testType, test),
            FileOutput = FileOutputService.GT29(testType, test),
        };
    }

    public static TestTakenAudit GT29Audit(EnumTestType testType,
        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT29(testType, test),
            FileOutput = FileOutputService.GT29(testType, test),
        };
    }

    /// <summary>
    /// Last of the diagnostic forms. Adding a new family here means writing three methods, one per
    /// record kind, plus a matching GTn method on both UIOutputService and FileOutputService.
    /// Otherwise the new methods will not compile.
    /// </summary>
    public static TestTakenDiagnostic GT29Diagnostic(EnumTestType testType,
        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            test)
    {
        return new()
        {
            EnmTestType = testType,
            Test = test,
            UIOutput = UIOutputService.GT29(testType, test),
            FileOutput = FileOutputService.GT29(testType, test),
        };
    }
}
