/*
 * Binds high and low terminal drop-downs to the distinct winding values and shows a labelled
 * numeric value and an option label from an ITerminalInputAndOutput. Initialize_ITerminal must run
 * first to keep the windings and model; GetTerminalInputAndOutput validates high and low, then
 * writes both terminals, a new TextValue and the option label back onto that same object and
 * returns it.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    public partial class TerminalInputAndOutputUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalInputAndOutput TerminalInputAndOutput { get; set; }
        public List<Winding> Windings { get; set; }

        public TerminalInputAndOutputUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ITerminal(ITerminalInputAndOutput terminalInputAndOutput, List<Winding> windings)
        {
            Windings = new List<Winding>();
            Windings = windings;
            var termials = new List<string>();
            termials.AddRange(windings.Select(x => x.Value).Distinct().ToList());

            // Separate arrays stop the two boxes from sharing one currency position, which would
            // tie their selections together.
            string[] HighTerm = new string[termials.Count];
            string[] LowTerm = new string[termials.Count];

            termials.CopyTo(HighTerm);
            termials.CopyTo(LowTerm);

            cbxHighTerminal.DataSource = HighTerm;
            cbxLowTerminal.DataSource = LowTerm;

            lblTextLabel.Text = terminalInputAndOutput.TextValue.Label;
            txtValue.Text = terminalInputAndOutput.TextValue.Value.ToString();
            lblOption.Text = terminalInputAndOutput.OptionUnitValue.OptionValue;

            TerminalInputAndOutput = terminalInputAndOutput;

            // A blank or unlisted stored terminal gives -1, leaving the box empty.
            cbxHighTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalInputAndOutput.HighTerminal) ? -1 : Array.IndexOf(HighTerm, TerminalInputAndOutput.HighTerminal);
            cbxLowTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalInputAndOutput.LowTerminal) ? -1 : Array.IndexOf(LowTerm, TerminalInputAndOutput.LowTerminal);
        }

        private void cbxHighTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbxLowTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        public ITerminalInputAndOutput GetTerminalInputAndOutput(out bool changeRequested, EnumTestType TestType)
        {
            string High = cbxHighTerminal.Text.ToString();
            string Low = cbxLowTerminal.Text.ToString();

            InputValidationService.ValidateTerminalValues(Windings, High, Low, out changeRequested, TestType, out _);

            TerminalInputAndOutput.HighTerminal = High;
            TerminalInputAndOutput.LowTerminal = Low;
            // Blank text becomes 0; other text goes through float.Parse, which throws on
            // non-numeric input before the TextValue is assigned, after the terminals above are
            // already written.
            var textValue = new Model.TestType.Interface.TextValue()
            {
                Label = lblTextLabel.Text,
                Value = string.IsNullOrWhiteSpace(txtValue.Text) ? 0 : float.Parse(txtValue.Text)
            };

            TerminalInputAndOutput.TextValue = textValue;
            // The option label is not editable here, so this writes back the value shown at
            // initialization.
            TerminalInputAndOutput.OptionUnitValue.OptionValue = lblOption.Text;
            
            return TerminalInputAndOutput;
        }
    }
}
