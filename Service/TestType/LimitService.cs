/*
 * Static factory methods that build empty limit objects for test definitions. Each one sets the
 * label, note and unit or option fields from its arguments and leaves the numeric values at their
 * type defaults to be filled in later. Callers pass Option instances describing the allowed units;
 * only the primary/secondary ratio factory builds its own Option, from a range it is given.
 */
using Model.TestType.Interface;

namespace Service.TestType
{
    public static class LimitService
    {
        /// <summary>
        /// Positive and negative units are optional and are left null when omitted; the label
        /// defaults to "Limit" and the note to empty.
        /// </summary>
        public static LimitMinMax LimitMinMax(Option limitOptionValue, 
            Option optionUnitForMinimum, Option optionUnitForMaximum, Option optionUnitForNominal, Option? optionUnitForPositive = null, Option? optionUnitForNegative = null, string label = "Limit", string note = "")
        {
            return new LimitMinMax
            {
                Label = label,
                LimitOptionValue = limitOptionValue,
                Minimum = default,
                Maximum = default,
                Nominal = default,
                Negative = default,
                Positive = default,
                MinimumUnit = optionUnitForMinimum,
                MaximumUnit = optionUnitForMaximum,
                NominalUnit = optionUnitForNominal,
                PositiveUnit = optionUnitForPositive,
                NegativeUnit = optionUnitForNegative,
                Note = note
            };
        }

        /// <summary>
        /// Unlike the min-max factory, this one has no default label, so every caller must supply
        /// one; only the two resistance units are configured here.
        /// </summary>
        public static LimitMatchingXYResistance LimitMatchingXYResistance(Option optionUnitForXResistance, Option optionUnitForYResistance, string label, string note = "")
        {
            return new LimitMatchingXYResistance
            {
                Label = label,
                XResistance = default,
                YResistance = default,
                NegativeErrorPercent = default,
                PositiveErrorPercent = default,
                XResistanceUnit = optionUnitForXResistance,
                YResistanceUnit = optionUnitForYResistance,
                Note = note
            };
        }

        /// <summary>
        /// The range is stored directly on the limit rather than wrapped in an Option, while the
        /// nominal ratio and both errors stay at default.
        /// </summary>
        public static LimitMatchingNominalRatio LimitMatchingNominalRatio(Model.TestType.Interface.Range range, string label, string note = "")
        {
            return new LimitMatchingNominalRatio
            {
                Label = label,
                NominalRatio = default,
                Range = range,
                NegativeError = default,
                PositiveError = default,
                Note = note
            };
        }

        public static LimitPrimarySecondaryRatioAndTurns LimitPrimarySecondaryRatioAndTurns(Model.TestType.Interface.Range range, string label, string note = "")
        {
            // Builds its own limit option offering "%" and "#" (semicolon-separated), with "%"
            // selected and the given range as Range1. The two turns tolerances are fixed at 0.045
            // and 0.0675, while every other value stays at default.
            return new LimitPrimarySecondaryRatioAndTurns
            {
                Label = label,
                LimitOptionValue = new Option()
                {
                    OptionChoices =  "%;#",
                    OptionValue = "%",
                    Range1 = range  
                },
                Primary = default,
                Secondary = default,
                NegativeErrorPercent = default,
                PositiveErrorPercent = default,
                PrimaryTurns = default,
                PrimaryTurnsPosNeg = 0.045f,
                SecondaryTurns = default,
                SecondaryTurnsPosNeg = 0.0675f,
                Note = note
            };
        }

        public static LimitLowerUpper LimitLowerUpper(string label, Option option, string note = "")
        {
            // The single option argument is given to both the lower and the upper limit, so both
            // start with the same unit setting.
            return new LimitLowerUpper
            {
                Label = label,
                LowerLimit = default,               
                LowerLimitOptionValue = option,
                UpperLimit = default,              
                UpperLimitOptionValue = option,
                Note = note
            };
        }

        public static LimitMax LimitMax(Option optionUnitForMinMaxNominal, string label, string note = "")
        {
            return new LimitMax
            {
                Label = label,
                Maximum = default,               
                MaximumUnit = optionUnitForMinMaxNominal,               
                Note = note
            };
        }

        /// <summary>
        /// Unlike the other limits, this one stores its label in LimitLabel and takes no note.
        /// </summary>
        public static LimitObject LimitObject(Option option, string label)
        {
            return new LimitObject()
            {
                LimitLabel = label,
                LimitValue = default,
                Option = option
            };
        }

    }
}
