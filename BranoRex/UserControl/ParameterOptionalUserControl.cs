/*
 * Lays out one row per parameter object: a label, a value textbox and a panel holding a unit label
 * and/or hidden radio buttons for its option choices. The first pass places the controls, with the
 * textbox x position derived from the widest label measured on frmSizeEstimate. The second pass
 * adds the option buttons and puts each row into the group box. Signal option buttons enable or
 * disable the "Nominal V" textbox. GetParameter later reads the rows back, validates each value
 * through InputValidationService and writes the results onto the same parameter objects, so
 * Initialize_Parameters must run first.
 */
using Model.TestType.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Service;
using BranoRex.TestType;
using Service.Helper;

namespace BranoRex.UserControl
{
    public partial class ParameterOptionalUserControl : System.Windows.Forms.UserControl
    {
        #region Member Variable

        /// <summary>
        /// Parallel arrays indexed by parameter object position: one panel, textbox and label per
        /// object.
        /// </summary>
        public Panel[] gbParameterOptions;
        /// <summary>
        /// Reassigned for each parameter in the second loop of Initialize_Parameters, so afterwards
        /// it refers to the last parameter's buttons; elsewhere buttons are reached through their
        /// panels.
        /// </summary>
        public RadioButton[] rbtnParameterOptions;
        public TextBox[] textBox;
        public Label[] label;

        /// <summary>
        /// The same instance is updated in place by GetParameter.
        /// </summary>
        public IParameter Parameter { get; set; }

        #endregion

        #region Sizing Pattern

        public ParameterOptionalUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Cod For Parameter

        public void Initialize_Parameters(IParameter parameter, string TestType)
        {
            int paraObjectCount = parameter.ParametersObjects.Count;

            gbParameterOptions = new Panel[paraObjectCount];
            rbtnParameterOptions = new RadioButton[paraObjectCount];
            textBox = new TextBox[paraObjectCount];
            label = new Label[paraObjectCount];

            Parameter = parameter;

            gbParameter.Text = Parameter.Label;
            lblNote.Text = Parameter.Note;

            List<string> paraLabels = parameter.ParametersObjects.Select(x => x.ParameterLabel).ToList();

            // The longest label is measured so that every textbox lines up just past it.
            string longestLabel = Common.GetLongestStringInList(paraLabels);

            //To get the textbox Locations
            frmSizeEstimate frmSize = new frmSizeEstimate();
            frmSize.lblUnderEstimate.Text = longestLabel;

            int labelWidth = frmSize.lblUnderEstimate.Size.Width;
            // If the measured label is 60 px wide, textboxes sit at x 80 and option panels at x
            // 166 (80 + 86).
            int textBoxLocation = labelWidth + 20;

            bool VoltageRangeNominallabel = false;

            // i indexes parameter objects while j is the visual row; j can fall behind i.
            for (int i = 0, j = 0; i < paraObjectCount; i++, j++)
            {
                if (VoltageRangeNominallabel)
                {
                    // After a hidden "Nominal V" row, the next row reuses its slot: for Signal,
                    // Nominal V, Frequency the rows are 0, 1, 1, so Frequency's label lands at y
                    // 47.
                    j--;
                    VoltageRangeNominallabel = false;
                }

                //Label Location
                label[i] = new Label();
                label[i].AutoSize = true;
                // Label at 22 + 25j, textbox at 19 + 25j and panel at 9 + 25j keep the three
                // controls of a row vertically aligned.
                label[i].Location = new System.Drawing.Point(15, 22 + (j * 25));
                label[i].Size = new System.Drawing.Size(57, 13);
                label[i].Text = Parameter.ParametersObjects[i].ParameterLabel;

                //TextBox Location
                textBox[i] = new TextBox();
                textBox[i].Location = new System.Drawing.Point(textBoxLocation, 19 + (j * 25));
                textBox[i].Size = new System.Drawing.Size(77, 20);
                textBox[i].Text = Parameter.ParametersObjects[i].ParameterValue.ToString();
                // Textboxes are named by label so EnableOrDisableNominal can find "nominal v".
                textBox[i].Name = Parameter.ParametersObjects[i].ParameterLabel;

                //Option Location
                gbParameterOptions[i] = new Panel();
                gbParameterOptions[i].Location = new System.Drawing.Point(textBoxLocation + 86, 9 + (j * 25));
                gbParameterOptions[i].Size = new System.Drawing.Size(235, 30);
                gbParameterOptions[i].Name = Parameter.ParametersObjects[i].ParameterLabel;

                // The "Nominal V" row is created but hidden, yet still read back by
                // GetParameterObjectsOptionsValue.
                if (Parameter.ParametersObjects[i].ParameterLabel == "Nominal V")
                {
                    label[i].Visible = false;
                    textBox[i].Visible = false;
                    gbParameterOptions[i].Visible = false;
                }

                // For WATT and VOC, fixed unit labels are placed in the Signal, Nominal V and
                // Frequency panels.
                if (TestType is "WATT" or "VOC")
                {
                    if (label[i].Text == "Signal")
                    {
                        Label lblVolt = new Label();
                        lblVolt.AutoSize = true;
                        lblVolt.Text = "V";
                        lblVolt.Location = new System.Drawing.Point(6, 13);
                        lblVolt.Size = new System.Drawing.Size(75, 18);
                        gbParameterOptions[i].Controls.Add(lblVolt);

                    }

                    if (label[i].Text == "Nominal V")
                    {
                        Label lblVolt = new Label();
                        lblVolt.AutoSize = true;
                        lblVolt.Text = "V";
                        lblVolt.Location = new System.Drawing.Point(6, 13);
                        lblVolt.Size = new System.Drawing.Size(75, 18);
                        gbParameterOptions[i].Controls.Add(lblVolt);
                    }

                    if (label[i].Text == "Frequency")
                    {
                        Label lblHertz = new Label();
                        lblHertz.AutoSize = true;
                        lblHertz.Text = "Hz";
                        lblHertz.Location = new System.Drawing.Point(6, 13);
                        lblHertz.Size = new System.Drawing.Size(75, 18);
                        gbParameterOptions[i].Controls.Add(lblHertz);
                    }
                }

                // VOCP and LVOC only label the Voltage row with V.
                if (TestType == "VOCP")
                {
                    if (label[i].Text == "Voltage")
                    {
                        Label lblVolt = new Label();
                        lblVolt.AutoSize = true;
                        lblVolt.Text = "V";
                        lblVolt.Location = new System.Drawing.Point(6, 13);
                        lblVolt.Size = new System.Drawing.Size(75, 18);
                        gbParameterOptions[i].Controls.Add(lblVolt);
                    }
                }

                if (TestType == "LVOC")
                {
                    if (label[i].Text == "Voltage")
                    {
                        Label lblVolt = new Label();
                        lblVolt.AutoSize = true;
                        lblVolt.Text = "V";
                        lblVolt.Location = new System.Drawing.Point(6, 13);
                        lblVolt.Size = new System.Drawing.Size(75, 18);
                        gbParameterOptions[i].Controls.Add(lblVolt);
                    }
                }


                // Set after the row is built so that the j adjustment applies to the following
                // iteration.
                if (Parameter.ParametersObjects[i].ParameterLabel == "Nominal V")
                {
                    VoltageRangeNominallabel = true;
                }

            }

            // Runs after the first loop because the CheckedChanged handler walks the textBox
            // array, which must already be filled.
            for (int i = 0; i < paraObjectCount; i++)
            {
                //--> Radio Text
                var options = Parameter.ParametersObjects[i].Option.OptionChoices.Split(';');
                rbtnParameterOptions = new RadioButton[options.Length];

                // An empty OptionChoices splits into a single empty string, which this check turns
                // into no buttons.
                if (options.Length != 0 && options[0] != "")
                {
                    for (int j = 0; j < options.Length; j++)
                    {
                        rbtnParameterOptions[j] = new RadioButton();
                        rbtnParameterOptions[j].AutoSize = true;
                        rbtnParameterOptions[j].Text = options[j];

                        int rbLength = 0;

                        if (j != 0 && j != options.Length)
                        {
                            // Each button shifts 45 px per index plus 12 px for every character
                            // beyond 3 in the previous option; for "Auto;V" the V button lands at
                            // 6 + 45 + 12 = 63.
                            rbLength = options[j - 1].Length > 3 ? (options[j - 1].Length - 3) * 12 : 0;
                        }

                        rbtnParameterOptions[j].Location = new System.Drawing.Point(6 + (j * 45) + rbLength, 13);
                        rbtnParameterOptions[j].Size = new System.Drawing.Size(75, 18);
                        // Buttons carry the parameter label as their name, which the
                        // CheckedChanged handler inspects.
                        rbtnParameterOptions[j].Name = Parameter.ParametersObjects[i].ParameterLabel;
                        // The handler is attached before Checked is set, so restoring a stored
                        // choice can already toggle the nominal textbox during initialization.
                        rbtnParameterOptions[j].CheckedChanged += new EventHandler(rbtnParameterOptions_CheckedChanged);

                        if (rbtnParameterOptions[j].Text == Parameter.ParametersObjects[i].Option.OptionValue)
                        {
                            rbtnParameterOptions[j].Checked = true;
                        }

                        // Buttons stay hidden, but their Checked state is still read when values
                        // are collected.
                        rbtnParameterOptions[j].Visible = false;

                        gbParameterOptions[i].Controls.Add(rbtnParameterOptions[j]);
                    }
                }

                this.gbParameter.Location = new System.Drawing.Point(this.gbParameter.Location.X, this.gbParameter.Location.Y);
                gbParameter.Controls.Add(gbParameterOptions[i]);
                gbParameter.Controls.Add(textBox[i]);
                gbParameter.Controls.Add(label[i]);
            }

            // The group box grows 37 px per parameter, e.g. 148 px for four.
            int sz = paraObjectCount * 37;
            gbParameter.Size = new System.Drawing.Size(435, sz);
        }

        public void rbtnParameterOptions_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // The V case matches any button name containing "signal", while the A case requires
            // the name to equal "signal".
            if (rb.Name.ToLower().Contains("signal") && rb.Checked && rb.Text.ToLower() == "v")
            {
                EnableOrDisableNominal(false);
            }
            else if (rb.Name.ToLower() == "signal" && rb.Checked && rb.Text.ToLower() == "a")
            {
                EnableOrDisableNominal(true);
            }
        }

        private void EnableOrDisableNominal(bool enable)
        {
            // Every textbox named "Nominal V", compared without regard to case, is switched.
            foreach (TextBox tb in textBox)
            {
                if (tb.Name.ToLower() == "nominal v")
                {
                    tb.Enabled = enable;
                }
            }
        }

        public List<IParameterObject> GetParameterObjectsOptionsValue()
        {
            // Rows are counted from the label array filled by Initialize_Parameters.
            var labelCount = label.Length;

            List<IParameterObject> parameterObjects = new List<IParameterObject>();

            bool signalIsAmp = false;

            for (var i = 0; i < labelCount; i++)
            {
                IParameterObject parameterObject = Parameter.ParametersObjects[i];

                var labelText = label[i].Text;
                var optionValue = string.Empty;
                float textboxValue;

                if (textBox[i].Text == "")
                {
                    textboxValue = 0;
                }
                else
                {
                    // float.Parse throws on text that is not a number.
                    textboxValue = float.Parse(textBox[i].Text);
                }

                var optionChoice = (from RadioButton radioButton in gbParameterOptions[i].Controls.OfType<RadioButton>() where radioButton.Checked select radioButton.Text).FirstOrDefault();

                // All option texts in the row's panel, used below to rebuild OptionChoices.
                var ok = (from RadioButton radioButton in gbParameterOptions[i].Controls.OfType<RadioButton>() select radioButton.Text).ToArray();

                // Panels with no radio buttons carry only a unit label, so the unit is supplied
                // here by label text; other rows without buttons keep the unit they hold.
                if (labelText == "Nominal V" && ok.Length == 0)
                {
                    optionValue = "V";
                }
                else if (labelText == "Frequency" && ok.Length == 0)
                {
                    optionValue = "Hz";
                }
                else if (labelText == "Voltage" && ok.Length == 0)
                {
                    optionValue = "V";
                }
                else
                {
                    // Falls back from the checked button's text to the stored OptionValue, then to
                    // an empty string.
                    optionValue = optionChoice ?? parameterObject.Option.OptionValue ?? string.Empty;
                }

                // Any option containing "auto", in any case, skips range validation.
                if (optionValue.ToLower().Contains("auto"))
                {
                    // auto range: no range validation
                }
                else if (labelText.ToLower().Contains("signal") && InputValidationService.GetUnit(optionValue).ToLower().Contains("a"))
                {
                    // The flag carries to later rows, so a Nominal row is validated only when a
                    // Signal row earlier in the list uses an amp unit; Signal in amps is checked
                    // against Range2.
                    signalIsAmp = true;
                    InputValidationService.ValidateInputRange(labelText, parameterObject.Option.Range2, optionValue, textboxValue);
                }
                else if (labelText.ToLower().Contains("nominal"))
                {
                    if (signalIsAmp)
                    {
                        InputValidationService.ValidateInputRange(labelText, parameterObject.Option.Range1, optionValue, textboxValue);
                    }
                }
                else
                {
                    InputValidationService.ValidateInputRange(labelText, parameterObject.Option.Range1, optionValue, textboxValue);
                }


                // Rows without buttons get an empty OptionChoices; buttons V and A give "V;A".
                string strOptions = string.Join(";", ok);

                // The original parameter objects are updated in place and collected into the new
                // list.
                parameterObject.ParameterLabel = labelText;
                parameterObject.ParameterValue = textboxValue;
                parameterObject.Option.OptionChoices = strOptions;
                parameterObject.Option.OptionValue = optionValue;

                parameterObjects.Add(parameterObject);
            }

            return parameterObjects;
        }

        public IParameter GetParameter()
        {
            Parameter.Label = gbParameter.Text;
            Parameter.Note = lblNote.Text;
            // The list is replaced by one holding the same, now updated, objects.
            Parameter.ParametersObjects = GetParameterObjectsOptionsValue();

            return Parameter;
        }

        #endregion 
    }
}
