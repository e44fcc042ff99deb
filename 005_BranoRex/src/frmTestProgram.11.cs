#nullable disable
using AT5600ControlLibrary.Service.RelaySwitching;
using AT5600ControlLibrary.Service.Test;
using Service;
using Service.Drawing.SchematicEditor;
using Service.Keysight2XXX;
using Service.TestOuput;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using BranoRex.Service;
using static Service.ContinuitySimulation.ShortCircuitDetection;
namespace BranoRex
{
    public partial class frmTestProgram : Form, IMessageFilter
    {
        GraphicsPath graphicsPath = new GraphicsPath();
        SchematicEditor schematicEditor;
        frmTestProgram()
        {
            InitializeComponent();
            gbxTestMode.ForeColor = Color.Black;
            gbxSimulation.Visible = false;
            btnView.BackColor = Color.FromArgb(255, 192, 0);
            gbxTestTopology.Visible = false;

            UpdateTitle();

            schematicEditor = new SchematicEditor();
            Controls.Add(schematicEditor);
            schematicEditor.RubberBandObjects += delegate (object s, List<DrawObject> m) { OnSchematicUIMultiSelect(m); };
            schematicEditor.UndoRedoButtonEvent += OnUndoRedoButtonEvent;

            frmUserNavigationEvent += OnUserNavigationEvent;
            // Registering the form as an application-wide message filter lets it see Alt key
            // messages before any focused child control handles them.
            Application.AddMessageFilter(this);
            btnView.Image = Properties.Resources.btnTopologyNotViewing;

            Model.Version.VERSION v = new Model.Version.VERSION();
            string ver = $" {v.VERSION_PUBLIC_MAJOR}.{v.VERSION_PUBLIC_MINOR}.{GlobalVariableService.EncodeString(v.GetBuildSource() ?? "")}.{GlobalVariableService.EncodeString(v.GENERATEVERSION())}";
            gbxTestProgram.Text += ver;
        }
        private void UpdateTitle()
        {
            // A test ID is appended to the title only when one is set.
            if (GlobalVariableService.TPStart.strTestID == "")
                Text = @"Mellato AT Editor - " + GlobalVariableService.TestProgram.FileName;
            else
                Text = @"Mellato AT Editor - " + GlobalVariableService.TestProgram.FileName + (GlobalVariableService.TPStart.strTestID == "" ? "" : " - " + GlobalVariableService.TPStart.strTestID);
        }
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // SaveChanges returning false cancels the close; settings are written and the program
            // disconnected only after it returns true.
            if (!SaveChanges())
                e.Cancel = true;
            else
            {
                if (GlobalVariableService.isUserEditMode)
                {
                    if (GlobalVariableService.TestProgram != null)
                        GlobalVariableService.DisconnectTestProgram();

                    GlobalVariableService.SaveSetting[GlobalVariableService.strUserEditMode] = GlobalVariableService.isUserEditMode.ToString();

                    GlobalVariableService.SaveAppSetting();
                }
            }

            // The filter is removed even when closing is cancelled, so a form that stays open
            // after a refused close no longer receives the Alt key handling added in the
            // constructor.
            Application.RemoveMessageFilter(this);
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Writes the file output of a continuity test taken and lists the test taken.
        /// </summary>
        private void AddTestTakenGeneralItem(int index, Model.TestProgram.TestTakenGeneral tk, bool exist, string strErrorCode, string strHexColor)
        {
            // Only continuity tests get a rebuilt file output, made from the current schematic
            // terminals and the test's parameters; other test types keep whatever output they
            // have.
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

            // Existing entries also list their error code and colour below the output text.
            if (exist)
                lbxTestsTakenGeneral.Items.Add($"{tk.UIOutput}\tError Code: {strErrorCode}\r\n\tColor: {strHexColor}\r\n\r\n");
            else
                lbxTestsTakenGeneral.Items.Add(tk.UIOutput);
        }

        #region IMessageFilter
        /// <param name="m"></param>
        /// <returns></returns>
        public bool PreFilterMessage(ref Message m)
        {
            // Key-down and key-up are acted on only while Alt is held, and only for the left Alt
            // key.
            if ((ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                if (m.Msg == (int)SystemMessage.WM_SYSKEYDOWN)
                {
                    if ((int)m.WParam == (int)SystemKeys.Alt_Left)
                        OnAltMouseEvent(true);
                }

                if (m.Msg == (int)SystemMessage.WM_SYSKEYUP)
                {
                    if ((int)m.WParam == (int)SystemKeys.Alt_Left)
                        OnAltMouseEvent(false);
                }
            }

            // Returning false always lets the message continue to its target, so Alt handling here
            // only observes keys and never swallows them.
            return false;
        }
        #endregion // IMessageFilter
    }
}
