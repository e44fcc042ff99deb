/*
 * Static factory methods that create empty test parameters. Each returns a new ParameterObject
 * whose label comes from the caller or from the method's default text, whose option is the one
 * passed in, and whose value is left at its type default. The methods differ only in that default
 * label, so any method can produce any parameter if a label is passed. A few variants, such as the
 * X, reference and P forms, delegate to their base method with a different default label, while
 * their siblings repeat the construction inline; both routes give the same result.
 */
using Model.TestType.Interface;

namespace Service.TestType
{
    /// <summary>
    /// The class is not static, but all its members are, so it is used through the type name.
    /// </summary>
    public class ParameterService
    {
        /// <summary>
        /// Uses the same construction as every method below; passing a label overrides the default
        /// text shown for the parameter.
        /// </summary>
        public static ParameterObject MaxContinuityResistance(Option option, string label = "Max Continuity Resistance")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject Signal(Option option, string label = "Signal")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        /// <summary>
        /// Delegates to Signal, so the result differs from a plain signal parameter only by its
        /// default label "Signal(X)".
        /// </summary>
        public static ParameterObject SignalX(Option option, string label = "Signal(X)")
        {
            return Signal(option, label);
        }
        /// <summary>
        /// Builds the object inline instead of delegating to Signal, yet yields the same shape as
        /// SignalX with a "Signal(Y)" label.
        /// </summary>
        public static ParameterObject SignalY(Option option, string label = "Signal(Y)")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject Frequency(Option option, string label = "Frequency")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        /// <summary>
        /// Reuses Frequency with a different default label; the option, and so its units and range,
        /// comes from the caller.
        /// </summary>
        public static ParameterObject ReferenceFrequency(Option option, string label = "Reference Frequency")
        {
            return Frequency(option, label);
        }
        public static ParameterObject BiasCurrent(Option option, string label = "Bias Current")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject Voltage(Option option, string label = "Voltage")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        /// <summary>
        /// VoltageP reuses Voltage, while VoltageS below builds its object inline; both return a
        /// fresh object on each call.
        /// </summary>
        public static ParameterObject VoltageP(Option option, string label = "Voltage(P)")
        {
            return Voltage(option, label);
        }
        public static ParameterObject VoltageS(Option option, string label = "Voltage(S)")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        /// <summary>
        /// Test, nominal and target voltages are separate methods with identical bodies, told apart
        /// only by their labels.
        /// </summary>
        public static ParameterObject TestVoltage(Option option, string label = "Test Voltage")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject NominalV(Option option, string label = "Nominal V")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject RampupTime(Option option, string label = "Ramp-Up Time")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject DwellTime(Option option, string label = "Dwell Time")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject TargetVoltage(Option option, string label = "Target Voltage")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject TargetCurrent(Option option, string label = "Target Current")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        /// <summary>
        /// Like the rest, the count is stored with whatever option the caller supplies; nothing
        /// here restricts it to whole numbers.
        /// </summary>
        public static ParameterObject NumberOfImpulses(Option option, string label = "Number Of Impulses")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
        public static ParameterObject WindingInductance(Option option, string label = "Winding Inductance")
        {
            return new ParameterObject()
            {
                ParameterLabel = label,
                ParameterValue = default,
                Option = option
            };
        }
    }
}
