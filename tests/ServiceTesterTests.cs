using Model.Enums;
using Model.TestProgram;
using Service;
using Service.Tester;
using Service.TestType;
using Xunit;

namespace Tests
{
    // Service part 2 (talking to the tester) where no tester is needed. Shares GlobalVariableService.
    [Collection("GlobalVariableService")]
    public class ServiceTesterTests
    {
        // Three windings P1-P2, S1-S2, S3-S4 on fixture nodes 3 to 8.
        private static void LoadSchematic()
        {
            GlobalVariableService.Initialize();
            GlobalVariableService.Schematic = Shared.ThreeWindings(3);
        }

        // Wires the test's terminal slots in order: the n-th high/low pair to winding n, a common or
        // optional terminal to S4, a used list to "P1;P2" (first) or "S3" (later ones).
        private static void Wire(object test)
        {
            var pairs = new[] { ("P1", "P2"), ("S1", "S2"), ("S3", "S4") };
            Shared.WireTerminals(test, n => pairs[n % 3], "S4", "S4", n => n == 0 ? "P1;P2" : "S3");
        }

        // The measure button of each test dialog builds its command with the builder of the
        // dialog's group (frmTestN -> GTn; CTP's frmTest29 -> GT26): code, parameters,
        // integration, then the schematic's node numbers; the external-source codes carry the
        // source fields, and CTM drops the voltage field that TRL sends.
        [Theory]
        [InlineData("LS", 1, "LS,V,0,0,M,3,4")]
        [InlineData("WATX", 1, "WATX,2,10,5,0,0,M,3,4,1,100,0")]
        [InlineData("MAGP", 1, "MAGP,2,10,5,0,0,R,M,3,4,1,100,0")]
        [InlineData("IR", 2, "IR,0,M,3 4,7")]
        [InlineData("R", 4, "R,M,3,4")]
        [InlineData("SURG", 5, "SURG,0,0,0,3,4")]
        [InlineData("R2", 7, "R2,M,3,4,5,6")]
        [InlineData("L2", 8, "L2,VA,0,*,0,M,3,4,5,6")]
        [InlineData("LL", 9, "LL,C,0,0,M,3,4,5,6,3 4")]
        [InlineData("C", 10, "C,0,0,M,3 4,7")]
        [InlineData("C2", 11, "C2,0,0,M,3 4,7,7,7")]
        [InlineData("TR", 12, "TR,0,0,M,3,4,5,6,7,8")]
        [InlineData("TRL", 13, "TRL,A,0,0,M,3,4,5,6")]
        [InlineData("CTM", 13, "CTM,0,0,0,M,3,4,5,6")]
        [InlineData("VOC", 14, "VOC,0,0,0,A,M,3,4,5,6")]
        [InlineData("VOCX", 14, "VOCX,2,10,5,0,0,A,M,3,4,5,6,0")]
        [InlineData("PHAS", 15, "PHAS,0,0,M,3,4,5,6,7,8")]
        [InlineData("ILOS", 16, "ILOS,0,0,M,3,4,5,6,0,0")]
        [InlineData("RLOS", 17, "RLOS,0,0,0,0,M,3,4")]
        [InlineData("LBAL", 18, "LBAL,0,0,M,3,4,8,5,6")]
        [InlineData("GBAL", 19, "GBAL,0,0,M,3 8,4,5,6,7 8,8,3,4,0")]
        [InlineData("MAGI", 21, "MAGI,0,0,R,M,3,4")]
        [InlineData("HPDC", 23, "HPDC,0,0,0,3 4,7")]
        [InlineData("Z", 24, "Z,V,0,0,M,3,4")]
        [InlineData("WATT", 25, "WATT,0,0,0,M,3,4")]
        [InlineData("CTP", 26, "CTP,0,0,0,M,3,4,5,6")]
        public void MeasureCommandOfEachGroupCarriesCodeFieldsAndSchematicNodes(string code, int builder, string expected)
        {
            LoadSchematic();
            var source = GlobalVariableService.ExternalSource;
            (source.Type, source.VoltageGain, source.ManualTrimTolerance) = ("2", "10", "5");
            (source.CurrentTransformer, source.CurrentTransformerTurnsRatio) = ("1", "100");
            var type = (EnumTestType)Enum.Parse(typeof(EnumTestType), code);
            var test = typeof(TestInstance).GetMethod(code).Invoke(new TestInstance(), null);
            Wire(test);

            var command = typeof(MeasureService).GetMethod("GT" + builder).Invoke(null, new[] { type, test });

            Assert.Equal(expected, command);
        }

        [Fact]
        public void UnitGivesTheBaseUnitTheLimitControlsOffer()
        {
            Assert.Equal(new[] { "Ohm", "H", "Vs", "Vsec", "Degs", "" },
                new[] { EnumTestType.R2, EnumTestType.LL, EnumTestType.VS, EnumTestType.SURG, EnumTestType.CTP, EnumTestType.TR }.Select(MeasureService.Unit));
        }

        // Compensate Fixture asks for short circuit for series quantities, open circuit for shunt
        // ones, and load compensation only for a listed test whose first value is above 0.
        [Fact]
        public void ProgramNeedsTheCompensationItsTestsAsk()
        {
            var instance = new TestInstance();
            var general = new List<TestTakenGeneral> { new() { EnmTestType = EnumTestType.R, Test = instance.R() } };
            var audit = new List<TestTakenAudit> { new() { EnmTestType = EnumTestType.C, Test = instance.C() } };
            var diagnostic = new List<TestTakenDiagnostic> { new() { EnmTestType = EnumTestType.CTY, Test = instance.CTY() } };

            Assert.True(CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(general, EnumCompensationType.ShortCircuit));
            Assert.False(CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(general, EnumCompensationType.OpenCircuit));
            Assert.True(CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(audit, EnumCompensationType.OpenCircuit));
            Assert.False(CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(audit, EnumCompensationType.ShortCircuit));
            Assert.False(CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(diagnostic, EnumCompensationType.ShortCircuit));

            Assert.False(CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(general, EnumCompensationType.LoadCompensation));
            general[0].Test.Compensation.CompensationObjects[0].Value = 5f;
            Assert.True(CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(general, EnumCompensationType.LoadCompensation));
            Assert.False(CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(diagnostic, EnumCompensationType.LoadCompensation));
        }

        // A compensation the program does not need passes without the tester; one it needs and
        // the operator declines stops the chain, also without the tester.
        [Fact]
        public void CompensateRunSkipsUnneededAndStopsOnDecline()
        {
            GlobalVariableService.Initialize();
            GlobalVariableService.TestTakenListGeneral.Add(new TestTakenGeneral { EnmTestType = EnumTestType.LS, Test = new TestInstance().LS() });

            Assert.True(CompensationService.CompensateRunOpenCircuit(DialogResult.OK, null));
            Assert.True(CompensationService.CompensateRunLoadCompensation(DialogResult.OK, null));
            Assert.False(CompensationService.CompensateRunShortCircuit(DialogResult.Cancel, null));
        }
    }
}
