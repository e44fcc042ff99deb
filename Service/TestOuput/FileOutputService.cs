/*
 * Builds the single comma-separated line that the test file holds for one test, with one GT method
 * for each test shape. Each method writes the test type's enum name, then prefix fields from
 * SecondArgumentOutputService, then data blocks from the parameter, integration, terminal, user
 * offset and limit output services, in a fixed order that differs by shape. Most methods then add
 * load compensation values unless the first compensation object carries the "DisableLoadComp"
 * marker, and every method ends the line with lineEnder. The methods share no state, and callers
 * pick the method that matches the test's interface.
 */
using Model;
using Model.Enums;
using Model.TestType.Interface;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
	public static class FileOutputService
	{
		/// <summary>
		/// Appended after all data, so every file line ends with the same closing field whatever
		/// the test shape.
		/// </summary>
		public const string lineEnder = ", **********";

		//For an test with: Limit Min Max, User Offset and 1-2 Terminals
		public static string GT1(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();

			// StringBuilder.Append(object) calls ToString, so the line starts with the name of the
			// EnumTestType member rather than its number.
			result.Append(_testType);

			// Separates the type name from the first prefix field; GT4, GT5 and GT10 add no such
			// separator before their combined prefix call.
			result.Append(", ");
			result.Append(SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter));

			// All prefix fields come before the data blocks; here the order is signal, limit, then
			// user offset.
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			// Data blocks follow in the order parameter, integration, terminals, user offset,
			// limit; reordering these calls moves each field to a different position in the line.
			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
			
			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				// Only the first compensation object's DisableLoadComp is checked, so that one
				// marker suppresses every compensation value. A null list writes none, and a
				// non-null list must hold at least one object to be indexed.
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//For an test with: Limit Any, User Offset and 2 Terminals
		public static string GT2(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");
			// This shape's limit is ILimitAny, so null is passed to the min/max prefix call in
			// place of a limit.
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(null));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			// Integration is optional here. A null integration writes no field at all, which moves
			// every later field one place to the left.
			if (_test.Integration is not null)
            {
				result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            }

			// Only the first two terminals are written, each as its own available/used block, so
			// Terminals needs at least two entries.
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[0]));
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[1]));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			// LimitAnyFileOutput fits the ILimitAny limit; the min/max writer is not used here.
			result.Append(LimitOutputService.LimitAnyFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//For an test with: Limit Min Max, User Offset and 1-2 Terminals which is for special case (No Integration, And Left the Load Comp Unchange)
		public static string GT4(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();

			result.Append(_testType);
			// One combined prefix call replaces GT1's three separate prefix calls, and no ", " is
			// appended before it.
			result.Append(SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, _test.Limit, _test.UserOffset));			
			// Unlike GT1, no parameter block is written, so the line goes straight from the prefix
			// fields to integration.
			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//For an test with: Limit Min Max, User Offset and 1-2 Terminals which is for special case (No Integration)
		public static string GT5(EnumTestType _testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();

			result.Append(_testType);
			// Same combined prefix call as GT4, again with no ", " appended before it.
			result.Append(SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, _test.Limit, _test.UserOffset));
			
			// The test interface has no integration member, so the parameter block is followed
			// directly by the terminals.
			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-terminal-with-both-limits

		public static string GT8(EnumTestType _testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();


			// The leading ", " plus the signal and user offset prefixes are joined into one string
			// first; this shape writes no limit prefix.
			string prefixAndOffset = ", " + SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter) + SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset);

			result.Append(_testType);
			result.Append(prefixAndOffset);
			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			// The limit block uses the writer for ILimitMatchingNominalRatio instead of the
			// min/max writer.
			result.Append(LimitOutputService.LimitMatchingNominalRatioFileOutput(_test.Limit));
			
			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		public static string GT10(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();

			result.Append(_testType);

			// Same combined prefix call as GT4, but here it is paired with GT2's available/used
			// terminal pair and a min/max limit.
			result.Append(SecondArgumentOutputService.ITestWithLimitMinMaxFileOutput(_test.Parameter, _test.Limit, _test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			// Only indexes 0 and 1 are written, so Terminals needs at least two entries.
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[0]));
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[1]));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-Terminals-with-Ratio-and-Polarity-Test
		public static string GT12(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");

			// No signal prefix is written here: the ratio/turns limit prefix comes first, then the
			// user offset prefix.
			result.Append(SecondArgumentOutputService.LimitPriSecRatioAndTurnsPrefixFileOutput(_test.Limit));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			// Three high/low terminal blocks are taken from indexes 0 to 2, so Terminals needs at
			// least three entries.
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[0]));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[1]));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[2]));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset)); // Headers before Limits

			result.Append(LimitOutputService.LimitPrimarySecondaryRatioAndTurnsFileOutput(_test.Limit));
			// Polarity follows the limit block and comes before compensation.
			result.Append(PolarityOutputService.PolarityFileOutput(_test.Polarity));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-Terminals-Ratio-Test
		public static string GT13(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");
			// Compared with GT12, this shape adds a voltage prefix before the limit prefix and
			// writes two terminals instead of three.
			result.Append(SecondArgumentOutputService.VoltageSpecifiedOrAutoParameterPrefixFileOutput(_test.Parameter));
			result.Append(SecondArgumentOutputService.LimitPriSecRatioAndTurnsPrefixFileOutput(_test.Limit));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
			
			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[0]));
			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals[1]));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset)); // Headers before Limits

			result.Append(LimitOutputService.LimitPrimarySecondaryRatioAndTurnsFileOutput(_test.Limit));
			result.Append(PolarityOutputService.PolarityFileOutput(_test.Polarity));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-Terminals-with-Measurement-MinMax-and-Polarity-Test
		public static string GT14(EnumTestType _testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");
			// The measurement prefix comes first, followed by the limit, signal and user offset
			// prefixes.
			result.Append(SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement));
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit)); // Limits before Parameters
			result.Append(SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset)); // Headers before Parameters

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter)); // Parameters

			
			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset)); // Headers before Limits
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));
			// Polarity is written after the min/max limit block, as in GT12.
			result.Append(PolarityOutputService.PolarityFileOutput(_test.Polarity));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//1-Terminal-with-Measurement-and-Frequency-Test
		public static string GT21(EnumTestType _testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");
			// Same prefix order as GT14, minus the signal prefix. The test's frequency member is
			// not written to this line, and no polarity is written.
			result.Append(SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement));
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit)); // Limits before Parameters
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset)); // Headers before Parameters

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter)); // Parameters

			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset)); // Headers before Limits
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-Terminals-without-Limit-Test
		public static string GT23(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();

			result.Append(_testType);
			result.Append(", ");
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(null));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			// Same layout as GT2, but with no integration field at all, so the terminal blocks
			// follow the parameter block directly.
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[0]));
			result.Append(TerminalOutputService.ITerminalAvailableAndUsedFileOutput(_test.Terminals[1]));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset));
			result.Append(LimitOutputService.LimitAnyFileOutput(_test.Limit));

			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		// Trim: the code, the fields of TestTrim in order, then the terminator
		public static string GT26(EnumTestType _testType, ITestTrim _test)
		{
			// Trim writes no prefix fields, data blocks or compensation; the separators come from
			// the interpolation, and a bool IsAdjusted prints as True or False.
			return $"{_testType}, {_test.Label}, {_test.Note}, {_test.TestLabel}, {_test.TestType}, {_test.IsAdjusted}{lineEnder}";
		}

		// Wait
		public static string GT28(EnumTestType _testType, ITestWait<IWait> _test)
		{
			StringBuilder result = new StringBuilder();

			// Wait tests write no prefix, parameter, terminal or compensation blocks; only the
			// flag and the wait value follow the type.
			result.Append(_testType);
			result.Append(", ");

			// The first flag field is "1" when the first wait's duration is enabled and "0" when
			// it is disabled. A null list writes "0" here.
			if (_test.Wait.WaitObjects != null && _test.Wait.WaitObjects[0].DisableDuration != "DisableDuration")
			{
				result.Append("1"); // Manual Step Check
			}
			else
			{
				result.Append("0"); // Manual Step Check
			}

			// Check if there is a wait (To fix dirty file issue)
			if (_test.Wait.WaitObjects != null)
			{
				// A value field is written only when the list is non-null: the wait output when
				// the duration is enabled, or a literal ", 0" when it is disabled. A null list
				// therefore gives a line one field shorter than the other cases.
				if (_test.Wait.WaitObjects[0].DisableDuration != "DisableDuration")
				{
					result.Append(WaitOutputService.WaitFileOutput(_test.Wait)); // Wait value
				}
				else
				{
					result.Append(", 0"); // Wait value
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}

		//2-Terminals-GT30HW72-Test
		public static string GT29(EnumTestType _testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
		{
			StringBuilder result = new StringBuilder();
			result.Append(_testType);
			result.Append(", ");
			// Like GT1 but without the signal prefix; the whole Terminals collection goes to one
			// high/low writer.
			result.Append(SecondArgumentOutputService.LimitMinMaxPrefixFileOutput(_test.Limit));
			result.Append(SecondArgumentOutputService.UserOffsetPrefixFileOutput(_test.UserOffset));

			result.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));

			result.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

			result.Append(TerminalOutputService.ITerminalHighAndLowFileOutput(_test.Terminals));
			result.Append(UserOffsetOutputService.UserOffsetFileOutput(_test.UserOffset)); // Headers before Limits
			result.Append(LimitOutputService.LimitMinMaxFileOutput(_test.Limit));


			// 2021.11.10 Load comp check
			if (_test.Compensation.CompensationObjects != null)
			{
				if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
				{
					result.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));
				}
			}

			result.Append(lineEnder);
			return result.ToString();
		}
	}
}
