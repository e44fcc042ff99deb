using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SchematicDraw
{
    /// <summary>
    /// Raises Paint in the owner's coordinates on top of the owner and of every control inside
    /// it, so one handler draws across all of them. It paints on the owner itself too: Mono's
    /// DrawToBitmap (print) paints the owner only, not its children.
    /// </summary>
    public class GraphicalOverlay : Component
    {
        private Control _owner;

        public event PaintEventHandler Paint;

        public GraphicalOverlay(IContainer container)
        {
            container.Add(this);
        }

        public Control Owner
        {
            get { return _owner; }
            set
            {
                if (_owner != null)
                    Unhook(_owner);
                _owner = value;
                if (_owner != null)
                    Hook(_owner);
            }
        }

        private void Hook(Control control)
        {
            control.Paint += Control_Paint;
            control.ControlAdded += Control_ControlAdded;
            control.ControlRemoved += Control_ControlRemoved;
            foreach (Control child in control.Controls)
                Hook(child);
        }

        private void Unhook(Control control)
        {
            control.Paint -= Control_Paint;
            control.ControlAdded -= Control_ControlAdded;
            control.ControlRemoved -= Control_ControlRemoved;
            foreach (Control child in control.Controls)
                Unhook(child);
        }

        private void Control_ControlAdded(object sender, ControlEventArgs e)
        {
            Hook(e.Control);
        }

        private void Control_ControlRemoved(object sender, ControlEventArgs e)
        {
            Unhook(e.Control);
        }

        private void Control_Paint(object sender, PaintEventArgs e)
        {
            // Offset of the painted control within the owner; the graphics is moved back by it so
            // the handler draws in owner coordinates.
            var offset = Point.Empty;
            for (var control = (Control)sender; control != _owner; control = control.Parent)
                offset.Offset(control.Location);

            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-offset.X, -offset.Y);
            var clip = e.ClipRectangle;
            clip.Offset(offset);
            Paint?.Invoke(sender, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
        }
    }
}
