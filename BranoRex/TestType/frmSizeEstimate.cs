/*
 * Fixed-size dialog; its constructor only builds the designer layout.
 */
using System.Windows.Forms;

namespace BranoRex.TestType
{
    public partial class frmSizeEstimate : Form
    {
        public frmSizeEstimate()
        {
            this.InitializeComponent();
        }
    }
}
