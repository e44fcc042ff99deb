/*
 * Builds one row per relay object from an IRelay. Each row has a caption label on the left and, to
 * its right, a panel of radio buttons, one per ';'-separated entry of that object's OptionChoices,
 * with the button matching OptionValue pre-checked. Initialize_IRelay must be called before
 * GetRelay, since it creates the arrays that GetRelayObjectsOptionsValue reads. GetRelay copies
 * the caption and note back into the stored IRelay and replaces its RelayObjects with a list built
 * from the current panel state.
 */
#nullable disable
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.TestType;

namespace BranoRex.UserControl
{
    public partial class RelayUserControl : System.Windows.Forms.UserControl
    {
        public Panel[] gbRelayOptions;
        public RadioButton[] rbtnRelayOptions;
        /// <summary>
        /// Caption label of each row, indexed like gbRelayOptions; its length sets how many rows
        /// are read back.
        /// </summary>
        public System.Windows.Forms.Label[] label2;
        public RelayUserControl()
        {
            InitializeComponent();
        }
        public IRelay Relay { get; set; }
        public void Initialize_IRelay(IRelay relay)
        {
            int count = relay.RelayObjects.Count;
            this.gbRelayOptions = new Panel[count];
            this.rbtnRelayOptions = new RadioButton[count];
            this.label2 = new System.Windows.Forms.Label[count];
            this.Relay = relay;
            this.gbRelay.Text = this.Relay.Label;
            this.lblNote.Text = this.Relay.Note;
            List<string> relayLabelSize = Relay.RelayObjects.Select(x => x.Label).ToList();
            // The string returned for the row labels is measured in a label on a frmSizeEstimate
            // form. That width plus 20 becomes the left offset of every option panel, so all
            // panels line up past the widest caption.
            string longestStringInList = Common.GetLongestStringInList(relayLabelSize);
            frmSizeEstimate frm = new frmSizeEstimate();
            frm.lblUnderEstimate.Text = longestStringInList;
            int labelwidth = frm.lblUnderEstimate.Size.Width;
            int space = labelwidth + 20;
            for (int k = 0; k < count; k++)
            {
                this.label2[k] = new System.Windows.Forms.Label();
                this.label2[k].AutoSize = true;
                // Rows are 25 pixels apart: row k's caption sits at Y = 22 + 25k and its panel at
                // Y = 9 + 25k, e.g. row 2 at 72 and 59.
                this.label2[k].Location = new System.Drawing.Point(14, 22 + (k * 25));
                this.label2[k].Size = new System.Drawing.Size(57, 13);
                this.label2[k].Text = this.Relay.RelayObjects[k].Label;
                this.gbRelayOptions[k] = new Panel();
                this.gbRelayOptions[k].Location = new System.Drawing.Point(space + 19, 9 + (k * 25));
                this.gbRelayOptions[k].Size = new System.Drawing.Size(235, 30);
                var options = this.Relay.RelayObjects[k].Option.OptionChoices.Split(';');
                // Reallocated for every row, so after the loop this field holds only the last
                // row's buttons; reading back uses each panel's own controls.
                this.rbtnRelayOptions = new RadioButton[options.Length];

                for (int i = 0; i < options.Length; i++)
                {
                    this.rbtnRelayOptions[i] = new RadioButton();
                    this.rbtnRelayOptions[i].AutoSize = true;
                    this.rbtnRelayOptions[i].Text = options[i];
                    int spaces = 0;
                    if (i != 0 && i != options.Length)
                    {
                        // Same gap rule as the polarity control. For "ON;OFF" the first option has
                        // only two characters, so the second button stays at 6 + 45 = 51.
                        spaces = (options[i - 1].Length > 3) ? (options[i - 1].Length - 3) * 12 : 0;
                    }
                    this.rbtnRelayOptions[i].Location = new System.Drawing.Point(6 + i * 45 + spaces, 13);
                    this.rbtnRelayOptions[i].Size = new System.Drawing.Size(75, 18);

                    if (this.rbtnRelayOptions[i].Text == this.Relay.RelayObjects[k].Option.OptionValue)
                    {
                        this.rbtnRelayOptions[i].Checked = true;
                    }
                    this.gbRelayOptions[k].Controls.Add(this.rbtnRelayOptions[i]);
                }
                this.gbRelay.Location = new System.Drawing.Point(this.gbRelay.Location.X, this.gbRelay.Location.Y);
                this.gbRelay.Controls.Add(this.gbRelayOptions[k]);
                this.gbRelay.Controls.Add(this.label2[k]);
            }
        }
        public List<IRelayObject> GetRelayObjectsOptionsValue()
        {
            var length = label2.Length;
            List<IRelayObject> relayObjects = new List<IRelayObject>();
            for (int i = 0; i < length; i++)
            {
                var relayObject = new Model.TestType.Interface.RelayObject();
                relayObject.Label = this.label2[i].Text;
                // FirstOrDefault yields null, not an empty string, when no button in the row is
                // checked.
                string checkedOption = this.gbRelayOptions[i].Controls.OfType<RadioButton>()
                    .Where(radioButton => radioButton.Checked)
                    .Select(x => x.Text)
                    .FirstOrDefault();
                string[] allOptions = this.gbRelayOptions[i].Controls.OfType<RadioButton>()
                    .Select(x => x.Text)
                    .ToArray();
                // Buttons were added in split order, so joining their texts with ';' rebuilds each
                // row's choices list.
                string convertAllOptions = string.Join(";", allOptions);
                relayObject.Option.OptionChoices = convertAllOptions;
                relayObject.Option.OptionValue = checkedOption;
                relayObjects.Add(relayObject);
            }
            return relayObjects;
        }
        public IRelay GetRelay()
        {
            this.Relay.Label = this.gbRelay.Text;
            this.Relay.Note = this.lblNote.Text;
            // The list is replaced with new RelayObject instances, so references to the previous
            // objects are not updated.
            this.Relay.RelayObjects = GetRelayObjectsOptionsValue();
            return Relay;
        }
    }
}
