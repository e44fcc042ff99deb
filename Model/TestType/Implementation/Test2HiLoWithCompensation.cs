/*
 * Generic test record whose integration, parameter, terminal, limit, user-offset and compensation
 * types are chosen by the caller, so one class serves many test kinds. The constructor creates
 * Terminals as an empty list, so callers can add terminals without a null check; the other generic
 * members start at their type's default.
 */
using Model.Enums;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType.Implementation
{
    public class Test2HiLoWithCompensation<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TCompensation> : ITest2HiLoWithCompensation<TIIntegration, TIParameter, TITerminal, TILimit, TIUserOffset, TCompensation>
    {
        public Test2HiLoWithCompensation()
        {
            Terminals= new List<TITerminal>();
        }

        public string TestLabel { get; set; }

        public EnumTestType TestType { get; set; }

        public TIIntegration Integration { get; set; }

        public TIParameter Parameter { get; set; }

        public List<TITerminal> Terminals { get; set; }

        public TILimit Limit { get; set; }

        public TIUserOffset UserOffset { get; set; }

        public TCompensation Compensation { get; set; }
    }
}
