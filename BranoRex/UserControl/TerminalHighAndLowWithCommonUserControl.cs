/*
 * Lets the user pick high, low and common terminals from the distinct winding values and writes
 * them back onto an ITerminalHighAndLowWithCommon. Initialize_ITerminal must run first, binding
 * the lists and keeping the windings and model object; GetTerminalHighAndLowWithCommon then checks
 * the picks and updates and returns that same object.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Service;
using SchematicDraw;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;

namespace BranoRex.UserControl
{
    public partial class TerminalHighAndLowWithCommonUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalHighAndLowWithCommon TerminalHighAndLowWithCommon { get; set; }
        public List<Winding> Windings { get; set; }

        public TerminalHighAndLowWithCommonUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ITerminal(ITerminalHighAndLowWithCommon terminalHighAndLowWithCommon, List<Winding> windings)
        {
            Windings = new List<Winding>();
            Windings = windings;
            var termials = new List<string>();
            termials.AddRange(windings.Select(x => x.Value).Distinct().ToList());

            string[] HighTerm = new string[termials.Count];
            string[] LowTerm = new string[termials.Count];
            string[] CommonTerm = new string[termials.Count];

            // Each box gets its own array copy, because binding one array to all three would give
            // them one shared currency position, so a pick in one box would move the others.
            termials.CopyTo(HighTerm);
            termials.CopyTo(LowTerm);
            termials.CopyTo(CommonTerm);

            cbxHighTerminal.DataSource = HighTerm;
            cbxLowTerminal.DataSource = LowTerm;
            cbxCommonTerminal.DataSource = CommonTerm;

            TerminalHighAndLowWithCommon = terminalHighAndLowWithCommon;

            iTerminalHighAndLow.Text = terminalHighAndLowWithCommon.Label;
            // A blank stored value gives -1, meaning no selection, and so does a value missing
            // from the list through Array.IndexOf; with terminals H1, X1 and HighTerminal X1 the
            // index is 1.
            cbxHighTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithCommon.HighTerminal) ? -1 : Array.IndexOf(HighTerm, TerminalHighAndLowWithCommon.HighTerminal);
            cbxLowTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLowWithCommon.LowTerminal) ? -1 : Array.IndexOf(LowTerm, TerminalHighAndLowWithCommon.LowTerminal);
            cbxCommonTerminal.SelectedIndex = string.IsNullOrWhiteSpace(TerminalHighAndLowWithCommon.CommonTerminal) ? -1 : Array.IndexOf(CommonTerm, TerminalHighAndLowWithCommon.CommonTerminal); ;
        }

        private void cbxHighTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbxLowTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        public ITerminalHighAndLowWithCommon GetTerminalHighAndLowWithCommon(out bool changeRequested, EnumTestType TestType)
        {
            // Runs before anything is written, so an empty common pick throws and leaves the model
            // unchanged; a DropDownList with no selection has empty text.
            Validate();
            string High = cbxHighTerminal.Text.ToString();
            string Low = cbxLowTerminal.Text.ToString();

            // Only high and low are checked here; the common terminal is not passed.
            InputValidationService.ValidateTerminalValues(Windings, High, Low, out changeRequested, TestType, out _);

            TerminalHighAndLowWithCommon.HighTerminal = cbxHighTerminal.Text.ToString();
            TerminalHighAndLowWithCommon.LowTerminal = cbxLowTerminal.Text.ToString();
            TerminalHighAndLowWithCommon.CommonTerminal = cbxCommonTerminal.Text.ToString();

            return TerminalHighAndLowWithCommon;
        }

        private void Validate()
        {
            if (cbxCommonTerminal.Text == string.Empty)
                throw new System.Exception(Resources.CommonTerminalEmpty);

        }

    }
}
