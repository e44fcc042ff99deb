using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
namespace BranoRex.Menu.Program
{
    public class frmProgramOption : Form
    {
        #region Global Variable 
        private readonly Service.ProgramOptionService _programOptionService;
        private readonly Model.ProgramOption.ProgramOption _programOption;
        #endregion
        

        #region Designer

        public frmProgramOption()
        {
            InitializeComponent();
            InitExternSource();
            _programOptionService = new Service.ProgramOptionService();
            _programOption = new Model.ProgramOption.ProgramOption();
        }

        public frmProgramOption(Model.ProgramOption.ProgramOption programOption)
        {
            InitializeComponent();
            InitExternSource();
            _programOptionService = new Service.ProgramOptionService();
            _programOption = programOption;

            // Header Options (Get Configuration Data)
            txtFixtureId.Text = Service.GlobalVariableService.ProgramOption.FixtureId;
            txtRunAuditTestEvery.Text = Service.GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString();
            if (Service.GlobalVariableService.ExternalSource.SourceType == "" || Service.GlobalVariableService.ExternalSource.SourceType == null)
            {
                cbxExternalACSource.SelectedItem = "None";
            }
            else
            {
                cbxExternalACSource.SelectedItem = Service.GlobalVariableService.ExternalSource.SourceType;
            }

            // Customize Text Values
            CustomTextValues();

            // Operator Numbering
            chkOperatorNumbering.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering;

            // Batch Numbering
            chkBatchNumbering.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering;

            // Serial Numbering
            chkSerialNumbering.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering;

            // Stop On Fail
            chkStopOnFail.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.StopOnFail;

            // Results Printing
            switch (Service.GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting)
            {
                case Model.Enums.EnumResultsPrinting.Off:
                    rbPrintingOff.Checked = true;
                    break;
                case Model.Enums.EnumResultsPrinting.FailuresOnly:
                    rbFailureOnly.Checked = true;
                    break;
                case Model.Enums.EnumResultsPrinting.FullReporting:
                    rbFullReporting.Checked = true;
                    break;
            }

            //Kelvin Pre-Check
            switch (Service.GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp)
            {
                case Model.Enums.EnumKelvinPreCheckUp.Off:
                    rbKelvinOff.Checked = true;
                    break;
                case Model.Enums.EnumKelvinPreCheckUp.IgnoreOpen:
                    rbKelvinIgnoreOpen.Checked = true;
                    break;
                case Model.Enums.EnumKelvinPreCheckUp.All:
                    rbKelvinAll.Checked = true;
                    break;
            }

            // Date And Time On Reports
            chkDateAndTimeOnReports.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports;

            // Send Results To Server
            chkSendResultsToServer.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer;

            // Send Retry Results To Server
            chkSendRetryResultsToServer.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer;

            // Aql Number Of Parts
            chkAqlNumberOfParts.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable;
            txtAqlNumberOfParts.Text = Service.GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts.ToString();

            // Aql Percent Of Parts
            chkAqlPercentOfParts.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable;
            txtAqlPercentOfParts.Text = Convert.ToString(Service.GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts, CultureInfo.InvariantCulture);

            //ALC Error
            chkALC.Checked = Service.GlobalVariableService.ProgramOption.HeaderOption.ALCError;
        }
        private void CustomTextValues()
        {
            chkDisplayTextOnAT.Checked = Service.GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT;
            txtCustomText1.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[0]);
            txtCustomText2.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[1]);
            txtCustomText3.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[2]);
            txtCustomText4.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[3]);
            txtCustomText5.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[4]);
            txtCustomText6.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[5]);
            txtCustomText7.Text = InitCustomText(Service.GlobalVariableService.ProgramOption.CustomTextOption.Values[6]);
        }
        private void InitExternSource()
        {
            cbxExternalACSource.Items.Add("None");
            string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string filePath = System.IO.Path.Combine(folderPath, "External Source (AT Editor)");
            string externSourcePath = System.IO.Path.Combine(filePath, "ExternalSource.xml");
            ListOfSources(externSourcePath);
        }
        private void ListOfSources(string path)
        {
            try
            {
                string xmlFile = path;
                XDocument doc = XDocument.Load(xmlFile);
                var SourceTypes = from x in doc.Root.Elements()
                                  select x.Element("SourceType");
                foreach (XElement sourceType in SourceTypes)
                {
                    cbxExternalACSource.Items.Add(sourceType.Value);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void chkAqlNumberOfParts_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            if (chk.Name == chkAqlNumberOfParts.Name)
            {
                txtAqlNumberOfParts.Enabled = chk.Checked;
                if (chk.Checked == false)
                    txtAqlNumberOfParts.Text = "";
            }
        }
        private void chkAql_Click(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            if (chk.Name == chkAqlPercentOfParts.Name)
            {
                txtAqlPercentOfParts.Enabled = chk.Checked;
                if (chk.Checked == false)
                    txtAqlPercentOfParts.Text = "";
            }
        }
        private void ValidNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
            {
                e.Handled = true;
            }
        }
        private void ValidNumberOfParts_KeyPress(object sender, KeyPressEventArgs e)
        {
            //  Number only
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (SaveData())
                Close();
        }
        private bool SaveData()
        {
            if (txtAqlNumberOfParts.Text?.Length == 0)
            {
                txtAqlNumberOfParts.Text = "0";
            }

            int? numberOfParts = string.IsNullOrWhiteSpace(txtAqlNumberOfParts.Text) ? (int?)null : int.Parse(txtAqlNumberOfParts.Text);
            double percentValue;
            double? percentOfParts = string.IsNullOrWhiteSpace(txtAqlPercentOfParts.Text) || !double.TryParse(txtAqlPercentOfParts.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out percentValue) ? (double?)null : percentValue;

            if (numberOfParts < 0 || numberOfParts > 30000 || (numberOfParts == null && chkAqlNumberOfParts.Checked == true))
            {
                MessageBox.Show(BranoRex.Properties.Resources.NumberOfParts + " 0 " + BranoRex.Properties.Resources.And + " 30000.", BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (percentOfParts < 0.001 || percentOfParts > 50 || (percentOfParts == null && chkAqlPercentOfParts.Checked == true))
            {
                MessageBox.Show(BranoRex.Properties.Resources.PercentageOfParts + " 0.001 " + BranoRex.Properties.Resources.And + " 50.", BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (cbxExternalACSource.Text == "" || cbxExternalACSource == null)
            {
                MessageBox.Show(BranoRex.Properties.Resources.SelectExternalACSource, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            int value;
            //Audit Interval
            if (!int.TryParse(txtRunAuditTestEvery.Text, out value))
            {
                MessageBox.Show(BranoRex.Properties.Resources.AuditInterval + " 1 " + BranoRex.Properties.Resources.And + " 999.", BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (Convert.ToDouble(txtRunAuditTestEvery.Text) < 1)
            {
                MessageBox.Show(BranoRex.Properties.Resources.AuditInterval + " 1 " + BranoRex.Properties.Resources.And + " 999.", BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //Results Printing
            Model.Enums.EnumResultsPrinting resultsPrinting = Model.Enums.EnumResultsPrinting.Off;
            if (rbPrintingOff.Checked)
                resultsPrinting = Model.Enums.EnumResultsPrinting.Off;
            if (rbFailureOnly.Checked)
                resultsPrinting = Model.Enums.EnumResultsPrinting.FailuresOnly;
            if (rbFullReporting.Checked)
                resultsPrinting = Model.Enums.EnumResultsPrinting.FullReporting;

            //Kelvin Pre-Check Up
            Model.Enums.EnumKelvinPreCheckUp kelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.Off;
            if (rbKelvinOff.Checked)
                kelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.Off;
            if (rbKelvinIgnoreOpen.Checked)
                kelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.IgnoreOpen;
            if (rbKelvinAll.Checked)
                kelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.All;

            //Header Option
            var headerOption = new Model.ProgramOption.HeaderOption
            {
                Aql = new Model.ProgramOption.AQL
                {
                    Enable = chkAqlNumberOfParts.Checked || chkAqlPercentOfParts.Checked,
                    NumberOfParts = numberOfParts,
                    PercentOfParts = percentOfParts,
                    NumberPartsEnable = chkAqlNumberOfParts.Checked,
                    PercentPartsEnable = chkAqlPercentOfParts.Checked,
                },
                OperatorNumbering = chkOperatorNumbering.Checked,
                BatchNumbering = chkBatchNumbering.Checked,
                SerialNumbering = chkSerialNumbering.Checked,
                StopOnFail = chkStopOnFail.Checked,
                ResultsPrinting = resultsPrinting,
                DateAndTimeOnReports = chkDateAndTimeOnReports.Checked,
                SendResultsToServer = chkSendResultsToServer.Checked,
                SendRetryResultsToServer = chkSendRetryResultsToServer.Checked,
                ALCError = chkALC.Checked,
                KelvinPreCheckUp = kelvinPreCheckUp,
            };

            //Custom Text Option
            var customText = new Model.ProgramOption.CustomTextOption()
            {
                DisplayTextOnAT = chkDisplayTextOnAT.Checked,
                Values = new string[]
                {
                    CustomText(txtCustomText1.Text),
                    CustomText(txtCustomText2.Text),
                    CustomText(txtCustomText3.Text),
                    CustomText(txtCustomText4.Text),
                    CustomText(txtCustomText5.Text),
                    CustomText(txtCustomText6.Text),
                    CustomText(txtCustomText7.Text)
                }
            };

            // Config Option
            int RunAuditTestEvery = (string.IsNullOrWhiteSpace(txtRunAuditTestEvery.Text)) ? 10 : int.Parse(txtRunAuditTestEvery.Text);
            Service.GlobalVariableService.ProgramOption = new Model.ProgramOption.ProgramOption()
            {
                HeaderOption = headerOption,
                CustomTextOption = customText,
                FixtureId = txtFixtureId.Text,
                RunAuditTestEvery = RunAuditTestEvery,
            };
            if (cbxExternalACSource.SelectedItem != null)
            {
                Service.GlobalVariableService.ExternalSource.SourceType = cbxExternalACSource.SelectedItem.ToString();
            }
            GetAndSaveData(Service.GlobalVariableService.ExternalSource.SourceType);
            return true;
        }
        private string CustomText(string CustomText)
        {
            string CustomTextSave = string.Empty;
            if (CustomText != null && CustomText != "")
            {
                CustomTextSave = CustomText;
            }
            else
            {
                CustomTextSave = "*";
            }
            return CustomTextSave;
        }
        private string InitCustomText(string CustomText)
        {
            string CustomTextSave = string.Empty;
            if (CustomText == "*")
            {
                CustomTextSave = "";
            }
            else
            {
                CustomTextSave = CustomText;
            }
            return CustomTextSave;
        }
        private void GetAndSaveData(string SourceType)
        {
            if (SourceType != null && SourceType != "" && !SourceType.Contains("None"))
            {

                string folderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string filePath = System.IO.Path.Combine(folderPath, "External Source (AT Editor)");
                string externSourcePath = System.IO.Path.Combine(filePath, "ExternalSource.xml");
                XDocument doc = XDocument.Load(externSourcePath);

                string sourceType = string.Empty;
                string _type = string.Empty;
                string _strtxtBaseType1 = string.Empty;
                string _strtxtBaseType2 = string.Empty;
                string _currentSense = string.Empty;
                string _pir = string.Empty;
                string _sec = string.Empty;
                string _dcCoupled = string.Empty;
                string _acSource = string.Empty;

                var elements = doc.Descendants("Data");
                foreach (var elem in elements)
                {
                    sourceType = (string)elem.Element("SourceType");
                    _type = (string)elem.Element("Type");
                    _strtxtBaseType1 = (string)elem.Element("strtxtBaseType1");
                    _strtxtBaseType2 = (string)elem.Element("strtxtBaseType2");
                    _currentSense = (string)elem.Element("CurrentSense");
                    _pir = (string)elem.Element("Pir");
                    _sec = (string)elem.Element("Sec");
                    _dcCoupled = (string)elem.Element("DCCoupled");
                    _acSource = (string)elem.Element("ACSourceModel");

                    if (sourceType == SourceType)
                    {
                        break;
                    }
                }
                if (_type == "Amplifier / Analog Control")
                {
                    var SourceTypeSave = sourceType;
                    var ampGainSave = _strtxtBaseType1;
                    var _dccoupledstr = _dcCoupled;
                    string _dccoupledint = String.Empty;
                    if (string.Equals(_dccoupledstr, "TRUE", StringComparison.OrdinalIgnoreCase))
                    {
                        _dccoupledint = "1";
                    }
                    else
                    {
                        _dccoupledint = "0";
                    }

                    double currentTran1 = Convert.ToDouble(_pir);
                    double currentTran2 = Convert.ToDouble(_sec);
                    double currenttranTotal = currentTran2 / currentTran1;

                    string currenttranTotalFinal = Convert.ToString(currenttranTotal);

                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource()
                    {
                        SourceType = SourceTypeSave,
                        Type = "1",
                        AmplifierVoltageGain = ampGainSave,
                        TransformerPrimary = "0",
                        TransformerSecondary = "0",
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = currenttranTotalFinal,
                        AmplifierDCCoupled = _dccoupledint
                    };
                    Service.GlobalVariableService.ExternalSource.VoltageGain = ampGainSave;
                }
                else if (_type == "AT Output + Transformer")
                {
                    var SourceTypeSave = sourceType;
                    var _primarystr = _strtxtBaseType1;
                    var _secondarystr = _strtxtBaseType2;

                    double currentTran1 = Convert.ToDouble(_pir);
                    double currentTran2 = Convert.ToDouble(_sec);
                    double currenttranTotal = currentTran2 / currentTran1;

                    string currenttranTotalFinal = Convert.ToString(currenttranTotal);

                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource()
                    {
                        SourceType = SourceTypeSave,
                        Type = "2",
                        AmplifierVoltageGain = "0",
                        TransformerPrimary = _primarystr,
                        TransformerSecondary = _secondarystr,
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = currenttranTotalFinal,
                        AmplifierDCCoupled = "0"
                    };

                    double versionGainPir = Convert.ToDouble(_primarystr);
                    double versionGainSec = Convert.ToDouble(_secondarystr);
                    double versiongain = versionGainSec / versionGainPir;
                    Service.GlobalVariableService.ExternalSource.VoltageGain = Convert.ToString(versiongain);
                }
                else if (_type == "Programmable AC Source")
                {
                    var SourceTypeSave = sourceType;
                    var _acTypeSave = _acSource;


                    double currentTran1 = Convert.ToDouble(_pir);
                    double currentTran2 = Convert.ToDouble(_sec);
                    double currenttranTotal = currentTran2 / currentTran1;

                    string currenttranTotalFinal = Convert.ToString(currenttranTotal);
                    string dcModeType = String.Empty;
                    switch (_acTypeSave)
                    {
                        case "APT 6005":
                            dcModeType = "0";
                            break;
                    }

                    Service.GlobalVariableService.ExternalSource = new Model.ExternalSource.ExternSource()
                    {
                        SourceType = SourceTypeSave,
                        Type = "3",
                        AmplifierVoltageGain = "0",
                        TransformerPrimary = "1",
                        TransformerSecondary = "1",
                        ManualTrimTolerance = "10",
                        CurrentTransformer = "C",
                        CurrentTransformerTurnsRatio = currenttranTotalFinal,
                        AmplifierDCCoupled = dcModeType
                    };

                    Service.GlobalVariableService.ExternalSource.VoltageGain = "0";
                }
            }
        }
        private void txtFixtureId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '/' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Component design
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgramOption));
            grpHeaderOption = new GroupBox();
            chkALC = new CheckBox();
            txtAqlPercentOfParts = new TextBox();
            chkAqlPercentOfParts = new CheckBox();
            txtAqlNumberOfParts = new TextBox();
            chkAqlNumberOfParts = new CheckBox();
            chkSendRetryResultsToServer = new CheckBox();
            chkSendResultsToServer = new CheckBox();
            chkDateAndTimeOnReports = new CheckBox();
            chkStopOnFail = new CheckBox();
            chkSerialNumbering = new CheckBox();
            chkBatchNumbering = new CheckBox();
            chkOperatorNumbering = new CheckBox();
            grpCustomText = new GroupBox();
            txtCustomText7 = new TextBox();
            txtCustomText6 = new TextBox();
            txtCustomText5 = new TextBox();
            txtCustomText4 = new TextBox();
            txtCustomText3 = new TextBox();
            txtCustomText2 = new TextBox();
            txtCustomText1 = new TextBox();
            chkDisplayTextOnAT = new CheckBox();
            grpOthers = new GroupBox();
            cbxExternalACSource = new ComboBox();
            label3 = new Label();
            txtFixtureId = new TextBox();
            label2 = new Label();
            txtRunAuditTestEvery = new TextBox();
            label1 = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            groupBox1 = new GroupBox();
            rbFullReporting = new RadioButton();
            rbFailureOnly = new RadioButton();
            rbPrintingOff = new RadioButton();
            groupBox2 = new GroupBox();
            rbKelvinAll = new RadioButton();
            rbKelvinIgnoreOpen = new RadioButton();
            rbKelvinOff = new RadioButton();
            grpHeaderOption.SuspendLayout();
            grpCustomText.SuspendLayout();
            grpOthers.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // grpHeaderOption
            // 
            grpHeaderOption.Controls.Add(chkALC);
            grpHeaderOption.Controls.Add(txtAqlPercentOfParts);
            grpHeaderOption.Controls.Add(chkAqlPercentOfParts);
            grpHeaderOption.Controls.Add(txtAqlNumberOfParts);
            grpHeaderOption.Controls.Add(chkAqlNumberOfParts);
            grpHeaderOption.Controls.Add(chkSendRetryResultsToServer);
            grpHeaderOption.Controls.Add(chkSendResultsToServer);
            grpHeaderOption.Controls.Add(chkDateAndTimeOnReports);
            grpHeaderOption.Controls.Add(chkStopOnFail);
            grpHeaderOption.Controls.Add(chkSerialNumbering);
            grpHeaderOption.Controls.Add(chkBatchNumbering);
            grpHeaderOption.Controls.Add(chkOperatorNumbering);
            grpHeaderOption.Location = new Point(12, 140);
            grpHeaderOption.Name = "grpHeaderOption";
            grpHeaderOption.Size = new Size(366, 185);
            grpHeaderOption.TabIndex = 0;
            grpHeaderOption.TabStop = false;
            grpHeaderOption.Text = "Header Options";
            // 
            // chkALC
            // 
            chkALC.AutoSize = true;
            chkALC.Location = new Point(14, 153);
            chkALC.Name = "chkALC";
            chkALC.Size = new Size(205, 17);
            chkALC.TabIndex = 12;
            chkALC.Text = "Disable Test Failures due to ALC Error";
            chkALC.UseVisualStyleBackColor = true;
            // 
            // txtAqlPercentOfParts
            // 
            txtAqlPercentOfParts.Enabled = false;
            txtAqlPercentOfParts.Location = new Point(279, 104);
            txtAqlPercentOfParts.MaxLength = 10;
            txtAqlPercentOfParts.Name = "txtAqlPercentOfParts";
            txtAqlPercentOfParts.Size = new Size(59, 20);
            txtAqlPercentOfParts.TabIndex = 11;

            txtAqlPercentOfParts.KeyPress += ValidNumber_KeyPress;
            // 
            // chkAqlPercentOfParts
            // 
            chkAqlPercentOfParts.AutoSize = true;
            chkAqlPercentOfParts.Location = new Point(175, 107);
            chkAqlPercentOfParts.Name = "chkAqlPercentOfParts";
            chkAqlPercentOfParts.Size = new Size(93, 17);
            chkAqlPercentOfParts.TabIndex = 10;
            chkAqlPercentOfParts.Text = "Aql % Of Parts";
            chkAqlPercentOfParts.UseVisualStyleBackColor = true;
            chkAqlPercentOfParts.CheckedChanged += chkAql_Click;
            // 
            // txtAqlNumberOfParts
            // 
            txtAqlNumberOfParts.Enabled = false;
            txtAqlNumberOfParts.Location = new Point(279, 81);
            txtAqlNumberOfParts.MaxLength = 10;
            txtAqlNumberOfParts.Name = "txtAqlNumberOfParts";
            txtAqlNumberOfParts.Size = new Size(59, 20);
            txtAqlNumberOfParts.TabIndex = 9;

            txtAqlNumberOfParts.KeyPress += ValidNumberOfParts_KeyPress;
            // 
            // chkAqlNumberOfParts
            // 
            chkAqlNumberOfParts.AutoSize = true;
            chkAqlNumberOfParts.Location = new Point(175, 84);
            chkAqlNumberOfParts.Name = "chkAqlNumberOfParts";
            chkAqlNumberOfParts.Size = new Size(102, 17);
            chkAqlNumberOfParts.TabIndex = 8;
            chkAqlNumberOfParts.Text = "Aql No. Of Parts";
            chkAqlNumberOfParts.UseVisualStyleBackColor = true;
            chkAqlNumberOfParts.CheckedChanged += chkAqlNumberOfParts_CheckedChanged;
            chkAqlNumberOfParts.Click += chkAql_Click;
            // 
            // chkSendRetryResultsToServer
            // 
            chkSendRetryResultsToServer.AutoSize = true;
            chkSendRetryResultsToServer.Location = new Point(175, 61);
            chkSendRetryResultsToServer.Name = "chkSendRetryResultsToServer";
            chkSendRetryResultsToServer.Size = new Size(167, 17);
            chkSendRetryResultsToServer.TabIndex = 7;
            chkSendRetryResultsToServer.Text = "Send Retry Results To Server";
            chkSendRetryResultsToServer.UseVisualStyleBackColor = true;
            // 
            // chkSendResultsToServer
            // 
            chkSendResultsToServer.AutoSize = true;
            chkSendResultsToServer.Location = new Point(175, 38);
            chkSendResultsToServer.Name = "chkSendResultsToServer";
            chkSendResultsToServer.Size = new Size(139, 17);
            chkSendResultsToServer.TabIndex = 6;
            chkSendResultsToServer.Text = "Send Results To Server";
            chkSendResultsToServer.UseVisualStyleBackColor = true;
            // 
            // chkDateAndTimeOnReports
            // 
            chkDateAndTimeOnReports.AutoSize = true;
            chkDateAndTimeOnReports.Location = new Point(14, 130);
            chkDateAndTimeOnReports.Name = "chkDateAndTimeOnReports";
            chkDateAndTimeOnReports.Size = new Size(154, 17);
            chkDateAndTimeOnReports.TabIndex = 4;
            chkDateAndTimeOnReports.Text = "Date And Time On Reports";
            chkDateAndTimeOnReports.UseVisualStyleBackColor = true;
            // 
            // chkStopOnFail
            // 
            chkStopOnFail.AutoSize = true;
            chkStopOnFail.Location = new Point(14, 107);
            chkStopOnFail.Name = "chkStopOnFail";
            chkStopOnFail.Size = new Size(84, 17);
            chkStopOnFail.TabIndex = 3;
            chkStopOnFail.Text = "Stop On Fail";
            chkStopOnFail.UseVisualStyleBackColor = true;
            // 
            // chkSerialNumbering
            // 
            chkSerialNumbering.AutoSize = true;
            chkSerialNumbering.Location = new Point(14, 84);
            chkSerialNumbering.Name = "chkSerialNumbering";
            chkSerialNumbering.Size = new Size(106, 17);
            chkSerialNumbering.TabIndex = 2;
            chkSerialNumbering.Text = "Serial Numbering";
            chkSerialNumbering.UseVisualStyleBackColor = true;
            // 
            // chkBatchNumbering
            // 
            chkBatchNumbering.AutoSize = true;
            chkBatchNumbering.Location = new Point(14, 61);
            chkBatchNumbering.Name = "chkBatchNumbering";
            chkBatchNumbering.Size = new Size(108, 17);
            chkBatchNumbering.TabIndex = 1;
            chkBatchNumbering.Text = "Batch Numbering";
            chkBatchNumbering.UseVisualStyleBackColor = true;
            // 
            // chkOperatorNumbering
            // 
            chkOperatorNumbering.AutoSize = true;
            chkOperatorNumbering.Location = new Point(14, 38);
            chkOperatorNumbering.Name = "chkOperatorNumbering";
            chkOperatorNumbering.Size = new Size(121, 17);
            chkOperatorNumbering.TabIndex = 0;
            chkOperatorNumbering.Text = "Operator Numbering";
            chkOperatorNumbering.UseVisualStyleBackColor = true;
            // 
            // grpCustomText
            // 
            grpCustomText.Controls.Add(txtCustomText7);
            grpCustomText.Controls.Add(txtCustomText6);
            grpCustomText.Controls.Add(txtCustomText5);
            grpCustomText.Controls.Add(txtCustomText4);
            grpCustomText.Controls.Add(txtCustomText3);
            grpCustomText.Controls.Add(txtCustomText2);
            grpCustomText.Controls.Add(txtCustomText1);
            grpCustomText.Controls.Add(chkDisplayTextOnAT);
            grpCustomText.Location = new Point(384, 12);
            grpCustomText.Name = "grpCustomText";
            grpCustomText.Size = new Size(341, 313);
            grpCustomText.TabIndex = 1;
            grpCustomText.TabStop = false;
            grpCustomText.Text = "Custom Text";
            // 
            // txtCustomText7
            // 
            txtCustomText7.Location = new Point(17, 251);
            txtCustomText7.MaxLength = 28;
            txtCustomText7.Name = "txtCustomText7";
            txtCustomText7.Size = new Size(306, 20);
            txtCustomText7.TabIndex = 10;
            // 
            // txtCustomText6
            // 
            txtCustomText6.Location = new Point(17, 225);
            txtCustomText6.MaxLength = 28;
            txtCustomText6.Name = "txtCustomText6";
            txtCustomText6.Size = new Size(306, 20);
            txtCustomText6.TabIndex = 9;
            // 
            // txtCustomText5
            // 
            txtCustomText5.Location = new Point(17, 199);
            txtCustomText5.MaxLength = 28;
            txtCustomText5.Name = "txtCustomText5";
            txtCustomText5.Size = new Size(306, 20);
            txtCustomText5.TabIndex = 8;
            // 
            // txtCustomText4
            // 
            txtCustomText4.Location = new Point(17, 173);
            txtCustomText4.MaxLength = 28;
            txtCustomText4.Name = "txtCustomText4";
            txtCustomText4.Size = new Size(306, 20);
            txtCustomText4.TabIndex = 7;
            // 
            // txtCustomText3
            // 
            txtCustomText3.Location = new Point(17, 147);
            txtCustomText3.MaxLength = 28;
            txtCustomText3.Name = "txtCustomText3";
            txtCustomText3.Size = new Size(306, 20);
            txtCustomText3.TabIndex = 6;
            // 
            // txtCustomText2
            // 
            txtCustomText2.Location = new Point(17, 121);
            txtCustomText2.MaxLength = 28;
            txtCustomText2.Name = "txtCustomText2";
            txtCustomText2.Size = new Size(306, 20);
            txtCustomText2.TabIndex = 5;
            // 
            // txtCustomText1
            // 
            txtCustomText1.Location = new Point(17, 95);
            txtCustomText1.MaxLength = 28;
            txtCustomText1.Name = "txtCustomText1";
            txtCustomText1.Size = new Size(306, 20);
            txtCustomText1.TabIndex = 4;
            // 
            // chkDisplayTextOnAT
            // 
            chkDisplayTextOnAT.AutoSize = true;
            chkDisplayTextOnAT.Location = new Point(17, 72);
            chkDisplayTextOnAT.Name = "chkDisplayTextOnAT";
            chkDisplayTextOnAT.Size = new Size(118, 17);
            chkDisplayTextOnAT.TabIndex = 0;
            chkDisplayTextOnAT.Text = "Display Text On AT";
            chkDisplayTextOnAT.UseVisualStyleBackColor = true;
            // 
            // grpOthers
            // 
            grpOthers.Controls.Add(cbxExternalACSource);
            grpOthers.Controls.Add(label3);
            grpOthers.Controls.Add(txtFixtureId);
            grpOthers.Controls.Add(label2);
            grpOthers.Controls.Add(txtRunAuditTestEvery);
            grpOthers.Controls.Add(label1);
            grpOthers.Location = new Point(12, 331);
            grpOthers.Name = "grpOthers";
            grpOthers.Size = new Size(366, 128);
            grpOthers.TabIndex = 1;
            grpOthers.TabStop = false;
            grpOthers.Text = "Others";
            // 
            // cbxExternalACSource
            // 
            cbxExternalACSource.FormattingEnabled = true;
            cbxExternalACSource.Location = new Point(129, 72);
            cbxExternalACSource.Name = "cbxExternalACSource";
            cbxExternalACSource.Size = new Size(167, 21);
            cbxExternalACSource.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(13, 80);
            label3.Name = "label3";
            label3.Size = new Size(102, 13);
            label3.TabIndex = 4;
            label3.Text = "External AC Source:";
            // 
            // txtFixtureId
            // 
            txtFixtureId.CharacterCasing = CharacterCasing.Upper;
            txtFixtureId.Location = new Point(129, 46);
            txtFixtureId.MaxLength = 20;
            txtFixtureId.Name = "txtFixtureId";
            txtFixtureId.Size = new Size(167, 20);
            txtFixtureId.TabIndex = 3;
            txtFixtureId.KeyPress += txtFixtureId_KeyPress;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(13, 49);
            label2.Name = "label2";
            label2.Size = new Size(72, 13);
            label2.TabIndex = 2;
            label2.Text = "Fixture Name:";
            // 
            // txtRunAuditTestEvery
            // 
            txtRunAuditTestEvery.Location = new Point(129, 20);
            txtRunAuditTestEvery.MaxLength = 3;
            txtRunAuditTestEvery.Name = "txtRunAuditTestEvery";
            txtRunAuditTestEvery.Size = new Size(167, 20);
            txtRunAuditTestEvery.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(13, 23);
            label1.Name = "label1";
            label1.Size = new Size(110, 13);
            label1.TabIndex = 0;
            label1.Text = "Run audit tests every:";
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(573, 428);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(56, 31);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(511, 428);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(56, 31);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbFullReporting);
            groupBox1.Controls.Add(rbFailureOnly);
            groupBox1.Controls.Add(rbPrintingOff);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(366, 58);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Results Printing";
            // 
            // rbFullReporting
            // 
            rbFullReporting.AutoSize = true;
            rbFullReporting.Location = new Point(142, 29);
            rbFullReporting.Name = "rbFullReporting";
            rbFullReporting.Size = new Size(90, 17);
            rbFullReporting.TabIndex = 2;
            rbFullReporting.TabStop = true;
            rbFullReporting.Text = "Full Reporting";
            rbFullReporting.UseVisualStyleBackColor = true;
            // 
            // rbFailureOnly
            // 
            rbFailureOnly.AutoSize = true;
            rbFailureOnly.Location = new Point(51, 29);
            rbFailureOnly.Name = "rbFailureOnly";
            rbFailureOnly.Size = new Size(85, 17);
            rbFailureOnly.TabIndex = 1;
            rbFailureOnly.TabStop = true;
            rbFailureOnly.Text = "Failures Only";
            rbFailureOnly.UseVisualStyleBackColor = true;
            // 
            // rbPrintingOff
            // 
            rbPrintingOff.AutoSize = true;
            rbPrintingOff.Checked = true;
            rbPrintingOff.Location = new Point(6, 29);
            rbPrintingOff.Name = "rbPrintingOff";
            rbPrintingOff.Size = new Size(39, 17);
            rbPrintingOff.TabIndex = 0;
            rbPrintingOff.TabStop = true;
            rbPrintingOff.Text = "Off";
            rbPrintingOff.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(rbKelvinAll);
            groupBox2.Controls.Add(rbKelvinIgnoreOpen);
            groupBox2.Controls.Add(rbKelvinOff);
            groupBox2.Location = new Point(12, 76);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(366, 58);
            groupBox2.TabIndex = 5;
            groupBox2.TabStop = false;
            groupBox2.Text = "Kelvin Pre-Check";
            // 
            // rbKelvinAll
            // 
            rbKelvinAll.AutoSize = true;
            rbKelvinAll.Location = new Point(165, 29);
            rbKelvinAll.Name = "rbKelvinAll";
            rbKelvinAll.Size = new Size(36, 17);
            rbKelvinAll.TabIndex = 2;
            rbKelvinAll.TabStop = true;
            rbKelvinAll.Text = "All";
            rbKelvinAll.UseVisualStyleBackColor = true;
            // 
            // rbKelvinIgnoreOpen
            // 
            rbKelvinIgnoreOpen.AutoSize = true;
            rbKelvinIgnoreOpen.Location = new Point(51, 29);
            rbKelvinIgnoreOpen.Name = "rbKelvinIgnoreOpen";
            rbKelvinIgnoreOpen.Size = new Size(108, 17);
            rbKelvinIgnoreOpen.TabIndex = 1;
            rbKelvinIgnoreOpen.TabStop = true;
            rbKelvinIgnoreOpen.Text = "Ignore O/C Comp";
            rbKelvinIgnoreOpen.UseVisualStyleBackColor = true;
            // 
            // rbKelvinOff
            // 
            rbKelvinOff.AutoSize = true;
            rbKelvinOff.Checked = true;
            rbKelvinOff.Location = new Point(6, 29);
            rbKelvinOff.Name = "rbKelvinOff";
            rbKelvinOff.Size = new Size(39, 17);
            rbKelvinOff.TabIndex = 0;
            rbKelvinOff.TabStop = true;
            rbKelvinOff.Text = "Off";
            rbKelvinOff.UseVisualStyleBackColor = true;
            // 
            // frmProgramOption
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(736, 471);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(grpOthers);
            Controls.Add(grpCustomText);
            Controls.Add(grpHeaderOption);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "frmProgramOption";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configuration";
            grpHeaderOption.ResumeLayout(false);
            grpHeaderOption.PerformLayout();
            grpCustomText.ResumeLayout(false);
            grpCustomText.PerformLayout();
            grpOthers.ResumeLayout(false);
            grpOthers.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Component define
        private GroupBox grpHeaderOption;
        private CheckBox chkOperatorNumbering;
        private GroupBox grpCustomText;
        private GroupBox grpOthers;
        private ComboBox cbxExternalACSource;
        private Label label3;
        private TextBox txtFixtureId;
        private Label label2;
        private TextBox txtRunAuditTestEvery;
        private Label label1;
        private CheckBox chkAqlNumberOfParts;
        private CheckBox chkSendRetryResultsToServer;
        private CheckBox chkSendResultsToServer;
        private CheckBox chkDateAndTimeOnReports;
        private CheckBox chkStopOnFail;
        private CheckBox chkSerialNumbering;
        private CheckBox chkBatchNumbering;
        private TextBox txtAqlNumberOfParts;
        private TextBox txtAqlPercentOfParts;
        private CheckBox chkAqlPercentOfParts;
        private TextBox txtCustomText7;
        private TextBox txtCustomText6;
        private TextBox txtCustomText5;
        private TextBox txtCustomText4;
        private TextBox txtCustomText3;
        private TextBox txtCustomText2;
        private TextBox txtCustomText1;
        private CheckBox chkDisplayTextOnAT;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox groupBox1;
        private RadioButton rbFullReporting;
        private RadioButton rbFailureOnly;
        private RadioButton rbPrintingOff;
        private GroupBox groupBox2;
        private RadioButton rbKelvinAll;
        private RadioButton rbKelvinIgnoreOpen;
        private RadioButton rbKelvinOff;
        private CheckBox chkALC;

        #endregion

    }
}
