/*
 * Runs a measurement over a serial port from a small dialog. OK starts a BackgroundWorker that
 * opens ComPort, sends a test measure, runs short- and open-circuit fixture compensation if the
 * with-fixture radio is chosen, reads a value into MeasureValue and closes the dialog with OK. A
 * ProgressBarOverlay covers the form during a run, showing progress and the compensation prompts;
 * the worker thread waits on the overlay's answer methods, and UI calls are marshalled with
 * Invoke. Event tells FormClosing that a run finished, and closing cancels a busy worker and pumps
 * messages until it stops. Callers set ComPort, MeasureCommand and EnmCompensationType before OK
 * is pressed.
 */
using Model.Enums;
using Service.Compensation;
using Service.Helper;
using Service.Tester;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Text;
namespace Service;

public partial class frmMeasurementDialogue : Form
{
    /// <summary>
    /// Runs never overlap: btnOK_Click starts the worker only when it is idle, and FormClosing
    /// cancels and disposes it.
    /// </summary>
    private readonly BackgroundWorker Worker = new();
    /// <summary>
    /// Starts unsignalled and is reset for each run; DoWork sets it just before closing the dialog,
    /// so the FormClosing wait loop can end.
    /// </summary>
    private readonly ManualResetEvent Event = new(false);
    /// <summary>
    /// Docked over the whole form; its OkCancel, Retry, None, NoComp and Pass methods report the
    /// user's answers back to MeasureCompensation.
    /// </summary>
    private readonly ProgressBarOverlay OverlayProgressBar = new();
    /// <summary>
    /// Mirrors the radio buttons for callers; RunCompensation reads the radio button itself.
    /// </summary>
    public bool MeasureWithComponentFixture { get; set; }
    /// <summary>
    /// Written by DoWork only after a successful test measure; otherwise it keeps its previous
    /// value.
    /// </summary>
    public float MeasureValue { get; set; }
    /// <summary>
    /// Chooses which compensations MeasureCompensation offers; ShortCircuit is always handled
    /// before OpenCircuit, whatever the list order.
    /// </summary>
    public List<EnumCompensationType> EnmCompensationType { get; set; }
    /// <summary>
    /// Serial port name that DoWork opens anew for each run.
    /// </summary>
    public required string ComPort { get; set; }

    /// <summary>
    /// Starts in without-fixture mode. The overlay is added last and brought to front, so once
    /// shown it covers the buttons and radios; it stays hidden until OK.
    /// </summary>
    public frmMeasurementDialogue()
    {
        InitializeComponent();
        EnmCompensationType = new List<EnumCompensationType>();
        MeasureWithComponentFixture = false;
        rbtnWithoutComponentFixture.Checked = true;
        Controls.Add(OverlayProgressBar);
        OverlayProgressBar.ActionText = Service.Properties.Resources.InProgress;
        OverlayProgressBar.Hide();
        OverlayProgressBar.Dock = DockStyle.Fill;
        OverlayProgressBar.BringToFront();
        // Cancellation support is needed by FormClosing; progress events drive the overlay bar.
        Worker.WorkerReportsProgress = true;
        Worker.WorkerSupportsCancellation = true;
        Worker.DoWork += Worker_DoWork;
        Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        Worker.ProgressChanged += Worker_ProgressChanged;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        if (!Worker.IsBusy)
        {
            // Clears a signal left by an earlier run so it cannot end the next closing wait early.
            Event.Reset();

            OverlayProgressBar.Show();
            OverlayProgressBar.ShowProgressBar();

            Worker.RunWorkerAsync();
        }
    }

    /// <summary>
    /// Runs on the worker thread and reports 25, 50, 75 and 100 percent between steps. Any
    /// exception, such as the port failing to open, a read timing out or the value read failing,
    /// ends the run and reaches Worker_RunWorkerCompleted as e.Error.
    /// </summary>
    private void Worker_DoWork(object? sender, DoWorkEventArgs e)
    {
        // Uses 9600 baud 8N1 with RTS/CTS handshake. ReadLine splits on "\n", and reads and writes
        // give up after 20 s.
        var sp = new SerialPort(ComPort, 9600, Parity.None, 8, StopBits.One) { Encoding = Encoding.UTF8, Handshake = Handshake.RequestToSend, NewLine = "\n", WriteTimeout = 20000, ReadTimeout = 20000 };
        using (sp)
        {
            sp.Open();
            var wk = sender as BackgroundWorker;
            wk.ReportProgress(25);
            // Also false when the write fails or cancellation stops the read, because Measure then
            // returns without A_ACK_MEAS_E.
            var istestMeasureSuccess = IsTestMeasureSuccess(sp);
            // A run that closing cancelled ends with no message and no result.
            if (wk.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            wk.ReportProgress(50);
            if (istestMeasureSuccess)
            {
                // The compensation reply is not used here; the value is read however compensation
                // ended.
                RunCompensation(sp);
                wk.ReportProgress(75);
                MeasureValue = GetTestMeasureValue(sp);
                if (wk.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                wk.ReportProgress(100);
                // Closing waits on Event, so it is set first; the dialog is closed on the UI
                // thread (Mono runs FormClosing on the thread that sets DialogResult).
                Event.Set();
                Invoke(new MethodInvoker(() => DialogResult = DialogResult.OK));
            }
            else
            {
                // A failed test measure sets no DialogResult, so the dialog stays open and OK can
                // start another run.
                UiMessageBox.Show(Service.Properties.Resources.TestMeasureFail, Service.Properties.Resources.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                wk.ReportProgress(100);
            }
        }
    }


    /// <summary>
    /// Runs after DoWork returns, cancelled runs included. Only exceptions produce a message here;
    /// the test-measure failure has already been shown by DoWork.
    /// </summary>
    private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        OverlayProgressBar.Hide();
        if (e.Error != null)
        {
            MessageBox.Show(e.Error.Message, Service.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        OverlayProgressBar.ProgressValue = e.ProgressPercentage;
    }

    /// <summary>
    /// Without the with-fixture radio checked, the worker goes straight from the test measure to
    /// the value read.
    /// </summary>
    private void RunCompensation(SerialPort sp)
    {
        if (rbtnWithComponentFixture.Checked)
        {
            MeasureCompensation(EnmCompensationType, sp);
        }
    }

    /// <summary>
    /// Closes without measuring; FormClosing then deals with any busy worker.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void rbtnWithoutComponentFixture_CheckedChanged(object sender, EventArgs e)
    {
        MeasureWithComponentFixture = false;
    }

    private void rbtnWithComponentFixture_CheckedChanged(object sender, EventArgs e)
    {
        MeasureWithComponentFixture = true;
    }

    /// <summary>
    /// Calls ExitBtn on the overlay. If a run is active, it requests cancellation and pumps
    /// messages every 50 ms until the worker stops or Event is set. Pumping lets the worker's
    /// Invoke calls run instead of blocking on the busy UI thread. Worker, Event and the overlay
    /// are disposed on every close.
    /// </summary>
    private void frmMeasurementDialogue_FormClosing(object sender, FormClosingEventArgs e)
    {
        OverlayProgressBar.ExitBtn();
        if (Worker.IsBusy)
        {
            Worker.CancelAsync();
            while (Worker.IsBusy && !Event.WaitOne(50))
            {
                Application.DoEvents();
            }
        }
        Worker.Dispose();
        Event.Dispose();
        OverlayProgressBar.Dispose();
    }

    /// <summary>
    /// For each requested type, shows a prompt and spins until it is answered. An answer of 1 runs
    /// the compensation in a retry loop, -2 returns at once, and any other answer skips that type.
    /// Inside the loop, PASS ends it, and NONE shows a notice and ends it once acknowledged. Any
    /// other reply shows a failure with a retry choice. Returns the last compensation reply, or ""
    /// if none ran.
    /// </summary>
    public string MeasureCompensation(List<EnumCompensationType> enmCompensationType, SerialPort sp)
    {
        // The flags start true, so a type absent from the list counts as continued. Example: with
        // the list [ShortCircuit] and that prompt skipped, the short-circuit flag is false but the
        // open-circuit flag stays true, so Pass is shown, not NoComp.
        var isContinueShortCircuitComp = true;
        var isContinueOpenCircuitComp = true;
        var measurementTest = new CompensationService();
        var result = "";
        if (enmCompensationType.Exists(en => en == EnumCompensationType.ShortCircuit))
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => 
                {
                    OverlayProgressBar.ShowShortCircuit();
                }));
            }
            else
            {
                OverlayProgressBar.ShowShortCircuit();
            }

            // Busy-waits on the worker thread until the overlay holds an answer other than -1.
            while (OverlayProgressBar.OkCancelSc() == -1)
            {
            }

            if (OverlayProgressBar.OkCancelSc() == 1)
            {
                while (true)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            OverlayProgressBar.ShowProgressBar();
                        }));
                    }
                    else
                    {
                        OverlayProgressBar.ShowProgressBar();
                    }
                    // The reply is checked only for the PASS and NONE substrings; anything else
                    // counts as a failure.
                    result = CompensationService.RunShortCircuitCompensation("E_MEAS_SCOMP_A" + Environment.NewLine, sp);
                    if (result.Contains("PASS"))
                    {
                        break;
                    }

                    if (result.Contains("NONE"))
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                OverlayProgressBar.ShowNone();
                            }));
                        }
                        else
                        {
                            OverlayProgressBar.ShowNone();
                        }

                        while (!OverlayProgressBar.None())
                        {

                        }
                        break;
                    }

                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            OverlayProgressBar.ShowShortCircuitFailed();
                        }));
                    }
                    else
                    {
                        OverlayProgressBar.ShowShortCircuitFailed();
                    }

                    while (OverlayProgressBar.RetrySc() == -1)
                    {
                    }

                    // An answer of 1 gives up short-circuit compensation, -2 returns, and any
                    // other value loops back and sends the command again.
                    if (OverlayProgressBar.RetrySc() == 1)
                    {
                        isContinueShortCircuitComp = false;
                        break;
                    }

                    if (OverlayProgressBar.RetrySc() == -2)
                    {
                        return result;
                    }
                }
            }
            else
            {
                isContinueShortCircuitComp = false;
            }

            // Also reached after a skipped prompt, so -2 returns before the open-circuit step is
            // offered.
            if (OverlayProgressBar.OkCancelSc() == -2)
            {
                return result;
            }
        }

        // Same flow as the short-circuit block, using the open-circuit prompt, command and the Oc
        // answer methods.
        if (enmCompensationType.Exists(en => en == EnumCompensationType.OpenCircuit))
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    OverlayProgressBar.ShowOpenCircuit();
                }));
            }
            else
            {
                OverlayProgressBar.ShowOpenCircuit();
            }

            while (OverlayProgressBar.OkCancelOc() == -1)
            {
            }

            if (OverlayProgressBar.OkCancelOc() == 1)
            {
                while (true)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            OverlayProgressBar.ShowProgressBar();
                        }));
                    }
                    else
                    {
                        OverlayProgressBar.ShowProgressBar();
                    }
                    result = CompensationService.RunOpenCircuitCompensation("E_MEAS_OCOMP_A" + Environment.NewLine, sp);
                    if (result.Contains("PASS"))
                    {
                        break;
                    }

                    if (result.Contains("NONE"))
                    {
                        if (InvokeRequired)
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                OverlayProgressBar.ShowNone();
                            }));
                        }
                        else
                        {
                            OverlayProgressBar.ShowNone();
                        }

                        while (!OverlayProgressBar.None())
                        {
                        }
                        break;
                    }
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            OverlayProgressBar.ShowOpenCircuitFailed();
                        }));
                    }
                    else
                    {
                        OverlayProgressBar.ShowOpenCircuitFailed();
                    }

                    while (OverlayProgressBar.RetryOc() == -1)
                    {
                    }

                    if (OverlayProgressBar.RetryOc() == 1)
                    {
                        isContinueOpenCircuitComp = false;
                        break;
                    }

                    if (OverlayProgressBar.RetryOc() == -2)
                    {
                        return result;
                    }
                }
            }
            else
            {
                isContinueOpenCircuitComp = false;
            }

            if (OverlayProgressBar.OkCancelOc() == -2)
            {
                return result;
            }
        }

        // NoComp appears only when both types were skipped or given up; otherwise Pass is shown,
        // even for an empty list. Either way it waits for acknowledgement before returning.
        if (!isContinueShortCircuitComp && !isContinueOpenCircuitComp)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    OverlayProgressBar.ShowNoComp();
                }));
            }
            else
            {
                OverlayProgressBar.ShowNoComp();
            }
            while (!OverlayProgressBar.NoComp())
            {

            }
        }
        else
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    OverlayProgressBar.ShowPass();
                }));
            }
            else
            {
                OverlayProgressBar.ShowPass();
            }

            while (!OverlayProgressBar.Pass())
            {
            }
        }
        return result;
    }

    /// <summary>
    /// Parameter text appended to the E_MEAS_TEST_A and E_CMEAS_A commands; it must be non-null
    /// before a run, since both dereference it.
    /// </summary>
    public string MeasureCommand { get; set; }
    
    public bool IsTestMeasureSuccess(SerialPort sp)
    {
        // Removes the literal ", **********" before sending. Example: MeasureCommand "P1,
        // **********" sends "E_MEAS_TEST_A,P1\r\n" followed by Environment.NewLine.
        var result = Measure($"E_MEAS_TEST_A,{MeasureCommand!.Replace(", **********", "")}\r\n" + Environment.NewLine, sp);
        return result.Contains("A_ACK_MEAS_E");
    }

    /// <summary>
    /// Sends the single command. A write failure returns "". A status line A_STAT,-1,0 or
    /// A_STAT,0,0 stops the read without being kept. Each command's own end line is kept. For
    /// command prefixes other than the three below, no lines are kept.
    /// </summary>
    public string Measure(string command, SerialPort sp)
    {
        var response = "";
        var commandLst = new List<string> { command };

        foreach (var cmd in commandLst)
        {
            try
            {
                sp.Write(cmd);
            }
            catch (Exception)
            {
                return "";
            }

            // Returns once a terminating line arrives or the worker is cancelled, polling BytesToRead.
            while (true)
            {
                if (Worker.CancellationPending)
                {
                    break;
                }
                // ReadLine can still throw TimeoutException after ReadTimeout if a line never
                // completes; that exception leaves DoWork as e.Error.
                if (sp.BytesToRead > 0)
                {
                    // ReadLine drops the "\n" terminator, so it is added back before the line is
                    // appended.
                    var line = sp.ReadLine() + "\n";
                    if (line.Contains("A_STAT,-1,0") || line.Contains("A_STAT,0,0"))
                    {
                        break;
                    }
                    // The test command stops on either an acknowledgement or an error line;
                    // IsTestMeasureSuccess accepts only the acknowledgement.
                    if (cmd.Contains("E_MEAS_TEST_A"))
                    {
                        if (line.Contains("A_ACK_MEAS_E") || line.Contains("A_ERROR_E"))
                        {
                            response += line;
                            break;
                        }
                        response += line;
                    }
                    else if (cmd.Contains("E_MEAS_SCOMP_A"))
                    {
                        if (line.Contains("A_SCOMP_E"))
                        {
                            response += line;
                            break;
                        }
                        response += line;
                    }
                    else if (cmd.Contains("E_CMEAS_A"))
                    {
                        // The reading stops at the first A_RES_E,2 line, which GetTestMeasureValue
                        // uses as the pass marker.
                        if (line.Contains("A_RES_E,2"))
                        {
                            response += line;
                            break;
                        }
                        response += line;
                    }
                }
            }
        }
        return response;
    }

    /// <summary>
    /// Scans the reply from the last line backwards. A_RES_E,2,PASS arms validZ, and an earlier
    /// A_RES_E,2, line without PASS stops the scan. The first A_RES_E,0, line found while armed
    /// gives field 6. Example: "A_RES_E,0,a,b,c,d,12.5" gives 12.5. No match gives 0; a reply that
    /// cannot be read throws the test-measure failure, which the worker reports.
    /// </summary>
    public float GetTestMeasureValue(SerialPort sp)
    {
        try
        {
            var response = Measure($"E_CMEAS_A,{MeasureCommand!.Replace(", **********", "")}\r\n" + Environment.NewLine, sp);
            var lines = response.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            var validZ = false;
            var z = 0.00f;
            for (var i = lines.Length - 1; i >= 0; i--)
            {
                if (lines[i].Contains("A_RES_E,2,PASS"))
                {
                    validZ = true;
                }
                else if (lines[i].Contains("A_RES_E,2,") && validZ)
                {
                    validZ = false;
                    break;
                }
                if (lines[i].Contains("A_RES_E,0,") && validZ)
                {
                    // The invariant culture is used, so the decimal separator is a dot.
                    z = float.Parse(lines[i].Split(',')[6], NumberStyles.Float, CultureInfo.InvariantCulture);
                    break;
                }
            }
            return float.Parse(z.ToString());
        }
        catch (Exception ex)
        {
            throw new Exception(Service.Properties.Resources.TestMeasureFail, ex);
        }
    }
}
