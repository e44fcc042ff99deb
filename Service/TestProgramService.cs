/*
 * Reads a sectioned test program text, in which bracketed marker lines such as [Definition],
 * [Schematic] or [Error Codes] open each section, into the section objects inherited from
 * TestProgram, and writes those objects back out as text in the same order. Map runs once from the
 * string constructor and fills the sections. GetTestProgramOutput and GetSchematicValues later
 * rebuild the text, writing '*' placeholders, upper-case booleans and ", " separators that Map
 * reads back. The GetTestTakenList methods split one stored listing or error-code value into lines
 * and pass each line to an Extract method to build a typed list.
 */
namespace Service;

using System;
using Model.Enums;
using System.Linq;
using Service.TestType;
using System.Collections.Generic;
using System.Text;
using Model.TestProgram;
using Model.ExternalSource;

public partial class TestProgramService : Model.TestProgram.TestProgram
{

	#region Constructor

	/// <summary>
	/// Leaves every section unset; GetTestProgramOutput reads Definition.Text, Part.Text and the
	/// other headers without null checks, so the sections must be assigned before it is called.
	/// </summary>
	public TestProgramService() { }

	/// <summary>
	/// Parses the whole program text at construction; a malformed schematic, error-code,
	/// custom-text or external-source line makes this constructor throw.
	/// </summary>
	public TestProgramService(string testProgramATPstring)
	{
		Map(testProgramATPstring);
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Walks the lines once. Each marker's inner loop advances i past the lines it consumed, so the
	/// outer loop resumes at the next marker. A section's end is found with Array.IndexOf on the
	/// following marker; if that marker is absent, IndexOf returns -1, the inner loop never runs
	/// and the section stays empty. A section is assigned only when its marker is found.
	/// </summary>
	private void Map(string testProgramATPstring)
	{
		// Row counts of the three listing sections, used later to assign each [Error Codes] row to
		// the listing it belongs to.
		var ListingGeneralCount = 0;
		var ListingAuditCount = 0;
		var ListingDiagnosticCount = 0;

		// Blank and whitespace-only lines are removed, so positions in items count only content
		// lines and section markers. CRLF and LF line ends are both accepted.
		var items = testProgramATPstring
			.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
			.Where(x => !string.IsNullOrWhiteSpace(x))
			.ToArray();

		for (int i = 0; i < items.Length; i++)
		{
			// Every content line is written to Value in turn, so only the last line before [Part]
			// is kept.
			if (items[i] == "[Definition]")
			{
				Definition = new Definition();
				var definitionIndex = i + 1;
				for (; definitionIndex < Array.IndexOf(items, "[Part]"); definitionIndex++)
				{
					i++;
					Definition.Value = items[definitionIndex];
				}
			}

			if (items[i] == "[Part]")
			{
				Part = new Part();
				var partIndex = i + 1;
				for (; partIndex < Array.IndexOf(items, "[Fixture]"); partIndex++)
				{
					i++;
					Part.Value = items[partIndex];
				}
			}

			if (items[i] == "[Fixture]")
			{
				Fixture = new Fixture();
				var fixtureIndex = i + 1;
				for (; fixtureIndex < Array.IndexOf(items, "[Schematic]"); fixtureIndex++)
				{
					i++;
					Fixture.Value = items[fixtureIndex];
				}
			}

			// Each row holds five comma-separated fields; byte.Parse throws on a non-numeric value
			// or one above 255, and Enum.Parse throws on an unknown platform side name.
			if (items[i] == "[Schematic]")
			{
				Schematic = new Schematic();
				var schematicIndex = i + 1;
				for (; schematicIndex < Array.IndexOf(items, "[Header]"); schematicIndex++)
				{
					i++;
					var values = items[schematicIndex].Split(',');
					var schematicValues = new SchematicValue
					{
						StartMarker = byte.Parse(values[0].Trim()),
						PlatformSide = (EnumPlatformSide)Enum.Parse(typeof(EnumPlatformSide), values[1].Trim()),
						PartNumber = byte.Parse(values[2].Trim()),
						NodeName = values[3].Trim(),
						NodeNumber = byte.Parse(values[4].Trim())
					};

					Schematic.Values.Add(schematicValues);
				}
			}

			// The first line goes to Value and any later lines to AqlValue, so with three lines
			// the third overwrites the second.
			if (items[i] == "[Header]")
			{
				Header = new Header();
				var headerLineIndex = 0;
				var headerIndex = i + 1;
				for (; headerIndex < Array.IndexOf(items, "[Bins]"); headerIndex++)
				{
					i++;
					if (headerLineIndex == 0)
						Header.Value = items[headerIndex];
					else
						Header.AqlValue = items[headerIndex];

					headerLineIndex++;
				}
			}

			if (items[i] == "[Bins]")
			{
				Bins = new Bins();
				var binsIndex = i + 1;
				for (; binsIndex < Array.IndexOf(items, "[Listing]"); binsIndex++)
				{
					i++;
					Bins.Value = items[binsIndex];
				}
			}

			// Collects rows until [Custom Text] or until the first of [Audit], [Diagnostic] or
			// [Error Codes], so the general listing may be followed by any of them or by none.
			if (items[i] == "[Listing]")
			{
				ListingGeneral = new ListingGeneral();
				var listingIndex = i + 1;
				for (; listingIndex < Array.IndexOf(items, "[Custom Text]"); listingIndex++)
				{
					if (items[listingIndex] == "[Audit]" ||
						items[listingIndex] == "[Diagnostic]" ||
						items[listingIndex] == "[Error Codes]")
						break;

					i++;
					ListingGeneral.Value += items[listingIndex] + Environment.NewLine;
					ListingGeneralCount++;
				}
			}

			// The first line after [Audit] is kept apart as RunAuditTest and is not counted; only
			// the rows after it add to ListingAuditCount.
			if (items[i] == "[Audit]")
			{
				var runAuditInsertion = true;
				ListingAudit = new ListingAudit();
				var auditIndex = i + 1;
				for (; auditIndex < Array.IndexOf(items, "[Custom Text]"); auditIndex++)
				{
					if (items[auditIndex] == "[Diagnostic]" ||
						items[auditIndex] == "[Error Codes]")
						break;

					if (runAuditInsertion)
					{
						i++;
						ListingAudit.RunAuditTest = items[auditIndex];
						runAuditInsertion = false;
					}
					else
					{
						i++;
						ListingAudit.Value += items[auditIndex] + Environment.NewLine;
						ListingAuditCount++;
					}
				}
			}

			if (items[i] == "[Diagnostic]")
			{
				ListingDiagnostic = new ListingDiagnostic();
				var diagnosticIndex = i + 1;
				for (; diagnosticIndex < Array.IndexOf(items, "[Custom Text]"); diagnosticIndex++)
				{
					if (items[diagnosticIndex] == "[Error Codes]")
						break;

					i++;
					ListingDiagnostic.Value += items[diagnosticIndex] + Environment.NewLine;
					ListingDiagnosticCount++;
				}
			}

			// Each row's first field is a row number over the listings laid end to end and decides
			// its bucket. With 3 general, 2 audit and 4 diagnostic rows, number 2 goes to general,
			// 4 to audit (3 < 4 ≤ 5) and 6 to diagnostic (≤ 9); number 10 matches no bucket and is
			// dropped.
			if (items[i] == "[Error Codes]")
			{
				ListingGenErrorColorcode = new ListingGenErrorColorCode();
				ListingAudErrorColorcode = new ListingAudErrorColorCode();
				ListingDiagErrorColorcode = new ListingDiagErrorColorCode();
				var errorIndex = i + 1;
				for (; errorIndex < Array.IndexOf(items, "[Custom Text]"); errorIndex++)
				{
					i++;

					// Convert.ToInt32 below throws if the first field is not an integer.
					var parts = items[errorIndex].TrimEnd().Split(',');

					// The non-zero count check keeps a missing listing from claiming rows; with no
					// general rows, number 0 is not put in the general bucket.
					if (ListingGeneralCount != 0 &&
						ListingGeneralCount >= Convert.ToInt32(parts[0]))
					{
						ListingGenErrorColorcode.Value += items[errorIndex] + Environment.NewLine;
					}
					else if (ListingAuditCount != 0 &&
						(ListingAuditCount + ListingGeneralCount) >= Convert.ToInt32(parts[0]))
					{
						ListingAudErrorColorcode.Value += items[errorIndex] + Environment.NewLine;
					}
					else if (ListingDiagnosticCount != 0 &&
						(ListingDiagnosticCount + ListingAuditCount + ListingGeneralCount) >= Convert.ToInt32(parts[0]))
					{
						ListingDiagErrorColorcode.Value += items[errorIndex] + Environment.NewLine;
					}
				}
			}

			//Custom Text
			if (items[i] == "[Custom Text]")
			{
				CustomTextOption = new Model.ProgramOption.CustomTextOption();
				var clampIndex = 0;
				var isDisplayTextOnAT = true;

				var optionIndex = i + 1;
				for (; optionIndex < items.Length; optionIndex++)
				{
					if (items[optionIndex] == "[External Source]")
						break;

					i++;

					// The first line must parse with Boolean.Parse (True or False, any case);
					// anything else throws.
					if (isDisplayTextOnAT)
					{
						CustomTextOption.DisplayTextOnAT = Boolean.Parse(items[optionIndex]);
						isDisplayTextOnAT = false;
						continue;
					}

					// A '*' line is stored as an empty string, the reverse of the '*' written for
					// empty slots in GetTestProgramOutput.
					CustomTextOption.Values[clampIndex] = items[optionIndex] == "*" ? "" : items[optionIndex];
					clampIndex++;
				}
			}

			//External Source
			if (items[i] == "[External Source]")
			{
				ExternalSource = new ExternSource();
				var optionIndex = i + 1;
				for (; optionIndex < items.Length; optionIndex++)
				{
					i++;
					var values = items[optionIndex].TrimEnd()
						.Split(',');
					ExternalSource.SourceType = values[0];
					ExternalSource.Type = values[1];
					ExternalSource.AmplifierVoltageGain = values[2];
					ExternalSource.TransformerPrimary = values[3];
					ExternalSource.TransformerSecondary = values[4];
					ExternalSource.ManualTrimTolerance = values[5];
					ExternalSource.CurrentTransformer = values[6];
					ExternalSource.CurrentTransformerTurnsRatio = values[7];
					// Rows need at least eight fields; an eight-field row gets AmplifierDCCoupled
					// "0", so GetTestProgramOutput always writes nine.
					if (values.Length == 8)
					{
						ExternalSource.AmplifierDCCoupled = "0";
					}
					else
					{
						ExternalSource.AmplifierDCCoupled = values[8];
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the program text section by section, each as its Text header followed by its value
	/// set between blank lines, or an empty line when the value is blank.
	/// </summary>
	public string GetTestProgramOutput()
	{
		StringBuilder sb = new();

		sb.AppendLine(Definition.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(Definition?.Value) ? "" : $"{Environment.NewLine}{Definition?.Value}{Environment.NewLine}");

		sb.AppendLine(Part.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(Part?.Value) ? "" : $"{Environment.NewLine}{Part.Value}{Environment.NewLine}");

		sb.AppendLine(Fixture.Text);
		// An empty or null fixture value is written as the part value instead.
		if (Fixture?.Value == "" ||
			Fixture?.Value == null)
		{
			sb.Append(Environment.NewLine).Append(Part?.Value ?? "").AppendLine(Environment.NewLine);
		}
		else
			sb.AppendLine(string.IsNullOrWhiteSpace(Fixture?.Value) ? $"{Environment.NewLine}{Environment.NewLine}" : $"{Environment.NewLine}{Fixture.Value}{Environment.NewLine}");

		// Rows come from GetSchematicValues, each already starting on a new line.
		sb.AppendLine(Schematic.Text);
		sb.AppendLine($"{GetSchematicValues(Schematic.Values)}{Environment.NewLine}");

		sb.AppendLine(Header.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(Header?.Value) ? "" : $"{Environment.NewLine}{Header.Value}{Environment.NewLine}");
		if (Header?.AqlValue != null &&
			Header?.AqlValue != "")
			sb.AppendLine(string.IsNullOrWhiteSpace(Header?.AqlValue) ? "" : $"{Environment.NewLine}{Header.AqlValue}{Environment.NewLine}");

		sb.AppendLine(Bins.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(Bins?.Value) ? "" : $"{Environment.NewLine}{Bins.Value}{Environment.NewLine}");

		sb.AppendLine(ListingGeneral.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(ListingGeneral?.Value) ? "" : $"{Environment.NewLine}{ListingGeneral.Value}");

		// The audit block, including its RunAuditTest line, is written only when audited rows
		// exist; a RunAuditTest line alone is not written.
		if (!string.IsNullOrEmpty(ListingAudit?.Value))
		{
			sb.AppendLine(ListingAudit.Text);
			sb.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.RunAuditTest) ? "" : $"{Environment.NewLine}{ListingAudit.RunAuditTest}");
			sb.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.Value) ? "" : $"{Environment.NewLine}{ListingAudit.Value}");
		}

		if (!string.IsNullOrEmpty(ListingDiagnostic?.Value))
		{
			sb.AppendLine(ListingDiagnostic.Text);
			sb.AppendLine(string.IsNullOrWhiteSpace(ListingDiagnostic?.Value) ? "" : $"{Environment.NewLine}{ListingDiagnostic.Value}");
		}

		// A single error-code header is written, chosen by the first non-empty bucket in general,
		// audit, diagnostic order.
		if (!string.IsNullOrEmpty(ListingGenErrorColorcode?.Value))
		{
			sb.AppendLine(ListingGenErrorColorcode.Text);
			sb.AppendLine();
		}
		else if (!string.IsNullOrEmpty(ListingAudErrorColorcode?.Value))
		{
			sb.AppendLine(ListingAudErrorColorcode.Text);
			sb.AppendLine();
		}
		else if (!string.IsNullOrEmpty(ListingDiagErrorColorcode?.Value))
		{
			sb.AppendLine(ListingAudErrorColorcode.Text);
			sb.AppendLine();
		}

		// The three buckets are then written as one block in general, audit, diagnostic order, so
		// their row numbers read in order as Map split them.
		if (!string.IsNullOrEmpty(ListingGenErrorColorcode?.Value) ||
			!string.IsNullOrEmpty(ListingAudErrorColorcode?.Value) ||
			!string.IsNullOrEmpty(ListingDiagErrorColorcode?.Value))
		{
			sb.AppendLine($"{(string.IsNullOrWhiteSpace(ListingGenErrorColorcode?.Value) ? "" : ListingGenErrorColorcode.Value)}" +
			 $"{(string.IsNullOrWhiteSpace(ListingAudErrorColorcode?.Value) ? "" : ListingAudErrorColorcode.Value)}" +
			 $"{(string.IsNullOrWhiteSpace(ListingDiagErrorColorcode?.Value) ? "" : ListingDiagErrorColorcode.Value)}");
		}

		sb.AppendLine(CustomTextOption.Text);
		sb.AppendLine(string.IsNullOrWhiteSpace(CustomTextOption?.Value) ? "" : $"{Environment.NewLine}{CustomTextOption?.Value}{Environment.NewLine}");
		// Written as TRUE or FALSE, which Boolean.Parse in Map accepts.
		sb.AppendLine(CustomTextOption?.DisplayTextOnAT.ToString()?.ToUpperInvariant());

		// Slots 0 to 6 are written one per line, an empty or null slot as '*', so each slot keeps
		// its position when Map reads it back.
		sb.AppendLine((CustomTextOption?.Values[0] == "" || CustomTextOption?.Values[0] == null ? "*" : CustomTextOption.Values[0]));

		sb.AppendLine((CustomTextOption?.Values[1] == "" || CustomTextOption?.Values[1] == null ? "*" : CustomTextOption.Values[1]));

		sb.AppendLine((CustomTextOption?.Values[2] == "" || CustomTextOption?.Values[2] == null ? "*" : CustomTextOption.Values[2]));

		sb.AppendLine((CustomTextOption?.Values[3] == "" || CustomTextOption?.Values[3] == null ? "*" : CustomTextOption.Values[3]));

		sb.AppendLine((CustomTextOption?.Values[4] == "" || CustomTextOption?.Values[4] == null ? "*" : CustomTextOption.Values[4]));

		sb.AppendLine((CustomTextOption?.Values[5] == "" || CustomTextOption?.Values[5] == null ? "*" : CustomTextOption.Values[5]));

		sb.AppendLine((CustomTextOption?.Values[6] == "" || CustomTextOption?.Values[6] == null ? "*" : CustomTextOption.Values[6]));

		// The section is written only for a source type other than empty, null or "None"; its nine
		// fields follow the order Map reads them.
		if (ExternalSource.SourceType != "" &&
			ExternalSource.SourceType != null &&
			ExternalSource.SourceType != "None")
		{
			var output = ExternalSource.SourceType + "," +
						ExternalSource.Type + "," +
						ExternalSource.AmplifierVoltageGain + "," +
						ExternalSource.TransformerPrimary + "," +
						ExternalSource.TransformerSecondary + "," +
						ExternalSource.ManualTrimTolerance + "," +
						ExternalSource.CurrentTransformer + "," +
						ExternalSource.CurrentTransformerTurnsRatio + "," +
						ExternalSource.AmplifierDCCoupled;
			sb.AppendLine("");
			sb.AppendLine(ExternalSource.Text);
			sb.AppendLine("");
			sb.AppendLine(output);
		}

		return sb.ToString();
	}

	/// <summary>
	/// Writes each row as a new line followed by its five fields joined with ", ". Map trims the
	/// fields, so the added spaces read back cleanly, and PlatformSide is written as its enum name,
	/// which Enum.Parse accepts.
	/// </summary>
	private string GetSchematicValues(List<SchematicValue> schematics)
	{
		StringBuilder sb = new();

		foreach (var item in schematics)
		{

			sb.AppendLine();
			sb.Append(item.StartMarker.ToString() + ", ");
			sb.Append(item.PlatformSide.ToString() + ", ");
			sb.Append(item.PartNumber.ToString() + ", ");
			sb.Append(item.NodeName + ", ");
			sb.Append(item.NodeNumber.ToString());
		}
		return sb.ToString();
	}

	/// <summary>
	/// Replaces the fixture value with the FixtureId from the shared program options in
	/// GlobalVariableService.
	/// </summary>
	private void GetFixtureValue()
	{
		Fixture.Value = GlobalVariableService.ProgramOption.FixtureId;
	}

	/// <summary>
	/// Blank or whitespace input gives an empty list; otherwise each non-blank line becomes one
	/// entry, in text order, through ExtractTest.
	/// </summary>
	public List<TestTakenGeneral> GetTestTakenListGeneral(string listingValue)
	{
		List<TestTakenGeneral> testTakenGenerals = new List<TestTakenGeneral>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenGenerals;

		TestTypesGroupingService testTypeService = new();
		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			testTakenGenerals.Add(ExtractTest(item));
		}

		return testTakenGenerals;
	}

	/// <summary>
	/// Same line splitting as the general list, with each line passed to ExtractTestAudit.
	/// </summary>
	public List<TestTakenAudit> GetTestTakenListAudit(string listingValue)
	{
		List<TestTakenAudit> testTakenAudits = new List<TestTakenAudit>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenAudits;

		TestTypesGroupingService testTypeService = new();
		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			testTakenAudits.Add(ExtractTestAudit(item));
		}

		return testTakenAudits;
	}

	/// <summary>
	/// Same line splitting as the general list, with each line passed to ExtractTestDiagnostic.
	/// </summary>
	public List<TestTakenDiagnostic> GetTestTakenListDiagnostic(string listingValue)
	{
		List<TestTakenDiagnostic> testTakenDiagnostics = new List<TestTakenDiagnostic>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenDiagnostics;

		TestTypesGroupingService testTypeService = new();
		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			testTakenDiagnostics.Add(ExtractTestDiagnostic(item));
		}

		return testTakenDiagnostics;
	}

	/// <summary>
	/// Each row needs at least three comma fields; fewer throws. The first character of the second
	/// and third fields is removed, dropping the space after each comma, so "12, x, y" becomes
	/// "12,x,y"; fields after the third are dropped.
	/// </summary>
	public List<TestTakenGenErrorColorCode> GetTestTakenListGenErrorCode(string listingValue)
	{
		List<TestTakenGenErrorColorCode> testTakenGenErrorCodes = new List<TestTakenGenErrorColorCode>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenGenErrorCodes;

		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			var parts = item.TrimEnd().Split(',');
			var formattedItem = $"{parts[0]},{parts[1].Remove(0, 1)},{parts[2].Remove(0, 1)}";

			testTakenGenErrorCodes.Add(ExtractGenErrorColorcode(formattedItem));
		}

		return testTakenGenErrorCodes;
	}
	/// <summary>
	/// Same reformatting as GetTestTakenListGenErrorCode, with each row passed to
	/// ExtractAudErrorColorcode.
	/// </summary>
	public List<TestTakenAudErrorColorCode> GetTestTakenListAudErrorCode(string listingValue)
	{
		List<TestTakenAudErrorColorCode> testTakenAudErrorCodes = new List<TestTakenAudErrorColorCode>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenAudErrorCodes;

		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			var parts = item.TrimEnd().Split(',');
			var formattedItem = $"{parts[0]},{parts[1].Remove(0, 1)},{parts[2].Remove(0, 1)}";

			testTakenAudErrorCodes.Add(ExtractAudErrorColorcode(formattedItem));
		}

		return testTakenAudErrorCodes;
	}

	/// <summary>
	/// Same reformatting as GetTestTakenListGenErrorCode, with each row passed to
	/// ExtractDiagErrorColorcode.
	/// </summary>
	public List<TestTakenDiagErrorColorCode> GetTestTakenListDiagErrorCode(string listingValue)
	{
		List<TestTakenDiagErrorColorCode> testTakenDiagErrorCodes = new List<TestTakenDiagErrorColorCode>();
		if (string.IsNullOrWhiteSpace(listingValue)) return testTakenDiagErrorCodes;

		string[] items = listingValue
		.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
		.Where(x => !string.IsNullOrWhiteSpace(x))
		.ToArray();

		foreach (string item in items)
		{
			var parts = item.TrimEnd().Split(',');
			var formattedItem = $"{parts[0]},{parts[1].Remove(0, 1)},{parts[2].Remove(0, 1)}";

			testTakenDiagErrorCodes.Add(ExtractDiagErrorColorcode(formattedItem));
		}

		return testTakenDiagErrorCodes;
	}

	#endregion
}
