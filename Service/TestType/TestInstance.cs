/*
 * Builds the default, still unfilled configuration for each kind of electrical test. Each public
 * method creates a new test object of the generic shape that kind needs and sets its label and
 * EnumTestType; most also attach integration, parameter, terminal, limit, user-offset and
 * compensation blocks. The private helpers at the top make the repeated sub-objects with fixed
 * starting values. RangeService, ParameterService, LimitService and RelayService supply the
 * ranges, parameter entries, limit blocks and relay entries. Several variants start from another
 * method's finished result (LP from LS, ZB from LSB, ANGL from RLS) and then overwrite only the
 * fields that differ. WATX and STRX read a global flag when they run to choose their power range.
 */
using Model.Enums;
using Model.TestType.Implementation;
using Model.TestType.Interface;
using Newtonsoft.Json.Linq;
using Service.TestType;
using System;
using System.Linq;
using System.Threading.Tasks;
using Range = Model.TestType.Interface.Range;

namespace Service.TestType
{
    /// <summary>
    /// Create Test Instance that contain a set of default value and selectable range
    /// </summary>
    /// 
    public class TestInstance
    {
        #region Common Part
        /// <summary>
        /// Each helper builds a new object on every call, so two tests made from this class never
        /// share these sub-objects. Integration starts as Medium.
        /// </summary>
        private Integration IntegrationCommon(string label = "Integration")
        {
            return new Integration() { Label = label, IntegrationValue = EnumIntegration.Medium };
        }

        /// <summary>
        /// Starts a relay block with the given label and an empty note. OUT adds its relay entries
        /// to RelayObjects after this returns.
        /// </summary>
        private IRelay RelayCommon(string label = "Relay Settings", string note = "")
        {
            return new Relay() { Label = label, Note = note };
        }

        /// <summary>
        /// Returns the parameter container that most tests fill through ParametersObjects.Add. The
        /// note is stored on the container itself, as IR does with its voltage note. Callers add
        /// entries one by one after this, and the sequence of their Add calls sets the sequence of
        /// the entries.
        /// </summary>
        private IParameter ParameterCommon(string label = "Test Parameters", string note = "")
        {
            return new Parameter() { Label = label, Note = note };
        }

        /// <summary>
        /// Gives one terminal pair whose high, low and note text are all empty, ready for the user
        /// to fill. Tests with a single pair assign it straight to Terminals with the default
        /// 'Terminals' label. Tests with several pairs call it once per pair with labels such as
        /// 'Primary Terminals' and 'Secondary Terminals'.
        /// </summary>
        private ITerminalHighAndLow TerminalHighAndLowCommon(string label = "Terminals")
        {
            return new TerminalHighAndLow() { Label = label, HighTerminal = String.Empty, LowTerminal = String.Empty, Note = String.Empty };
        }

        /// <summary>
        /// Like the plain high/low pair, but it also carries a labelled number (TextValue) and a
        /// unit option supplied by the caller. ILOS uses it for source resistance on the input and
        /// load resistance on the output.
        /// </summary>
        private ITerminalInputAndOutput TerminalInputAndOutputCommon(string label, TextValue textValue, Option option)
        {
            return new TerminalInputAndOutput() { Label = label, HighTerminal = String.Empty, LowTerminal = String.Empty, TextValue = textValue, OptionUnitValue = option, Note = String.Empty };
        }

        /// <summary>
        /// Adds a third, common terminal to the high/low pair, with every text left empty. LBAL
        /// uses it for its input side.
        /// </summary>
        private ITerminalHighAndLowWithCommon TerminalHighAndLowWithCommonCommon(string label)
        {
            return new TerminalHighAndLowWithCommon() { Label = label, HighTerminal = String.Empty, LowTerminal = String.Empty, CommonTerminal = String.Empty, Note = String.Empty };

        }
        /// <summary>
        /// Bundles two terminal pairs the caller has already built with one optional text terminal,
        /// under a single label. GBAL passes an Energised pair, a Measured pair and an 'Optional
        /// 2nd Energised Hi' entry for each of its X and Y sides. The note is set to empty here,
        /// while the inner pairs keep whatever the caller gave them.
        /// </summary>
        private ITerminal2HighAndLowWithOptional Terminal2HighAndLowWith1TerminalOptionCommon(string label, ITerminalHighAndLow terminal1, ITerminalHighAndLow terminal2, TextStringValue textStringValue)
        {
            return new Terminal2HighAndLowWithOptional() { Label = label, Terminal1 = terminal1, Terminal2 = terminal2, OptionalTerminal = textStringValue, Note = String.Empty };
        }

        /// <summary>
        /// Gives an empty available/used terminal entry. Its default label, 'Additional Low
        /// Terminals', is the same text LL passes explicitly. The capacitance, leakage, insulation
        /// and high-pot tests add two or four of these with their own labels.
        /// </summary>
        private ITerminalAvailableAndUsed TerminalAvailableAndUsedCommon(string label = "Additional Low Terminals")
        {
            return new TerminalAvailableAndUsed() { Label = label, Available = String.Empty, Used = String.Empty, Note = String.Empty };

        }

        /// <summary>
        /// Every user offset starts disabled with a null value, so only the unit text differs
        /// between tests. Examples are 'nH' for inductance, 'Ratio [X/Y]' for the matching tests,
        /// and an empty string for the ratio, Q and power-factor tests. Variants that reuse another
        /// test's result change only UserOffsetValueUnit on the object they inherit; they do not
        /// build a new offset.
        /// </summary>
        private IUserOffset UserOffsetCommon(string UserOffsetValueUnit)
        {
            return new UserOffset() { Label = "User Offset", UserOffsetEnable = false, UserOffsetValue = null, UserOffsetValueUnit = UserOffsetValueUnit };
        }

        /// <summary>
        /// Makes a compensation entry with Value 0 and the option passed in. Nearly every test adds
        /// exactly one of these, labelled 'Load Compensation', to a freshly made CompensationAny.
        /// GBAL labels its entry 'Test Fixture Scaling' instead.
        /// </summary>
        private ICompensationObject CompensationObjectCommon(Option option, string label)
        {
            return new CompensationObject() { Label = label, Value = 0, Option = option };
        }

        /// <summary>
        /// Has the same shape as a compensation entry (label, value 0, given option) but is typed
        /// for wait settings. WAIT uses it for its Duration and Wait for User entries.
        /// </summary>
        private IWaitObject WaitObjectCommon(Option option, string label)
        {
            return new WaitObject() { Label = label, Value = 0, Option = option };
        }

        /// <summary>
        /// Builds a compensation block that carries only a label; no compensation entries are added
        /// to it here.
        /// </summary>
        private ICompensationAny LoadCompensationCommon2(string label = "Load Compensation", string unit = "nH")
        {
            return new CompensationAny()
            {
                Label = label
            };
        }
        /// <summary>
        /// The polarity choices are '+ve', '-ve' and 'No Test', and 'No Test' starts selected. TR,
        /// TRL, CTM, LVOC, VOC, VOCX and VOCP attach this block.
        /// </summary>
        private IPolarity PolarityCommon(string label = "Polarity", string note = "")
        {
            return new Polarity() { Label = label, PolarityOptionValue = new() { OptionChoices = "+ve;-ve;No Test", OptionValue = "No Test" } };
        }
        /// <summary>
        /// Gives a measurement choice between 'AC Voltage' and 'DC voltage', with AC selected. LVOC
        /// is the only test that uses this helper. MAGI, PWRF, VOC, VOCX and VOCP build their own
        /// Measurement with different choice lists.
        /// </summary>
        private IMeasurement MeasurementCommon(string label = "Measurement", string note = "")
        {
            return new Measurement() { Label = label, MeasurementOptionValue = new() { OptionChoices = "AC Voltage;DC voltage", OptionValue = "AC Voltage" } };
        }

        /// <summary>
        /// The real and imaginary parts both start at 0. Each gets an option with no unit choices,
        /// and both options are bounded by the same range argument; RLOS passes 1m to 1M Ohm.
        /// </summary>
        private IReferenceImpedance ReferenceImpedanceCommon(Range range, string label = "Reference Impedance", string note = "")
        {
            return new ReferenceImpedance() { Label = label, Real = 0, RealOptionValue = new() { OptionChoices = "", OptionValue = "", Range1 = range }, Imaginary = 0, ImaginaryOptionValue = new() { OptionChoices = "", OptionValue = "", Range1 = range } };
        }
        /// <summary>
        /// Builds a frequency block with Hz, kHz and MHz choices (Hz selected), an empty
        /// FrequencyList, and the range and note passed in. RESP uses it for its sweep, kept apart
        /// from the single 'Reference Frequency' parameter it also adds.
        /// </summary>
        private IFrequency FrequencyCommon(Range range, string label = "Test Frequencies", string note = "")
        {
            return new Frequency() { Label = label, NewFrequencyOptionValue = new() { OptionChoices = "Hz;kHz;MHz", OptionValue = "Hz", Range1 = range }, FrequencyList = String.Empty, Note = note };
        }
        #endregion


        #region Test Instance Creation

        /// <summary>
        /// Continuity
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> CTY()
        {
            // CTY sets only the label, the type and a parameter block. It assigns no Integration,
            // Terminals, Limit, UserOffset or Compensation, so code reading those members on this
            // test gets whatever the Test class starts with.
            var test = new Test<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny>();
            test.TestLabel = "Continuity";
            test.TestType = EnumTestType.CTY;
            // Parameter has to be assigned before the Add call below, because the continuity entry
            // is added into this container's list.
            test.Parameter = ParameterCommon();

            // The only parameter is the maximum continuity resistance, bounded by a range built
            // from '10k' to '50k' with unit 'Ohm'. Its option offers a single unit choice, 'kOhm',
            // which is also the selected one.
            var range = RangeService.SetRange("10k", "50k", "Ohm");
            test.Parameter.ParametersObjects.Add(ParameterService.MaxContinuityResistance(new()
            {
                OptionChoices = "kOhm",
                OptionValue = "kOhm",
                Range1 = range
            }, "Max Continuity Resistance"));
            return test;
        }

        /// <summary>
        /// Resistance Matching
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> R2()
        {
            // R2 uses the X/Y two-terminal test type and adds exactly two pairs, X first and then
            // Y. Code that reads Terminals by position depends on that order. Unlike L2, R2
            // assigns no Parameter block.
            var test = new TestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny>();
            test.TestLabel = "Resistance Match";
            test.TestType = EnumTestType.R2;
            test.Integration = IntegrationCommon();
            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (X)"));
            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (Y)"));
            // One range, 500u to 10M Ohm, bounds both the X and Y limit options and also the
            // compensation entry below. Both limit options list mOhm to MOhm and start at mOhm.
            var range = RangeService.SetRange("500u", "10M", "Ohm");
            test.Limit = LimitService.LimitMatchingXYResistance(new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range }, new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range }, label: "Matching Limits");

            // The offset is given as the ratio text 'Ratio [X/Y]' rather than an Ohm unit, as in
            // L2 and C2.
            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");

            // Compensation gets a new container with one 'Load Compensation' entry that reuses the
            // 500u to 10M Ohm range set above.
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = range }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Inductance Match
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> L2()
        {
            // L2 has the same X/Y two-terminal shape as R2, but adds signal and frequency
            // parameters and uses a nominal-ratio limit instead of two resistance limits.
            var test = new TestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>();
            test.TestLabel = "Inductance Match";
            test.TestType = EnumTestType.L2;

            test.Integration = IntegrationCommon();
            // The container is created before the three Add calls so that Signal(X), Signal(Y) and
            // Frequency go into it in that order.
            test.Parameter = ParameterCommon();

            // Both signals share the common signal voltage range held in voltageRange. Signal(X)
            // also has a second range, 20u to 100m with empty unit text, and lists 'mA' among its
            // choices with mV selected. Signal(Y) has no second range, lists 'Auto' as an extra
            // choice, and starts on 'Auto'.
            var voltageRange = RangeService.SignalVoltageCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.SignalX(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = voltageRange,
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal(X)"));

            test.Parameter.ParametersObjects.Add(ParameterService.SignalY(new()
            {
                OptionChoices = "mV;V;mA;Auto",
                OptionValue = "Auto",
                Range1 = voltageRange
            }, "Signal(Y)"));

            // The frequency option offers Hz, kHz and MHz with Hz selected, over the common
            // frequency range. It is added after both signals, so it is the third parameter entry.
            var freqRange = RangeService.FrequencyCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = freqRange,
            }, "Frequency"));

            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (X)"));
            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (Y)"));

            // The nominal ratio is bounded from 1 to 10k with no unit. The compensation entry
            // below gets its own range built from the same bounds rather than reusing this
            // variable.
            var range = RangeService.SetRange("1", "10k", "");
            test.Limit = LimitService.LimitMatchingNominalRatio(range, label: "Matching Limits");

            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");

            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1", "10k", "") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Resistance
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> R()
        {
            // R is the single-pair resistance test: it has an integration block, one terminal pair
            // and a min/max limit, and assigns no Parameter block.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestType = EnumTestType.R;
            test.TestLabel = "Winding Resistance";

            test.Integration = IntegrationCommon();
            // A single pair with the default 'Terminals' label is assigned directly, instead of
            // the two labelled X and Y pairs R2 adds to a list.
            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("500u", "50k", "Ohm");
            // LimitMinMax receives a mode option first and then three value options. The mode
            // offers '%', '><', '>' and '<', with '><' selected. The three value options are
            // identical in form, all sharing the 500u to 50k Ohm range and starting at mOhm; the
            // role each one takes is decided inside LimitService.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                label: "Resistance Limits");
            // The offset unit is mOhm, the same as the unit selected in the limits.
            test.UserOffset = UserOffsetCommon("mOhm");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            // The compensation range is wider than the limit range at both ends. Its lower bound
            // of 10u is below the limits' 500u, and its upper bound of 10M is above their 50k.
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("10u", "10M", "Ohm") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Volt-second (Vs)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> VS()
        {
            // VS has the R layout: integration, one terminal pair and min/max limits, with no
            // Parameter block.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestType = EnumTestType.VS;
            test.TestLabel = "Volt-Seconds";
            test.Integration = IntegrationCommon();
            test.Terminals = TerminalHighAndLowCommon();
            // The range 1n to 1 in 'Vs' bounds the three limit options and, rebuilt, the
            // compensation entry. The unit choices are 'uVs' and 'mVs', starting at uVs, and the
            // offset also uses uVs.
            var range = RangeService.SetRange("1n", "1", "Vs");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "uVs;mVs", OptionValue = "uVs", Range1 = range },
                new() { OptionChoices = "uVs;mVs", OptionValue = "uVs", Range1 = range },
                new() { OptionChoices = "uVs;mVs", OptionValue = "uVs", Range1 = range },
                label: "Volt-Seconds Limits");
            test.UserOffset = UserOffsetCommon("uVs");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1n", "1", "Vs") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Inductance (series circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LS()
        {
            // LS is the base for LP and RLS, and through RLS also for RLP and ANGL. Anything added
            // or changed here therefore also appears in those tests unless they overwrite it.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Winding Inductance (Series circuit)";
            test.TestType = EnumTestType.LS;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            // Signal is added before frequency, so it is the first entry in ParametersObjects and
            // frequency the second. The signal lists mV, V and mA with mV selected. Range1 is the
            // shared signal voltage range, and Range2 runs from 20u to 100m with empty unit text.
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));
            // One terminal pair with the default label is assigned directly.
            test.Terminals = TerminalHighAndLowCommon();
            // The inductance range is 1n to 1M in H, with unit choices from nH to kH starting at
            // nH. The compensation entry below rebuilds the same bounds instead of reusing this
            // variable.
            var range = RangeService.SetRange("1n", "1M", "H");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                label: "Inductance Limits");
            test.UserOffset = UserOffsetCommon("nH");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1n", "1M", "H") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Inductance (parallel circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LP()
        {
            // LP takes a complete LS test and changes only the label, the type and the offset
            // unit. Its signal, frequency, terminals, limit and compensation are all the ones LS
            // built. LS creates everything new on each call, so changing this result never affects
            // another test.
            var test = LS();
            test.TestLabel = "Winding Inductance (Parallel Circuit)";
            test.TestType = EnumTestType.LP;
            // LS already uses nH; after this line the unit is nH whatever LS sets.
            test.UserOffset.UserOffsetValueUnit = "nH";
            return test;
        }

        /// <summary>
        /// Inductance with Bias (series circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSB()
        {
            // LSB repeats the LS setup and adds a third parameter for bias current. It is the base
            // for both LPB and ZB, so changes made here reach them as well.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Winding Inductance with Bias (Series Circuit)";
            test.TestType = EnumTestType.LSB;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));
            // Bias current is added after signal and frequency, so it is the third entry in
            // ParametersObjects. Its option has no unit choices and is bounded from 1m to 1 A.
            test.Parameter.ParametersObjects.Add(ParameterService.BiasCurrent(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1m", "1", "A")
            }, "Bias Current"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("1n", "1M", "H");
            // The limits are the same as in LS: 1n to 1M H, with unit choices from nH to kH
            // starting at nH.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                label: "Inductance Limits");
            test.UserOffset = UserOffsetCommon("nH");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1n", "1M", "H") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Inductance with Bias (Parallel circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPB()
        {
            // Same pattern as LP: every part of LSB, including the bias current parameter, is
            // kept, and only the label, type and offset unit are set.
            var test = LSB();
            test.TestLabel = "Winding Inductance with Bias (Parallel Circuit)";
            test.TestType = EnumTestType.LPB;
            test.UserOffset.UserOffsetValueUnit = "nH";
            return test;
        }

        /// <summary>
        /// Impedance with Bias (series circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZB()
        {
            // ZB reuses LSB's integration, its three parameters, its terminal pair and its
            // user-offset object, then replaces the inductance limits with impedance limits. Clear
            // empties the compensation list taken from LSB. A few lines below, the whole
            // Compensation is replaced by a new container holding only an Ohm-range entry.
            var test = LSB();
            test.Compensation.CompensationObjects.Clear();
            test.TestLabel = "Winding Impedance with Bias";
            test.TestType = EnumTestType.ZB;
            // The impedance limits run from 1m to 1M Ohm, with choices from mOhm to MOhm. The
            // offset object inherited from LSB is kept, and only its unit changes from nH to mOhm.
            var range = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                label: "Impedance Limits");
            test.UserOffset.UserOffsetValueUnit = "mOhm";
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "1M", "Ohm") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Inductance with External Bias (series circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSBX()
        {
            // LSBX is built on its own rather than from LSB. It differs from LSB in its label, its
            // type and its bias current range, which is 0 to 250 A instead of 1m to 1 A. Edits to
            // LSB therefore do not reach LSBX or its variants LPBX and ZBX.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Inductance with External Bias (Series Circuit)";
            test.TestType = EnumTestType.LSBX;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));
            // The bias current is again the third parameter entry, here spanning 0 to 250 A with
            // no unit choices.
            test.Parameter.ParametersObjects.Add(ParameterService.BiasCurrent(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0", "250", "A")
            }, "Bias Current"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("1n", "1M", "H");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                label: "Inductance Limits");
            test.UserOffset = UserOffsetCommon("nH");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1n", "1M", "H") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Inductance with External Bias (Parallel circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPBX()
        {
            // Same pattern as LPB, but starting from LSBX, so the 0 to 250 A bias range carries
            // over unchanged.
            var test = LSBX();
            test.TestLabel = "Inductance with External Bias (Parallel Circuit)";
            test.TestType = EnumTestType.LPBX;
            test.UserOffset.UserOffsetValueUnit = "nH";
            return test;
        }

        /// <summary>
        /// Impedance with External Bias (series circuit)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZBX()
        {
            // Mirrors ZB on top of LSBX. The Henry limits and compensation are replaced by 1m to
            // 1M Ohm versions, and the inherited offset's unit becomes mOhm. The 0 to 250 A bias
            // parameter is kept.
            var test = LSBX();
            test.Compensation.CompensationObjects.Clear();
            test.TestLabel = "Impedance with External Bias";
            test.TestType = EnumTestType.ZBX;
            var range = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                label: "Impedance Limits");
            test.UserOffset.UserOffsetValueUnit = "mOhm";
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "1M", "Ohm") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Q
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> QL()
        {
            // QL is the quality-factor test. It has the signal and frequency setup of LS, but its
            // limit options have empty choice text and a unitless 1m to 1k range, and its offset
            // unit is an empty string. D starts from this method's result.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Q Factor";
            test.TestType = EnumTestType.QL;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon(),
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("1m", "1k", "");
            // The mode option keeps the usual '%', '><', '>' and '<' choices, while the three
            // value options carry no unit choices at all.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                label: "Q Factor Limits");
            test.UserOffset = UserOffsetCommon("");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "1k", "") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// D Factor(Dissipation Factor)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> D()
        {
            // D keeps everything from QL, including its compensation entry and its empty offset
            // unit, and replaces only the limit block. The new limit uses the same unitless 1m to
            // 1k bounds and differs from QL's only in its label.
            var test = QL();
            test.TestLabel = "D Factor";
            test.TestType = EnumTestType.D;
            var range = RangeService.SetRange("1m", "1k", "");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                new() { OptionChoices = "", OptionValue = "", Range1 = range },
                label: "D Factor Limits");
            return test;
        }

        /// <summary>
        /// ESR(from Series Inductance)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> RLS()
        {
            // RLS starts from LS, so it keeps LS's signal, frequency, terminal pair and
            // integration. It then switches the inductance limit, the compensation and the offset
            // unit over to resistance. RLP and ANGL each start from this result in turn.
            var test = LS();
            test.Compensation.CompensationObjects.Clear();
            test.TestLabel = "Equivalent Series Resistance";
            test.TestType = EnumTestType.RLS;
            // The resistance range is 10m to 10M Ohm, starting at mOhm; the compensation below
            // rebuilds the same bounds.
            var range = RangeService.SetRange("10m", "10M", "Ohm");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                label: "Resistance Limits");
            test.UserOffset.UserOffsetValueUnit = "mOhm";

            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("10m", "10M", "Ohm") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// ESR(from Parallel Inductance)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> RLP()
        {
            // RLP differs from RLS only in its label and type; its limit, ranges and compensation
            // are all the RLS ones.
            var test = RLS();
            test.TestLabel = "Equivalent Parallel Resistance";
            test.TestType = EnumTestType.RLP;
            return test;
        }

        /// <summary>
        /// Impedance
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> Z()
        {
            // Z builds the impedance test from scratch. It follows the LS parameter order (signal
            // first, frequency second) and uses the same 1m to 1M Ohm limits as ZB, but has no
            // bias current parameter.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Winding Impedance";
            test.TestType = EnumTestType.Z;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "mV;V;mA",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
                Range2 = RangeService.SetRange("20u", "100m", "")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                new() { OptionChoices = "mOhm;Ohm;kOhm;MOhm", OptionValue = "mOhm", Range1 = range },
                label: "Impedance Limits");
            test.UserOffset = UserOffsetCommon("mOhm");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "1M", "Ohm") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Wattage
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATT()
        {
            // WATT's signal offers A and V, with V selected. Range1 covers 1 to 270 V and Range2
            // covers 0.01 to 2 A.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Wattage";
            test.TestType = EnumTestType.WATT;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "A;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "270", "V"),
                Range2 = RangeService.SetRange("0.01", "2", "A")
            }, "Signal"));
            // A 'Nominal V' parameter with the same 1 to 270 V bounds comes second, after the
            // signal.
            test.Parameter.ParametersObjects.Add(ParameterService.NominalV(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V")
            }, "Nominal V"));
            // Frequency is the third entry, spans 20 to 1.5k Hz, and offers no unit choices.
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1.5k", "Hz")
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("1m", "40", "W");
            // The limit mode offers only '><' and '<', with no '%' or '>' choices. Power is
            // bounded from 1m to 40 W, starting at mW, and the compensation entry uses the same
            // bounds.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "mW;W", OptionValue = "mW", Range1 = range },
                new() { OptionChoices = "mW;W", OptionValue = "mW", Range1 = range },
                new() { OptionChoices = "mW;W", OptionValue = "mW", Range1 = range },
                label: "Wattage Limits");
            test.UserOffset = UserOffsetCommon("mW");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "40", "W") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Magnetising Current Measurement with External Source
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> MAGX()
        {
            // MAGX is magnetising current with an external source. Its voltage parameter spans 1
            // to 600 V with V selected, and its frequency spans 20 to 5k Hz with a choice of Hz or
            // kHz.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Magnetising Current (External Source)";
            test.TestType = EnumTestType.MAGX;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));
            test.Terminals = TerminalHighAndLowCommon();
            // The limits run from 1m to 10 A with uA selected. The offset unit is mA, and the
            // compensation entry starts at 50m A rather than 1m.
            var range = RangeService.SetRange("1m", "10", "A");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "uA;mA;A", OptionValue = "uA", Range1 = range },
                new() { OptionChoices = "uA;mA;A", OptionValue = "uA", Range1 = range },
                new() { OptionChoices = "uA;mA;A", OptionValue = "uA", Range1 = range },
                label: "Magnetising Current Limits");
            test.UserOffset = UserOffsetCommon("mA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("50m", "10", "A") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Magnetising Current Measurement with Programmable AC Source
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> MAGP()
        {
            // MAGP has the same parameter bounds as MAGX, but its voltage option has no unit
            // choices. Its limits start at 50m A and offer only mA and A, with mA selected.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Programmable Magnetizing Current (External Source - Programmable AC Source)";
            test.TestType = EnumTestType.MAGP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));
            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("50m", "10", "A");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "mA;A", OptionValue = "mA", Range1 = range },
                new() { OptionChoices = "mA;A", OptionValue = "mA", Range1 = range },
                new() { OptionChoices = "mA;A", OptionValue = "mA", Range1 = range },
                label: "Programmable Magnetizing Current Limits");
            test.UserOffset = UserOffsetCommon("mA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("50m", "10", "A") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Wattage with External Source
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATX()
        {
            // WATX is external-source wattage, using the same voltage and frequency bounds as
            // MAGX.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Wattage (External Source)";
            test.TestType = EnumTestType.WATX;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            // The upper power bound is chosen when this method runs. If
            // GlobalVariableService.ChangeLimitSTRX_WATX is true, the range is 100m to 40 W; for
            // any other value it is 100m to 6k W. A test made before the flag changes keeps the
            // range it was made with. The compensation entry below always uses 100m to 6k W.
            var range = GlobalVariableService.ChangeLimitSTRX_WATX == true ? RangeService.SetRange("100m", "40", "W") : RangeService.SetRange("100m", "6k", "W");

            // The limit units are mW, W and kW, starting at W; the offset also uses W.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                label: "Wattage Limits");
            test.UserOffset = UserOffsetCommon("W");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "6k", "W") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Wattage with External Source(for ATi-only)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATP()
        {
            // WATP matches WATX with the flag fixed at its 6k W case: the power range is always
            // 100m to 6k W. Its voltage option carries no unit choices.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Programmable Wattage (External Source - Programmable AC Source)";
            test.TestType = EnumTestType.WATP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            var range = RangeService.SetRange("100m", "6k", "W");

            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                new() { OptionChoices = "mW;W;kW", OptionValue = "W", Range1 = range },
                label: "Programmable Wattage Limits");
            test.UserOffset = UserOffsetCommon("W");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "6k", "W") }, "Load Compensation"));
            return test;
        }


        /// <summary>
        /// Impedance Phase Angle
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ANGL()
        {
            // ANGL goes through RLS and, through it, LS, keeping their signal, frequency and
            // terminal pair. The list cleared here belongs to the RLS result, and the whole
            // Compensation object is replaced a few lines below.
            var test = RLS();
            test.Compensation.CompensationObjects.Clear();
            test.TestLabel = "Impedance Phase Angle";
            test.TestType = EnumTestType.ANGL;
            // This LimitMinMax call passes five options after the mode. Three are bounded from
            // -360 to 360 Degs and two from 0 to 90 Degs, and the mode choice is '+/-' or '><'.
            // PHAS and CTP pass the same five options.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                label: "Phase Limits");
            // The inherited offset object keeps its disabled state and null value. Only its unit
            // changes, from the mOhm RLS set to Degs.
            test.UserOffset.UserOffsetValueUnit = "Degs";
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Interwinding Phase
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> PHAS()
        {
            // PHAS uses the many-terminals test type. Its voltage and frequency parameters come
            // from the common signal and frequency ranges, with mV and Hz selected.
            var test = new TestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Interwinding Phase";
            test.TestType = EnumTestType.PHAS;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // The pairs are added energised first, then primary, then secondary; TR adds the same
            // three labels in the same order.
            test.Terminals.Add(TerminalHighAndLowCommon("Enegised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));


            // The phase limits use the five-option form seen in ANGL. Here, though, the test and
            // its offset are built new rather than inherited.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                label: "Phase Limits");
            // The offset unit is Degs, matching the degree ranges in the limits.
            test.UserOffset = UserOffsetCommon("Degs");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Stress Wattage
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRW()
        {
            // STRW uses the free-form ILimitAny block. Instead of a min/max set, it holds a list
            // of limit objects, here one 'Maximum Power' entry from 1m to 40 W.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Stress Wattage";
            test.TestType = EnumTestType.STRW;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1500", "Hz"),
            }, "Frequency"));
            // The parameters are added in this order: voltage 1 to 270 V, frequency 20 to 1500 Hz,
            // then dwell time 0.5 to 180 sec. None of the three offers unit choices.
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0.5", "180", "sec")
            }, "Dwell Time"));

            test.Terminals = TerminalHighAndLowCommon();
            // The LimitAny container has to exist before its entry is added to LimitsObjects on
            // the next line.
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "40", "W") }, "Maximum Power"));
            test.UserOffset = UserOffsetCommon("W");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "40", "W") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Stress Wattage with External Source
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRX()
        {
            // STRX has the same three parameters as STRW but with the external-source bounds:
            // voltage 1 to 600 V and frequency 20 to 5k Hz.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Stress Wattage (External Source)";
            test.TestType = EnumTestType.STRX;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz"),
            }, "Frequency"));
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0.5", "180", "sec")
            }, "Dwell Time"));

            test.Terminals = TerminalHighAndLowCommon();
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            // As in WATX, the global flag is read here. True gives a Maximum Power range of 100m
            // to 40 W, and anything else gives 100m to 6k W. Both branches build a LimitObject
            // with empty choices, so only the range differs. The compensation below stays at 100m
            // to 6k W.
            test.Limit.LimitsObjects.Add(GlobalVariableService.ChangeLimitSTRX_WATX == true ?
                LimitService.LimitObject(new()
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("100m", "40", "W")
                }, "Maximum Power") :
                    LimitService.LimitObject(new()
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "6k", "W")
                    }, "Maximum Power"));
            test.UserOffset = UserOffsetCommon("W");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "6k", "W") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Stress Wattage with External Source(For ATi Only)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRP()
        {
            // STRP matches STRX without the flag: Maximum Power always spans 100m to 6k W. Unlike
            // STRX, its limit option offers mW, W and kW, with W selected.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Programmable Stress Wattage (External Source - Programmable AC Source)";
            test.TestType = EnumTestType.STRP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz"),
            }, "Frequency"));
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0.5", "180", "sec")
            }, "Dwell Time"));

            test.Terminals = TerminalHighAndLowCommon();
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(
                    LimitService.LimitObject(new()
                    {
                        OptionChoices = "mW;W;kW",
                        OptionValue = "W",
                        Range1 = RangeService.SetRange("100m", "6k", "W")
                    }, "Maximum Power"));
            test.UserOffset = UserOffsetCommon("W");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "6k", "W") }, "Load Compensation"));
            return test;
        }
        /// <summary>
        /// Leakage Inductance
        /// </summary>
        public ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> LL()
        {
            // LL uses the test type that has a list of high/low pairs plus a separate
            // available/used terminal entry. Its signal lists uA, mA and mV with mA selected.
            // Range1 is 1m to 5 V and Range2 is 20u to 100m A.
            var test = new TestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Leakage Inductance";
            test.TestType = EnumTestType.LL;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "uA;mA;mV",
                OptionValue = "mA",
                Range1 = RangeService.SetRange("1m", "5", "V"),
                Range2 = RangeService.SetRange("20u", "100m", "A")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // The primary pair goes into Terminals first and the secondary second. The additional
            // low terminals go into their own property rather than into the Terminals list.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));
            test.TerminalAvailableAndUsed = TerminalAvailableAndUsedCommon("Additional Low Terminals");

            // The range is 1n to 1k H, with a lower top than the 1M H used by LS; the limits start
            // at nH.
            var range = RangeService.SetRange("1n", "1k", "H");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                new() { OptionChoices = "nH;uH;mH;H;kH", OptionValue = "nH", Range1 = range },
                label: "Inductance Limits");
            test.UserOffset = UserOffsetCommon("nH");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1n", "1k", "H") }, "Load Compensation"));

            return test;
        }
        /// <summary>
        /// Interwinding Capacitance
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> C()
        {
            // C uses available/used terminal entries instead of high/low pairs: one entry for the
            // high terminals and one for the low, added in that order.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Interwinding Capacitance";
            test.TestType = EnumTestType.C;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            // The capacitance range is 100f to 1m F, with unit choices pF, nF and uF starting at
            // pF. The offset unit is pF as well.
            var range = RangeService.SetRange("100f", "1m", "F");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "pF;nF;uF", OptionValue = "pF", Range1 = range },
                new() { OptionChoices = "pF;nF;uF", OptionValue = "pF", Range1 = range },
                new() { OptionChoices = "pF;nF;uF", OptionValue = "pF", Range1 = range },
                label: "Capacitance Limits");
            test.UserOffset = UserOffsetCommon("pF");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100f", "1m", "F") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Capacitance Matching
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> C2()
        {
            // C2 combines C's available/used terminals with the nominal-ratio limit L2 uses,
            // bounded from 1 to 1k.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>();
            test.TestLabel = "Capacitance Match";
            test.TestType = EnumTestType.C2;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // Four entries are added: high then low for X, then high then low for Y.
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals[X]"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals[X]"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals[Y]"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals[Y]"));

            var range = RangeService.SetRange("1", "1k", "");
            test.Limit = LimitService.LimitMatchingNominalRatio(range, label: "Matching Limits");
            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1", "1k", "") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Winding Ratio Test
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> TR()
        {
            // TR uses the polarity-bearing test type, so besides the usual blocks it gets a
            // Polarity from PolarityCommon. Its voltage and frequency come from the common ranges,
            // with mV and Hz selected.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>();
            test.TestLabel = "Turns Ratio";
            test.TestType = EnumTestType.TR;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));

            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // Three pairs are added, in the same order and with the same labels as in PHAS.
            test.Terminals.Add(TerminalHighAndLowCommon("Enegised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // LimitPrimarySecondaryRatioAndTurns builds the whole ratio limit from this single
            // unitless range, 0.00001 to 100k. The compensation entry rebuilds the same bounds.
            var range = RangeService.SetRange("0.00001", "100k", "");
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(range, label: "Ratio Limits");
            test.UserOffset = UserOffsetCommon("");
            test.Polarity = PolarityCommon();
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0.00001", "100k", "") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Winding Ratio (From L Measurement)
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> TRL()
        {
            // TRL takes two voltages. 'Voltage(P)' starts at mV, while 'Voltage(S)' adds 'Auto' to
            // its choices and starts on it. Both share the common signal range, and frequency is
            // the third parameter.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>();
            test.TestLabel = "Turns Ratio (from Inductance)";
            test.TestType = EnumTestType.TRL;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "mV",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage(P)"));
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V;Auto",
                OptionValue = "Auto",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage(S)"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // Only the primary and secondary pairs are added here; there is no energised pair as
            // in TR.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The ratio bounds are 0.0333 to 30, and the compensation entry uses the same bounds.
            var range = RangeService.SetRange("0.0333", "30", "");
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(range, label: "Ratio Limits");
            test.UserOffset = UserOffsetCommon("");
            test.Polarity = PolarityCommon();
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0.0333", "30", "") }, "Load Compensation"));
            return test;
        }
        /// <summary>
        /// Low Open Circuit Voltage
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> LVOC()
        {
            // LVOC uses the test type that carries both Polarity and Measurement, and it is the
            // one test whose Measurement comes from MeasurementCommon. Its voltage option has no
            // unit choices, while frequency offers Hz and kHz.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>();
            test.TestLabel = "Low Open Circuit Voltage";
            test.TestType = EnumTestType.LVOC;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));
            // Every limit option spans 1m to 650 V, starting at mV. The note passed with the
            // limits states lower maximum values for one instrument than this range's 650 V top.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = RangeService.SetRange("1m", "650", "V") },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = RangeService.SetRange("1m", "650", "V") },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = RangeService.SetRange("1m", "650", "V") },
                label: "Voltage Limits",
                note: "Note: ATi maximum limit is 5V(ac), 8V(dc)");
            test.UserOffset = UserOffsetCommon("mV");
            test.Polarity = PolarityCommon();
            test.Measurement = MeasurementCommon();
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "650", "V") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Insertion Loss
        /// </summary>
        public ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> ILOS()
        {
            // ILOS uses input/output terminal objects, each carrying a labelled number and a unit
            // option in addition to its high/low text.
            var test = new TestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Insertion Loss";
            test.TestType = EnumTestType.ILOS;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // The input gets a 'Source resistance' value and an Ohm option with no range. The
            // output gets 'Load resistance' with an Ohm option bounded from 1m to 1M Ohm. Both
            // numbers start at 0.
            test.Terminals.Add(TerminalInputAndOutputCommon("Input", new TextValue() { Label = "Source resistance", Value = 0 }, new() { OptionChoices = "Ohm", OptionValue = "Ohm" }));
            test.Terminals.Add(TerminalInputAndOutputCommon("Output", new TextValue() { Label = "Load resistance", Value = 0 }, new Option() { OptionChoices = "Ohm", OptionValue = "Ohm", Range1 = RangeService.SetRange("1m", "1M", "Ohm") }));

            // The loss limits use a signed range of -100 to 100 dB, and the mode adds '+/-' to the
            // usual '><', '>' and '<'.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                label: "Insertion Loss Limits");
            test.UserOffset = UserOffsetCommon("dB");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Return Loss
        /// </summary>
        public ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> RLOS()
        {
            // RLOS has the single-pair layout plus a ReferenceImpedance block.
            var test = new TestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny>();
            test.TestLabel = "Return Loss";
            test.TestType = EnumTestType.RLOS;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            // The reference impedance is assigned after the terminals; its real and imaginary
            // parts are each bounded from 1m to 1M Ohm.
            test.ReferenceImpedance = ReferenceImpedanceCommon(RangeService.SetRange("1m", "1M", "Ohm"));
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") },
                label: "Return Loss Limits");
            test.UserOffset = UserOffsetCommon("dB");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Longitudinal Balance
        /// </summary>
        public ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LBAL()
        {
            // LBAL uses two different terminal types: an input that has a common terminal in
            // addition to high and low, and a plain output pair.
            var test = new TestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Longitudinal Balance";
            test.TestType = EnumTestType.LBAL;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // The input and output go into two separate properties rather than into a list, so
            // they are read by name and not by position.
            test.InputTerminalWithCommon = TerminalHighAndLowWithCommonCommon("Input");
            test.OutputTerminal = TerminalHighAndLowCommon("Output");
            // The balance limits go from 0 to 100 dB, so, unlike the loss tests, negative values
            // fall outside the range.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                label: "Longitudinal Balance Limits");
            test.UserOffset = UserOffsetCommon("dB");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// General Longitudinal Balance
        /// </summary>
        public ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> GBAL()
        {
            // GBAL builds two composite terminals, X and then Y. Each is made of an Energised
            // pair, a Measured pair and an optional second energised high text entry.
            var test = new Test2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "General Longitudinal Balance";
            test.TestType = EnumTestType.GBAL;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SignalVoltageCommon(),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));
            // These inner pairs are created directly rather than through TerminalHighAndLowCommon,
            // so their Note is left at its default instead of being set to an empty string.
            test.Terminals.Add(Terminal2HighAndLowWith1TerminalOptionCommon("Terminal(X)", new TerminalHighAndLow()
            {
                Label = "Energised",
                HighTerminal = String.Empty,
                LowTerminal = String.Empty,

            }, new TerminalHighAndLow()
            {
                Label = "Measured",
                HighTerminal = String.Empty,
                LowTerminal = String.Empty,
            }, new TextStringValue()
            {
                Label = "Optional 2nd Energised Hi",
                Value = String.Empty
            }));
            test.Terminals.Add(Terminal2HighAndLowWith1TerminalOptionCommon("Terminal(Y)", new TerminalHighAndLow()
            {
                Label = "Energised",
                HighTerminal = String.Empty,
                LowTerminal = String.Empty,

            }, new TerminalHighAndLow()
            {
                Label = "Measured",
                HighTerminal = String.Empty,
                LowTerminal = String.Empty,
            }, new TextStringValue()
            {
                Label = "Optional 2nd Energised Hi",
                Value = String.Empty
            }));
            // GBAL assigns no UserOffset, and its only compensation entry is labelled 'Test
            // Fixture Scaling' rather than 'Load Compensation'.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") },
                label: "Longitudinal Balance (X/Y) Limits");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "100", "dB") }, "Test Fixture Scaling"));
            return test;
        }

        /// <summary>
        /// Frequency Response
        /// </summary>
        public ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> RESP()
        {
            // RESP carries a Frequency block built by FrequencyCommon, kept apart from its
            // 'Reference Frequency' parameter; both use the common frequency range.
            var test = new TestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny>();
            test.TestLabel = "Frequency Response";
            test.TestType = EnumTestType.RESP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SignalVoltageCommon()
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.ReferenceFrequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Reference Frequency"));
            // The frequency block is built with the common frequency range and an empty note, and
            // its FrequencyList starts empty.
            test.Frequency = FrequencyCommon(RangeService.FrequencyCommon());

            test.Terminals.Add(TerminalHighAndLowCommon("Input"));
            test.Terminals.Add(TerminalHighAndLowCommon("Output"));
            // The limit block gets only a label, without the empty Note the other blocks set. It
            // then receives two entries, 'Lower Limit' and then 'Upper Limit', each bounded from
            // -100 to 100 dB.
            test.Limit = new LimitAny() { Label = "Frequency Resposnse Limit" };
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(new()
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB")
                }, "Lower Limit"));
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(new()
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB")
                }, "Upper Limit"));

            test.UserOffset = UserOffsetCommon("dB");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-100", "100", "dB") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Magnetising Current
        /// </summary>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> MAGI()
        {
            // MAGI's test type has a Frequency slot, but this method assigns no Frequency block.
            // Its voltage (1 to 270 V) and frequency (20 to 1.5k Hz) are added only as parameters.
            var test = new TestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>();
            test.TestLabel = "Magnetising Current";
            test.TestType = EnumTestType.MAGI;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1.5k", "Hz")
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            // The limits allow 0 to 4 A, starting at mA, while the compensation entry spans only
            // 1m to 2 A.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;<", OptionValue = "><" },
                new() { OptionChoices = "uA;mA;A", OptionValue = "mA", Range1 = RangeService.SetRange("0", "4", "A") },
                new() { OptionChoices = "uA;mA;A", OptionValue = "mA", Range1 = RangeService.SetRange("0", "4", "A") },
                new() { OptionChoices = "uA;mA;A", OptionValue = "mA", Range1 = RangeService.SetRange("0", "4", "A") },
                label: "Magnetising Current Limits");
            test.UserOffset = UserOffsetCommon("mA");
            // MAGI builds its own Measurement offering 'RMS' and 'Mean sense RMS Scaled', with RMS
            // selected.
            test.Measurement = new Measurement()
            {
                Label = "Measurement",
                MeasurementOptionValue = new()
                {
                    OptionChoices = "RMS;Mean sense RMS Scaled",
                    OptionValue = "RMS"
                }
            };
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1m", "2", "A") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Power Factor
        /// </summary>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> PWRF()
        {
            // PWRF has the same test type and parameter bounds as MAGI; its measurement offers
            // 'RMS' or 'Fundamental'.
            var test = new TestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>();
            test.TestLabel = "Power Factor";
            test.TestType = EnumTestType.PWRF;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1.5k", "Hz")
            }, "Frequency"));

            test.Terminals = TerminalHighAndLowCommon();
            // The power factor limits are unitless, from 0 to 1. The mode offers '><', '>' and
            // '<', without '%'.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "><;>;<", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "1", "") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "1", "") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "1", "") },
                label: "Power Factor Limits");
            test.UserOffset = UserOffsetCommon("");
            test.Measurement = new Measurement()
            {
                Label = "Measurement",
                MeasurementOptionValue = new()
                {
                    OptionChoices = "RMS;Fundamental",
                    OptionValue = "RMS"
                }
            };
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "1", "") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Open Circuit Voltage
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOC()
        {
            // VOC uses the WATT signal layout: V or A choices, with separate voltage and current
            // ranges. It adds a 'Nominal V' parameter and a 20 to 1.5k Hz frequency, plus
            // energised and measured pairs.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>();
            test.TestLabel = "Open Circuit Voltage";
            test.TestType = EnumTestType.VOC;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Signal(new()
            {
                OptionChoices = "A;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "270", "V"),
                Range2 = RangeService.SetRange("0.01", "2", "A")
            }, "Signal"));
            test.Parameter.ParametersObjects.Add(ParameterService.NominalV(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V")
            }, "Nominal V"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1.5k", "Hz")
            }, "Frequency"));

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            // The voltage limits span 100m to 650 V, starting at mV; the same bounds are rebuilt
            // for the compensation entry.
            var range = RangeService.SetRange("100m", "650", "V");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                label: "Voltage Limits");
            test.UserOffset = UserOffsetCommon("mV");
            test.Polarity = PolarityCommon();
            // VOC builds its own Measurement with a third choice, 'Mean sense RMS Scaled', in
            // addition to the AC and DC voltage choices MeasurementCommon offers.
            test.Measurement = new Measurement()
            {
                Label = "Measurement",
                MeasurementOptionValue = new()
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage"
                }
            };
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "650", "V") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Open Circuit Voltage with External Source
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOCX()
        {
            // VOCX is the external-source form of VOC. A single voltage parameter of 1 to 600 V
            // and a 20 to 5k Hz frequency replace VOC's signal and nominal voltage. Its limits,
            // measurement and terminals match VOC.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>();
            test.TestLabel = "Open Circuit Voltage (External Source)";
            test.TestType = EnumTestType.VOCX;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mV;V",
                OptionValue = "V",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            var range = RangeService.SetRange("100m", "650", "V");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                label: "Voltage Limits");
            test.UserOffset = UserOffsetCommon("mV");
            test.Polarity = PolarityCommon(note: "Note: Polarity is not available if Manual / Line Supply is selected as the external source");
            test.Measurement = new Measurement()
            {
                Label = "Measurement",
                MeasurementOptionValue = new()
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage"
                }
            };
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "650", "V") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Open Circuit Voltage with Programmable AC Source
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOCP()
        {
            // VOCP is the same as VOCX except that its voltage option has no unit choices and its
            // label and polarity note text differ.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>();
            test.TestLabel = "Programmable Open Circuit Voltage (External Source - Programmable AC Source)";
            test.TestType = EnumTestType.VOCP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "600", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz",
                OptionValue = "Hz",
                Range1 = RangeService.SetRange("20", "5k", "Hz")
            }, "Frequency"));

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            var range = RangeService.SetRange("100m", "650", "V");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>;<", OptionValue = "><" },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                new() { OptionChoices = "mV;V", OptionValue = "mV", Range1 = range },
                label: "Voltage Limits");
            test.UserOffset = UserOffsetCommon("mV");
            test.Polarity = PolarityCommon(note: "Note: Polarity is not available if Manual / Line Supply is selected as the external source - Programmable AC Source");
            test.Measurement = new Measurement()
            {
                Label = "Measurement",
                MeasurementOptionValue = new()
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage"
                }
            };
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100m", "650", "V") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Leakage/Work Current
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> ILK()
        {
            // ILK uses available/used high and low terminals and a free-form limit holding one
            // 'Maximum Current' entry.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Leakage Current";
            test.TestType = EnumTestType.ILK;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "270", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("20", "1k", "Hz"),
            }, "Frequency"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            // The Maximum Current entry spans 1u to 10m A with mA selected, while the offset unit
            // set below is uA.
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "mA", Range1 = RangeService.SetRange("1u", "10m", "A") }, "Maximum Current"));

            test.UserOffset = UserOffsetCommon("uA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1u", "10m", "A") }, "Load Compensation"));

            return test;

        }

        /// <summary>
        /// Insulation Resistance
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> IR()
        {
            // IR's parameter container carries a note, and its only entry is a voltage of 100 to
            // 7k V with V or kV; no frequency is added.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Insulation Resistance";
            test.TestType = EnumTestType.IR;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon(note: "Note:ATi and AT1600 max is 500V");
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "7k", "V"),
            }, "Voltage"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Insulation Resistance Limit", Note = "Note:ATi and AT1600 maximum resistance limits is 10 GOhm" };
            // The limit is a minimum, not a maximum: 'Minimum Resistance' spans 100k to 100G Ohm
            // with MOhm or GOhm. The compensation entry starts higher, at 1M Ohm.
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "MOhm;GOhm", OptionValue = "MOhm", Range1 = RangeService.SetRange("100k", "100G", "Ohm") }, "Minimum Resistance"));
            test.UserOffset = UserOffsetCommon("MOhm");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1M", "100G", "Ohm") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// High-Pot DC
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPDC()
        {
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "High-Pot DC";
            test.TestType = EnumTestType.HPDC;
            // Integration is set to null here. Code reading this test has to expect a null
            // Integration rather than the Medium default that other tests get.
            test.Integration = null;
            // The parameters are added in this order: voltage 100 to 7k V, ramp-up 0.01 to 10 sec,
            // then dwell 100m to 60 sec.
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "7k", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0.01", "10", "sec"),
            }, "Ramp-Up Time"));
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("100m", "60", "sec")
            }, "Dwell Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            // The current cap is 1u to 3m A with mA selected, while the offset unit below is uA.
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "mA", Range1 = RangeService.SetRange("1u", "3m", "A") }, "Maximum Current"));
            test.UserOffset = UserOffsetCommon("uA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1u", "3m", "A") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// High-Pot AC
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPAC()
        {
            // HPAC also sets Integration to null. Compared with HPDC, it lowers the voltage top to
            // 5k V, adds a 50 to 1k Hz frequency between voltage and ramp-up, and raises the
            // current cap to 30m A with an mA offset.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "High-Pot AC";
            test.TestType = EnumTestType.HPAC;
            test.Integration = null;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "5k", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("50", "1k", "Hz"),
            }, "Frequency"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("0.01", "10", "sec"),
            }, "Ramp-Up Time"));
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("100m", "60", "sec")
            }, "Dwell Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "mA", Range1 = RangeService.SetRange("1u", "30m", "A") }, "Maximum Current"));
            test.UserOffset = UserOffsetCommon("mA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1u", "30m", "A") }, "Load Compensation"));

            return test;
        }
        /// <summary>
        /// DC High-Pot Ramp
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> DCRT()
        {
            // DCRT is a ramp test with a target voltage of 100 to 7k V and a ramp-up of 1 to 2
            // sec, and no dwell. Integration is null here too.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "DC High-Pot Ramp";
            test.TestType = EnumTestType.DCRT;
            test.Integration = null;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.TargetVoltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "7k", "V"),
            }, "Target Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "2", "sec"),
            }, "Ramp-Up Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            // The current cap spans 10u to 3m A, starting at uA. The offset and the compensation
            // entry are in volts, over the target voltage range.
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "uA", Range1 = RangeService.SetRange("10u", "3m", "A") }, "Maximum Current"));
            test.UserOffset = UserOffsetCommon("V");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100", "7k", "V") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// AC High-Pot Ramp
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> ACRT()
        {
            // ACRT is the AC form of DCRT: target voltage up to 5k V, frequency 50 to 1k Hz,
            // ramp-up 1 to 30 sec, and a current cap of 10u to 5m A starting at mA.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "AC High-Pot Ramp";
            test.TestType = EnumTestType.ACRT;
            test.Integration = null;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.TargetVoltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "5k", "V"),
            }, "Target Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("50", "1k", "Hz"),
            }, "Frequency"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "30", "sec"),
            }, "Ramp-Up Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "mA", Range1 = RangeService.SetRange("10u", "5m", "A") }, "Maximum Current"));
            test.UserOffset = UserOffsetCommon("V");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100", "5k", "V") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// DC Voltage Breakdown
        /// </summary>
        public ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> DCVB()
        {
            // DCVB's test type has no Integration slot at all, so nothing is assigned for it. The
            // parameter labelled 'Target Voltage' carries the options uA and mA over 10u to 3m A.
            // The voltage values appear in the limits, from 100 to 7k V.
            var test = new TestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "DC Voltage Breakdown";
            test.TestType = EnumTestType.DCVB;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.TargetVoltage(new()
            {
                OptionChoices = "uA;mA",
                OptionValue = "mA",
                Range1 = RangeService.SetRange("10u", "3m", "A"),
            }, "Target Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "2", "sec"),
            }, "Ramp-Up Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            var range = RangeService.SetRange("100", "7k", "V");
            // The limit mode offers '%', '><' and '<'. The compensation entry uses the same 100 to
            // 7k V bounds.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;<", OptionValue = "><" },
                new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, label: "Voltage Limits");
            test.UserOffset = UserOffsetCommon("V");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100", "7k", "V") }, "Load Compensation"));


            return test;
        }

        /// <summary>
        /// AC Voltage Breakdown
        /// </summary>
        public ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> ACVB()
        {
            // ACVB is the AC form of DCVB. Its 'Target Voltage' entry spans 10u to 5m A, followed
            // by a 50 to 1k Hz frequency and a 1 to 30 sec ramp-up. Its voltage limits top out at
            // 5k V.
            var test = new TestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "AC Voltage Breakdown";
            test.TestType = EnumTestType.ACVB;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.TargetVoltage(new()
            {
                OptionChoices = "uA;mA",
                OptionValue = "mA",
                Range1 = RangeService.SetRange("10u", "5m", "A"),
            }, "Target Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("50", "1k", "Hz"),
            }, "Frequency"));
            test.Parameter.ParametersObjects.Add(ParameterService.RampupTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "30", "sec"),
            }, "Ramp-Up Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            var range = RangeService.SetRange("100", "5k", "V");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;<", OptionValue = "><" },
                new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, new() { OptionChoices = "V;kV", OptionValue = "V", Range1 = range }, label: "Voltage Limits");
            test.UserOffset = UserOffsetCommon("V");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("100", "5k", "V") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Surge Stress Test
        /// </summary>
        public ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> SURG()
        {
            // SURG has no Integration but does have compensation. Its parameters are a target
            // voltage of 100 to 5k V, a number of impulses from 1 to 99 with no unit, and a
            // winding inductance.
            var test = new TestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Surge Stress Test";
            test.TestType = EnumTestType.SURG;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.TargetVoltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "5k", "V"),
            }, "Target Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.NumberOfImpulses(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("1", "99", "")
            }, "Number Of Impulses"));
            // The winding inductance spans 0.01u to 3k H. Its choices end in 'Auto', which starts
            // selected.
            test.Parameter.ParametersObjects.Add(ParameterService.WindingInductance(new()
            {
                OptionChoices = "uH;mH;H;kH;Auto",
                OptionValue = "Auto",
                Range1 = RangeService.SetRange("0.01u", "3k", "H")
            }, "Winding Inductance"));
            test.Terminals = TerminalHighAndLowCommon();
            // The area limits span 1m to 1k 'Vsec', with mode choices '%', '><' and '>'. The
            // compensation range is wider, 10u to 10k Vsec.
            var range = RangeService.SetRange("1m", "1k", "Vsec");
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "%;><;>", OptionValue = "><" },
                new() { OptionChoices = "mVsec;Vsec", OptionValue = "mVsec", Range1 = range },
                new() { OptionChoices = "mVsec;Vsec", OptionValue = "mVsec", Range1 = range },
                new() { OptionChoices = "mVsec;Vsec", OptionValue = "mVsec", Range1 = range },
                label: "V-sec Area Limits");
            test.UserOffset = UserOffsetCommon("mVsec");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("10u", "10k", "Vsec") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Relay Output  
        /// </summary>
        public ITestRelay<IRelay> OUT()
        {
            // OUT has only a relay block: six entries named 'Relay 0' to 'Relay 5', added in
            // numeric order, so the entry at position n carries the name 'Relay n'.
            var test = new TestRelay<IRelay>();
            test.TestLabel = "Output To User Port";
            test.TestType = EnumTestType.OUT;
            test.Relay = RelayCommon();
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 0"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 1"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 2"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 3"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 4"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 5"));
            return test;
        }

        /// <summary>
        /// Adjusted Test
        /// </summary>
        public ITestTrim TRIM()
        {
            // TRIM carries no measurement blocks, only a note, a label, a type and an IsAdjusted
            // flag that starts false.
            var test = new TestTrim();
            test.Note = "Adjust the previous test on failure";
            test.TestLabel = "Trimming Adjustment";
            test.TestType = EnumTestType.TRIM;
            test.IsAdjusted = false;
            return test;
        }

        /// <summary>
        /// Wait
        /// </summary>
        public ITestWait<IWait> WAIT()
        {
            // WAIT holds two wait entries, both with value 0.
            var test = new TestWait<IWait>();
            test.TestLabel = "Wait";
            test.TestType = EnumTestType.WAIT;
            test.Wait = new Wait() { Label = "Wait Settings", Note = String.Empty };
            // 'Duration' spans 1m to 60 Sec, offers mSec or Sec, and starts at mSec. 'Wait for
            // User' is added second; its option has no choices, and its range is built with empty
            // strings for the bounds and unit.
            test.Wait.WaitObjects.Add(WaitObjectCommon(new() { OptionChoices = "mSec;Sec", OptionValue = "mSec", Range1 = RangeService.SetRange("1m", "60", "Sec") }, "Duration"));
            test.Wait.WaitObjects.Add(WaitObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("", "", "") }, "Wait for User"));
            return test;
        }
        /// <summary>
        /// High-Pot Filter
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPF()
        {
            // HPF is the filter form of HPDC: Integration is null, the voltage spans 100 to 5k V,
            // the dwell 100m to 60 sec, and there is no ramp-up. The current cap is 1u to 3m A,
            // with the offset in uA.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "High-Pot Filter";
            test.TestType = EnumTestType.HPF;
            test.Integration = null;
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "5k", "V"),
            }, "Voltage"));
            test.Parameter.ParametersObjects.Add(ParameterService.DwellTime(new()
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = RangeService.SetRange("100m", "60", "sec")
            }, "Dwell Time"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Test Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "uA;mA", OptionValue = "mA", Range1 = RangeService.SetRange("1u", "3m", "A") }, "Maximum Current"));
            test.UserOffset = UserOffsetCommon("uA");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1u", "3m", "A") }, "Load Compensation"));

            return test;
        }
        /// <summary>
        /// Insulation Resistance Filter
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> IRF()
        {
            // IRF is the filter form of IR. Its parameter block has no note, its limit note is
            // empty, and its Minimum Resistance starts at 1M Ohm rather than 100k.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>();
            test.TestLabel = "Insulation Resistance Filter";
            test.TestType = EnumTestType.IRF;
            // Unlike HPF, this filter test keeps the common Medium setting.
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "V;kV",
                OptionValue = "V",
                Range1 = RangeService.SetRange("100", "7k", "V"),
            }, "Voltage"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));
            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));
            test.Limit = new LimitAny() { Label = "Insulation Resistance Filter Limit", Note = String.Empty };
            test.Limit.LimitsObjects.Add(LimitService.LimitObject(new() { OptionChoices = "MOhm;GOhm", OptionValue = "MOhm", Range1 = RangeService.SetRange("1M", "100G", "Ohm") }, "Minimum Resistance"));
            test.UserOffset = UserOffsetCommon("MOhm");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1M", "100G", "Ohm") }, "Load Compensation"));

            return test;
        }

        /// <summary>
        /// Current Transformer Turns Ratio
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> CTM()
        {
            // CTM is a ratio test that carries a polarity block, like TR. Its first two
            // parameters, 'Primary Current' (1m to 1k A, mA selected) and 'Burden Resistance' (1m
            // to 1M Ohm, mOhm selected), are both built with ParameterService.Voltage. Frequency
            // is the third parameter.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>();
            test.TestLabel = "Current Transformer Magnitude";
            test.TestType = EnumTestType.CTM;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mA;A;kA",
                OptionValue = "mA",
                Range1 = RangeService.SetRange("1m", "1k", "A"),
            }, "Primary Current"));
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                OptionValue = "mOhm",
                Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
            }, "Burden Resistance"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));

            // Only primary and secondary pairs are added, in that order.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The ratio limits span 1 to 10k, while the compensation entry is built over 1 to
            // 100k.
            var range = RangeService.SetRange("1", "10k", "");
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(range, label: "Ratio Limits");
            test.UserOffset = UserOffsetCommon("");
            test.Polarity = PolarityCommon();
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("1", "100k", "") }, "Load Compensation"));
            return test;
        }

        /// <summary>
        /// Current Transformer Phase
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> CTP()
        {
            // CTP is the phase counterpart of CTM. It has the same three parameters and two
            // terminal pairs, with the five-option phase limits and degree offset PHAS uses, but
            // no Polarity.
            var test = new TestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>();
            test.TestLabel = "Current Transformer Phase";
            test.TestType = EnumTestType.CTP;
            test.Integration = IntegrationCommon();
            test.Parameter = ParameterCommon();
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mA;A;kA",
                OptionValue = "mA",
                Range1 = RangeService.SetRange("1m", "1k", "A"),
            }, "Primary Current"));
            test.Parameter.ParametersObjects.Add(ParameterService.Voltage(new()
            {
                OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                OptionValue = "mOhm",
                Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
            }, "Burden Resistance"));
            test.Parameter.ParametersObjects.Add(ParameterService.Frequency(new()
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = RangeService.FrequencyCommon()
            }, "Frequency"));
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));
            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The phase limits use the five-option form: three options from -360 to 360 Degs and
            // two from 0 to 90 Degs, with a mode of '+/-' or '><'.
            test.Limit = LimitService.LimitMinMax(new() { OptionChoices = "+/-;><", OptionValue = "><" },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("0", "90", "Degs") },
                label: "Phase Limits");
            test.UserOffset = UserOffsetCommon("Degs");
            test.Compensation = new CompensationAny() { Label = "Compensation", Note = String.Empty };
            test.Compensation.CompensationObjects.Add(CompensationObjectCommon(new() { OptionChoices = "", OptionValue = "", Range1 = RangeService.SetRange("-360", "360", "Degs") }, "Load Compensation"));
            return test;

        }


        #endregion
    }
}
