using System.Collections.Generic;
using System.Windows.Forms;
using Model.Schematic;
using Model.TestProgram;
using SchematicDefinition;
using Service;

namespace BranoRex
{
    /// <summary>
    /// Base of the test dialogs. Save fills the TestTaken property of the tab the dialog was opened
    /// for; the caller reads it after ShowDialog returns OK.
    /// </summary>
    public class FormTest : Form
    {
        public FormTest()
        {
        }

        /// <summary>
        /// The dispatchers' placeholder before they pick the dialog for the test type; it is never
        /// shown.
        /// </summary>
        public FormTest(int testTypeIndex)
        {
        }

        public TestTakenGeneral TestTakenGeneral { get; protected set; }

        public TestTakenAudit TestTakenAudit { get; protected set; }

        public TestTakenDiagnostic TestTakenDiagnostic { get; protected set; }

        /// <summary>
        /// One Winding per schematic node, in part and node order: Id is the node's part number,
        /// Value the node name, as frmTestProgram.GetTerminalWindings builds it.
        /// </summary>
        public List<Winding> TerminalWindings
        {
            get
            {
                List<Winding> lsTerminals = new List<Winding>();
                foreach (SchematicPart part in GlobalVariableService.Schematic.Parts)
                {
                    foreach (SchematicNode nd in part.Nodes)
                    {
                        lsTerminals.Add(new Winding() { Id = nd.PartNumber.ToString(), Value = nd.Name });
                    }
                }
                return lsTerminals;
            }
        }
    }
}
