/*
 * Builds one row of controls at run time for each compensation object of an ICompensationAny, then
 * reads the edited rows back. Initialize_ICompensation must run first: it sizes the parallel
 * arrays label2, chkBox, textBox2 and gbCompensationOptions2 by object count and fills them, and
 * GetCompensationObjectsOptionsValue walks them by the same index. GetCompensation then writes the
 * rows back into the very object given to Initialize_ICompensation. The check box handler and
 * _strDisLoadComp carry the on or off state of load compensation between the two, and UnitUsed
 * supplies the unit text that is both shown and stored for a test type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Model.TestType.Interface;

using BranoRex.TestType;

using Service.Helper;
using Service;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Shows up whenever a Part has a Compensation that is not R (default)
    /// </summary>
    public class CompensationAnyUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the object given to Initialize_ICompensation; GetCompensation overwrites its
        /// Label, Note and CompensationObjects and returns this same instance.
        /// </summary>
        public ICompensationAny CompensationAny { get; set; }

        /// <summary>
        /// Parallel arrays indexed by row, one slot per compensation object; a row that shows a
        /// check box leaves its label2 slot null, and a row that shows a label leaves its chkBox
        /// slot null.
        /// </summary>
        public Panel[] gbCompensationOptions2;
        /// <summary>
        /// Replaced for every row in Initialize_ICompensation, so after setup it holds only the
        /// last row's radio buttons; reading back goes through each panel's controls instead.
        /// </summary>
        public RadioButton[] rbtnCompensationOptions;
        public TextBox[] textBox2;
        public Label[] label2;
        public CheckBox[] chkBox;

        public GroupBox gbCompensation;
        public Label lblNote;

        /// <summary>
        /// Empty while load compensation is on and "DisableLoadComp" after the check box is
        /// cleared; each read-back object starts from this value.
        /// </summary>
        private string _strDisLoadComp = string.Empty;

        private System.ComponentModel.IContainer components = null;

        public CompensationAnyUserControl()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Needs at least one compensation object, since the first object's DisableLoadComp flag
        /// decides whether every row's text box starts empty and disabled. The test type is turned
        /// into its enum name as text, for example "LS", only to look up the unit text through
        /// UnitUsed.
        /// </summary>
        public void Initialize_ICompensation(ICompensationAny compensationAny, Model.Enums.EnumTestType TestType)
        {
            string _sTestType = Convert.ToString(TestType);
            int nObjCount = compensationAny.CompensationObjects.Count;

            gbCompensationOptions2 = new Panel[nObjCount];
            rbtnCompensationOptions = new RadioButton[nObjCount];
            textBox2 = new TextBox[nObjCount];
            label2 = new Label[nObjCount];
            chkBox = new CheckBox[nObjCount];

            CompensationAny = compensationAny;

            this.gbCompensation.Text = CompensationAny.Label;
            this.lblNote.Text = CompensationAny.Note;

             List<string> listLabel = new List<string>();
            string sLongestWord = string.Empty;

            // Stays the sentinel "Load Compensation" when load compensation is disabled, when the
            // first label is null, or when the longest label is that very text; the sentinel then
            // turns every row into a check box row and fixes the label width at 120 pixels.
            sLongestWord = "Load Compensation";

            // When load compensation is enabled, the width comes from the real labels. This is
            // skipped when the first label is null.
            if (CompensationAny.CompensationObjects[0].DisableLoadComp != "DisableLoadComp")
            {
                listLabel = CompensationAny.CompensationObjects.Select(x => x.Label).ToList();
                if (listLabel[0] != null)
                {
                    sLongestWord = Common.GetLongestStringInList(listLabel);
                }
            }
            // The widest label is measured by putting it into the lblUnderEstimate label of a
            // frmSizeEstimate form and reading back its Size.Width; for the sentinel the fixed 120
            // is used instead.
            frmSizeEstimate se = new frmSizeEstimate();
            se.lblUnderEstimate.Text = sLongestWord;
            int nWidthLong = 0;
            if (sLongestWord == "Load Compensation")
            {
                nWidthLong = 120;
            }
            else
            {
                nWidthLong = se.lblUnderEstimate.Size.Width;
            }

            // The value column starts 20 pixels past the widest label: a measured width of 100
            // gives x = 120, and the sentinel gives 140.
            int nLocationX = nWidthLong + 20;

            for (int nIndex = 0; nIndex < nObjCount; nIndex++)
            {
                // Every check box is placed at (15, 22) whatever its row index, while plain labels
                // step down 25 pixels per row: 22, 47, 72.
                if (CompensationAny.CompensationObjects[nIndex].Label == "Load Compensation" || sLongestWord == "Load Compensation")
                {
                    chkBox[nIndex] = new System.Windows.Forms.CheckBox();
                    if (CompensationAny.CompensationObjects[0].DisableLoadComp == "DisableLoadComp")
                    {
                        chkBox[nIndex].Checked = false;
                    }
                    else
                    {
                        chkBox[nIndex].Checked = true;
                    }

                    // The handler is attached only after Checked is set, so setting the initial
                    // state does not run chkbox_CheckedChanged, which would replace the loaded
                    // value with "0" or clear the text box.
                    chkBox[nIndex].CheckedChanged += chkbox_CheckedChanged;
                    chkBox[nIndex].Text = sLongestWord;
                    chkBox[nIndex].Location = new System.Drawing.Point(15, 22);
                    chkBox[nIndex].Size = new System.Drawing.Size(120, 17);
                    gbCompensation.Controls.Add(chkBox[nIndex]);
                }
                else
                {
                    label2[nIndex] = new Label();
                    label2[nIndex].AutoSize = true;
                    label2[nIndex].Location = new System.Drawing.Point(15, 22 + nIndex * 25);
                    label2[nIndex].Size = new System.Drawing.Size(57, 13);
                    label2[nIndex].Text = CompensationAny.CompensationObjects[nIndex].Label;
                }
             
                // Text boxes sit 3 pixels above their labels, at y = 19 + 25 × row, so row 2 lands
                // at y 69.
                textBox2[nIndex] = new TextBox();
                textBox2[nIndex].Location = new System.Drawing.Point(nLocationX, 19 + nIndex * 25);
                this.textBox2[nIndex].Size = new System.Drawing.Size(77, 20);              

                // A disabled first object blanks and disables every row's text box; that empty
                // text later makes GetCompensationObjectsOptionsValue mark the row disabled.
                if (CompensationAny.CompensationObjects[0].DisableLoadComp == "DisableLoadComp")
                {
                    this.textBox2[nIndex].Text = "";
                    this.textBox2[nIndex].Enabled = false;
                }
                else
                {
                    this.textBox2[nIndex].Text = CompensationAny.CompensationObjects[nIndex].Value.ToString();
                    this.textBox2[nIndex].Enabled = true;
                }

                // The options panel starts 86 pixels right of the value column, clearing the
                // 77-pixel text box, and sits 10 pixels higher than the text box of its row.
                gbCompensationOptions2[nIndex] = new Panel();
                gbCompensationOptions2[nIndex].Location = new System.Drawing.Point(nLocationX + 86, 9 + nIndex * 25);
                gbCompensationOptions2[nIndex].Size = new System.Drawing.Size(235, 30);

                // Only label rows get a unit caption, placed at (6, 13) inside the panel and taken
                // from UnitUsed; check box rows show none.
                if (CompensationAny.CompensationObjects[nIndex].Label != "Load Compensation" &&
                    sLongestWord != "Load Compensation")
                {
                    Label lblLabelLoadCompOption = new Label();
                    lblLabelLoadCompOption.AutoSize = true;
                    lblLabelLoadCompOption.Text = UnitUsed(_sTestType);
                    lblLabelLoadCompOption.Location = new System.Drawing.Point(6, 13);
                    lblLabelLoadCompOption.Size = new System.Drawing.Size(75, 18);
                    gbCompensationOptions2[nIndex].Controls.Add(lblLabelLoadCompOption);
                }

                string[] LoadCompOptionChoices;
                // OptionChoices is a semicolon-separated list; radio buttons are built only when
                // it yields more than one entry and the first entry is not empty, so a single
                // choice shows no buttons.
                LoadCompOptionChoices = CompensationAny.CompensationObjects[nIndex].Option.OptionChoices.Split(';');

                rbtnCompensationOptions = new RadioButton[LoadCompOptionChoices.Length];
                if ((LoadCompOptionChoices.Length != 0 && LoadCompOptionChoices[0] != "") &&
                LoadCompOptionChoices.Length > 1)
                {
                    for (int i = 0; i < LoadCompOptionChoices.Length; i++)
                    {
                        rbtnCompensationOptions[i] = new RadioButton();
                        rbtnCompensationOptions[i].AutoSize = true;
                        rbtnCompensationOptions[i].Text = LoadCompOptionChoices[i];
                        // Each button is pushed right by 12 pixels for every character over three
                        // in the previous choice only, not as a running total. For "2W;4WIRE;X"
                        // the buttons land at x = 6, then 51, then 6 + 90 + (5 − 3) × 12 = 120.
                        int j = 0;
                        if (i != 0 && i != LoadCompOptionChoices.Length)
                        {
                            j = (LoadCompOptionChoices[i - 1].Length > 3 ? (LoadCompOptionChoices[i - 1].Length - 3) : 0) * 12;
                        }
                        rbtnCompensationOptions[i].Location = new System.Drawing.Point(6 + i * 45 + j, 13);
                        rbtnCompensationOptions[i].Size = new System.Drawing.Size(75, 18);

                        // The button whose text equals the stored OptionValue starts checked;
                        // because all buttons of a row share one panel, checking one clears the
                        // others in that row.
                        if (rbtnCompensationOptions[i].Text == CompensationAny.CompensationObjects[nIndex].Option.OptionValue)
                        {
                            rbtnCompensationOptions[i].Checked = true;
                        }

                        gbCompensationOptions2[nIndex].Controls.Add(rbtnCompensationOptions[i]);
                    }
                }

                gbCompensation.Location = new System.Drawing.Point(gbCompensation.Location.X, gbCompensation.Location.Y);
                gbCompensation.Controls.Add(gbCompensationOptions2[nIndex]);
                gbCompensation.Controls.Add(textBox2[nIndex]);
                gbCompensation.Controls.Add(label2[nIndex]);
            }
        }

        /// <summary>
        /// Reads back one new CompensationObject per row, matched by index to the rows built in
        /// Initialize_ICompensation, which must have run first because the row count comes from
        /// label2.Length.
        /// </summary>
        public List<ICompensationObject> GetCompensationObjectsOptionsValue(Model.Enums.EnumTestType TestType)
        {
            int nObjCount = this.label2.Length;

            List<ICompensationObject> listObj = new List<ICompensationObject>();

            for (int i = 0; i < nObjCount; i++)
            {
                ICompensationObject compObj = new CompensationObject();
                // Check box rows have no label, so their Label stays as the new object leaves it.
                if (label2[i] != null)
                {
                    compObj.Label = label2[i].Text;
                }

                // The disabled flag starts from _strDisLoadComp, and an empty text box forces it
                // on, so a row counts as disabled when the check box was cleared or the box is
                // empty. Any other text must parse as a float, or float.Parse throws a
                // FormatException.
                compObj.DisableLoadComp = _strDisLoadComp;
                switch (this.textBox2[i].Text)
                {
                    case "":
                    case null:
                        compObj.DisableLoadComp = "DisableLoadComp";
                        break;
                    default: 
                        compObj.Value = float.Parse(this.textBox2[i].Text);
                        break;
                }

                // Yields the checked radio button's text, or null when none is checked or the row
                // has no buttons. The choices are rebuilt in panel order and joined with ";",
                // giving "" for a row without buttons.
                string _radSelected = this.gbCompensationOptions2[i].Controls.OfType<RadioButton>()
                                                                             .Where(radioButton => radioButton.Checked)
                                                                             .Select(x => x.Text).FirstOrDefault();

                string[] _strOptionChoice = this.gbCompensationOptions2[i].Controls.OfType<RadioButton>()
                                                                             .Select(x => x.Text).ToArray();

                string _strOptionChoices = string.Join(";", _strOptionChoice);

                compObj.Option.OptionChoices = _strOptionChoices;
                compObj.Option.OptionValue = _radSelected;

                string _sTestType = Convert.ToString(TestType);
                // For an enabled row both option fields are replaced by the test type's unit, so
                // the radio values read above are kept only for disabled rows; for test type "C"
                // both become "pF".
                if (compObj.DisableLoadComp != "DisableLoadComp")
                {
                    compObj.Option.OptionChoices = UnitUsed(_sTestType);
                    compObj.Option.OptionValue = UnitUsed(_sTestType);
                }

                // Range1 is copied from the original object at the same index, which relies on the
                // rows keeping the order of CompensationObjects.
                compObj.Option.Range1 = CompensationAny.CompensationObjects[i].Option.Range1;

                // Only enabled rows are range checked, using the label, the original Range1, the
                // unit and the parsed value; disabled rows carry no value to check.
                if (compObj.DisableLoadComp != "DisableLoadComp")
                {
                    InputValidationService.ValidateInputRange(compObj.Label, CompensationAny.CompensationObjects[i].Option.Range1, compObj.Option.OptionValue, compObj.Value);
                }

               listObj.Add(compObj);
            }

            return listObj;
        }

        /// <summary>
        /// Changes and returns the same object passed to Initialize_ICompensation: the label and
        /// note are read back from the group box and note label, and the object list is replaced by
        /// freshly built objects.
        /// </summary>
        public ICompensationAny GetCompensation(Model.Enums.EnumTestType TestType)
        {
            Model.Enums.EnumTestType _enumTestType = TestType;
            CompensationAny.Label = this.gbCompensation.Text;
            CompensationAny.Note = this.lblNote.Text;
            CompensationAny.CompensationObjects = GetCompensationObjectsOptionsValue(_enumTestType);

            return CompensationAny;
        }

        /// <summary>
        /// Always acts on row 0's text box, whichever check box raised the event. Checking resets
        /// the value to "0", dropping any earlier number; clearing blanks and disables the box and
        /// sets the flag that the next read-back starts from.
        /// </summary>
        private void chkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBox[0].Checked == true)
            {
                this.textBox2[0].Enabled = true;
                this.textBox2[0].Text = "0";
                this._strDisLoadComp = string.Empty;
            }
            else
            {
                this.textBox2[0].Enabled = false;
                this.textBox2[0].Text = "";
                this._strDisLoadComp = "DisableLoadComp";
            }
        }

        /// <summary>
        /// returns the unit of measurement to be displayed in Load Comp option if its checked
        /// </summary>
        /// <param name="TestType"></param>
        /// <returns></returns>
        private string UnitUsed(string TestType)
        {
            string strInput;
            // Keys are the test-type enum names. Types without a unit, such as ratio and dual
            // tests, and any unknown name fall back to an empty string, which is then used both as
            // the caption beside a value and as the option value stored for enabled rows.
            switch (TestType)
            {
                case "R": //Resistance
                    strInput = "mOhm";
                    break;
                case "R2": //Dual Resistance
                    strInput = "";
                    break;
                case "LS": //Series Inductance
                    strInput = "nH";
                    break;
                case "LP": //Parallel Inductance
                    strInput = "nH";
                    break;
                case "L2": //Dual Inductance
                    strInput = "";
                    break;
                case "LSB": //Balanced Series Inductance
                    strInput = "nH";
                    break;
                case "LPB": //Balanced Parallel Inductance
                    strInput = "nH";
                    break;
                case "LL": //Leakage Inductance
                    strInput = "nH";
                    break;
                case "Z": //Impedance
                    strInput = "mOhm";
                    break;
                case "ZB": //Balanced Impedance
                    strInput = "mOhm";
                    break;
                case "RLS": //Series Model
                    strInput = "mOhm";
                    break;
                case "RLP": //Parallel Model
                    strInput = "mOhm";
                    break;
                case "QL": //Inductor Q
                    strInput = "";
                    break;
                case "D": //Dissipation Factor
                    strInput = "";
                    break;
                case "ANGL": //Impedance Angle
                    strInput = "Degs";
                    break;
                case "C": //Capacitance
                    strInput = "pF";
                    break;
                case "C2": //Dual Capacitance
                    strInput = "";
                    break;
                case "TR": //Turns Ratio
                    strInput = "";
                    break;
                case "TRL": //Turns ratio linear
                    strInput = "";
                    break;
                case "LVOC": //Load VOC 
                    strInput = "mV";
                    break;
                case "PHAS": //Phase
                    strInput = "Degs";
                    break;
                case "ILOS": //Insertion Loss
                    strInput = "dB";
                    break;
                case "RLOS": //Return Loss 
                    strInput = "dB";
                    break;
                case "LBAL": //Longitudinal Balance 
                    strInput = "dB";
                    break;
                case "GBAL": //Balun GBAL 
                    strInput = "dB";
                    break;
                case "RESP": //Response 
                    strInput = "dB";
                    break;
                case "MAGI": //AC Hi-Pot Current Test 
                    strInput = "mA";
                    break;
                case "VOC": //Transformer VOC
                    strInput = "mV";
                    break;
                case "WATT": //Wattage
                    strInput = "mW";
                    break;
                case "STRW": //Core Stress Wattage
                    strInput = "W";
                    break;
                case "ILK": //Leakage Current
                    strInput = "mA";
                    break;
                case "MAGX": //AC Hi-Pot Current AC 
                    strInput = "mA";
                    break;
                case "VOCX": //Transformer VOC AC 
                    strInput = "mV";
                    break;
                case "WATX": //Wattage AC
                    strInput = "W";
                    break;
                case "STRX": //Core Stress Wattage 
                    strInput = "W";
                    break;
                case "LSBX": //Balanced Series Inductance AC 
                    strInput = "nH";
                    break;
                case "LPBX": //Balanced Parallel Inductance AC 
                    strInput = "nH";
                    break;
                case "ZBX": //Balanced Impedance AC 
                    strInput = "mOhm";
                    break;
                case "IR": //Insulation Resistance
                    strInput = "MOhms";
                    break;
                case "HPDC": //DC Hi-pot Current 
                    strInput = "uA";
                    break;
                case "HPAC": //AC Hi-pot
                    strInput = "mA";
                    break;
                case "DCRT": //DCRT
                    strInput = "V";
                    break;
                case "ACRT": //ACRT
                    strInput = "V";
                    break;
                case "DCVB": //DCBD 
                    strInput = "V";
                    break;
                case "ACVB": //ACBD
                    strInput = "V";
                    break;
                case "SURG": //Surge
                    strInput = "mVsec";
                    break;
                case "MAGP": //AC Current Hi-pot Pin Protection 
                    strInput = "mA";
                    break;
                case "VOCP": //Transformer VOC Pin Protection 
                    strInput = "mV";
                    break;
                case "WATP": //Wattage Pin Protection 
                    strInput = "W";
                    break;
                case "STRP": //Core Stress Wattage Pin Protection 
                    strInput = "W";
                    break;
                case "PWRF": //Power Factor 
                    strInput = "";
                    break;
                case "VS": //Volt-Second 
                    strInput = "uVs";
                    break;
                case "HPF": //AC Hi-Pot Fast 
                    strInput = "uA";
                    break;
                case "IRF": //  Isolation Resistance Fast Guard 
                    strInput = "MOhm";
                    break;
                default:
                    strInput = "";
                    break;
            }
            return strInput;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Only the group box and note label are built here; all rows are added later by
        /// Initialize_ICompensation into the same group box, which fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbCompensation = new GroupBox();
            this.lblNote = new Label();
            this.gbCompensation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCompensation
            // 
            this.gbCompensation.Controls.Add(this.lblNote);
            this.gbCompensation.Dock = DockStyle.Fill;
            this.gbCompensation.Location = new System.Drawing.Point(0, 0);
            this.gbCompensation.Name = "gbCompensation";
            this.gbCompensation.Size = new System.Drawing.Size(452, 85);
            this.gbCompensation.TabIndex = 0;
            this.gbCompensation.TabStop = false;
            this.gbCompensation.Text = "Compensation";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(11, 56);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(0, 13);
            this.lblNote.TabIndex = 0;
            // 
            // CompensationAnyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbCompensation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "CompensationAnyUserControl";
            this.Size = new System.Drawing.Size(452, 85);
            this.gbCompensation.ResumeLayout(false);
            this.gbCompensation.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
