using SchematicDefinition;
using Xunit;

namespace Tests
{
    public class SchematicDefinitionTests
    {
        // Builds the parts the way the Schematic menu does: windings always with index 1, cores
        // and screens with Parts.Length + 1.
        private static Schematic BuildAsMenu()
        {
            var s = new Schematic();
            s.AddPart(new SchematicWinding(leftOrRight: CoreSide.Left, index: 1, hi: "P1", lo: "P2", x: 0, y: 0));
            s.AddPart(new SchematicWinding(leftOrRight: CoreSide.Right, index: 1, hi: "S1", lo: "S2", x: 0, y: 0));
            s.AddPart(new SchematicCore(leftOrRight: CoreSide.Left, index: (byte)(s.Parts.Length + 1), name: "CORE1", deltaX: 0));
            s.AddPart(new SchematicCore(leftOrRight: CoreSide.Right, index: (byte)(s.Parts.Length + 1), name: "CORE2", deltaX: 0));
            s.AddPart(new SchematicScreen(leftOrRight: CoreSide.Left, index: (byte)(s.Parts.Length + 1), name: "SCRN1", deltaX: 0));
            s.AddPart(new SchematicScreen(leftOrRight: CoreSide.Right, index: (byte)(s.Parts.Length + 1), name: "SCRN2", deltaX: 0));
            return s;
        }

        [Fact]
        public void MenuBuiltSchematicHasUniqueNumbersSideListsAndFlatNodes()
        {
            var s = BuildAsMenu();

            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, s.Parts.Select(p => p.PartNumber));
            Assert.Equal("P2", s.LeftWindings.Single().LowTerminalName);
            Assert.Equal("S1", s.RightWindings.Single().HighTerminalName);
            Assert.Equal(3, s.LeftCores.Single().PartNumber);
            Assert.Equal(4, s.RightCores.Single().PartNumber);
            Assert.Equal(2, s.Cores.Length);
            Assert.Equal("SCRN1", s.LeftScreens.Single().TerminalNames[0]);
            Assert.Equal("SCRN2", s.RightScreens.Single().TerminalNames[0]);
            Assert.Equal(new[] { "P1", "P2", "S1", "S2", "CORE1", "CORE2", "SCRN1", "SCRN2" }, s.Nodes.Select(n => n.Name));
            Assert.Equal(new byte[] { 1, 1, 2, 2, 3, 4, 5, 6 }, s.Nodes.Select(n => n.PartNumber));
            Assert.Equal(CoreSide.Right, s.Nodes[2].CoreSide);
            Assert.Equal(new[] { false, false, false, false, true, true, false, false }, s.Nodes.Select(n => n.IsCoreName));
            Assert.True(s.Nodes[6].IsScreenName);
        }

        [Fact]
        public void RemovingAPartRenumbersTheRestAndTheirNodes()
        {
            var s = BuildAsMenu();

            s.RemovePartNumber(1);

            Assert.Equal(5, s.PartCount);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, s.Parts.Select(p => p.PartNumber));
            Assert.Equal(new byte[] { 1, 1, 2, 3, 4, 5 }, s.Nodes.Select(n => n.PartNumber));
            Assert.Equal("S1", s.Parts[0].TerminalNames[0]);
            Assert.Empty(s.LeftWindings);

            s.AddPart(new SchematicWinding(CoreSide.Left, 1, "P1", "P2", 0, 0));
            Assert.Equal(6, s.LeftWindings.Single().PartNumber);
        }

        [Fact]
        public void NodeChangedThroughSchematicNodesIsTheOneThePartHolds()
        {
            var s = BuildAsMenu();

            s.Nodes[1].Node = 3;

            var winding = s.LeftWindings.Single();
            Assert.Equal(3, winding.LowTerminalNode);
            Assert.True(winding.Nodes[1].IsConnected);
            Assert.False(winding.Nodes[0].IsConnected);
        }

        [Fact]
        public void AddCoreAndAddScreenTakeTheFirstFreeName()
        {
            var s = BuildAsMenu();
            s.RemovePartNumber(3);
            s.RemovePartNumber(4);

            s.AddCore(CoreSide.Left);
            s.AddScreen(CoreSide.Right, 7);

            Assert.Equal("CORE1", s.LeftCores.Single().TerminalNames[0]);
            var screen = s.Parts.Last();
            Assert.Equal("SCRN1", screen.TerminalNames[0]);
            Assert.Equal(6, screen.PartNumber);
            Assert.Equal(7, screen.Nodes[0].Node);
        }
    }
}
