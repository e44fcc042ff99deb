/*
 * Keeps named external source profiles in an XML file under the user's application data folder,
 * lets the user create, edit, delete and pick one, and on OK publishes the pick to
 * GlobalVariableService.ExternalSource. The list box mirrors the file's SourceType values behind a
 * fixed "None" entry. Selecting an item triggers GetData, which reloads that profile's fields from
 * the file, while Save, Edit and Delete rewrite the file and patch the list in place. SelectedType
 * reshapes the editing panel for each of the three source types. The _bEnable flag decides whether
 * changing the type resets the ratio to 1:20.
 */
using Model.ExternalSource;
using Service;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BranoRex.Properties;
namespace BranoRex.Schematics.Setup
{
    /// <summary>
    /// Defines every element on External Source page
    /// </summary>
    public class ExternalSources : Form
    {
        /// <summary>
        /// Holds "None" at index 0 followed by one entry per saved profile name; whether an item is
        /// selected decides if Save edits an existing profile or adds a new one.
        /// </summary>
        private ListBox lbExternalSources;
        private Button btnOk;
        private Button btnCancel;
        private GroupBox gbSourceType;
        private ComboBox cbType;
        private TextBox txtSourceType;
        private ComboBox cmbCurrentSensing;
        private Label lblBaseSelectType;
        /// <summary>
        /// Holds the voltage gain for an amplifier or the primary value for a transformer,
        /// depending on the selected type; its key filter allows digits and one decimal point.
        /// </summary>
        private TextBox txtBaseType1;
        private Label lblBaseType;
        private Label lblCurrentSense;
        private Label lblPriSec;
        private Label lblRatioPriSec;
        /// <summary>
        /// Secondary side of the Pri : Sec current sensing ratio; together with txtPri it is
        /// reduced by BtnOk to the single value Sec / Pri.
        /// </summary>
        private TextBox txtSec;
        private TextBox txtPri;
        private Button btnNew;
        private Button btnDelete;
        private Button btnSave;
        private CheckBox chkDCCoupled;
        private Label lblATOutput;
        /// <summary>
        /// Holds the secondary value, which only the AT Output + Transformer type uses.
        /// </summary>
        private TextBox txtBaseType2;
        private Panel panel1;
        /// <summary>
        /// Offers a single model; for the programmable type it stands in for the numeric base
        /// fields, and BtnOk maps "APT 6005" to an AmplifierDCCoupled code of "0".
        /// </summary>
        private ComboBox cmbACSourceModel;
        /// <summary>
        /// When true, changing the source type resets Pri : Sec to 1:20; it is cleared after a
        /// profile is shown or saved so that loading or re-saving keeps stored ratios, and New and
        /// Delete set it again.
        /// </summary>
        private bool _bEnable = true;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Contructor, first time open the External source, a blank box will be displaying. 
        /// </summary>
        public ExternalSources()
        {
            // InitializeFile must run after InitializeComponent, because it fills the controls
            // that InitializeComponent creates.
            this.InitializeComponent();
            this.InitializeFile();
            // InitializeFile selects the amplifier type, which makes SelectedType show the DC
            // Coupled box, so it is hidden again here after that call returns.
            this.chkDCCoupled.Visible = false;
            // Writes 1:20 into the ratio boxes before LoadSourceTypeData may overwrite them with a
            // stored profile.
            this.InitPriSec();
            this._bEnable = true;
            // Reopens the profile last confirmed through GlobalVariableService, so the dialog
            // shows that choice rather than the blank state.
            this.LoadSourceTypeData();
        }
        /// <summary>
        /// If user did not enter PRI:SEC ratio, the default ratio will be 20:1. 
        /// </summary>
        private void InitPriSec()
        {
            // A Pri : Sec of 1 : 20 is reduced by BtnOk to a turns ratio of 20 / 1 = 20.
            this.txtPri.Text = "1";
            this.txtSec.Text = "20";
        }

        /// <summary>
        /// When select Source Type from List, retrieve the saved information.
        /// </summary>
        /// <param name="externSource"></param>

        public ExternalSources(ExternSource externSource)
        {
            // Rebuilds the form from an ExternSource whose Type code ("1" amplifier, "2" AT Output
            // + Transformer, "3" programmable AC source, as BtnOk writes them) selects which
            // fields to restore; any other code falls back to the blank start-up state.
            this.InitializeComponent();

            string appData;
            string strWorkPath;
            string externalSourceFilePath;
            // The same folder and file name are rebuilt in every method that touches the file;
            // changing one copy without the others would split reads and writes across two files.
            appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
            externalSourceFilePath = Path.Combine(strWorkPath, "ExternalSource.xml");

            if (externSource.Type == "1")
            {
                this.txtSourceType.Text = externSource.SourceType;
                // The type is set before txtPri and txtSec because changing cbType can raise
                // CbType_SelectedIndexChanged, which resets the ratio to 1:20 while _bEnable is
                // still true; writing the ratio afterwards keeps the stored value.
                this.cbType.Text = "Amplifier / Analog Control";
                this.txtBaseType1.Text = externSource.AmplifierVoltageGain;
                this.cmbCurrentSensing.Text = "Current Sense";
                // The stored turns ratio is one number (Sec / Pri from BtnOk), so it is shown as 1
                // : ratio; for example a saved 20 shows as 1 : 20, and one saved from 2 : 5 shows
                // as 1 : 2.5.
                this.txtPri.Text = "1";
                this.txtSec.Text = externSource.CurrentTransformerTurnsRatio;
                // BtnOk stores DC coupling as "1" or "0", so only "1" ticks the box.
                this.chkDCCoupled.Checked = externSource.AmplifierDCCoupled == "1";
                // The list is rebuilt here instead of through InitializeFile, keeping "None" first
                // so saved names start at index 1.
                this.lbExternalSources.Items.Clear();
                this.lbExternalSources.Items.Add("None");
                ListOfSources(externalSourceFilePath);
                // Selecting the name raises SelectedIndexChanged, so GetData reloads the fields
                // from the file's entry for that name.
                this.lbExternalSources.SelectedItem = externSource.SourceType;
            }
            else if (externSource.Type == "2")
            {
                this.txtSourceType.Text = externSource.SourceType;
                this.cbType.Text = "AT Output + Transformer";
                this.txtBaseType1.Text = externSource.TransformerPrimary;
                this.txtBaseType2.Text = externSource.TransformerSecondary;
                this.cmbCurrentSensing.Text = "Current Sense";
                this.txtPri.Text = "1";
                this.txtSec.Text = externSource.CurrentTransformerTurnsRatio;
                this.lbExternalSources.Items.Clear();
                this.lbExternalSources.Items.Add("None");
                ListOfSources(externalSourceFilePath);
                this.lbExternalSources.SelectedItem = externSource.SourceType;
            }
            else if (externSource.Type == "3")
            {
                this.txtSourceType.Text = externSource.SourceType;
                this.cbType.Text = "Programmable AC Source";
                // For this type AmplifierDCCoupled carries the AC source model code; only "0",
                // which BtnOk writes for "APT 6005", is mapped back, and any other value leaves
                // the model box unchanged.
                switch (externSource.AmplifierDCCoupled)
                {
                    case "0":
                        this.cmbACSourceModel.Text = "APT 6005";
                        break;
                }
                this.cmbCurrentSensing.Text = "Current Sense";
                this.txtPri.Text = "1";
                this.txtSec.Text = externSource.CurrentTransformerTurnsRatio;
                this.lbExternalSources.Items.Clear();
                this.lbExternalSources.Items.Add("None");
                ListOfSources(externalSourceFilePath);
                this.lbExternalSources.SelectedItem = externSource.SourceType;
            }
            else
            {
                // For an unknown type code the form starts as the parameterless constructor does,
                // with the file created if needed and "None" selected.
                this.InitializeFile();
                this.chkDCCoupled.Visible = false;
            }
            // Runs last in both constructors, so a non-empty profile held in GlobalVariableService
            // overwrites the fields taken from the argument.
            this.LoadSourceTypeData();
        }

        /// <summary>
        /// Event for Save button. Call method CheckInputAndSave()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Save or edit runs first; clearing _bEnable afterwards stops later type changes from
            // resetting the ratio of the profile just saved.
            this.CheckInputsAndSave();
            this._bEnable = false;
        }

        /// <summary>
        /// Event for New button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            // InitializeNew clears the list selection, which routes the next Save to Save rather
            // than Edit; it also empties the ratio boxes, so InitPriSec restores 1:20 after it.
            this.InitializeNew();
            this.InitPriSec();
            this._bEnable = true;
        }

        /// <summary>
        /// Initialize the window with blank box if have file but less data, interface "None" in the list by default
        /// </summary>
        private void InitializeFile()
        {
            try
            {
                // The list is rebuilt from scratch with "None" at index 0; selecting it raises
                // SelectedIndexChanged and GetData hides the editing controls.
                this.lbExternalSources.Items.Clear();
                this.lbExternalSources.Items.Add("None");
                this.lbExternalSources.SetSelected(0, true);
                // These selections give later Save and Edit calls a non-null cbType.SelectedItem,
                // which they read through ToString.
                this.cbType.SelectedItem = "Amplifier / Analog Control";
                this.cmbCurrentSensing.SelectedItem = "Current Sense";

                string appData;
                string strWorkPath;
                string externalSourceFilePath;
                appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
                externalSourceFilePath = Path.Combine(strWorkPath, "ExternalSource.xml");
                // CreateDirectory is skipped when the folder exists; the file check below then
                // decides between creating and reading.
                if (!Directory.Exists(strWorkPath))
                {
                    Directory.CreateDirectory(strWorkPath);
                }
                if (!File.Exists(externalSourceFilePath))
                {
                    // A new file gets an empty ExternalSource root, because XDocument.Load cannot
                    // parse an empty file and Save and Edit add profiles under that root element.
                    FileStream fs = File.Create(externalSourceFilePath);
                    fs.Close();
                    using (StreamWriter sw = new StreamWriter(externalSourceFilePath))
                    {
                        sw.Write("<ExternalSource></ExternalSource>");
                    }
                }
                else
                {
                    // Only an existing file is read, since a freshly created one holds no profiles
                    // to list.
                    ListOfSources(externalSourceFilePath);
                }
            }
            catch (Exception dd)
            {
                // Any I/O or XML error is shown in full and the dialog still opens.
                MessageBox.Show(dd.ToString());
            }
        }

        /// <summary>
        /// Interface Source Types save in XML File.
        /// </summary>
        /// <param name="path"></param>
        private void ListOfSources(string path)
        {
            try
            {
                string srcType = path;
                // The whole file is reloaded on each call; every direct child of the root counts
                // as one profile, and its SourceType child supplies the name.
                XDocument extSource = XDocument.Load(srcType);
                var sourceType = from Type in extSource.Root.Elements()
                                 select Type.Element("SourceType");
                foreach (XElement dd in sourceType)
                {
                    // Names are appended after whatever the list already holds, so callers clear
                    // it and add "None" first; a file with duplicate names produces duplicate list
                    // entries.
                    this.lbExternalSources.Items.Add(dd.Value);
                }
            }
            catch (Exception dd)
            {
                // A load or parse failure is reported and leaves the list with the entries added
                // before it.
                MessageBox.Show(dd.ToString());
            }
        }

        /// <summary>
        /// Initialize the window when you click New Button, buttons will be shifted to different layout too.
        /// </summary>
        private void InitializeNew()
        {
            // Clearing the selection raises SelectedIndexChanged with nothing selected, which
            // GetData ignores, and leaves CheckInputsAndSave on its Save branch.
            this.lbExternalSources.ClearSelected();
            this.txtSourceType.Text = "";
            this.txtSourceType.Enabled = true;
            this.cbType.Visible = true;
            this.lblBaseType.Visible = true;
            this.txtBaseType1.Visible = true;
            this.lblBaseSelectType.Visible = true;
            this.cmbCurrentSensing.Visible = true;
            this.lblCurrentSense.Visible = true;
            this.lblRatioPriSec.Visible = true;
            this.lblPriSec.Visible = true;
            this.txtPri.Visible = true;
            this.txtSec.Visible = true;
            // Save stays enabled while Delete and OK are disabled, so the new profile has to be
            // saved before it can be confirmed or removed.
            this.btnSave.Enabled = true;
            this.btnDelete.Enabled = false;
            this.btnOk.Enabled = false;
            this.chkDCCoupled.Visible = true;
            // ClearAllText resets the type to amplifier and empties every value box, including Pri
            // and Sec, so callers restore the default ratio afterwards.
            this.ClearAllText();
        }
        /// <summary>
        /// Check user input before saving the data.
        /// </summary>
        private void CheckInputsAndSave()
        {
            try
            {
                // A selected list item means the fields describe an existing entry to overwrite;
                // with nothing selected the fields are added as a new entry.
                if (this.lbExternalSources.SelectedItem != null)
                {
                    this.Edit();
                }
                else
                {
                    this.Save();
                }
            }
            catch (Exception dd)
            {
                MessageBox.Show(dd.ToString());
            }
        }
        /// <summary>
        /// Edit the saved data, if user change any detail, re-save again. If user change the Source Type name, the whole profile will be delete and re-save again.
        /// This edit method is quite lousy, only can change the Source Type after selecting from available list.
        /// </summary>
        private void Edit()
        {
            string appData;
            string strWorkPath;
            string extSourcePath;
            appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
            extSourcePath = Path.Combine(strWorkPath, "ExternalSource.xml");

            // The file is reread rather than trusting the list, and the entry to replace is found
            // by matching its SourceType to the selected list text.
            XDocument extSource = XDocument.Load(extSourcePath);
            var elements = extSource.Descendants("Data");

            foreach (var el in elements)
            {
                string srcType = (string)el.Element("SourceType");

                // Only the first matching entry is processed, because a successful rewrite breaks
                // out of the loop and every validation failure returns.
                if (srcType == this.lbExternalSources.SelectedItem.ToString())
                {
                    string typeToSave = this.txtSourceType.Text;

                    // A blank name stops the edit with a message instead of renaming the profile
                    // to nothing.
                    if (txtSourceType.Text != "" && typeToSave != null)
                    {
                        double pri;
                        double sec;
                        bool allOK;
                        double gain;
                        if (this.cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                        {
                            // Every field shown for the amplifier type must be non-empty; the
                            // null-conditional makes a null Text compare unequal to 0, so only
                            // empty strings trigger the message.
                            if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.txtBaseType1.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                            {
                                MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            gain = Convert.ToDouble(this.txtBaseType1.Text);
                            // The voltage gain must lie in 1 to 1000 inclusive; for example 0.5 or
                            // 1500 is rejected and 1000 passes.
                            if (gain >= 1 && gain <= 1000)
                            {
                            }
                            else
                            {
                                MessageBox.Show(Resources.VoltageGain1 + " 1 " + Resources.VoltageGain2 + " 1000.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else if (this.cbType.SelectedItem.ToString() == "AT Output + Transformer")
                        {
                            if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.txtBaseType1.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtBaseType2.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                            {
                                MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            double dd = Convert.ToDouble(this.txtBaseType1.Text);
                            double dd2 = Convert.ToDouble(this.txtBaseType2.Text);
                            // Both transformer sides must be positive, so 0 : 10 is refused while
                            // 0.5 : 10 passes.
                            if (dd <= 0 || dd2 <= 0)
                            {
                                MessageBox.Show(Resources.NotLessOrEqual + " 0.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else if (this.cbType.SelectedItem.ToString() == "Programmable AC Source")
                        {
                            // The programmable source has no numeric base fields to check, only a
                            // model and the shared fields.
                            if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.cmbACSourceModel.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                            {
                                MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        pri = Convert.ToDouble(this.txtPri.Text);
                        sec = Convert.ToDouble(this.txtSec.Text);
                        // Both ratio sides must be positive; the key filter permits only digits,
                        // so a case such as 0 : 20 is what this rejects.
                        if (pri > 0 && sec > 0)
                        {
                            allOK = true;
                        }
                        else
                        {
                            MessageBox.Show(Resources.PriAndSec + " 1.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        string file = this.txtSourceType.Text;
                        // CheckDuplicates looks at the list, which still holds this profile's old
                        // name, so keeping the same name is allowed while renaming to another
                        // listed name, or to "None", is refused.
                        if (this.CheckDuplicates(file) && file != srcType)
                        {
                            allOK = false;
                            MessageBox.Show(Resources.SourceTypeAlreadyExist, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // allOK is true here only when the name is free or unchanged; a duplicate
                        // shows a message and leaves the file and list untouched.
                        if (allOK)
                        {
                            // The list index is captured before removal so the rewritten name goes
                            // back to the same position in the list.
                            int indexOfItem = this.lbExternalSources.SelectedIndex;
                            //remove existing one first, insert again at the same index with different data  
                            el.Remove();
                            // Removing the selected item raises SelectedIndexChanged with nothing
                            // selected, which GetData ignores, so the field values read below are
                            // still the user's edits.
                            this.lbExternalSources.Items.RemoveAt(indexOfItem);
                            string sourceType = this.txtSourceType.Text;
                            string type = this.cbType.Text;
                            string baseType1 = this.txtBaseType1.Text;
                            string baseType2 = this.txtBaseType2.Text;
                            string curSense = this.cmbCurrentSensing.Text;
                            string pri1 = this.txtPri.Text;
                            string sec1 = this.txtSec.Text;
                            // DC coupling is stored as "True" or "False" from bool.ToString, which
                            // GetData reads back with Convert.ToBoolean.
                            string dcCoupled = this.chkDCCoupled.Checked.ToString();
                            string acSourceMod = this.cmbACSourceModel.Text;
                            // The rewritten entry is appended at the end of the file while the
                            // list keeps the old position, so the next ListOfSources rebuild shows
                            // it last.
                            if (type == "Amplifier / Analog Control")
                            {
                                //dynamically create the elements 
                                XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type), new XElement("strtxtBaseType1", baseType1), new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1), new XElement("DCCoupled", dcCoupled));
                                // Element names here, including "Pir" and "strtxtBaseType1", must
                                // match those read in GetData and LoadSourceTypeData, or saved
                                // values come back empty.
                                extSource.Element("ExternalSource").Add(source);
                                extSource.Save(extSourcePath);
                                this.lbExternalSources.Items.Insert(indexOfItem, sourceType);
                                this.btnOk.Enabled = true;
                            }
                            else if (type == "AT Output + Transformer")
                            {
                                XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type), new XElement("strtxtBaseType1", baseType1), new XElement("strtxtBaseType2", baseType2), new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1));
                                extSource.Element("ExternalSource").Add(source);
                                extSource.Save(extSourcePath);
                                this.lbExternalSources.Items.Insert(indexOfItem, sourceType);
                                this.btnOk.Enabled = true;
                            }
                            else if (type == "Programmable AC Source")
                            {
                                XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type)
                                    , new XElement("ACSourceModel", acSourceMod)
                                    , new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1));
                                extSource.Element("ExternalSource").Add(source);
                                extSource.Save(extSourcePath);
                                this.lbExternalSources.Items.Insert(indexOfItem, sourceType);
                                this.btnOk.Enabled = true;
                            }

                            // Reselecting the name raises SelectedIndexChanged, so GetData reloads
                            // the saved entry and reapplies the layout for its type.
                            this.lbExternalSources.SelectedItem = sourceType;
                            // Stops after the first rewrite; later entries are not examined.
                            break;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.SourceMustHaveName, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Save to XML file when user add a new new Source Type and click the Save button.
        /// </summary>
        private void Save()
        {
            string appData;
            string strWorkPath;
            string extSourcePath;
            appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
            extSourcePath = Path.Combine(strWorkPath, "ExternalSource.xml");

            // The typed name is the profile key; an empty name skips every check and shows the
            // must-have-name message.
            string srcType = this.txtSourceType.Text;

            if (srcType != "" && srcType != null)
            {
                bool allOK;
                double pri;
                double sec;
                // cbType.SelectedItem is read with ToString, which relies on a type being
                // selected, as InitializeFile and ClearAllText arrange.
                if (this.cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.txtBaseType1.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                    {
                        MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    double dd = Convert.ToDouble(this.txtBaseType1.Text);
                    // Same 1 to 1000 inclusive gain range as Edit; for example a gain of 1000
                    // saves and 1000.5 is refused.
                    if (dd >= 1 && dd <= 1000)
                    {
                        allOK = true;
                    }
                    else
                    {
                        allOK = false;
                    }
                    if (!allOK)
                    {
                        MessageBox.Show(Resources.VoltageGain1 + " 1 " + Resources.VoltageGain2 + " 1000.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (this.cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.txtBaseType1.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtBaseType2.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                    {
                        MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    double dd = Convert.ToDouble(this.txtBaseType1.Text);
                    double dd2 = Convert.ToDouble(this.txtBaseType2.Text);
                    if (dd <= 0 || dd2 <= 0)
                    {
                        MessageBox.Show(Resources.NotLessOrEqual + " 0.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (this.cbType.SelectedItem.ToString() == "Programmable AC Source")
                {
                    if (this.txtSourceType.Text?.Length == 0 || this.cbType.Text?.Length == 0 || this.cmbACSourceModel.Text?.Length == 0 || this.cmbCurrentSensing.Text?.Length == 0 || this.txtPri.Text?.Length == 0 || this.txtSec.Text?.Length == 0)
                    {
                        MessageBox.Show(Resources.FillRequiredFields, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                pri = Convert.ToDouble(this.txtPri.Text);
                sec = Convert.ToDouble(this.txtSec.Text);
                // Same positivity check as Edit; for the programmable type this is the only
                // numeric validation.
                if (pri > 0 && sec > 0)
                {
                    allOK = true;
                }
                else
                {
                    MessageBox.Show(Resources.PriAndSec + " 1.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string file = this.txtSourceType.Text;
                // Unlike Edit, no exception is made for the current name, since a new profile must
                // not match any listed name, including "None".
                if (this.CheckDuplicates(file))
                {
                    allOK = false;
                    MessageBox.Show(Resources.SourceTypeAlreadyExist, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (allOK)
                {
                    // The file is loaded only after all checks pass, so a refused save never
                    // touches it.
                    XDocument extSource = XDocument.Load(extSourcePath);

                    string sourceType = this.txtSourceType.Text;
                    string type = this.cbType.Text;
                    string baseType1 = this.txtBaseType1.Text;
                    string baseType2 = this.txtBaseType2.Text;
                    string curSense = this.cmbCurrentSensing.Text;
                    string pri1 = this.txtPri.Text;
                    string sec1 = this.txtSec.Text;
                    string dcCoupled = this.chkDCCoupled.Checked.ToString();
                    string acSourceMod = this.cmbACSourceModel.Text;
                    // Which child elements are written depends on the type: amplifier entries
                    // carry DCCoupled, transformer entries carry strtxtBaseType2, and programmable
                    // entries carry ACSourceModel in place of base values.
                    if (type == "Amplifier / Analog Control")
                    {//dynamically create the elements 
                        XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type), new XElement("strtxtBaseType1", baseType1), new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1), new XElement("DCCoupled", dcCoupled));
                        extSource.Element("ExternalSource").Add(source);
                        extSource.Save(extSourcePath);
                        // The name is appended to the list, matching its append at the end of the
                        // file, so list order and file order agree after a plain save.
                        this.lbExternalSources.Items.Add(sourceType);
                        // OK becomes usable again after InitializeNew disabled it.
                        this.btnOk.Enabled = true;
                    }
                    else if (type == "AT Output + Transformer")
                    {
                        XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type), new XElement("strtxtBaseType1", baseType1), new XElement("strtxtBaseType2", baseType2), new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1));
                        extSource.Element("ExternalSource").Add(source);
                        extSource.Save(extSourcePath);
                        this.lbExternalSources.Items.Add(sourceType);
                        this.btnOk.Enabled = true;
                    }
                    else if (type == "Programmable AC Source")
                    {
                        XElement source = new XElement("Data", new XElement("SourceType", sourceType), new XElement("Type", type)
                            , new XElement("ACSourceModel", acSourceMod)
                            , new XElement("CurrentSense", curSense), new XElement("Pir", pri1), new XElement("Sec", sec1));
                        extSource.Element("ExternalSource").Add(source);
                        extSource.Save(extSourcePath);
                        this.lbExternalSources.Items.Add(sourceType);
                        this.btnOk.Enabled = true;
                    }
                    // Selecting the new name runs GetData, which rereads it and switches later
                    // Save clicks to the Edit path.
                    this.lbExternalSources.SelectedItem = sourceType;
                }
            }
            else
            {
                MessageBox.Show(Resources.SourceMustHaveName, "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checking to make sure cannot save same Source Type occur couple time
        /// </summary>
        /// <param name="SourceType"></param>
        /// <returns></returns>
        private bool CheckDuplicates(string SourceType)
        {
            bool flag = false;
            try
            {
                // Items.Contains compares the name with each list entry by string equality, so
                // matching is case-sensitive: "Amp" and "amp" count as different names.
                if (this.lbExternalSources.Items.Contains(SourceType))
                {
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return flag;
        }

        /// <summary>
        /// GetData method is for user able to click the data and get their saved data displaying on the box.
        /// </summary>
        private void GetData()
        {
            // A null selection, as after ClearSelected or removing the selected item, leaves every
            // control as it is.
            if (this.lbExternalSources.SelectedItem != null)
            {
                // "None" stands for no external source, so the editing controls are hidden and
                // Save and Delete disabled, leaving OK to confirm the empty choice.
                if (this.lbExternalSources.SelectedItems.Contains("None"))
                {
                    this.txtSourceType.Text = "None";
                    this.txtSourceType.Enabled = false;
                    this.cbType.Visible = false;
                    this.lblBaseType.Visible = false;
                    this.txtBaseType1.Visible = false;
                    this.txtBaseType2.Visible = false;
                    this.lblATOutput.Visible = false;
                    this.lblBaseSelectType.Visible = false;
                    this.cmbCurrentSensing.Visible = false;
                    this.lblCurrentSense.Visible = false;
                    this.lblRatioPriSec.Visible = false;
                    this.lblPriSec.Visible = false;
                    this.txtPri.Visible = false;
                    this.txtSec.Visible = false;
                    this.btnSave.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.chkDCCoupled.Visible = false;
                    this.cmbACSourceModel.Visible = false;
                    this.InitPriSec();
                }
                else
                {
                    // EnableControls restores the shared controls; the type-specific ones are set
                    // afterwards by SelectedType.
                    this.EnableControls();

                    string appData;
                    string strWorkPath;
                    string extSourcePath;
                    appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
                    extSourcePath = Path.Combine(strWorkPath, "ExternalSource.xml");

                    XDocument extSource = XDocument.Load(extSourcePath);
                    string srcType = string.Empty;
                    string type = string.Empty;
                    string baseType1 = string.Empty;
                    string baseType2 = string.Empty;
                    string curSense = string.Empty;
                    string pri1 = string.Empty;
                    string sec1 = string.Empty;
                    // The checkbox state is only a starting value; it is replaced from each entry
                    // read below, where a missing DCCoupled element yields null.
                    string dcCoupled = this.chkDCCoupled.Checked.ToString();
                    string acSourceType = string.Empty;
                    var elements = extSource.Descendants("Data");
                    // Each entry's values overwrite the locals until its SourceType matches the
                    // selection, where the loop stops so the locals hold that entry.
                    foreach (var el in elements)
                    {
                        srcType = (string)el.Element("SourceType");
                        type = (string)el.Element("Type");
                        baseType1 = (string)el.Element("strtxtBaseType1");
                        baseType2 = (string)el.Element("strtxtBaseType2");
                        curSense = (string)el.Element("CurrentSense");
                        pri1 = (string)el.Element("Pir");
                        sec1 = (string)el.Element("Sec");
                        dcCoupled = (string)el.Element("DCCoupled");
                        acSourceType = (string)el.Element("ACSourceModel");
                        if (srcType == this.lbExternalSources.SelectedItem.ToString())
                        {
                            break;
                        }
                    }
                    //display save data on the window.
                    if (type == "Amplifier / Analog Control")
                    {
                        this.txtSourceType.Text = srcType;
                        // The type is assigned before the ratio boxes because that assignment can
                        // run CbType_SelectedIndexChanged and reset the ratio while _bEnable is
                        // true.
                        this.cbType.Text = type;
                        this.txtBaseType1.Text = baseType1;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                        // Convert.ToBoolean accepts the "True" or "False" text written by Save and
                        // Edit.
                        this.chkDCCoupled.Checked = Convert.ToBoolean(dcCoupled);
                    }
                    else if (type == "AT Output + Transformer")
                    {
                        this.txtSourceType.Text = srcType;
                        this.cbType.Text = type;
                        this.txtBaseType1.Text = baseType1;
                        this.txtBaseType2.Text = baseType2;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                    }
                    else if (type == "Programmable AC Source")
                    {
                        this.txtSourceType.Text = srcType;
                        this.cbType.Text = type;
                        this.cmbACSourceModel.Text = acSourceType;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                    }
                    // Cleared only after the fields are filled; SelectedType then applies the
                    // layout for the loaded type without touching the ratio.
                    this._bEnable = false;
                    this.SelectedType();
                }
            }
        }

        /// <summary>
        /// Display all Source Type name while entering the External Source page
        /// </summary>
        private void LoadSourceTypeData()
        {
            // The profile last confirmed with OK is the source; a null or empty name leaves the
            // form as the constructor set it.
            string srcType = GlobalVariableService.ExternalSource.SourceType;

            if (srcType != null && srcType != "")
            {
                // Contains is a substring test on the stored name, which BtnOk sets to exactly
                // "None" when no source is chosen.
                if (GlobalVariableService.ExternalSource.SourceType.Contains("None"))
                {
                    this.txtSourceType.Text = "None";
                    this.txtSourceType.Enabled = false;
                    this.cbType.Visible = false;
                    this.lblBaseType.Visible = false;
                    this.txtBaseType1.Visible = false;
                    this.txtBaseType2.Visible = false;
                    this.lblATOutput.Visible = false;
                    this.lblBaseSelectType.Visible = false;
                    this.cmbCurrentSensing.Visible = false;
                    this.lblCurrentSense.Visible = false;
                    this.lblRatioPriSec.Visible = false;
                    this.lblPriSec.Visible = false;
                    this.txtPri.Visible = false;
                    this.txtSec.Visible = false;
                    this.btnSave.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.chkDCCoupled.Visible = false;
                    this.cmbACSourceModel.Visible = false;
                    this.InitPriSec();
                }
                else
                {
                    // This branch mirrors GetData but looks up the entry by the global name rather
                    // than by the list selection.
                    this.EnableControls();

                    string appData;
                    string strWorkPath;
                    string extSourcePath;
                    appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
                    extSourcePath = Path.Combine(strWorkPath, "ExternalSource.xml");

                    XDocument extSource = XDocument.Load(extSourcePath);
                    string srcType1 = string.Empty;
                    string type = string.Empty;
                    string baseType1 = string.Empty;
                    string baseType2 = string.Empty;
                    string curSense = string.Empty;
                    string pri1 = string.Empty;
                    string sec1 = string.Empty;
                    string dcCoupled = this.chkDCCoupled.Checked.ToString();
                    string acSourceType = string.Empty;
                    var elements = extSource.Descendants("Data");
                    foreach (var el in elements)
                    {
                        srcType1 = (string)el.Element("SourceType");
                        type = (string)el.Element("Type");
                        baseType1 = (string)el.Element("strtxtBaseType1");
                        baseType2 = (string)el.Element("strtxtBaseType2");
                        curSense = (string)el.Element("CurrentSense");
                        pri1 = (string)el.Element("Pir");
                        sec1 = (string)el.Element("Sec");
                        dcCoupled = (string)el.Element("DCCoupled");
                        acSourceType = (string)el.Element("ACSourceModel");
                        if (srcType1 == GlobalVariableService.ExternalSource.SourceType)
                        {
                            break;
                        }
                    }
                    //display save data on the window.
                    if (type == "Amplifier / Analog Control")
                    {
                        this.txtSourceType.Text = srcType1;
                        this.cbType.Text = type;
                        this.txtBaseType1.Text = baseType1;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                        this.chkDCCoupled.Checked = Convert.ToBoolean(dcCoupled);
                    }
                    else if (type == "AT Output + Transformer")
                    {
                        this.txtSourceType.Text = srcType1;
                        this.cbType.Text = type;
                        this.txtBaseType1.Text = baseType1;
                        this.txtBaseType2.Text = baseType2;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                    }
                    else if (type == "Programmable AC Source")
                    {
                        this.txtSourceType.Text = srcType1;
                        this.cbType.Text = type;
                        this.cmbACSourceModel.Text = acSourceType;
                        this.cmbCurrentSensing.Text = curSense;
                        this.txtPri.Text = pri1;
                        this.txtSec.Text = sec1;
                    }
                    this._bEnable = false;
                    // Selecting the name raises SelectedIndexChanged, so GetData reads the same
                    // entry again and applies its type layout.
                    this.lbExternalSources.SelectedItem = GlobalVariableService.ExternalSource.SourceType;
                }
            }
        }
        /// <summary>
        /// Controls displaying of the buttons
        /// </summary>
        private void EnableControls()
        {
            // Leaves txtBaseType2, lblATOutput, chkDCCoupled and cmbACSourceModel alone; their
            // visibility depends on the type and is set by SelectedType.
            this.txtSourceType.Enabled = true;
            this.cbType.Visible = true;
            this.lblBaseType.Visible = true;
            this.txtBaseType1.Visible = true;
            this.lblBaseSelectType.Visible = true;
            this.cmbCurrentSensing.Visible = true;
            this.lblCurrentSense.Visible = true;
            this.lblRatioPriSec.Visible = true;
            this.lblPriSec.Visible = true;
            this.txtPri.Visible = true;
            this.txtSec.Visible = true;
            this.btnSave.Enabled = true;
            this.btnDelete.Enabled = true;
            this.btnOk.Enabled = true;
        }

        /// <summary>
        /// Change Interface data when user select other item from the List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LbExternalSources_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for user clicks and also for the programmatic selection changes made throughout
            // this form, which is how loading, saving and deleting refresh the fields.
            this.GetData();
        }

        /// <summary>
        /// Event for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closing without OK leaves GlobalVariableService.ExternalSource unchanged, while
            // profiles already saved or deleted stay written to the file.
            this.Close();
        }

        /// <summary>
        /// Event for Delete button. Call method delete()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // Delete ends with emptied fields, so InitPriSec puts back 1:20, and _bEnable lets a
            // type change reset it again.
            this.Delete();
            this.InitPriSec();
            this._bEnable = true;
        }
        /// <summary>
        /// When user select the source typeon the List, and click delete button it will clear the contents.
        /// </summary>
        private void Delete()
        {
            string appData;
            string strWorkPath;
            string extSourcePath;
            appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            strWorkPath = Path.Combine(appData, "External Source (AT Editor)");
            extSourcePath = Path.Combine(strWorkPath, "ExternalSource.xml");

            // The entry is found by the selected name; with nothing selected or no match, nothing
            // is removed or saved.
            XDocument extSource = XDocument.Load(extSourcePath);
            var elements = extSource.Descendants("Data");
            foreach (var el in elements)
            {
                string srcType = (string)el.Element("SourceType");
                if (this.lbExternalSources.SelectedItem != null && srcType == this.lbExternalSources.SelectedItem.ToString())
                {
                    // The file is written at once, so the deletion persists even if the dialog is
                    // then cancelled.
                    el.Remove();
                    extSource.Save(extSourcePath);
                    // Removing the selected item clears the selection; InitializeNew then prepares
                    // the form for a new profile with Delete disabled.
                    this.lbExternalSources.Items.RemoveAt(this.lbExternalSources.SelectedIndex);
                    this.ClearAllText();
                    this.InitializeNew();
                    break;
                }
            }
        }
        /// <summary>
        /// Clear all the text
        /// </summary>
        private void ClearAllText()
        {
            this.txtSourceType.Text = "";
            // Resetting the type can raise CbType_SelectedIndexChanged, which may write 1:20 into
            // the ratio boxes; they are emptied after that, so callers wanting the default call
            // InitPriSec afterwards.
            this.cbType.SelectedItem = "Amplifier / Analog Control";
            this.txtBaseType1.Text = "";
            this.txtBaseType2.Text = "";
            this.cmbCurrentSensing.SelectedItem = "Current Sense";
            this.txtPri.Text = "";
            this.txtSec.Text = "";
            this.chkDCCoupled.Checked = false;
        }
        /// <summary>
        /// Lock the TextBox not allowed input chracter other than number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtTrimTolerance_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Attached to txtBaseType1: control characters such as Backspace pass, and anything
            // that is not a digit or '.' is swallowed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                // The check looks at the whole box text, so with "1.5" already typed a second '.'
                // is dropped wherever the caret is.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Lock the TextBox not allowed input chracter other than number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtPri_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, so Pri holds whole numbers; a value such as 1.5 cannot be typed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Lock the TextBox not allowed input chracter other than number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtSec_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same digit-only rule as Pri, so Sec is a whole number too.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Method for CbType, when user select to different type, interface will be changing according to their definition.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The layout is applied first; the ratio reset follows only while _bEnable is true,
            // that is for a new or just-deleted profile, not one loaded from the file or just
            // saved.
            this.SelectedType();
            if (this._bEnable)
            {
                this.InitPriSec();
            }
        }

        /// <summary>
        /// Method for CbType, when user select to different type, interface will be changing according to their definition.
        /// </summary>
        private void SelectedType()
        {
            // With no type selected the layout is left unchanged.
            if (this.cbType.SelectedItem != null)
            {
                if (this.cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    // Amplifier: one gain field with a units caption, the DC Coupled box shown,
                    // and the transformer and model controls hidden.
                    this.lblBaseType.Text = "Voltage Gain";
                    this.lblBaseSelectType.Text = "Output Volts / Control Volts";
                    this.chkDCCoupled.Visible = true;
                    this.lblATOutput.Visible = false;
                    this.txtBaseType2.Visible = false;
                    this.cmbACSourceModel.Visible = false;
                }
                else if (this.cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    // Transformer: txtBaseType1 and txtBaseType2 read as primary : secondary, with
                    // lblBaseSelectType as the colon between them.
                    this.lblBaseType.Text = "Voltage or Turns Ratio";
                    this.lblBaseSelectType.Text = ":";
                    this.chkDCCoupled.Visible = false;
                    this.lblATOutput.Visible = true;
                    this.lblATOutput.Text = "AT Output : Interface AC input";
                    this.txtBaseType2.Visible = true;
                    this.cmbACSourceModel.Visible = false;
                }
                else if (this.cbType.SelectedItem.ToString() == "Programmable AC Source")
                {
                    // Programmable source: the model list, which occupies the same position as
                    // txtBaseType1, replaces the second numeric field.
                    this.cmbACSourceModel.Visible = true;
                    this.txtBaseType2.Visible = false;
                    this.lblBaseType.Text = "AC Source Model";
                    this.lblBaseSelectType.Text = "";
                    this.chkDCCoupled.Visible = false;
                    this.lblATOutput.Visible = true;
                    this.lblATOutput.Text = "CT turns ratio";
                }
            }
        }
        /// <summary>
        /// Event for Ok button, display the info on the Layout - External Source text, Property panel>External Source information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Reset first so only the transformer branch below leaves it true.
            GlobalVariableService.ChangeLimitSTRX_WATX = false;
            // Any choice but "None" is published from the values currently in the form, which can
            // differ from the saved entry if edits were not saved.
            if (this.lbExternalSources.SelectedItem.ToString() != "None")
            {
                double pri;
                double sec;
                // TryParse guards the ratio before the division below, so an empty or zero side
                // shows the message instead of dividing; for example Pri 0 is refused.
                if (!double.TryParse(this.txtPri.Text, out pri) || !double.TryParse(this.txtSec.Text, out sec) || pri <= 0 || sec <= 0)
                {
                    MessageBox.Show(Resources.PriAndSec + " 1.", "External Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (this.cbType.SelectedItem.ToString() == "Amplifier / Analog Control")
                {
                    string srcType = this.txtSourceType.Text;
                    string gain = this.txtBaseType1.Text;
                    string dcCoupled = this.chkDCCoupled.Checked.ToString();
                    string dcCoupledVal;
                    // bool.ToString gives "True" or "False"; the case-insensitive comparison maps
                    // it to the "1" or "0" code that the constructor reads back.
                    if (String.Equals(dcCoupled, "TRUE", StringComparison.OrdinalIgnoreCase))
                    {
                        dcCoupledVal = "1";
                    }
                    else
                    {
                        dcCoupledVal = "0";
                    }

                    double dd = Convert.ToDouble(this.txtPri.Text);
                    double dd2 = Convert.ToDouble(this.txtSec.Text);
                    // The turns ratio is Sec / Pri; for example 1 : 20 gives 20 and 4 : 10 gives
                    // 2.5.
                    double dd3 = dd2 / dd;
                    string ratio = System.Convert.ToString(dd3);
                    // Type "1" marks an amplifier; the transformer values are fixed at "0" and the
                    // gain text is reused as VoltageGain.
                    GlobalVariableService.ExternalSource = new ExternSource { SourceType = srcType, Type = "1", AmplifierVoltageGain = gain, TransformerPrimary = "0", TransformerSecondary = "0", ManualTrimTolerance = "10", CurrentTransformer = "C", CurrentTransformerTurnsRatio = ratio, AmplifierDCCoupled = dcCoupledVal, VoltageGain = gain };
                }
                else if (this.cbType.SelectedItem.ToString() == "AT Output + Transformer")
                {
                    string extenalSource = this.txtSourceType.Text;
                    string primary = this.txtBaseType1.Text;
                    string secondary = this.txtBaseType2.Text;
                    double dd = Convert.ToDouble(this.txtPri.Text);
                    double dd2 = Convert.ToDouble(this.txtSec.Text);
                    double dd3 = dd2 / dd;
                    string ratio = System.Convert.ToString(dd3);
                    // Type "2" marks a transformer source; the amplifier gain and DC coupling are
                    // fixed at "0".
                    GlobalVariableService.ExternalSource = new ExternSource { SourceType = extenalSource, Type = "2", AmplifierVoltageGain = "0", TransformerPrimary = primary, TransformerSecondary = secondary, ManualTrimTolerance = "10", CurrentTransformer = "C", CurrentTransformerTurnsRatio = ratio, AmplifierDCCoupled = "0" };
                    double dd4 = Convert.ToDouble(this.txtBaseType1.Text);
                    double dd5 = Convert.ToDouble(this.txtBaseType2.Text);
                    // Here the voltage gain is secondary over primary; for example 10 : 120 gives
                    // 12.
                    double dd6 = dd5 / dd4;
                    string ratio2 = System.Convert.ToString(dd6);
                    GlobalVariableService.ExternalSource.VoltageGain = ratio2;
                    // Set only in this branch, so the flag reads true only after a transformer
                    // source is confirmed.
                    GlobalVariableService.ChangeLimitSTRX_WATX = true;
                }
                else if (this.cbType.SelectedItem.ToString() == "Programmable AC Source")
                {
                    string extenalSourceName = this.txtSourceType.Text;
                    string acSourceModel = this.cmbACSourceModel.Text;
                    double dd = Convert.ToDouble(this.txtPri.Text);
                    double dd2 = Convert.ToDouble(this.txtSec.Text);
                    double dd3 = dd2 / dd;
                    string ratio3 = System.Convert.ToString(dd3);
                    string dccoupledvalue = string.Empty;
                    // Only "APT 6005" maps to "0"; any other model leaves AmplifierDCCoupled
                    // empty, and the constructor maps "0" back to that model.
                    switch (acSourceModel)
                    {
                        case "APT 6005":
                            dccoupledvalue = "0";
                            break;
                    }
                    // Type "3" marks a programmable source; both transformer sides are fixed at
                    // "1" and both gains at "0".
                    GlobalVariableService.ExternalSource = new ExternSource { SourceType = extenalSourceName, Type = "3", AmplifierVoltageGain = "0", TransformerPrimary = "1", TransformerSecondary = "1", ManualTrimTolerance = "10", CurrentTransformer = "C", CurrentTransformerTurnsRatio = ratio3, AmplifierDCCoupled = dccoupledvalue, VoltageGain = "0" };
                }
            }
            else
            {
                // "None" publishes an ExternSource with only its name set, leaving its other
                // properties at their defaults.
                GlobalVariableService.ExternalSource = new ExternSource
                {
                    SourceType = "None"
                };
            }
            // The dialog closes only after a valid ratio or a "None" choice; a ratio error returns
            // earlier and keeps it open.
            this.Close();
        }
        /// <summary>
        /// Lock the TextBox not allowed input chracter other than number
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBaseType2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same rule as for txtBaseType1: digits, control keys and a single decimal point.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, before the base form
            // disposes itself and its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Initialize the components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalSources));
            this.lbExternalSources = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSourceType = new System.Windows.Forms.GroupBox();
            this.cmbACSourceModel = new System.Windows.Forms.ComboBox();
            this.txtBaseType2 = new System.Windows.Forms.TextBox();
            this.lblATOutput = new System.Windows.Forms.Label();
            this.chkDCCoupled = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lblPriSec = new System.Windows.Forms.Label();
            this.lblRatioPriSec = new System.Windows.Forms.Label();
            this.txtSec = new System.Windows.Forms.TextBox();
            this.txtPri = new System.Windows.Forms.TextBox();
            this.lblCurrentSense = new System.Windows.Forms.Label();
            this.cmbCurrentSensing = new System.Windows.Forms.ComboBox();
            this.lblBaseSelectType = new System.Windows.Forms.Label();
            this.txtBaseType1 = new System.Windows.Forms.TextBox();
            this.lblBaseType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.txtSourceType = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbSourceType.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbExternalSources
            // 
            this.lbExternalSources.FormattingEnabled = true;
            this.lbExternalSources.Location = new System.Drawing.Point(12, 12);
            this.lbExternalSources.Name = "lbExternalSources";
            this.lbExternalSources.Size = new System.Drawing.Size(235, 277);
            this.lbExternalSources.TabIndex = 0;
            this.lbExternalSources.SelectedIndexChanged += new System.EventHandler(this.LbExternalSources_SelectedIndexChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(37, 321);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(137, 321);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // gbSourceType
            // 
            this.gbSourceType.Controls.Add(this.cmbACSourceModel);
            this.gbSourceType.Controls.Add(this.txtBaseType2);
            this.gbSourceType.Controls.Add(this.lblATOutput);
            this.gbSourceType.Controls.Add(this.chkDCCoupled);
            this.gbSourceType.Controls.Add(this.btnDelete);
            this.gbSourceType.Controls.Add(this.btnSave);
            this.gbSourceType.Controls.Add(this.btnNew);
            this.gbSourceType.Controls.Add(this.lblPriSec);
            this.gbSourceType.Controls.Add(this.lblRatioPriSec);
            this.gbSourceType.Controls.Add(this.txtSec);
            this.gbSourceType.Controls.Add(this.txtPri);
            this.gbSourceType.Controls.Add(this.lblCurrentSense);
            this.gbSourceType.Controls.Add(this.cmbCurrentSensing);
            this.gbSourceType.Controls.Add(this.lblBaseSelectType);
            this.gbSourceType.Controls.Add(this.txtBaseType1);
            this.gbSourceType.Controls.Add(this.lblBaseType);
            this.gbSourceType.Controls.Add(this.cbType);
            this.gbSourceType.Controls.Add(this.txtSourceType);
            this.gbSourceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSourceType.Location = new System.Drawing.Point(0, 0);
            this.gbSourceType.Name = "gbSourceType";
            this.gbSourceType.Size = new System.Drawing.Size(265, 332);
            this.gbSourceType.TabIndex = 3;
            this.gbSourceType.TabStop = false;
            this.gbSourceType.Text = "Source Type";
            // 
            // cmbACSourceModel
            // 
            this.cmbACSourceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbACSourceModel.FormattingEnabled = true;
            this.cmbACSourceModel.Items.AddRange(new object[] {
            "APT 6005"});
            this.cmbACSourceModel.Location = new System.Drawing.Point(6, 108);
            this.cmbACSourceModel.Name = "cmbACSourceModel";
            this.cmbACSourceModel.Size = new System.Drawing.Size(243, 21);
            this.cmbACSourceModel.TabIndex = 17;
            // 
            // txtBaseType2
            // 
            this.txtBaseType2.Location = new System.Drawing.Point(106, 108);
            this.txtBaseType2.Name = "txtBaseType2";
            this.txtBaseType2.Size = new System.Drawing.Size(78, 20);
            this.txtBaseType2.TabIndex = 16;
            this.txtBaseType2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtBaseType2_KeyPress);
            // 
            // lblATOutput
            // 
            this.lblATOutput.AutoSize = true;
            this.lblATOutput.Location = new System.Drawing.Point(6, 140);
            this.lblATOutput.Name = "lblATOutput";
            this.lblATOutput.Size = new System.Drawing.Size(29, 13);
            this.lblATOutput.TabIndex = 15;
            this.lblATOutput.Text = "label";
            // 
            // chkDCCoupled
            // 
            this.chkDCCoupled.AutoSize = true;
            this.chkDCCoupled.Location = new System.Drawing.Point(9, 260);
            this.chkDCCoupled.Name = "chkDCCoupled";
            this.chkDCCoupled.Size = new System.Drawing.Size(83, 17);
            this.chkDCCoupled.TabIndex = 14;
            this.chkDCCoupled.Text = "DC Coupled";
            this.chkDCCoupled.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(174, 296);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(93, 296);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(9, 296);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 11;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.BtnNew_Click);
            // 
            // lblPriSec
            // 
            this.lblPriSec.AutoSize = true;
            this.lblPriSec.Location = new System.Drawing.Point(183, 229);
            this.lblPriSec.Name = "lblPriSec";
            this.lblPriSec.Size = new System.Drawing.Size(47, 13);
            this.lblPriSec.TabIndex = 10;
            this.lblPriSec.Text = "Pri : Sec";
            // 
            // lblRatioPriSec
            // 
            this.lblRatioPriSec.AutoSize = true;
            this.lblRatioPriSec.Location = new System.Drawing.Point(90, 229);
            this.lblRatioPriSec.Name = "lblRatioPriSec";
            this.lblRatioPriSec.Size = new System.Drawing.Size(10, 13);
            this.lblRatioPriSec.TabIndex = 9;
            this.lblRatioPriSec.Text = ":";
            // 
            // txtSec
            // 
            this.txtSec.Location = new System.Drawing.Point(106, 226);
            this.txtSec.Name = "txtSec";
            this.txtSec.Size = new System.Drawing.Size(75, 20);
            this.txtSec.TabIndex = 8;
            this.txtSec.Text = "20";
            this.txtSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtSec_KeyPress);
            // 
            // txtPri
            // 
            this.txtPri.Location = new System.Drawing.Point(9, 226);
            this.txtPri.Name = "txtPri";
            this.txtPri.Size = new System.Drawing.Size(75, 20);
            this.txtPri.TabIndex = 7;
            this.txtPri.Text = "1";
            this.txtPri.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtPri_KeyPress);
            // 
            // lblCurrentSense
            // 
            this.lblCurrentSense.AutoSize = true;
            this.lblCurrentSense.Location = new System.Drawing.Point(6, 202);
            this.lblCurrentSense.Name = "lblCurrentSense";
            this.lblCurrentSense.Size = new System.Drawing.Size(212, 13);
            this.lblCurrentSense.TabIndex = 6;
            this.lblCurrentSense.Text = "Current Sensing (Current Transformer Ratio)";
            // 
            // cmbCurrentSensing
            // 
            this.cmbCurrentSensing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrentSensing.FormattingEnabled = true;
            this.cmbCurrentSensing.Items.AddRange(new object[] {
            "Current Sense"});
            this.cmbCurrentSensing.Location = new System.Drawing.Point(6, 164);
            this.cmbCurrentSensing.Name = "cmbCurrentSensing";
            this.cmbCurrentSensing.Size = new System.Drawing.Size(243, 21);
            this.cmbCurrentSensing.TabIndex = 5;
            // 
            // lblBaseSelectType
            // 
            this.lblBaseSelectType.AutoSize = true;
            this.lblBaseSelectType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblBaseSelectType.Location = new System.Drawing.Point(90, 111);
            this.lblBaseSelectType.Name = "lblBaseSelectType";
            this.lblBaseSelectType.Size = new System.Drawing.Size(149, 15);
            this.lblBaseSelectType.TabIndex = 4;
            this.lblBaseSelectType.Text = "Output Volts / Control Volts";
            // 
            // txtBaseType1
            // 
            this.txtBaseType1.Location = new System.Drawing.Point(6, 108);
            this.txtBaseType1.Name = "txtBaseType1";
            this.txtBaseType1.Size = new System.Drawing.Size(78, 20);
            this.txtBaseType1.TabIndex = 3;
            this.txtBaseType1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtTrimTolerance_KeyPress);
            // 
            // lblBaseType
            // 
            this.lblBaseType.AutoSize = true;
            this.lblBaseType.Location = new System.Drawing.Point(3, 92);
            this.lblBaseType.Name = "lblBaseType";
            this.lblBaseType.Size = new System.Drawing.Size(68, 13);
            this.lblBaseType.TabIndex = 2;
            this.lblBaseType.Text = "Voltage Gain";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Items.AddRange(new object[] {
            "Amplifier / Analog Control",
            "AT Output + Transformer",
            "Programmable AC Source"});
            this.cbType.Location = new System.Drawing.Point(6, 56);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(243, 21);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.CbType_SelectedIndexChanged);
            // 
            // txtSourceType
            // 
            this.txtSourceType.Location = new System.Drawing.Point(6, 19);
            this.txtSourceType.Name = "txtSourceType";
            this.txtSourceType.Size = new System.Drawing.Size(243, 20);
            this.txtSourceType.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbSourceType);
            this.panel1.Location = new System.Drawing.Point(253, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 332);
            this.panel1.TabIndex = 4;
            // 
            // ExternalSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 356);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbExternalSources);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExternalSources";
            this.Text = "External Sources";
            this.gbSourceType.ResumeLayout(false);
            this.gbSourceType.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
