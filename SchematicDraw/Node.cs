using System.Drawing;
using System.Windows.Forms;

namespace SchematicDraw
{
    /// <summary>
    /// A fixture node box (1 to 20) that terminals are wired to. A UserControl, so the
    /// transparent BackColor the designer sets is accepted.
    /// </summary>
    public class Node : UserControl
    {
        public Node()
        {
            ResizeRedraw = true;
        }

        public int NodeNumber { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, ClientRectangle);
            TextRenderer.DrawText(e.Graphics, NodeNumber.ToString(), Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnPaint(e);
        }
    }
}
