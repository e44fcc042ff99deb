/*
 * Builds a wait-settings editor at run time from an IWait object and turns the edited controls
 * back into that object. Initialize_IWait must run first: it sizes the control arrays, keeps the
 * IWait in Wait, and adds a "Duration" radio with a value box and option radios. It also adds a
 * "Wait for User" radio for each later row. A shared handler enables or clears the duration inputs
 * as the radios change, and GetWait rebuilds WaitObjects from the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Model.TestType.Interface;
using Service;

namespace BranoRex.UserControl;

public partial class WaitUserControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Holds one panel per row for the option radios; only index 0 is filled.
    /// </summary>
    public System.Windows.Forms.Panel[] gbWaitOptions2;
    public System.Windows.Forms.RadioButton[] rbtnWaitOptions;

    public System.Windows.Forms.TextBox[] textBox2;
    /// <summary>
    /// Its Length, set in Initialize_IWait, decides how many rows GetWaitObjectsOptionsValue
    /// visits.
    /// </summary>
    public System.Windows.Forms.Label[] label2;
    /// <summary>
    /// Row 0 is "Duration" and later rows are "Wait for User"; all sit in gbWait, so checking one
    /// unchecks the others.
    /// </summary>
    public System.Windows.Forms.RadioButton[] rbtnBox;

    public WaitUserControl()
    {
        InitializeComponent();
    }

    public Model.TestType.Interface.IWait Wait { get; set; }

    public void Initialize_IWait(Model.TestType.Interface.IWait wait, Model.Enums.EnumTestType TestType)
    {
        string testType = Convert.ToString(TestType);
        // With zero wait objects the loop never runs and no radios are added.
        int intC = wait.WaitObjects.Count;
        // Wait objs require atleast two, otherwise dynamic controls get mixed up.

        if (intC == 1)
        {
            // The padded row only takes the else branch, which reads no WaitObjects entry, so a
            // one-item list is never indexed past its end.
            intC = 2;
        }

        gbWaitOptions2 = new System.Windows.Forms.Panel[intC];
        rbtnWaitOptions = new System.Windows.Forms.RadioButton[intC];

        textBox2 = new System.Windows.Forms.TextBox[intC];
        label2 = new System.Windows.Forms.Label[intC];
        rbtnBox = new System.Windows.Forms.RadioButton[intC];

        Wait = wait;
        gbWait.Text = Wait.Label;
        int intXValue1 = 140;

        for (int i = 0; i < intC; i++)
        {
            if (i == 0)
            {
                rbtnBox[i] = new System.Windows.Forms.RadioButton();

                // The marker "DisableDuration" on the first object means the duration is switched
                // off.
                if (Wait.WaitObjects[0].DisableDuration == "DisableDuration")
                {
                    rbtnBox[i].Checked = false;
                }
                else
                {
                    rbtnBox[i].Checked = true;
                }

                // Attached after Checked is set, so the initial state does not trigger the handler
                // and reset the box to "0".
                rbtnBox[i].CheckedChanged += chkbox_CheckedChanged;
                rbtnBox[i].Text = "Duration";
                rbtnBox[i].Location = new System.Drawing.Point(15, 22);
                rbtnBox[i].Size = new System.Drawing.Size(120, 17);

                gbWait.Controls.Add(rbtnBox[i]);

                // Textbox
                this.textBox2[i] = new System.Windows.Forms.TextBox ();
                textBox2[i].Location = new System.Drawing.Point(intXValue1, 19 + i * 25);
                textBox2[i].Size = new System.Drawing.Size(77, 20);

                if (Wait.WaitObjects[0].DisableDuration == "DisableDuration")
                {
                    textBox2[i].Text = "";
                    textBox2[i].Enabled = false;
                }
                else
                {
                    textBox2[i].Text = Wait.WaitObjects[i].Value.ToString();
                    textBox2[i].Enabled = true;
                }

                // Groupbx
                this.gbWaitOptions2[i] = new System.Windows.Forms.Panel();
                gbWaitOptions2[i].Location = new System.Drawing.Point(intXValue1 + 86, 9 + i * 25);
                gbWaitOptions2[i].Size = new System.Drawing.Size(235, 30);

                // Label
                if (Wait.WaitObjects[i].Label == "Duration")
                {
                    System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                    label.AutoSize = true;
                    label.Location = new System.Drawing.Point(6, 13);
                    label.Size = new System.Drawing.Size(75, 18);
                    gbWaitOptions2[i].Controls.Add(label);
                }
                // RBTN
                string[] strArray = Wait.WaitObjects[i].Option.OptionChoices.Split(';');
                this.rbtnWaitOptions = new System.Windows.Forms.RadioButton[strArray.Length];

                // Option radios are built only for two or more choices with a non-empty first one.
                if ((strArray.Length != 0) && (strArray[0] != "") && (strArray.Length > 1))
                {
                    for (int j = 0; j < strArray.Length; j++)
                    {
                        this.rbtnWaitOptions[j] = new System.Windows.Forms.RadioButton();

                        rbtnWaitOptions[j].AutoSize = true;
                        rbtnWaitOptions[j].Text = strArray[j];
                        int intCharLen = 0;

                        if (j != 0 && j != strArray.Length)
                        {
                            // Shifts right 12 pixels per character the previous choice has beyond
                            // three; for "mSec;Sec" the second button lands at 6 + 45 + 12 = 63.
                            intCharLen = strArray[j - 1].Length > 3 ? ((strArray[j - 1].Length - 3) * 12) : 0;
                        }

                        rbtnWaitOptions[j].Location = new System.Drawing.Point(6 + (j * 45) + intCharLen, 13);
                        rbtnWaitOptions[j].Size = new System.Drawing.Size(75, 18);

                        // If no choice matches OptionValue, nothing is checked and
                        // GetWaitObjectsOptionsValue later reads null.
                        if (rbtnWaitOptions[j].Text == Wait.WaitObjects[i].Option.OptionValue)
                        {
                            rbtnWaitOptions[j].Checked = true;
                        }

                        gbWaitOptions2[i].Controls.Add(rbtnWaitOptions[j]);
                    }
                }

                gbWait.Location = new System.Drawing.Point(gbWait.Location.X, gbWait.Location.Y);
                gbWait.Controls.Add(gbWaitOptions2[i]);
                gbWait.Controls.Add(textBox2[i]);
                gbWait.Controls.Add(label2[i]);
            }
            else
            {
                rbtnBox[i] = new System.Windows.Forms.RadioButton();

                // Takes the opposite state of Duration; when Duration starts off, the row-0 inputs
                // are disabled and emptied here too.
                if (rbtnBox[0].Checked)
                {
                    rbtnBox[i].Checked = false;
                }
                else
                {
                    rbtnBox[i].Checked = true;
                    textBox2[0].Enabled = false;
                    gbWaitOptions2[0].Enabled = false;
                    textBox2[0].Text = "";
                }

                rbtnBox[i].CheckedChanged += chkbox_CheckedChanged;
                rbtnBox[i].Text = "Wait for User";
                rbtnBox[i].Location = new System.Drawing.Point(15, 22 + (i) * 25);
                rbtnBox[i].Size = new System.Drawing.Size(120, 17);

                gbWait.Controls.Add(rbtnBox[i]);
            }
        }
    }

    /// <summary>
    /// Maps a test-type name to a unit label: "WAIT" gives "mSec", anything else an empty string.
    /// </summary>
    string UnitUsed(string TestType)
    {
        switch (TestType)
        {
            case "WAIT":
                return "mSec";
            default:
                return "";
        }
    }

    /// <summary>
    /// Only rbtnBox[0] decides the outcome. Emptying the box matters because
    /// GetWaitObjectsOptionsValue treats empty text as a disabled duration, and re-enabling sets it
    /// to 0 instead of the earlier value.
    /// </summary>
    private void chkbox_CheckedChanged(object sender, System.EventArgs e)
    {
        if (rbtnBox[0].Checked)
        {
            textBox2[0].Enabled = true;
            gbWaitOptions2[0].Enabled = true;
            textBox2[0].Text = "0";
        }
        else
        {
            textBox2[0].Enabled = false;
            gbWaitOptions2[0].Enabled = false;
            textBox2[0].Text = "";
        }
    }

    public Model.TestType.Interface.IWait GetWait(Model.Enums.EnumTestType TestType)
    {
        Model.Enums.EnumTestType _enmTestType = TestType;
        // The caption is written back first; if parsing or validation throws, WaitObjects is left
        // unchanged.
        Wait.Label = gbWait.Text;
        Wait.WaitObjects = GetWaitObjectsOptionsValue(_enmTestType);
        return Wait;
    }

    public System.Collections.Generic.List<IWaitObject> GetWaitObjectsOptionsValue(Model.Enums.EnumTestType TestType)
    {
        // Only the i == 0 branch adds an object, so the list holds at most one entry however many
        // rows exist.
        int intC = label2.Length;

        System.Collections.Generic.List<Model.TestType.Interface.IWaitObject> waitObjs = [];

        for (int i = 0; i < intC; i++)
        {
            Model.TestType.Interface.WaitObject waitObj = new();

            if (i == 0)
            {
                waitObj.Label = "Duration";

                // Other text goes through float.Parse, which throws on non-numeric input.
                if (string.IsNullOrEmpty(textBox2[i].Text))
                {
                    waitObj.DisableDuration = "DisableDuration";
                }
                else
                {
                    waitObj.Value = float.Parse(textBox2[i].Text);
                }

                // Null when no option is checked or no radios were built.
                string strOption = gbWaitOptions2[i].Controls.OfType<RadioButton>()
                                                    .Where(radioButton => radioButton.Checked)
                                                    .Select(x => x.Text)
                                                    .FirstOrDefault();

                // Get option choices
                string[] strArrayOptionChoices = gbWaitOptions2[i].Controls.OfType<RadioButton>()
                                                                            .Select(x => x.Text)
                                                                            .ToArray();

                // Rebuilt from the buttons, so a single stored choice, which made no buttons,
                // returns as an empty string.
                string strOptionChoice = string.Join(";", strArrayOptionChoices);

                waitObj.Option.OptionChoices = strOptionChoice;
                waitObj.Option.OptionValue = strOption;
                // Wait.WaitObjects is still the list given to Initialize_IWait here, because
                // GetWait replaces it only after this method returns.
                waitObj.Option.Range1 = Wait.WaitObjects[i].Option.Range1;

                // Input validation
                if (waitObj.DisableDuration != "DisableDuration")
                {
                    // Checks the option's text and the parsed number against the stored range,
                    // only when the duration is enabled.
                    InputValidationService.ValidateInputRangeWait(waitObj.Label, Wait.WaitObjects[i].Option.Range1, waitObj.Option.OptionValue, waitObj.Value);
                }
                waitObjs.Add(waitObj);
            }
        }

        return waitObjs;
    }
}
