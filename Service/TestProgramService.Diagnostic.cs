/*
 * Turns one comma-separated line of test output into a TestTakenDiagnostic. The first field is
 * parsed as an EnumTestType, and a starting value is fetched by calling the TestInstance method of
 * the same name through reflection. The type's group in TestTypesGrouping.TestTypesGroupings picks
 * a matching pair of extractor and UI-output methods. The extractor builds Test from the split
 * fields, and the UI output is then built from that Test, so the two calls must stay in that
 * order.
 */
using Model.Enums;
using Model.TestProgram;
using Service.TestOuput;
using Service.TestType;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Service
{
	public partial class TestProgramService : Model.TestProgram.TestProgram
	{
		/// <summary>
		/// Static, so it reads no state of the TestProgram base. TestLine must not be null, or
		/// Split throws, and its first field must parse as an EnumTestType name or number, or
		/// Enum.Parse throws an ArgumentException.
		/// </summary>
		public static TestTakenDiagnostic ExtractTestDiagnostic(string TestLine)
		{
			// One extractor instance is created per call and serves whichever group branch is
			// taken below.
			TestTypesGroupingService extractorService = new TestTypesGroupingService();
			// Fields are not trimmed and empty ones are kept, so "A,,5" gives ["A","","5"]. The
			// whole array, including the type name at index 0, goes to the extractor. An empty
			// line gives [""], which Enum.Parse rejects.
			string[] words = TestLine.Split(',');

			// The @ prefix on words has no effect here. Enum.Parse is case-sensitive and also
			// accepts a numeric string such as "3", which yields (EnumTestType)3 even if no member
			// has that value.
			var testType = (EnumTestType)Enum.Parse(typeof(EnumTestType), @words[0]);

			// The grouping entries store their test type as an int, so the enum is converted once
			// here for the Exists comparisons below.
			int testTypeIndex = (int)testType;
			// FileOutput keeps the raw input line in every case, including when no group matches.
			TestTakenDiagnostic testTakenDiagnostic = new TestTakenDiagnostic() { EnmTestType = testType, FileOutput = TestLine };

			TestInstance testInstance = new TestInstance();
			// GetMethod looks for a public method whose name equals the enum member's name and
			// calls it with no arguments. If there is no such method, the null-conditional
			// operator makes fieldValue null, and that null is still passed to the extractor.
			// Because fieldValue is dynamic, each extractor call below is bound at run time
			// against its actual type.
			dynamic fieldValue = testInstance.GetType().GetMethod(testType.ToString())?.Invoke(testInstance, null);


			List<TestTypesGrouping> testGroups = new List<TestTypesGrouping>();
			// The empty list created on the previous line is replaced straight away by the shared
			// TestTypesGroupings, so only that list decides the branch.
			testGroups = TestTypesGrouping.TestTypesGroupings;

			// The groups are tested in order GT1 to GT29, and the first group containing the type
			// index wins. For example, a type listed in both GT3 and GT5 is handled only by GT3.
			// Each test filters the full list again.
			if (testGroups.Where(x => x.GroupType == EnumGroupType.GT1).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				// The extractor receives the enum, the reflected starting value and every split
				// field, and its dynamic result becomes Test.
				testTakenDiagnostic.Test = extractorService.GT1(testType, fieldValue, words);
				// UIOutput is derived from the Test just built, so this line depends on the one
				// above having run first.
				testTakenDiagnostic.UIOutput = UIOutputService.GT1(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT2).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT2(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT2(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT3).ToList().Exists(x => x.EnmTestType == testTypeIndex))

			{
				// The blank line between the condition and its brace has no effect; this block
				// still belongs to the GT3 test.
				testTakenDiagnostic.Test = extractorService.GT3(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT3(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT4).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				// Same pattern as the branches above: build Test first, then format it for the UI.
				testTakenDiagnostic.Test = extractorService.GT4(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT4(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT5).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT5(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT5(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT6).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT6(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT6(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT7).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT7(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT7(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT8).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT8(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT8(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT9).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT9(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT9(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT10).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT10(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT10(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT11).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT11(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT11(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT12).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				// Each group number maps to the same-numbered method on both services, so adding a
				// group needs a new branch and a method on each service.
				testTakenDiagnostic.Test = extractorService.GT12(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT12(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT13).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT13(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT13(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT14).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT14(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT14(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT15).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT15(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT15(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT16).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT16(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT16(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT17).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT17(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT17(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT18).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT18(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT18(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT19).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT19(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT19(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT20).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				// Only one branch runs per call, so Test and UIOutput are written exactly once
				// when a group matches.
				testTakenDiagnostic.Test = extractorService.GT20(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT20(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT21).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT21(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT21(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT22).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT22(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT22(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT23).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT23(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT23(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT24).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT24(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT24(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT25).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT25(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT25(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT26).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT26(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT26(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT27).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT27(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT27(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT28).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				testTakenDiagnostic.Test = extractorService.GT28(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT28(testType, testTakenDiagnostic.Test);
			}
			else if (testGroups.Where(x => x.GroupType == EnumGroupType.GT29).ToList().Exists(x => x.EnmTestType == testTypeIndex))
			{
				// GT29 is the last group tested, and there is no final else branch.
				testTakenDiagnostic.Test = extractorService.GT29(testType, fieldValue, words);
				testTakenDiagnostic.UIOutput = UIOutputService.GT29(testType, testTakenDiagnostic.Test);
			}


			// If the index is in none of the 29 groups, Test and UIOutput are never assigned here,
			// and the caller receives only EnmTestType and FileOutput as set by this method.
			return testTakenDiagnostic;

		}
	}
}
