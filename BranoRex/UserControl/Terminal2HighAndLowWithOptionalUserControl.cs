/*
 * A Windows Forms control that lets the user pick winding values for two high/low terminal pairs
 * and one optional terminal, then writes those picks back into a terminal settings object.
 * Initialize_ITerminal has to run first. It stores the windings and the settings object, fills the
 * five combo boxes from the distinct winding values and preselects the saved values.
 * GetTerminalHighAndLowWithCommon then reads the five picks and runs the pair checks and the
 * optional-terminal check through InputValidationService. It writes the picks into that same
 * object and reports the outcome through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Holds one group box that fills the control. The group box contains a panel for each terminal
    /// pair and a label and combo box row for the optional terminal.
    /// </summary>
    public class Terminal2HighAndLowWithOptionalUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The combo boxes have no items until Initialize_ITerminal gives them data sources.
        /// </summary>
        public Terminal2HighAndLowWithOptionalUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by Initialize_ITerminal, changed in place by GetTerminalHighAndLowWithCommon and
        /// returned by it as the same reference. It is null until Initialize_ITerminal runs.
        /// </summary>
        public ITerminal2HighAndLowWithOptional Terminal2HighAndLowWithOptional { get; set; }
        /// <summary>
        /// Kept for the terminal validation in GetTerminalHighAndLowWithCommon.
        /// </summary>
        public List<Winding> Windings { get; set; }

        /// <summary>
        /// windings, the settings object and its Terminal1, Terminal2 and OptionalTerminal members
        /// are all dereferenced here, so none may be null. Example: winding values H1, H2, H1 give
        /// the items H1, H2, and a saved HighTerminal of H2 selects index 1.
        /// </summary>
        public void Initialize_ITerminal(Model.TestType.Interface.ITerminal2HighAndLowWithOptional terminalHighAndLowWithOptional, List<Winding> windings)
        {
            // The list created here is replaced at once, so Windings ends up as the caller's own
            // list reference.
            Windings = new List<Winding>();
            Windings = windings;
            List<string> windingValues = new List<string>();
            // Duplicate winding values appear only once, so Array.IndexOf below matches a single
            // entry.
            windingValues.AddRange(windings.Select(x => x.Value).Distinct().ToList());

            // Each combo box gets its own array. Combo boxes bound to one shared list in the same
            // binding context share one current position, so picking in one would move the others.
            string[] cbxHighTerminalItems = new string[windingValues.Count];
            string[] cbxLowTerminalItems = new string[windingValues.Count];
            string[] cbxHighTerminal2Items = new string[windingValues.Count];
            string[] cbxLowTerminal2Items = new string[windingValues.Count];
            string[] cbxOptionalTerminalItems = new string[windingValues.Count];

            // Each array was sized to windingValues.Count, so CopyTo fills it exactly from index
            // 0.
            windingValues.CopyTo(cbxHighTerminalItems);
            windingValues.CopyTo(cbxLowTerminalItems);
            windingValues.CopyTo(cbxHighTerminal2Items);
            windingValues.CopyTo(cbxLowTerminal2Items);
            windingValues.CopyTo(cbxOptionalTerminalItems);
            
            // The group box caption comes from the settings object's Label.
            this.iTerminalHighAndLow.Text = terminalHighAndLowWithOptional.Label;
            this.cbxHighTerminal1.DataSource = cbxHighTerminalItems;
            this.cbxLowTerminal1.DataSource = cbxLowTerminalItems;
            this.cbxHighTerminal2.DataSource = cbxHighTerminal2Items;
            this.cbxLowTerminal2.DataSource = cbxLowTerminal2Items;
            cbxOptionalTerminal.DataSource = cbxOptionalTerminalItems;

            // This assignment must come before the label lines below, because they read through
            // this property.
            Terminal2HighAndLowWithOptional = terminalHighAndLowWithOptional;

            lblTerminal1Label.Text = Terminal2HighAndLowWithOptional.Terminal1.Label;  
            // A blank saved value clears the selection. A saved value missing from the winding
            // list also gets -1 from Array.IndexOf, so it shows as no selection.
            cbxHighTerminal1.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithOptional.Terminal1.HighTerminal) ? -1 : Array.IndexOf(cbxHighTerminalItems, Terminal2HighAndLowWithOptional.Terminal1.HighTerminal);
            // SelectedIndex is set after DataSource so that it overrides the default selection
            // that binding a non-empty list applies.
            cbxLowTerminal1.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithOptional.Terminal1.LowTerminal) ? -1 : Array.IndexOf(cbxLowTerminalItems, Terminal2HighAndLowWithOptional.Terminal1.LowTerminal);

            lblTerminal2Label.Text = Terminal2HighAndLowWithOptional.Terminal2.Label;
            cbxHighTerminal2.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithOptional.Terminal2.HighTerminal) ? -1 : Array.IndexOf(cbxHighTerminal2Items, Terminal2HighAndLowWithOptional.Terminal2.HighTerminal);
            cbxLowTerminal2.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithOptional.Terminal2.LowTerminal) ? -1 : Array.IndexOf(cbxLowTerminal2Items, Terminal2HighAndLowWithOptional.Terminal2.LowTerminal);

            lblOptionalTerminalLabel.Text = terminalHighAndLowWithOptional.OptionalTerminal.Label;
            cbxOptionalTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithOptional.OptionalTerminal.Value) ? -1 : Array.IndexOf(cbxOptionalTerminalItems, Terminal2HighAndLowWithOptional.OptionalTerminal.Value);

        }

        private void cbxHighTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbxLowTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the five selections, validates them, and writes them into the object given to
        /// Initialize_ITerminal, which is changed in place and returned. HighLow is true if any
        /// check failed. declined carries the flag from the last pair check that ran. When b is
        /// true, both pair checks are skipped.
        /// </summary>
        public ITerminal2HighAndLowWithOptional GetTerminalHighAndLowWithCommon(out bool HighLow, EnumTestType TestType, out bool declined, bool b)
        {
            // Each flag turns true only when its check reports a problem. If a check is skipped,
            // its flag stays false.
            var terminal1ChangeRequested = false;
            var terminal2ChangeRequested = false;
            var hasOptionalError = false;

            var hasError = false;

            // With no selection, Text is empty, so empty strings reach the validators and the
            // saved settings.
            string cbxHighTerminal1 = this.cbxHighTerminal1.Text.ToString();
            string cbxLowTerminal1 = this.cbxLowTerminal1.Text.ToString();
            // This starts false, so when b is true the second pair's guard passes on it and
            // declined comes out false.
            var blnorNone = false;

            if(!b)
            {

            // ValidateTerminalValues is passed the Windings stored by Initialize_ITerminal.
            InputValidationService.ValidateTerminalValues(Windings, cbxHighTerminal1, cbxLowTerminal1, out terminal1ChangeRequested, TestType, out blnorNone);
            }
            string cbxHighTerminal2 = this.cbxHighTerminal2.Text.ToString();
            string cbxLowTerminal2 = this.cbxLowTerminal2.Text.ToString();

            // The second pair is checked only if the first pair passed and did not set blnorNone.
            // If the first pair fails, terminal2ChangeRequested stays false.
            if (!blnorNone&&!terminal1ChangeRequested && !b)
            {
                InputValidationService.ValidateTerminalValues(Windings, cbxHighTerminal2, cbxLowTerminal2, out terminal2ChangeRequested, TestType, out blnorNone);
            }

            // If the second check ran, declined carries its flag. Otherwise it carries the first
            // check's flag, or false.
            declined = blnorNone;
            // The order is pair 1 high and low, then pair 2 high and low. The optional terminal is
            // validated against this list.
            List<string> terminals = new List<string>() { cbxHighTerminal1, cbxLowTerminal1, cbxHighTerminal2, cbxLowTerminal2 };
            string optionalTerminal = string.Empty;
            optionalTerminal = cbxOptionalTerminal.Text.ToString();
            // The optional terminal is checked against all four pair selections, but only when
            // neither pair failed. With b true, both flags stay false, so this check still runs.
            if (!terminal1ChangeRequested && !terminal2ChangeRequested)
            {
                InputValidationService.ValidateOptionalTerminalValue(terminals, optionalTerminal, out hasOptionalError);
            }

            // Selections are written back even when a check failed, so the caller always sees what
            // the user chose.
            Terminal2HighAndLowWithOptional.Terminal1.HighTerminal = cbxHighTerminal1;
            Terminal2HighAndLowWithOptional.Terminal1.LowTerminal = cbxLowTerminal1;
            Terminal2HighAndLowWithOptional.Terminal2.HighTerminal = cbxHighTerminal2;
            Terminal2HighAndLowWithOptional.Terminal2.LowTerminal = cbxLowTerminal2;
            Terminal2HighAndLowWithOptional.OptionalTerminal.Value = optionalTerminal;

            // Any one of the three failures is enough to report an error.
            if (terminal1ChangeRequested || terminal2ChangeRequested || hasOptionalError)
            {
                hasError = true;
            }

            HighLow = hasError;
            return Terminal2HighAndLowWithOptional;
        }

        /// <summary>
        /// The designer code in this class never assigns components, so Dispose below passes only
        /// to the base class, which disposes the child controls.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 296 by 174 group box, pair panels at x 16 and x 155, and the optional
        /// row at y 126. Every combo box uses DropDownList, so its Text is either one of the bound
        /// items or empty. This is why GetTerminalHighAndLowWithCommon can read Text directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.iTerminalHighAndLow = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTerminal2Label = new System.Windows.Forms.Label();
            this.cbxLowTerminal2 = new System.Windows.Forms.ComboBox();
            this.cbxHighTerminal2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlTerminalHighAndLow1 = new System.Windows.Forms.Panel();
            this.lblTerminal1Label = new System.Windows.Forms.Label();
            this.cbxLowTerminal1 = new System.Windows.Forms.ComboBox();
            this.cbxHighTerminal1 = new System.Windows.Forms.ComboBox();
            this.iTerminalLowLabel = new System.Windows.Forms.Label();
            this.iTerminalHighLabel = new System.Windows.Forms.Label();
            this.cbxOptionalTerminal = new System.Windows.Forms.ComboBox();
            this.lblOptionalTerminalLabel = new System.Windows.Forms.Label();
            this.iTerminalHighAndLow.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlTerminalHighAndLow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // iTerminalHighAndLow
            // 
            this.iTerminalHighAndLow.Controls.Add(this.panel1);
            this.iTerminalHighAndLow.Controls.Add(this.pnlTerminalHighAndLow1);
            this.iTerminalHighAndLow.Controls.Add(this.cbxOptionalTerminal);
            this.iTerminalHighAndLow.Controls.Add(this.lblOptionalTerminalLabel);
            this.iTerminalHighAndLow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iTerminalHighAndLow.Location = new System.Drawing.Point(0, 0);
            this.iTerminalHighAndLow.Name = "iTerminalHighAndLow";
            this.iTerminalHighAndLow.Size = new System.Drawing.Size(296, 174);
            this.iTerminalHighAndLow.TabIndex = 2;
            this.iTerminalHighAndLow.TabStop = false;
            this.iTerminalHighAndLow.Text = "Terminals";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTerminal2Label);
            this.panel1.Controls.Add(this.cbxLowTerminal2);
            this.panel1.Controls.Add(this.cbxHighTerminal2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(155, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 93);
            this.panel1.TabIndex = 7;
            // 
            // lblTerminal2Label
            // 
            this.lblTerminal2Label.AutoSize = true;
            this.lblTerminal2Label.Location = new System.Drawing.Point(28, 4);
            this.lblTerminal2Label.Name = "lblTerminal2Label";
            this.lblTerminal2Label.Size = new System.Drawing.Size(35, 13);
            this.lblTerminal2Label.TabIndex = 7;
            this.lblTerminal2Label.Text = "label1";
            // 
            // cbxLowTerminal2
            // 
            this.cbxLowTerminal2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLowTerminal2.FormattingEnabled = true;
            this.cbxLowTerminal2.Location = new System.Drawing.Point(31, 60);
            this.cbxLowTerminal2.Name = "cbxLowTerminal2";
            this.cbxLowTerminal2.Size = new System.Drawing.Size(87, 21);
            this.cbxLowTerminal2.TabIndex = 6;
            // 
            // cbxHighTerminal2
            // 
            this.cbxHighTerminal2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHighTerminal2.FormattingEnabled = true;
            this.cbxHighTerminal2.Location = new System.Drawing.Point(30, 26);
            this.cbxHighTerminal2.Name = "cbxHighTerminal2";
            this.cbxHighTerminal2.Size = new System.Drawing.Size(87, 21);
            this.cbxHighTerminal2.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Low";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Hi";
            // 
            // pnlTerminalHighAndLow1
            // 
            this.pnlTerminalHighAndLow1.Controls.Add(this.lblTerminal1Label);
            this.pnlTerminalHighAndLow1.Controls.Add(this.cbxLowTerminal1);
            this.pnlTerminalHighAndLow1.Controls.Add(this.cbxHighTerminal1);
            this.pnlTerminalHighAndLow1.Controls.Add(this.iTerminalLowLabel);
            this.pnlTerminalHighAndLow1.Controls.Add(this.iTerminalHighLabel);
            this.pnlTerminalHighAndLow1.Location = new System.Drawing.Point(16, 21);
            this.pnlTerminalHighAndLow1.Name = "pnlTerminalHighAndLow1";
            this.pnlTerminalHighAndLow1.Size = new System.Drawing.Size(133, 93);
            this.pnlTerminalHighAndLow1.TabIndex = 6;
            // 
            // lblTerminal1Label
            // 
            this.lblTerminal1Label.AutoSize = true;
            this.lblTerminal1Label.Location = new System.Drawing.Point(28, 4);
            this.lblTerminal1Label.Name = "lblTerminal1Label";
            this.lblTerminal1Label.Size = new System.Drawing.Size(35, 13);
            this.lblTerminal1Label.TabIndex = 7;
            this.lblTerminal1Label.Text = "label1";
            // 
            // cbxLowTerminal1
            // 
            this.cbxLowTerminal1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLowTerminal1.FormattingEnabled = true;
            this.cbxLowTerminal1.Location = new System.Drawing.Point(31, 60);
            this.cbxLowTerminal1.Name = "cbxLowTerminal1";
            this.cbxLowTerminal1.Size = new System.Drawing.Size(87, 21);
            this.cbxLowTerminal1.TabIndex = 6;
            // 
            // cbxHighTerminal1
            // 
            this.cbxHighTerminal1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHighTerminal1.FormattingEnabled = true;
            this.cbxHighTerminal1.Location = new System.Drawing.Point(30, 26);
            this.cbxHighTerminal1.Name = "cbxHighTerminal1";
            this.cbxHighTerminal1.Size = new System.Drawing.Size(87, 21);
            this.cbxHighTerminal1.TabIndex = 5;
            // 
            // iTerminalLowLabel
            // 
            this.iTerminalLowLabel.AutoSize = true;
            this.iTerminalLowLabel.Location = new System.Drawing.Point(5, 63);
            this.iTerminalLowLabel.Name = "iTerminalLowLabel";
            this.iTerminalLowLabel.Size = new System.Drawing.Size(27, 13);
            this.iTerminalLowLabel.TabIndex = 4;
            this.iTerminalLowLabel.Text = "Low";
            // 
            // iTerminalHighLabel
            // 
            this.iTerminalHighLabel.AutoSize = true;
            this.iTerminalHighLabel.Location = new System.Drawing.Point(4, 29);
            this.iTerminalHighLabel.Name = "iTerminalHighLabel";
            this.iTerminalHighLabel.Size = new System.Drawing.Size(17, 13);
            this.iTerminalHighLabel.TabIndex = 3;
            this.iTerminalHighLabel.Text = "Hi";
            // 
            // cbxOptionalTerminal
            // 
            this.cbxOptionalTerminal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOptionalTerminal.FormattingEnabled = true;
            this.cbxOptionalTerminal.Location = new System.Drawing.Point(108, 126);
            this.cbxOptionalTerminal.Name = "cbxOptionalTerminal";
            this.cbxOptionalTerminal.Size = new System.Drawing.Size(87, 21);
            this.cbxOptionalTerminal.TabIndex = 5;
            // 
            // lblOptionalTerminalLabel
            // 
            this.lblOptionalTerminalLabel.Location = new System.Drawing.Point(16, 126);
            this.lblOptionalTerminalLabel.Name = "lblOptionalTerminalLabel";
            this.lblOptionalTerminalLabel.Size = new System.Drawing.Size(86, 44);
            this.lblOptionalTerminalLabel.TabIndex = 4;
            this.lblOptionalTerminalLabel.Text = "Optional 2nd Energized Hi";
            // 
            // Terminal2HighAndLowWithOptionalUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iTerminalHighAndLow);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "Terminal2HighAndLowWithOptionalUserControl";
            this.Size = new System.Drawing.Size(296, 174);
            this.iTerminalHighAndLow.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTerminalHighAndLow1.ResumeLayout(false);
            this.pnlTerminalHighAndLow1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Most combo boxes and labels are public, so callers can reach them directly. The pair
        /// panels and pair caption labels stay private.
        /// </summary>
        public System.Windows.Forms.GroupBox iTerminalHighAndLow;
        public System.Windows.Forms.ComboBox cbxOptionalTerminal;
        public System.Windows.Forms.Label lblOptionalTerminalLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTerminal2Label;
        public System.Windows.Forms.ComboBox cbxLowTerminal2;
        public System.Windows.Forms.ComboBox cbxHighTerminal2;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlTerminalHighAndLow1;
        private System.Windows.Forms.Label lblTerminal1Label;
        public System.Windows.Forms.ComboBox cbxLowTerminal1;
        public System.Windows.Forms.ComboBox cbxHighTerminal1;
        public System.Windows.Forms.Label iTerminalLowLabel;
        public System.Windows.Forms.Label iTerminalHighLabel;
    }
}
