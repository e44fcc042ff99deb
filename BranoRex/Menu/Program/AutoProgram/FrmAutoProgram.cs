/*
 * Sets up a step-by-step automatic test-program form: the constructor makes sure the working
 * directory exists, probes the serial port from settings for an instrument that answers "$IDN"
 * with one of the listed AT model strings, starts Index at 1 if it does or 0 if not, fills the
 * part-type combo box from XML and selects HPAC as the hipot type. Every Index assignment runs
 * IndexChanged. The overlay helpers show or hide the message, retry and progress panels and the
 * navigation buttons from any thread by marshalling through the form's Invoke. Wait and Release
 * share one ManualResetEvent so a worker thread can block until another thread releases it.
 */
using Model;
using Model.Enums;
using Model.TestProgram;
using System.IO.Ports;
using Text = System.Text;
using Threading = System.Threading;
using Service;
using Control = System.Windows.Forms.Control;
using DialogResult = System.Windows.Forms.DialogResult;
using BranoRex.Properties;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class FrmAutoProgram : Form
    {
        Model.Enums.EnumTestType _hipotEnmTestType;
        Model.Enums.EnumActivity _enmActivity;
        frmTest23Parameter? _frmTest23Parameter;
        frmTest21ParamAndTerminal? _frmtest21ParAndTerminal;
        frmTest21Terminal? _frmtest21Terminal;
        frmCTParamAndTerminal? _frmCTParamAndTerminal;
        frmTest2Parameters? _frmTest2Parameters;
        private float RF { get; set; }
        private string RFUnit { get; set; }

        /// <summary>
        /// Declared required, so every creation of the form must set it in an object initializer;
        /// the probe in CheckIfAT reads Settings.Default.Port instead.
        /// </summary>
        public required string ComPort { get; set; }

        #region ---------------- Input Parameter START ----------------

        List<TestTakenGeneral> _testTakenGeneral;

        #endregion

        #region ---------------- Step Identifier START ----------------

        /// <summary>
        /// Readonly fixes only the list reference; its contents can still be added to or cleared.
        /// </summary>
        readonly List<string> _listOfNavigatedPage = new List<string>();
           
        int _index;
        /// <summary>
        /// The setter calls IndexChanged on every assignment, even when the value does not change,
        /// so assigning the same number twice runs it twice.
        /// </summary>
        private int Index
        {
            get => _index;
            set
            {
                _index = value;
                IndexChanged();
            }
        }

        #endregion

        #region ---------------- Wait Start ----------------
        ManualResetEvent? _mre;

        DialogResult confirmation = DialogResult.None;

        /// <summary>
        /// Blocks the calling thread until Release is called. Each call replaces the previous event
        /// with a new unsignalled one, so a Release that comes before the next Wait sets the old
        /// event and is lost, and that Wait then blocks until Release is called again.
        /// </summary>
        private void Wait()
        {
            _mre = new ManualResetEvent(false);
            _mre.WaitOne();
        }
        private void Release()
        {
            // Throws NullReferenceException if Wait has never run, because _mre is still null.
            _mre!.Set();
        }

        #endregion
           

        private string _PartTypeSelectedLoadInput = string.Empty;
        private string _PartTypeSelectedLoadStress = string.Empty;
        private bool _enableLowTerminalInfrmTest21ParamAndTerminal = true;
        private bool _enableLowTerminalInfrmTest21Terminal = true;
        private List<string> lsILKHigh;
        private List<string> lsILKLow;
        private List<string> lsLeft;
        private List<string> lsRight;
        private List<string> lsScreen;

        #region Controls
        /// <summary>
        /// Holds the designer-created components so they can be disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Button btnBack;
        private Button btnOK;
        private GroupBox gbSelectPartType;
        private ComboBox cbxPartType;
        private GroupBox gbInputWindingSelection;
        private GroupBox gbStressTestConfiguration;
        private Panel pnlInputWindingSelection;
        private RichTextBox richTextBox2;
        private GroupBox gbShortCircuitCompensation;
        private RichTextBox richTextBox6;
        private GroupBox gbProgramExecution;
        private RichTextBox richTextBox7;
        private System.ComponentModel.BackgroundWorker bgWorkerProgramExecution;
        private GroupBox gbOpenCircuitCompensation;
        private RichTextBox richTextBox8;
        private TextBox txtMsg;
        private GroupBox gbSelectHipot;
        private Panel pnlHpacHpdc;
        private RadioButton rbtnHPDC;
        private RadioButton rbtnHPAC;
        private Button btnSkip;
        private TableLayoutPanel tlpMain;
        private Panel panelMain;
        private GroupBox gbMessage;
        private TableLayoutPanel tlpMessage;
        private Button btnOKMsg;
        private Label lblMessage;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBar;
        private Label label1;
        private GroupBox gbProgressBar;
        private GroupBox gbRetryMsg;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnRetry_RC;
        private Button btnCancel_RC;
        private Label lblRetryMsg;
        private Label label2;
        private GroupBox gbLearning;
        private RichTextBox richTextBox1;
        private RichTextBox HiPotTextBox;
        private RichTextBox richTextBox3;
        private GroupBox gbDrawSchematic;
        #endregion

        public FrmAutoProgram()
        {
            InitializeComponent();
            // The folder is created before Init so that later steps can write into it.
            if (!Directory.Exists(DIR.CreateDir))
            {
                Directory.CreateDirectory(DIR.CreateDir);
            }
            // EnableButton only changes Visible, so it never re-enables Skip; only code that sets
            // Enabled can do that.
            btnSkip.Enabled = false;
            Init();
        }

        private void Init()
        {
            // The probe runs on the constructing thread, so creating the form can take up to the
            // 2000 ms read timeout when the instrument stays silent. In that case Index becomes 0.
            if (isConnectionAvailableToAT())
            {
                // Index is assigned before LoadPartTypes and before _testTakenGeneral is created,
                // so IndexChanged runs with an empty combo box and a null list.
                Index = 1;
            }
            else
            {
                Index = 0;
            }
            LoadPartTypes();
            _testTakenGeneral = new List<TestTakenGeneral>();
            rbtnHPAC.Checked = true;
            _hipotEnmTestType = EnumTestType.HPAC;
        }

        private bool CheckIfAT()
        {
            // The using block disposes the port on every return path, including the early returns
            // inside the try blocks.
            using (SerialPort port = GlobalVariableService.SetupCommunication(Settings.Default.Port))
            {
                try
                {
                    port.WriteTimeout = 5000;
                    port.ReadTimeout = 2000;
                    port.Open();
                    // WriteLine ends the command with the port's NewLine, and ReadLine waits for
                    // that same terminator in the reply.
                    port.WriteLine("$IDN");
                    string response;
                    try
                    {
                        response = port.ReadLine();
                    }
                    catch (TimeoutException)
                    {
                        // A silent port gives false rather than an error, so the form starts at
                        // Index 0.
                        return false;
                    }
                    // Substring matching accepts any reply that contains one of these model codes.
                    // For example, a reply containing "AT5600" passes on its first "AT5600" check.
                    if ((response != null && (response.Contains("AT7600") || response.Contains("AT5600") || response.Contains("AT3600")
                        || response.Contains("AT76") || response.Contains("AT56") || response.Contains("AT36")))
                        || response.Contains("ATi"))
                    {
                        port.Close();
                        return true;
                    }
                    port.Close();
                    return false;
                }
                catch
                {
                    // Any other failure, such as a port that cannot be opened, also counts as no
                    // instrument.
                    return false;
                }
            }
        }

        private bool isConnectionAvailableToAT()
        {
            string port = Settings.Default.Port;
            // A null or empty port setting returns false without trying to open a port.
            if (string.IsNullOrEmpty(port))
                return false;
            else if (!CheckIfAT())
            {
                return false;
            }
            else
                return true;
        }

        private void LoadPartTypes()
        {
            // Clearing first keeps repeated calls from adding the same part types twice.
            cbxPartType.Items.Clear();
            object[] partTypes = XMLAutoProgram.PartType().ToArray();
            cbxPartType.Items.AddRange(partTypes);
        }

        #region Show and hide message
        /// <summary>
        /// Each helper here marshals on its own, and Invoke waits for the UI thread. By the time
        /// SetMessage returns on a worker, the panel is shown, the buttons are hidden and the text
        /// is set.
        /// </summary>
        private void SetMessage(string Msg)
        {
            ShowMessage();
            // The buttons are hidden while a message is up, so the user can only answer through
            // the message panel's own button.
            DisableButton();
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    lblMessage.Text = Msg;
                }));
            }
            else
            {
                lblMessage.Text = Msg;
            }
        }

        private void ShowMessage()
        {
            // The form is asked, not the panel: on Mono a control whose handle is not created yet
            // reports no InvokeRequired, and a handle created on a worker thread is never painted.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    gbMessage.BringToFront();
                    gbMessage.Visible = true;
                }));
            }
            else
            {
                gbMessage.BringToFront();
                gbMessage.Visible = true;
            }
        }

        private void HideMsgEnableBtn()
        {
            // The panel is hidden before the buttons come back, so the two are never visible
            // together.
            HideMessage();
            EnableButton();
        }

        private void HideMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    gbMessage.SendToBack();
                    gbMessage.Visible = false;
                }));
            }
            else
            {
                gbMessage.SendToBack();
                gbMessage.Visible = false;
            }
        }

        private void SetRetryMessage(string Msg)
        {
            // Uses the same order as SetMessage: show the panel, hide the buttons, then set the
            // text.
            ShowRetryMessage();
            DisableButton();
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    lblRetryMsg.Text = Msg;
                }));
            }
            else
            {
                lblRetryMsg.Text = Msg;
            }
        }

        private void ShowRetryMessage()
        {
            // The check uses the form, as ShowMessage does.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    gbRetryMsg.BringToFront();
                    gbRetryMsg.Visible = true;
                }));
            }
            else
            {
                gbRetryMsg.BringToFront();
                gbRetryMsg.Visible = true;
            }
        }

        private void HideRetryMsgEnableBtn()
        {
            // Brings back the navigation buttons even if the plain message panel is still visible.
            HideRetryMessage();
            EnableButton();
        }

        private void HideRetryMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    gbRetryMsg.SendToBack();
                    gbRetryMsg.Visible = false;
                }));
            }
            else
            {
                gbRetryMsg.SendToBack();
                gbRetryMsg.Visible = false;
            }
        }

        /// <summary>
        /// Sets Visible to false rather than Enabled, so the buttons disappear from the layout
        /// instead of appearing greyed out.
        /// </summary>
        private void DisableButton()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    btnBack.Visible = false;
                    btnOK.Visible = false;
                    btnSkip.Visible = false;
                }));
            }
            else
            {
                btnBack.Visible = false;
                btnOK.Visible = false;
                btnSkip.Visible = false;
            }
        }

        private void EnableButton()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    btnBack.Visible = true;
                    btnOK.Visible = true;
                    btnSkip.Visible = true;
                }));
            }
            else
            {
                btnBack.Visible = true;
                btnOK.Visible = true;
                btnSkip.Visible = true;
            }
        }

        /// <summary>
        /// BringToFront puts the progress panel on top of the others in the z-order before it is
        /// made visible.
        /// </summary>
        private void ShowProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    gbProgressBar.BringToFront();
                    gbProgressBar.Visible = true;
                }));
            }
            else
            {
                gbProgressBar.BringToFront();
                gbProgressBar.Visible = true;
            }
        }

        private void HideProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    // SendToBack drops the panel under its siblings, so hiding it does not leave
                    // it covering them if it is shown again without BringToFront.
                    gbProgressBar.SendToBack();
                    gbProgressBar.Visible = false;
                }));
            }
            else
            {
                gbProgressBar.SendToBack();
                gbProgressBar.Visible = false;
            }
        }

        /// <summary>
        /// Starts false. No method here sets or reads it.
        /// </summary>
        private bool Error { get; set; }
        #endregion End of show and hide message

        /// <summary>
        /// Starts at zero for each new form. No method here changes it.
        /// </summary>
        private int postTestInstructionCount = 0;
    }
}
