/*
 * Turns test-step objects into indented, human-readable text blocks, one public static method per
 * combination of step features. Each method starts from a list that holds the step's header,
 * looked up by GetHeader from the test-type enum. It then appends the text from per-section
 * formatters (parameter, integration, terminals, user offset, compensation, limit, and for some
 * steps polarity, measurement, frequency, reference impedance, relay or wait), in a fixed order
 * for that method. Most multi-line blocks are split into lines, dropping blank ones, and each line
 * is given a leading newline. Every method ends the list with two newlines and returns the result
 * of Output.AddPadding on it.
 */
namespace Service.TestOuput;

#region using
using Model.Enums;
using Model.TestType;
using Model.TestType.Interface;
using Service.Helper;
#endregion

/// <summary>
/// Stateless holder of the formatters. The GTn methods share nothing but GetHeader and the
/// Output.AddPadding step, so callers can use any of them in any order.
/// </summary>
public class UIOutputService
{
    /// <summary>
    /// Returns the display text for a test type, taken from the full test list with everything up
    /// to and including the first space removed. For "ab cd" the space is at position 2, so the
    /// slice starts at 3 and gives "cd".
    /// </summary>
    private static string GetHeader(EnumTestType enumTestType)
    {
        // The enum's numeric value is used directly as the list index into the full test list,
        // which follows EnumTestType order.
        int index = (int)enumTestType;
        // Passing true asks TestList.Get for the full list that the index above is meant to
        // address.
        string? testHeader = TestList.Get(true)[index];
        // IndexOf gives -1 when the header has no space, so the slice on the next line then starts
        // at 0 and returns the whole header unchanged.
        int pos = Array.IndexOf(testHeader.ToCharArray(), ' ');
        return testHeader[(pos + 1)..];
    }

    /* 1. Integration + Terminal(High And Low) + Extra */
    public static string GT1(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // Collects the entries in display order. Each entry is either one line that already
        // carries its own leading newline, or a whole block that is added unsplit.
        List<string> lines = new List<string>();

        // GetHeader takes the enum value directly as the list position, so the caller must pass
        // the type that matches this step.
        string? header = GetHeader(enumTestType);
        // The header is the only entry without a leading newline, so it opens the first line of
        // the result.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                test.TestType, test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // The user-offset text is added as a single entry, unsplit, so any internal line
            // breaks or blank lines in it are kept as they are. It appears only when the step's
            // offset is enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // Only the first compensation object is checked. If its DisableLoadComp field equals
            // the literal "DisableLoadComp", the whole compensation section is left out. Otherwise
            // every line CompensationAnyUIOutput produces is shown.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Splitting on Environment.NewLine with RemoveEmptyEntries drops blank lines. Each
                // surviving line then gets a leading newline again, so a block "A", newline,
                // newline, "B" becomes the two entries newline+"A" and newline+"B".
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // The two closing newlines leave a blank line after the last section, so text from several
        // steps joined together stays separated.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding gets the list in the order built above, and its result is this method's
        // output.
        return Output.AddPadding(lines);
    }

    /* 2. Integration + Terminal(AvailableAndUsed) + Extra */
    public static string GT2(
        EnumTestType enumTestType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
    {
        // Builds a step with parameter, optional integration and a pair of available/used terminal
        // descriptions. Limits go through the LimitAny formatter.
        List<string> lines = new List<string>();

        // The header comes from the enum value, not from the test object, so a mismatched enum
        // gives the wrong title even for a correct test.
        string? header = GetHeader(enumTestType);
        // The ?? fallback puts an empty first line in place of a null header.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Integration is optional for this test shape. When it is null the section is skipped and
        // the terminals follow the parameters directly.
        if(test.Integration != null)
        {
            //  Integration UI Text
            lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));
        }

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                test.Terminals[0], test.Terminals[1], true
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // Added whole, so its formatting is kept as UserOffsetUIOutput returns it. It is
            // skipped unless UserOffsetEnable is set.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if(test.Compensation.CompensationObjects != null)
        {
            // The compensation block depends on two checks: the object list must exist, and the
            // first element must not carry the "DisableLoadComp" marker text.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Like the other split sections, blank lines from the compensation text are
                // discarded before each line is re-prefixed with a newline.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitAnyUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Every GT method closes with this pair of newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);


        // Returns the padded text that AddPadding builds from the collected entries.
        return Output.AddPadding(lines);
    }

    /* 3. No Integration + Terminal(AvailableAndUsed) + Extra */
    public static string GT3(
        EnumTestType enumTestType,
        ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // This shape has no integration at all: only parameters, available/used terminals,
        // optional offset and compensation, and min/max limits.
        List<string> lines = new List<string>();

        // GetHeader is shared by all GT methods and uses the enum's numeric value as the index
        // into TestList.
        string? header = GetHeader(enumTestType);
        // A null header would become an empty first entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                test.Terminals[0], test.Terminals[1], true
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // Shown only when the user offset is enabled, as one unsplit entry.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // When the first compensation object's DisableLoadComp equals "DisableLoadComp", the
            // compensation section is suppressed entirely.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The lines are split and re-prefixed the same way as the parameter and terminal
                // blocks above.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // A trailing blank line ends the block.
        lines.Add(Environment.NewLine + Environment.NewLine);
        // No blank line separates these last two steps, but they behave the same as in the other
        // methods.
        return Output.AddPadding(lines);
    }

    /* 4. Integration + Terminals(HighAndLow) + Extra */
    public static string GT4(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // Same sections as GT1 except that parameters are not rendered: the header is followed
        // directly by integration text, then high/low terminals.
        List<string> lines = new List<string>();

        // The header title is derived from the enum position, as in every GT method.
        string? header = GetHeader(enumTestType);
        // The empty-string fallback keeps the list free of null entries.
        lines.Add(header ?? "");

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                test.TestType, test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // The offset text enters the list only when UserOffsetEnable is true.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // A non-null object list is required before element 0 is read. The literal
            // "DisableLoadComp" in that element turns the section off.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each non-empty compensation line becomes its own newline-prefixed entry.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Ends with two newlines like every other step.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Passes the list to AddPadding and returns its result.
        return Output.AddPadding(lines);
    }

    /* 5. No integration + Terminal(HighAndLow) + Extra */
    public static string GT5(
        EnumTestType enumTestType,
        ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // No integration in this shape: parameters, high/low terminals labelled "High Terminal"
        // and "Low Terminal", then offset, compensation and min/max limits.
        List<string> lines = new List<string>();

        // Uses the enum value as the test-list position to fetch the title.
        string? header = GetHeader(enumTestType);
        // The header goes first, without a leading newline.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                test.TestType, test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // Skipped when the user offset is disabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // Only element 0's DisableLoadComp text decides whether any compensation is shown.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The split drops empty lines, so blank spacing inside the compensation output
                // does not reach the result.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Adds the closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // The padded result of the collected entries is returned.
        return Output.AddPadding(lines);
    }

    /* 6. Integration + Terminal (Only Parameter) + Extra */
    public static string GT6(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
    {
        // Renders only the header and parameter lines. The test's integration, terminals, limit,
        // user offset and compensation are not read here, so changes to them do not show in this
        // text.
        List<string> lines = new List<string>();

        // Title lookup by enum position.
        string? header = GetHeader(enumTestType);
        // A null title becomes an empty line.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Even this short block ends with the same two newlines as the longer ones.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding receives just the header, the parameter lines and the closing newlines.
        return Output.AddPadding(lines);
    }

    /* 7. Integration + Terminal (XY) + Extra */
    public static string GT7(
        EnumTestType enumTestType,
        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
    {
        // Shape with integration and an X/Y terminal pair. Parameters are not shown. Terminals[0]
        // and Terminals[1] are passed as the two terminal sets, and limits use the
        // matching-XY-resistance formatter.
        List<string> lines = new List<string>();

        // The title is taken from TestList at the enum's numeric value.
        string? header = GetHeader(enumTestType);
        // The header entry opens the text.
        lines.Add(header ?? "");

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowWith2TerminalsXYUIOutput(
                test.Terminals[0], test.Terminals[1]
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // The user offset is shown only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // The compensation section is skipped when the first object's DisableLoadComp reads
            // "DisableLoadComp".
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation text is split into non-empty lines, each prefixed with a
                // newline.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMatchingXYResistanceUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Two newlines mark the end of the step.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the output of AddPadding.
        return Output.AddPadding(lines);
    }

    /* 8. Integration + Parameter + Terminal(XY, HighAndLow) */
    public static string GT8(
        EnumTestType enumTestType,
        ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
    {
        // Like GT7, but the parameter lines come before the integration text and limits use the
        // matching-nominal-ratio formatter.
        List<string> lines = new List<string>();

        // The header text is found by enum position in the full test list.
        string? header = GetHeader(enumTestType);
        // The empty-string fallback is used for a null header.
        lines.Add(header ?? "");


        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowWith2TerminalsXYUIOutput(
                test.Terminals[0], test.Terminals[1]
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // Only enabled offsets are written.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // Compensation appears unless the first object's DisableLoadComp equals
            // "DisableLoadComp".
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Blank lines are removed from the compensation output before re-prefixing.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMatchingNominalRatioUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Closing blank line for this step.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding produces the returned text.
        return Output.AddPadding(lines);
    }

    /* 9. Integration + Parameter + Terminal(HighAndLow Primary & Secondary,  AvailableAndUsed Compensation) + Extra */
    public static string GT9(
        EnumTestType enumTestType,
        ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
    {
        // Renders a step with primary and secondary high/low terminals plus a separate
        // available/used terminal set. A "Terminals:" heading, with a colon, is placed before the
        // three terminal blocks.
        List<string> lines = new List<string>();

        // Title from TestList by enum index.
        string? header = GetHeader(enumTestType);
        // The header starts the output.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(test.Integration));

        //  Terminals UI Text
        lines.Add(Environment.NewLine + "\tTerminals:");

        // The primary terminals are formatted with the "Primary" label. The ?? "" turns a null
        // result into an empty string, which the split then reduces to no entries, so the section
        // simply disappears.
        lines.AddRange(
            (TerminalOutputService.ITerminalHighAndLowPriSecUIOutput(test.Terminals[0], "Primary") ?? "").Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
            );


        // Same handling for Terminals[1] with the "Secondary" label. A null formatter result adds
        // nothing.
        lines.AddRange(
            (TerminalOutputService.ITerminalHighAndLowPriSecUIOutput(test.Terminals[1], "Secondary") ?? "").Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
            );

        // The available/used terminal set comes from its own property, through the single-object
        // overload with true. A null result again contributes no lines.
        lines.AddRange(
            (TerminalOutputService.ITerminalAvailableAndUsedUIOutput(test.TerminalAvailableAndUsed, true) ?? "").Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
            );


        //  UserOffset UI Text
        if (test.UserOffset.UserOffsetEnable)
        {
            // The offset is written only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset));
        }

        //  Compensation UI Text
        if (test.Compensation.CompensationObjects != null)
        {
            // The first compensation object's DisableLoadComp value gates the section.
            if (test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation output is split and re-prefixed line by line.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded text.
        return Output.AddPadding(lines);
    }

    /* 10. Parameter + Terminal(AvailableAndUsed, NoVSource) + Extra */
    public static string GT10(
        EnumTestType enumTestType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Same section order as GT2 (parameter, optional integration, available/used pair from
        // Terminals[0] and Terminals[1]), but the limit uses the min/max formatter.
        List<string> lines = new List<string>();

        // Looks up the title by enum value.
        string? header = GetHeader(enumTestType);
        // The header entry, or an empty line when it is null.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // The integration text is written only when an integration object is present.
        if(_test.Integration != null)
        {
            //  Integration UI Text
            lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));
        }

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                _test.Terminals[0], _test.Terminals[1], true
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Added as one block when UserOffsetEnable is set.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // If the first compensation object carries the "DisableLoadComp" marker, no
            // compensation lines are output.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each remaining compensation line gets a leading newline.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Ends the step with a blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding produces the final text.
        return Output.AddPadding(lines);
    }

    /* 11. Parameter + Terminal(AvailableAndUsed, NoVSource) + Extra */
    public static string GT11(
        EnumTestType enumTestType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
    {
        // Formats two available/used terminal pairs: Terminals[0] and Terminals[1] as the input
        // set with true, and Terminals[2] and Terminals[3] as the output set with false. The
        // Terminals collection must therefore hold at least four entries.
        List<string> lines = new List<string>();

        // Title lookup by enum position.
        string? header = GetHeader(enumTestType);
        // The header is the first entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Integration is shown only when it is not null.
        if (_test.Integration != null)
        {
            //  Integration UI Text
            lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));
        }

        //  Input Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                _test.Terminals[0], _test.Terminals[1], true
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Output Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                _test.Terminals[2], _test.Terminals[3], false
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );


        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset section depends on UserOffsetEnable.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // Only element 0 of CompensationObjects is checked against "DisableLoadComp".
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Non-empty compensation lines are each added with a newline prefix.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMatchingNominalRatioUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Adds the closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the result of AddPadding.
        return Output.AddPadding(lines);
    }

    /* 12. Parameter + Terminal (HighAndLow, 3Ws) + Polarity + Extra */
    public static string GT12(
        EnumTestType enumTestType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
    {
        // Renders three high/low terminal sets (energised, primary, secondary), each indented
        // under a "Terminals" heading, followed by turns-ratio limits and a polarity line.
        List<string> lines = new List<string>();

        // The enum value picks the title from TestList.
        string? header = GetHeader(enumTestType);
        // The header line opens the block.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.Add(Environment.NewLine + "\tTerminals");

        // The two spaces from "".PadRight(2) are joined onto the block before it is split, so only
        // its first line is indented. For "A", newline, "B" the entries become newline+"  A" and
        // newline+"B". The 2 at the end is an extra argument to the formatter.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[0], "Energised High", "Energised Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[1] is labelled as primary and indented the same way.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[1], "Primary High", "Primary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[2] is labelled as secondary, so this shape needs at least three terminal
        // entries.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[2], "Secondary High", "Secondary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset appears only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The compensation section is off when the first object's DisableLoadComp is
            // "DisableLoadComp".
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation lines are split and re-prefixed like the sections above.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitPrimarySecondaryRatioAndTurnsUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Polarity UI Text
        lines.Add(PolarityOutputService.PolarityUIOutput(_test.Polarity));
        // Polarity was added just before as one unsplit entry, after the limits. The closing
        // newlines follow it.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // The padded output is returned.
        return Output.AddPadding(lines);
    }

    /* 13. Parameter + Terminal (HighAndLow, 2Ws) + Polarity + Extra */
    public static string GT13(
        EnumTestType enumTestType,
        ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
    {
        // Two-terminal version of GT12: only primary and secondary high/low sets are shown, then
        // turns-ratio limits and polarity.
        List<string> lines = new List<string>();

        // Title by enum position.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.Add(Environment.NewLine + "\tTerminals");

        // Terminals[0] is shown as primary. The two-space prefix indents only the first line of
        // this block.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[0], "Primary High", "Primary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[1] is shown as secondary, with the same indent and the same trailing argument
        // 2.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[1], "Secondary High", "Secondary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Shown only when the offset is enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The marker text "DisableLoadComp" in the first compensation object hides the
            // section.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation lines are added one by one after blank ones are discarded.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitPrimarySecondaryRatioAndTurnsUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );

        //  Polarity UI Text
        lines.Add(PolarityOutputService.PolarityUIOutput(_test.Polarity));
        // Polarity precedes these closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns AddPadding's result.
        return Output.AddPadding(lines);
    }

    /* 14. Parameter + Mearsurement + Terminal(HighAndLow) + Extra + Polarity */
    public static string GT14(
        EnumTestType enumTestType,
        ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test)
    {
        // Renders parameters, then measurement and integration as single unsplit entries, then
        // energized and measured high/low terminal sets, offset, compensation, min/max limits and
        // a closing polarity line.
        List<string> lines = new List<string>();

        // Uses the enum value to find the title.
        string? header = GetHeader(enumTestType);
        // The header entry comes first.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Measurement UI Text
        lines.Add(MeasurementOutputService.MeasurementUIOutput(_test.Measurement));

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.Add(Environment.NewLine + "\tTerminals");

        // Terminals[0] is labelled "Energized". The two leading spaces apply to the first line of
        // the block only.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[0], "Energized High", "Energized Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[1] is labelled "Measured" and formatted the same way.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[1], "Measured High", "Measured Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset is written only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // A first compensation object marked "DisableLoadComp" removes the compensation
            // section.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation text is split into non-empty, newline-prefixed entries.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Polarity UI Text
        lines.Add(PolarityOutputService.PolarityUIOutput(_test.Polarity));
        // Polarity is the last section before the closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // The padded text is returned.
        return Output.AddPadding(lines);
    }

    /* 15. Integration + Terminal (Many, HighAndLow) + Extra */
    public static string GT15(
        EnumTestType enumTestType,
        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Same three-terminal layout as GT12 (energized, primary, secondary under a "Terminals"
        // heading) but with min/max limits and no polarity line.
        List<string> lines = new List<string>();

        // Title from the test list by enum index.
        string? header = GetHeader(enumTestType);
        // The header opens the output.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminals UI Text
        lines.Add(Environment.NewLine + "\tTerminals");

        // Energized terminals come from Terminals[0], with the first line indented by two spaces.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[0], "Energized High", "Energized Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[1] is shown as primary.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[1], "Primary High", "Primary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Terminals[2] is shown as secondary, so three entries are read.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[2], "Secondary High", "Secondary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Offset only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The first compensation object's DisableLoadComp decides whether the section appears.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Blank compensation lines are removed before the rest are re-prefixed.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
            LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded output.
        return Output.AddPadding(lines);
    }

    /* 16. Integration + Terminal (Many, InputAndOutput) + Extra */
    public static string GT16(
        EnumTestType enumTestType,
        ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Renders parameters, integration, and the whole input/output terminal collection through
        // one formatter, followed by offset, compensation and min/max limits.
        List<string> lines = new List<string>();

        // The enum's numeric value selects the title.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminals UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalInputAndOutputUIOutput(_test.Terminals).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Written only when UserOffsetEnable is true.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The compensation section is skipped if element 0 holds the "DisableLoadComp" marker.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each non-empty compensation line becomes a newline-prefixed entry.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
            LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Ends with a blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);


        // AddPadding builds the returned text.
        return Output.AddPadding(lines);
    }

    /* 17. Integration + Terminal (HighAndLow) + ReferenceImpedance + Extra */
    public static string GT17(
        EnumTestType enumTestType,
        ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> _test)
    {
        // High/low layout like GT24, with a reference-impedance block placed between compensation
        // and limits.
        List<string> lines = new List<string>();

        // Title lookup by enum position.
        string? header = GetHeader(enumTestType);
        // The header comes first.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Offset only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // Compensation is hidden when the first object's DisableLoadComp equals
            // "DisableLoadComp".
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Compensation lines are split and re-prefixed. The reference-impedance block
                // after them is handled the same way but without any condition.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  ReferenceImpedance UI Text
        lines.AddRange(
            ReferenceImpedanceOutputService.ReferenceImpedanceUIOutput(_test.ReferenceImpedance).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines after the limits.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded text.
        return Output.AddPadding(lines);
    }

    /* 18. Integration + Terminal (Two) + Extra */
    public static string GT18(
        EnumTestType enumTestType,
        ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Renders a step with an input terminal set that has a common connection and a separate
        // output high/low set, each through its own formatter.
        List<string> lines = new List<string>();

        // The title is found by enum index.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Input Terminals UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowWithCommonUIOutput(_test.InputTerminalWithCommon).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Output Terminals UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.OutputTerminal, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Shown only when the offset is enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The literal "DisableLoadComp" in the first compensation object suppresses the
            // section.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each remaining compensation line gets a newline prefix.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
            LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Adds the closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // The padded result is returned.
        return Output.AddPadding(lines);
    }

    /* 19. Parameter + Terminal (2Hilo, Optional) + Limit + Extra */
    public static string GT19(
        EnumTestType enumTestType,
        ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Here integration is rendered before parameters. User offset is never shown. Compensation
        // is always rendered, with none of the null or "DisableLoadComp" checks the other methods
        // use.
        List<string> lines = new List<string>();

        // The enum index selects the title.
        string? header = GetHeader(enumTestType);
        // The header is the first entry.
        lines.Add(header ?? "");

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Terminals UI Text
        lines.AddRange(
            TerminalOutputService.ITerminal2HighAndLowWithOptionalUIOutput(_test.Terminals).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );


        //  Compensation UI Text
        lines.AddRange(
            CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Limit UI Text
        lines.AddRange(
            LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines after the limits.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the text built by AddPadding.
        return Output.AddPadding(lines);
    }

    /* 20. Integration + Parameter + Terminal + Frequency + Extra */
    public static string GT20(
        EnumTestType enumTestType,
        ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> _test)
    {
        // Frequency step: the terminals go through the overload that takes no TestType, then a
        // frequency block and LimitAny limits follow. User offset and compensation come last,
        // after the limits, unlike most other methods.
        List<string> lines = new List<string>();

        // Title by enum position.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Frequency UI Text
        lines.AddRange(
            FrequencyOutputService.FrequencyUIOutput(_test.Frequency).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitAnyUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset follows the limits here and is shown only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The compensation section is gated on the first object's DisableLoadComp text.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Non-empty compensation lines are appended with newline prefixes.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }
        // Closing newlines after the compensation.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded output.
        return Output.AddPadding(lines);
    }

    /* 21. Integration + Terminal (High And Low) + Measurement + Extra */
    public static string GT21(
        EnumTestType enumTestType,
        ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test)
    {
        // Unlike GT14, the measurement text is split into lines here, so blank lines in it are
        // dropped. Integration then comes after the measurement.
        List<string> lines = new List<string>();

        // The title comes from TestList at the enum's position.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Measurement UI Text
        lines.AddRange(
            MeasurementOutputService.MeasurementUIOutput(_test.Measurement).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset is written only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The first compensation object's "DisableLoadComp" marker turns off the section.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Compensation lines are split and re-prefixed.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding result returned.
        return Output.AddPadding(lines);
    }

    /* 22. Parameter + Terminal (HiLo) + Extra + Limit Any */
    public static string GT22(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> _test)
    {
        // Parameters and high/low terminals with LimitAny limits. The integration on the test
        // object is not rendered by this method.
        List<string> lines = new List<string>();

        // The enum value picks the title.
        string? header = GetHeader(enumTestType);
        // The header opens the text.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Offset shown only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // Compensation is skipped when element 0 has DisableLoadComp equal to
            // "DisableLoadComp".
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each non-empty compensation line becomes its own entry.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitAnyUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
        // Closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded text.
        return Output.AddPadding(lines);
    }

    /* 23. Integration + Parameter + Terminal (AvailableAndUsed) + Limit Any + Extra */
    public static string GT23(
        EnumTestType enumTestType,
        ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
    {
        // Same sections and order as GT2: parameter, optional integration, the available/used pair
        // from Terminals[0] and Terminals[1], then offset, compensation and LimitAny limits.
        List<string> lines = new List<string>();

        // Title by enum index.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );


        // The integration text appears only when an integration object exists.
        if(_test.Integration != null)
        {
            //  Integration UI Text
            lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));
        }

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalAvailableAndUsedUIOutput(
                _test.Terminals[0], _test.Terminals[1], true
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Added unsplit when the offset is enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // Only the first compensation object's marker is consulted.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // The compensation lines are split, blank ones are dropped, and a newline is
                // prefixed to each.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitAnyUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns AddPadding's output.
        return Output.AddPadding(lines);
    }

    /* 24. Integration + Terminal (Hi Lo) + Extra */
    public static string GT24(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Parameter, integration, high/low terminals, optional offset and compensation, then
        // min/max limits. GT25 follows the same sequence.
        List<string> lines = new List<string>();

        // The title is looked up by the enum's numeric value.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminal UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Written only when UserOffsetEnable is set.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The compensation is suppressed by a first object whose DisableLoadComp is
            // "DisableLoadComp".
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Each non-empty compensation line is newline-prefixed and added.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // The padded text is returned.
        return Output.AddPadding(lines);
    }

    /* 25. Integration + Parameter + Terminal (Hi Lo) + Extra(ing) */
    public static string GT25(
        EnumTestType enumTestType,
        ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Builds exactly the same sections in the same order as GT24, so output for a given test
        // matches between the two.
        List<string> lines = new List<string>();

        // Title from the enum position.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminals UI Text
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // Shown when the offset is enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // Element 0's DisableLoadComp text decides whether compensation is rendered.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Compensation lines are split and re-prefixed.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
            LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded output.
        return Output.AddPadding(lines);
    }

    /// <summary>
    /// Trim: the header and the step's note.
    /// </summary>
    public static string GT26(
        EnumTestType enumTestType,
        ITestTrim test)
    {
        // Only three entries are built here, and no section formatter is called.
        List<string> lines = new List<string>();
        // The header is added straight from GetHeader, without the ?? fallback the other methods
        // use.
        lines.Add(GetHeader(enumTestType));
        // The note is added whole, indented by a tab, and is not split, so line breaks inside it
        // are kept and only its first line is tabbed.
        lines.Add($"{Environment.NewLine}\t{test.Note}");
        // The step closes with the usual pair of newlines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding receives the three entries.
        return Output.AddPadding(lines);
    }

    /* 27. Relay + Extra */
    public static string GT27(
        EnumTestType enumTestType,
        ITestRelay<IRelay> _test)
    {
        // Relay step: only the header and the relay formatter's lines are rendered.
        List<string> lines = new List<string>();

        // The title is found by enum index.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Relay UI Text
        lines.AddRange(
            RelayOutputService.RelayUIOutput(_test.Relay).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines after the relay lines.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns the padded text.
        return Output.AddPadding(lines);
    }

    /* 28. Wait + Extra */
    public static string GT28(
        EnumTestType enumTestType,
        ITestWait<IWait> test)
    {
        // Wait step: the header, then the wait lines unless the wait is marked as disabled.
        List<string> lines = new List<string>();

        // Title lookup by enum position.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        // The wait text needs a non-null WaitObjects list, in the same way the compensation checks
        // need CompensationObjects.
        if (test.Wait.WaitObjects != null)
        {
            // Only the first wait object is examined. If its DisableDuration equals
            // "DisableDuration", the output is just the header and the closing newlines.
            if (test.Wait.WaitObjects[0].DisableDuration != "DisableDuration")
            {

                // The wait lines are split, blank ones are removed, and each remaining line is
                // prefixed with a newline.
                lines.AddRange(
                    WaitOutputService.WaitUIOutput(test.Wait).Split(
                            new string[] { System.Environment.NewLine },
                            StringSplitOptions.RemoveEmptyEntries
                        ).Select(x => $"{Environment.NewLine}{x}").ToList()
                );
            }
        }
        // Closing blank line.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // Returns AddPadding's output.
        return Output.AddPadding(lines);
    }

    /* 29. Integration + Parameter + Terminal (Many, HighAndLow) + Extra */
    public static string GT29(
        EnumTestType enumTestType,
        ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
    {
        // Shows primary and secondary high/low sets from Terminals[0] and Terminals[1] under a
        // "Terminals" heading, then passes the whole Terminals collection to the overload without
        // TestType.
        List<string> lines = new List<string>();

        // The enum value selects the title.
        string? header = GetHeader(enumTestType);
        // The header entry.
        lines.Add(header ?? "");

        //  Parameter UI Text
        lines.AddRange(
            ParameterOutputService.ParameterUIOutput(_test.Parameter).Split(
                    new string[] { System.Environment.NewLine },
                    StringSplitOptions.RemoveEmptyEntries
                ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  Integration UI Text
        lines.Add(IntegrationOutputService.IntegrationUIOutput(_test.Integration));

        //  Terminals UI Text
        lines.Add(Environment.NewLine + "\tTerminals");

        // Primary terminals: two leading spaces on the first line of the block, and 2 passed as
        // the last argument.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[0], "Primary High", "Primary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // Secondary terminals from Terminals[1], formatted the same way.
        lines.AddRange(
            ("".PadRight(2) + TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.TestType, _test.Terminals[1], "Secondary High", "Secondary Low", 2)
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        // This third terminal block takes the full collection with generic "High Terminal"/"Low
        // Terminal" labels and is not prefixed with spaces.
        lines.AddRange(
            TerminalOutputService.ITerminalHighAndLowUIOutput(
                _test.Terminals, "High Terminal", "Low Terminal"
            ).Split(
                new string[] { System.Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries
            ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );

        //  UserOffset UI Text
        if (_test.UserOffset.UserOffsetEnable)
        {
            // The offset is written only when enabled.
            lines.Add(UserOffsetOutputService.UserOffsetUIOutput(_test.UserOffset));
        }

        //  Compensation UI Text
        if (_test.Compensation.CompensationObjects != null)
        {
            // The "DisableLoadComp" marker in the first compensation object hides the section.
            if (_test.Compensation.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                // Non-empty compensation lines are newline-prefixed and appended.
                lines.AddRange(
                    CompensationOutputService.CompensationAnyUIOutput(_test.Compensation).Split(
                                new string[] { System.Environment.NewLine },
                                StringSplitOptions.RemoveEmptyEntries
                            ).Select(x => $"{Environment.NewLine}{x}").ToList()
                        );
            }
        }

        //  Limit UI Text
        lines.AddRange(
                LimitOutputService.LimitMinMaxUIOutput(_test.Limit).Split(

                        new string[] { System.Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries
                    ).Select(x => $"{Environment.NewLine}{x}").ToList()
        );
        // Closing newlines after the limits.
        lines.Add(Environment.NewLine + Environment.NewLine);

        // AddPadding's result is returned.
        return Output.AddPadding(lines);
    }

}
