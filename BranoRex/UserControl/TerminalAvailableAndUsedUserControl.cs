/*
 * Shows terminal names in two multi-select lists, "available" and "used", and moves the selected
 * names between them with the buttons or by double-clicking a list. Initialize_ITerminal fills the
 * lists from the stored semicolon-separated strings, or from the distinct winding values when both
 * strings are blank. It keeps the passed object so that GetTerminalAvailableAndUsed can later join
 * the lists back into that same object. Clicks and double-clicks are also passed on to the parent
 * through public events.
 */
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BranoRex.Properties;

namespace BranoRex.UserControl
{
    public partial class TerminalAvailableAndUsedUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalAvailableAndUsed TerminalAvailableAndUsed { get; set; }
        public List<Winding> Windings { get; set; }

        private readonly List<string> _terminals;

        /// <summary>
        /// Each event is raised with this control as sender. Move handlers wired in
        /// InitializeComponent run before the constructor's lambdas, so the items have already
        /// moved when a subscriber hears about it.
        /// </summary>
        public event EventHandler OnUserControlBtnAdd_Clicked;
        public event EventHandler OnUserControlBtnRemove_Clicked;
        public event EventHandler OnUserControlDoubleClickAdd;
        public event EventHandler OnUserControlDoubleClickRemove;

        public TerminalAvailableAndUsedUserControl()
        {
            InitializeComponent();
            _terminals = new List<string>();

            //List of (user control) EVENTS
            this.btnAdd.Click += (s, e) => OnUserControlBtnAdd_Clicked?.Invoke(this, e);
            this.btnRemove.Click += (s, e) => OnUserControlBtnRemove_Clicked?.Invoke(this, e);
            this.lbxAvailable.DoubleClick += (s, e) => OnUserControlDoubleClickAdd?.Invoke(this, e);
            this.lbxUsed.DoubleClick += (s, e) => OnUserControlDoubleClickRemove?.Invoke(this, e);
        }
        /// <summary>
        ///     Get the Terminal from ITerminalAvailableUsed type
        /// </summary>
        /// <param name="terminalAvailableAndUsed"></param>
        /// <param name="windings"></param>
        public void Initialize_ITerminal(ITerminalAvailableAndUsed terminalAvailableAndUsed, List<Winding> windings)
        {
            Windings = new List<Winding>();
            Windings = windings;

            var terminalDataSource = new List<string>();
            // Duplicate winding values collapse to one entry. For example, windings valued "1",
            // "2", "1" give the terminals "1" and "2".
            terminalDataSource.AddRange(windings.Select(x => x.Value).Distinct().ToList());

            gpTerminal.Text = terminalAvailableAndUsed.Label;
            //if available and used have value FROM XML
            if (!String.IsNullOrWhiteSpace(terminalAvailableAndUsed.Available) || !String.IsNullOrWhiteSpace(terminalAvailableAndUsed.Used))
            {
                var splitAvailable = terminalAvailableAndUsed.Available.Split(';');
                // Splitting "" yields one empty element, so this check keeps a blank entry out of
                // the list.
                if (terminalAvailableAndUsed.Available != "")
                {
                    foreach (var s in splitAvailable)
                    {
                        lbxAvailable.Items.Add(s);
                    }
                }

                var splitUsed = terminalAvailableAndUsed.Used.Split(';');
                if (terminalAvailableAndUsed.Used != "")
                {
                    foreach (var s in splitUsed)
                    {
                        lbxUsed.Items.Add(s);
                    }
                }
            }
            //if available and used have no value, populate terminals from DUT view
            else
            {
                foreach (string terminal in terminalDataSource)
                {
                    lbxAvailable.Items.Add(terminal);
                }
            }

            // GetTerminalAvailableAndUsed writes into this same instance, so this method, or
            // setting the property, has to come first.
            TerminalAvailableAndUsed = terminalAvailableAndUsed;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // SelectedItem is non-null when at least one item is selected. With nothing selected
            // the button shows a message, whereas a double-click does nothing.
            if (lbxAvailable.SelectedItem != null)
            {
                MoveSelectedItems(lbxAvailable, lbxUsed);
            }
            else
            {
                MessageBox.Show(Resources.NoItemSelected);
            }

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lbxUsed.SelectedItem != null)
            {
                MoveSelectedItems(lbxUsed, lbxAvailable);
            }
            else
            {
                MessageBox.Show(Resources.NoItemSelected);
            }

        }

        /// <summary>
        /// Moves the selected items to the end of the other list, in list order. The selection is
        /// copied first, since Mono keeps the selected indices when an item is removed.
        /// </summary>
        private static void MoveSelectedItems(ListBox from, ListBox to)
        {
            // Relative order is kept. For example, Available [A,B,C] with A and C selected, and
            // Used [X], end up as Available [B] and Used [X,A,C].
            foreach (var item in from.SelectedItems.Cast<object>().ToList())
            {
                to.Items.Add(item);
                from.Items.Remove(item);
            }
            // Leaves the source list with no selection after its items have gone.
            from.ClearSelected();
        }

        /// <summary>
        ///     Get the Terminal from User Control entries - IParameter
        /// </summary>
        /// <returns></returns>
        public ITerminalAvailableAndUsed GetTerminalAvailableAndUsed()
        {
            // This is the inverse of the split in Initialize_ITerminal. [A,B,C] gives "A;B;C", one
            // item gives "A", and an empty list gives "".
            var terminalTextAvailable = new StringBuilder();
            var itemsFromAvailable = lbxAvailable.Items;
            for (var i = 0; i < lbxAvailable.Items.Count; i++)
            {
                if (i == 0)
                {
                    terminalTextAvailable.Append(itemsFromAvailable[i]);
                }
                else
                {
                    terminalTextAvailable.Append(";" + itemsFromAvailable[i]?.ToString());
                }
            }

            // This updates the object given to Initialize_ITerminal in place rather than building
            // a new one, and the same reference is returned.
            TerminalAvailableAndUsed.Available = terminalTextAvailable.ToString();

            var terminalTextUsed = new StringBuilder();
            var itemsFromUsed = lbxUsed.Items;
            for (var i = 0; i < lbxUsed.Items.Count; i++)
            {
                if (i == 0)
                {
                    terminalTextUsed.Append(itemsFromUsed[i]);
                }
                else
                {
                    terminalTextUsed.Append(";" + itemsFromUsed[i]?.ToString());
                }
            }

            TerminalAvailableAndUsed.Used = terminalTextUsed.ToString();

            return TerminalAvailableAndUsed;
        }

        /// <summary>
        /// Throws when the list is empty. The message puts the terminal label between two resource
        /// strings.
        /// </summary>
        private void ValidateUsedList(ListBox listBox, string terminalLabel)
        {
            if (listBox.Items.Count == 0)
            {
                throw new Exception(Resources.MustBeFilled1 + " " + terminalLabel + " " + Resources.MustBeFilled2);
            }
        }

        private void lbxAvailable_DoubleClick(object sender, EventArgs e)
        {
            Add();
        }

        /// <summary>
        /// Shared by the double-click handler, and unlike btnAdd_Click it stays silent when nothing
        /// is selected.
        /// </summary>
        private void Add()
        {
            if (lbxAvailable.SelectedItem != null)
            {
                MoveSelectedItems(lbxAvailable, lbxUsed);
            }
        }

        private void lbxUsed_DoubleClick(object sender, EventArgs e)
        {
            Remove();
        }

        private void Remove()
        {
            if (lbxUsed.SelectedItem != null)
            {
                MoveSelectedItems(lbxUsed, lbxAvailable);
            }
        }
    }
}
