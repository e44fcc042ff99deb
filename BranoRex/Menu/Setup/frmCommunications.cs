using BranoRex.Properties;

namespace BranoRex.Menu.Setup;

/// <summary>
/// Setup > Communications: the port the tester is reached on. The list holds the serial ports
/// and, on request, the testers found on the network; a port name may also be typed, because
/// Mono does not list linked ports. OK stores the choice in Settings.Default.Port.
/// </summary>
public class frmCommunications : Form
{
    private Label lblPort;
    private ComboBox cboPort;
    private Button btnSearchNetwork;
    private Button btnOK;
    private Button btnCancel;

    public frmCommunications()
    {
        InitializeComponent();
        cboPort.Items.AddRange(new SerialPortComm().GetAvailablePorts().ToArray());
        // Set as text so that a stored port missing from the list still shows.
        cboPort.Text = Settings.Default.Port;
    }

    /// <summary>
    /// The search waits for the first tester that answers, so it runs off the UI thread.
    /// </summary>
    private async void BtnSearchNetwork_Click(object sender, EventArgs e)
    {
        // Disabled until the search ends, so a second click cannot start an overlapping search.
        btnSearchNetwork.Enabled = false;
        try
        {
            var ports = await Task.Run(() => new UdpPortComm().GetAvailablePorts());
            // The form may have closed while the search ran, and touching disposed controls would
            // throw, so stop here.
            if (IsDisposed)
                return;
            foreach (var port in ports)
            {
                // Skips entries that are already listed, so repeated searches add no duplicates.
                if (!cboPort.Items.Contains(port))
                    cboPort.Items.Add(port);
            }
            // If no tester answers, the typed or stored port is left as it was.
            if (ports.Count > 0)
                cboPort.Text = ports[0];
        }
        catch (Exception ex)
        {
            if (!IsDisposed)
                MessageBox.Show(ex.Message, Resources.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
            if (!IsDisposed)
                btnSearchNetwork.Enabled = true;
        }
    }

    private void BtnOK_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrWhiteSpace(cboPort.Text))
        {
            MessageBox.Show(Resources.SelectCOMPort, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        Settings.Default.Port = cboPort.Text.Trim();
        Settings.Default.Save();
        Close();
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void InitializeComponent()
    {
        lblPort = new Label();
        cboPort = new ComboBox();
        btnSearchNetwork = new Button();
        btnOK = new Button();
        btnCancel = new Button();
        SuspendLayout();
        // 
        // lblPort
        // 
        lblPort.AutoSize = true;
        lblPort.Location = new Point(12, 18);
        lblPort.Name = "lblPort";
        lblPort.Text = "Port:";
        // 
        // cboPort
        // 
        cboPort.DropDownStyle = ComboBoxStyle.DropDown;
        cboPort.Location = new Point(60, 15);
        cboPort.Name = "cboPort";
        cboPort.Size = new Size(200, 21);
        cboPort.TabIndex = 0;
        // 
        // btnSearchNetwork
        // 
        btnSearchNetwork.Location = new Point(60, 45);
        btnSearchNetwork.Name = "btnSearchNetwork";
        btnSearchNetwork.Size = new Size(200, 23);
        btnSearchNetwork.TabIndex = 1;
        btnSearchNetwork.Text = "Search Network";
        btnSearchNetwork.Click += new EventHandler(BtnSearchNetwork_Click);
        // 
        // btnOK
        // 
        btnOK.Location = new Point(104, 85);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(75, 23);
        btnOK.TabIndex = 2;
        btnOK.Text = "OK";
        btnOK.Click += new EventHandler(BtnOK_Click);
        // 
        // btnCancel
        // 
        btnCancel.Location = new Point(185, 85);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(75, 23);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel";
        btnCancel.Click += new EventHandler(BtnCancel_Click);
        // 
        // frmCommunications
        // 
        AcceptButton = btnOK;
        CancelButton = btnCancel;
        ClientSize = new Size(274, 120);
        Controls.Add(lblPort);
        Controls.Add(cboPort);
        Controls.Add(btnSearchNetwork);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "frmCommunications";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Communications";
        ResumeLayout(false);
        PerformLayout();
    }
}
