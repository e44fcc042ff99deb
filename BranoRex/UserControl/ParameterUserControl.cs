using Model.TestType.Interface;
using System;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The parameter control of the test dialogs: ParameterOptionalUserControl with the unit radio
    /// buttons shown, so the user can choose the unit of each parameter.
    /// </summary>
    public class ParameterUserControl : ParameterOptionalUserControl
    {
        /// <summary>
        /// The second argument is not used; every caller passes an empty string.
        /// </summary>
        public void Initialize_Parameters(IParameter parameter, string note, string TestType)
        {
            Initialize_Parameters(parameter, TestType);

            foreach (Panel panel in gbParameterOptions)
            {
                // The base places the buttons about 45 px apart with a 75 px width, which Mono keeps
                // despite AutoSize, so they would cover each other: lay them out by their text.
                int x = 6;
                foreach (RadioButton radioButton in panel.Controls.OfType<RadioButton>())
                {
                    radioButton.Visible = true;
                    radioButton.Width = radioButton.PreferredSize.Width;
                    radioButton.Left = x;
                    x = radioButton.Right + 2;
                }
                panel.Width = Math.Max(panel.Width, x);
            }
        }
    }
}
