/*
 * Offers the distinct winding values as high and low terminal choices in two drop-down lists,
 * preselecting the terminals stored on the passed object. Initialize_ITerminal must run first,
 * because GetTerminalHighAndLow reuses its windings and object. GetTerminalHighAndLow reads both
 * choices, runs them through InputValidationService, then writes them onto that object. Selection
 * changes are passed on through public events.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BranoRex.UserControl
{
    public partial class TerminalHighAndLowUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalHighAndLow TerminalHighAndLow { get; set; }
        public List<Winding> Windings { get; set; }
        public event System.EventHandler OnUserControlCbxHighTerminal_Change;
        public event System.EventHandler OnUserControlCbxLowTerminal_Change;

        public TerminalHighAndLowUserControl()
        {
            InitializeComponent();

            this.cbxHighTerminal.SelectedIndexChanged += (s, e) => OnUserControlCbxHighTerminal_Change?.Invoke(this, e);
            this.cbxLowTerminal.SelectedIndexChanged += (s, e) => OnUserControlCbxLowTerminal_Change?.Invoke(this, e);
        }

        /// <summary>
        ///     Get the Terminal from ITerminalHighAndLow type
        /// </summary>
        /// <param name="terminalHighAndLow"></param>
        /// <param name="windings"></param>
        public void Initialize_ITerminal(ITerminalHighAndLow terminalHighAndLow, List<Winding> windings)
        {
            Windings = new List<Winding>();
            Windings = windings;

            var terminalDataSource = new List<string>();
            terminalDataSource.AddRange(windings.Select(x => x.Value).Distinct().ToList());

            // Each combo box gets its own array. Two controls bound to the same data source share
            // one currency manager, so choosing in one list would move the other.
            var highTerminalDataSource = new string[terminalDataSource.Count];
            var lowTerminalDataSource = new string[terminalDataSource.Count];
            terminalDataSource.CopyTo(highTerminalDataSource);
            terminalDataSource.CopyTo(lowTerminalDataSource);

            cbxHighTerminal.DataSource = highTerminalDataSource;
            cbxLowTerminal.DataSource = lowTerminalDataSource;

            TerminalHighAndLow = terminalHighAndLow;
            iTerminalHighAndLow.Text = terminalHighAndLow.Label;
            // Setting DataSource leaves the first item selected, so a blank stored value is
            // cleared to -1 explicitly. A stored value missing from the windings also gives -1
            // from IndexOf. For example, values [1,2,3] with HighTerminal "2" select index 1.
            // These assignments raise the change events during initialization.
            this.cbxHighTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLow.HighTerminal)
                ? -1
                : Array.IndexOf(highTerminalDataSource, TerminalHighAndLow.HighTerminal);
            this.cbxLowTerminal.SelectedIndex = string.IsNullOrWhiteSpace(terminalHighAndLow.LowTerminal)
                ? -1
                : Array.IndexOf(lowTerminalDataSource, TerminalHighAndLow.LowTerminal);
        }

        private void cbxHighTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cbxLowTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        ///     Get the Terminal from User Control entries - IParameter
        /// </summary>
        /// <returns></returns>
        public ITerminalHighAndLow GetTerminalHighAndLow(out bool changeRequested, EnumTestType TestType)
        {
            // With DropDownList style, Text is the selected entry, or "" when nothing is selected.
            var highTerminal = cbxHighTerminal.Text.ToString();
            var lowTerminal = cbxLowTerminal.Text.ToString();

            // Windings from Initialize_ITerminal feed validation. The values are written back only
            // after it returns, and changeRequested passes on its result.
            InputValidationService.ValidateTerminalValues(Windings, highTerminal, lowTerminal, out var outChangeRequested, TestType, out var declined);

            // If validation throws, these assignments are skipped and the object keeps its earlier
            // terminals.
            TerminalHighAndLow.HighTerminal = highTerminal;
            TerminalHighAndLow.LowTerminal = lowTerminal;

            changeRequested = outChangeRequested;

            return TerminalHighAndLow;
        }
    }
}
