using System.Drawing;
using System.Windows.Forms;
using SchematicDefinition;

namespace BranoRex.Schematics
{
    /// <summary>
    /// Asks for the HI and LO terminal names of a winding on one side of the core. OK returns
    /// DialogResult.OK; the caller checks the names and shows the same instance again until they
    /// are valid.
    /// </summary>
    public class FrmAddWindingDialogue : Form
    {
        public TextBox txtTerminal1;
        public TextBox txtTerminal2;

        public FrmAddWindingDialogue(CoreSide side)
        {
            Text = side == CoreSide.Left ? "Add Left Winding" : "Add Right Winding";
            var lblTerminal1 = new Label { Text = "HI Terminal:", Location = new Point(12, 15), AutoSize = true };
            var lblTerminal2 = new Label { Text = "LO Terminal:", Location = new Point(12, 45), AutoSize = true };
            txtTerminal1 = new TextBox { Name = "txtTerminal1", Location = new Point(100, 12), Width = 150 };
            txtTerminal2 = new TextBox { Name = "txtTerminal2", Location = new Point(100, 42), Width = 150 };
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(94, 78) };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 78) };
            Controls.AddRange(new Control[] { lblTerminal1, txtTerminal1, lblTerminal2, txtTerminal2, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(265, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
