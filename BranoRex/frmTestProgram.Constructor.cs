/*
 * Sets up the test-program form, builds the stored file output for continuity tests taken and adds
 * each general test taken to its list box.
 */
#nullable disable
using Service;
using Service.TestOuput;
using System.Text;
namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        public frmTestProgram()
        {
            InitializeComponent();
            // The terminal list starts empty rather than null.
            lsTerminals = new List<string>();
            // The General tab is the one shown first.
            SelectedTab = "GeneralTests";
        }
        /// <summary>
        /// Writes the file output of a continuity test taken and lists the test taken.
        /// </summary>
        private void AddTestTakenGeneralItem(int index, Model.TestProgram.TestTakenGeneral tk, bool exist, string strErrorCode, string strHexColor)
        {
            // index must be a valid position in the shared general list. This method sets
            // FileOutput only for CTY tests.
            if (GlobalVariableService.TestTakenListGeneral[index].EnmTestType == Model.Enums.EnumTestType.CTY)
            {
                StringBuilder b = new StringBuilder();
                string schematicOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                b.Append("CTY");
                b.Append(schematicOutput);
                b.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListGeneral[index].Test.Parameter));
                b.Append(", **********");
                GlobalVariableService.TestTakenListGeneral[index].FileOutput = b.ToString();
            }

            // When exist is true, the entry adds the error code and color on indented lines.
            // Otherwise it shows only the test's UI output.
            if (exist)
                lbxTestsTakenGeneral.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
            else
                lbxTestsTakenGeneral.Items.Add(tk.UIOutput);
        }
    }
}
