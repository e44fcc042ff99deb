/*
 * Lets the user build a list of frequencies, each typed as a number with a unit picked from radio
 * buttons, and hands the list back through an IFrequency object. Initialize_IFrequency must run
 * first. It stores the object, creates one radio button per semicolon-separated entry of
 * NewFrequencyOptionValue.OptionChoices, loads any saved FrequencyList into the list box and
 * checks the default unit. The Add handler turns the typed value into plain hertz with RealValue,
 * then picks an SI prefix with GetUnit and scales the number with FormatNumber before appending
 * the text. GetFrequency writes the list box contents back into the same IFrequency object it was
 * given.
 */
using Model;
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.Helper;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Represents a user control for configuring and selecting frequency-related parameters.
    /// </summary>
    public class FrequencyUserControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrequencyUserControl"/> class.
        /// </summary>
        public FrequencyUserControl()
        {
            // The unit radio buttons are not built here; they exist only after
            // Initialize_IFrequency has run.
            InitializeComponent();
        }

        /// <summary>
        /// Stays null until Initialize_IFrequency fills it. btnAdd_Click reads it inside its try
        /// block, so a click before initialization is reported as an error message.
        /// </summary>
        public System.Windows.Forms.RadioButton[] rbtnFequencyUnitOptions;

        /// <summary>
        /// Gets or sets the IFrequency object that holds frequency settings.
        /// </summary>
        public IFrequency Frequency { get; set; }

        /// <summary>
        /// Initializes the user control with an IFrequency object.
        /// </summary>
        /// <param name="frequency">The IFrequency object to initialize.</param>
        public void Initialize_IFrequency(IFrequency frequency)
        {
            // Stored before anything else, because the rest of this method and both btnAdd_Click
            // and GetFrequency read and change this same object.
            Frequency = frequency;

            // Initialize RadioButtons based on available frequency options
            string[] options = Frequency.NewFrequencyOptionValue.OptionChoices.Split(';');
            rbtnFequencyUnitOptions = new System.Windows.Forms.RadioButton[options.Length];

            for (int i = 0; i < options.Length; i++)
            {
                rbtnFequencyUnitOptions[i] = new System.Windows.Forms.RadioButton();
                // The raw option text becomes the button label, and btnAdd_Click later uses its
                // first character as the unit prefix, so entries such as "kHz" or "MHz" map to k
                // or M.
                rbtnFequencyUnitOptions[i].Text = options[i];
                // Buttons are stacked 21 pixels apart inside the panel, so the third option (i =
                // 2) sits at y = 48.
                rbtnFequencyUnitOptions[i].Location = new Point(15, 6 + (i * 21));
                rbtnFequencyUnitOptions[i].Size = new System.Drawing.Size(47, 17);
                gbFrequencyOptions.Controls.Add(rbtnFequencyUnitOptions[i]);
            }

            // Populate the ListBox if there is an existing frequency list
            if (!string.IsNullOrWhiteSpace(frequency.FrequencyList))
            {
                // Saved entries are appended as stored, one per semicolon-separated piece. Neither
                // this list nor the option panel is cleared, so calling this method again adds
                // options and entries a second time.
                var freqList = frequency.FrequencyList.Split(';');
                foreach (var val in freqList)
                {
                    lbxFreqeuncyList.Items.Add(val);
                }
            }

            // Select the default frequency unit option
            int selectIndex = Common.GetIndexOfCheckOption(Frequency.NewFrequencyOptionValue);
            // The returned index must lie within the options array, otherwise this line throws
            // IndexOutOfRangeException.
            rbtnFequencyUnitOptions[selectIndex].Checked = true;

            // Set the group box title
            gbFrequency.Text = Frequency.Label;
        }

        /// <summary>
        /// Event handler for the Add button click event.
        /// Validates and adds a new frequency to the list.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Falls back to the first option when no button is checked.
                int index = 0;
                for (int i = 0; i < rbtnFequencyUnitOptions.Length; i++)
                {
                    if (rbtnFequencyUnitOptions[i].Checked)
                        index = i;
                }

                // Validate input range
                InputValidationService.ValidateInputRange("Reference Frequency", Frequency.NewFrequencyOptionValue.Range1, rbtnFequencyUnitOptions[index].Text, float.Parse(txtFrequency.Text));

                // Convert frequency value
                var unit = rbtnFequencyUnitOptions[index].Text.Substring(0, 1);
                // Scales the typed number to hertz by its prefix letter. For example "2.5" with
                // the "kHz" option gives 2500.
                var rValue = RealValue(txtFrequency.Text, unit);
                // Continuing the example, GetUnit(2500) returns "k" and FormatNumber(2500) returns
                // "2.5", because 2500 falls in the thousands bracket and is divided by 1000.
                var unitWho = GetUnit(rValue);
                var xValue = FormatNumber(rValue);

                // Format and add the value to the list
                string number = xValue;
                // Parses the scaled text again and fixes it to four decimals, so the example entry
                // reads "2.5000kHz". The number part follows the current culture's separators.
                lbxFreqeuncyList.Items.Add(float.Parse(number ?? "0").ToString("N4") + unitWho + "Hz");
            }
            catch (Exception ex)
            {
                // Any exception raised above ends here and leaves the list unchanged. This
                // includes a parse failure of the typed text, anything thrown by
                // ValidateInputRange and a click before initialization.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler for the Delete button click event.
        /// Removes the selected item from the frequency list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbxFreqeuncyList.SelectedItem != null)
            {
                lbxFreqeuncyList.Items.Remove(lbxFreqeuncyList.SelectedItem);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No item selected");
            }
        }

        /// <summary>
        /// Retrieves the current Frequency object with updated properties from user control settings.
        /// </summary>
        /// <returns>Updated IFrequency object.</returns>
        /// <exception cref="Exception">Thrown if the frequency list is empty.</exception>
        public IFrequency GetFrequency()
        {
            // An empty list is refused, so FrequencyList is never written back empty. Callers must
            // be ready to catch this exception.
            if (lbxFreqeuncyList.Items.Count == 0)
            {
                throw new Exception("Frequency list cannot be empty");
            }

            // Updates the very object passed to Initialize_IFrequency and returns it, so any other
            // holder of that reference sees the new list as well.
            Frequency.FrequencyList = Common.ConvertListboxToString(lbxFreqeuncyList);
            return Frequency;
        }

        /// <summary>
        /// Returns the absolute value of num scaled into the range of its SI prefix, as text with
        /// up to four decimals. A leading "-" is added when num is negative. GetUnit supplies the
        /// matching prefix letter for the same value.
        /// </summary>
        private string FormatNumber(double num)
        {
            bool isNegative = false;
            double p = 0;
            if (num == -1e-15)
            {
                p = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));

                num = num / p * p;

            }
            else
            {
                // The sign is read from the text form and stripped, so the ladder below works on
                // the absolute value and adds "-" back to its result. For example, -0.0025 becomes
                // 0.0025 with isNegative set.
                var number = num.ToString();
                string subString = number.Substring(0, 1);

                if (subString == "-")
                {
                    isNegative = true;
                    number = number.Remove(0, 1);
                    num = Convert.ToDouble(number);
                }

                // For values below 100, Log10(num) - 2 is negative, so p is 1 and num is
                // untouched. For zero, Log10 gives negative infinity and p is also 1.
                p = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));

                num = num / p * p;
            }

            // Brackets are tested from largest to smallest, and each divides by its own power of
            // ten. For example, 4.7e9 gives "4.7" and 0.0025 gives "2.5", while values from 1 up
            // to 1000 print unscaled. Anything under 1e-18, including zero, reaches the final
            // else, which rounds to a whole number, so zero prints as "0".
            if (num >= 1e18)
            {
                if (isNegative)
                    return "-" + (num / 1e18).ToString("0.####");
                else
                    return (num / 1e18).ToString("0.####");
            }

            else if (num >= 1e15)
            {
                if (isNegative)
                    return "-" + (num / 1e15).ToString("0.####");
                else
                    return (num / 1e15).ToString("0.####");
            }

            else if (num >= 1e12)
            {
                if (isNegative)
                    return "-" + (num / 1e12).ToString("0.####");
                else
                    return (num / 1e12).ToString("0.####");
            }

            else if (num >= 1e9)
            {
                if (isNegative)
                    return "-" + (num / 1e9).ToString("0.####");
                else
                    return (num / 1e9).ToString("0.####");
            }

            else if (num >= 1e6)
            {
                if (isNegative)
                    return "-" + (num / 1e6).ToString("0.####");
                else
                    return (num / 1e6).ToString("0.####");
            }

            else if (num >= 1000)
            {
                if (isNegative)
                    return "-" + (num / 1000).ToString("0.####");
                else
                    return (num / 1000).ToString("0.####");
            }

            else if (num >= 100)
            {
                if (isNegative)
                    return "-" + num.ToString("0.####");
                else
                    return num.ToString("0.####");
            }

            else if (num >= 10)
            {
                if (isNegative)
                    return "-" + num.ToString("0.####");
                else
                    return num.ToString("0.####");
            }

            else if (num >= 1)
            {
                if (isNegative)
                    return "-" + num.ToString("0.####");
                else
                    return num.ToString("0.####");
            }

            else if (num >= 0.001)
            {
                if (isNegative)
                    return "-" + (num / 0.001).ToString("0.####");
                else
                    return (num / 0.001).ToString("0.####");
            }

            else if (num >= 0.000001)
            {
                if (isNegative)
                    return "-" + (num / 0.000001).ToString("0.####");
                else
                    return (num / 0.000001).ToString("0.####");
            }

            else if (num >= 0.000000001)
            {
                if (isNegative)
                    return "-" + (num / 0.000000001).ToString("0.####");
                else
                    return (num / 0.000000001).ToString("0.####");
            }

            else if (num >= 0.000000000001)
            {
                if (isNegative)
                    return "-" + (num / 0.000000000001).ToString("0.####");
                else
                    return (num / 0.000000000001).ToString("0.####");
            }

            else if (num >= 0.000000000000001)
            {
                if (isNegative)
                    return "-" + (num / 0.000000000000001).ToString("0.####");
                else
                    return (num / 0.000000000000001).ToString("0.####");
            }

            else if (num >= 0.000000000000000001)
            {
                if (isNegative)
                    return "-" + (num / 0.000000000000000001).ToString("0.####");
                else
                    return (num / 0.000000000000000001).ToString("0.####");
            }
            else
                return num.ToString("#,0");
        }

        /// <summary>
        /// Maps a value in hertz to the SI prefix letter whose bracket matches FormatNumber, with
        /// "u" for micro and "" for 1 up to 1000. Negative values and anything under 1e-18 match no
        /// bracket and get "".
        /// </summary>
        private string GetUnit(double Value)
        {
            if (Value >= 1e18)
                return "E";

            else if (Value >= 1e15)
                return "P";

            else if (Value >= 1e12)
                return "T";

            else if (Value >= 1e9)
                return "G";

            else if (Value >= 1e6)
                return "M";

            else if (Value >= 1000)
                return "k";

            else if (Value >= 100)
                return "";

            else if (Value >= 10)
                return "";

            else if (Value >= 1)
                return "";

            else if (Value >= 0.001)
                return "m";

            else if (Value >= 0.000001)
                return "u";

            else if (Value >= 0.000000001)
                return "n";

            else if (Value >= 0.000000000001)
                return "p";

            else if (Value >= 0.000000000000001)
                return "f";

            else if (Value >= 0.000000000000000001)
                return "a";
            else
                return "";
        }

        private double RealValue(string Value, string Unit)
        {
            if (Value != "")
            {
                double x = Convert.ToDouble(Value);
                if (Unit == "E")
                    return x * 1e18;
                else if (Unit == "P")
                    return x * 1e15;
                else if (Unit == "T")
                    return x * 1e12;
                else if (Unit == "G")
                    return x * 1e9;
                else if (Unit == "M")
                    return x * 1e6;
                else if (Unit == "K" || Unit == "k")
                    return x * 1e3;
                else if (Unit == "H" || Unit == "")
                    return x;
                else if (Unit == "m")
                    return x * 0.001;
                else if (Unit == "u")
                    return x * 0.000001;
                else if (Unit == "n")
                    return x * 0.000000001;
                else if (Unit == "p")
                    return x * 0.000000000001;
                else if (Unit == "f")
                    return x * 0.000000000000001;
                else if (Unit == "a")
                    return x * 0.000000000000000001;
            }

            return 0;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The radio buttons created at run time are child controls of gbFrequencyOptions, so
            // they are disposed along with the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbFrequency = new GroupBox();
            this.label2 = new Label();
            this.lbxFreqeuncyList = new ListBox();
            this.btnDelete = new Button();
            this.btnAdd = new Button();
            this.gbFrequencyOptions = new Panel();
            this.txtFrequency = new TextBox();
            this.lblFrequency = new Label();
            this.gbFrequency.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFrequency
            // 
            this.gbFrequency.Controls.Add(this.label2);
            this.gbFrequency.Controls.Add(this.lbxFreqeuncyList);
            this.gbFrequency.Controls.Add(this.btnDelete);
            this.gbFrequency.Controls.Add(this.btnAdd);
            this.gbFrequency.Controls.Add(this.gbFrequencyOptions);
            this.gbFrequency.Controls.Add(this.txtFrequency);
            this.gbFrequency.Controls.Add(this.lblFrequency);
            this.gbFrequency.Dock = DockStyle.Fill;
            this.gbFrequency.Location = new System.Drawing.Point(0, 0);
            this.gbFrequency.Name = "gbFrequency";
            this.gbFrequency.Size = new System.Drawing.Size(231, 192);
            this.gbFrequency.TabIndex = 0;
            this.gbFrequency.TabStop = false;
            this.gbFrequency.Text = "Frequency";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(113, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Frequency List";
            // 
            // lbxFreqeuncyList
            // 
            this.lbxFreqeuncyList.FormattingEnabled = true;
            this.lbxFreqeuncyList.Location = new Point(115, 42);
            this.lbxFreqeuncyList.Name = "lbxFreqeuncyList";
            this.lbxFreqeuncyList.Size = new System.Drawing.Size(92, 95);
            this.lbxFreqeuncyList.TabIndex = 5;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(115, 151);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(78, 29);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += btnDelete_Click;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(15, 151);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(78, 29);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "Add ->";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += btnAdd_Click;
            // 
            // gbFrequencyOptions
            // 
            this.gbFrequencyOptions.Location = new Point(15, 68);
            this.gbFrequencyOptions.Name = "gbFrequencyOptions";
            this.gbFrequencyOptions.Size = new System.Drawing.Size(84, 73);
            this.gbFrequencyOptions.TabIndex = 2;
            // 
            // txtFrequency
            // 
            this.txtFrequency.Location = new Point(15, 42);
            this.txtFrequency.Name = "txtFrequency";
            this.txtFrequency.Size = new System.Drawing.Size(84, 20);
            this.txtFrequency.TabIndex = 1;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(12, 26);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(82, 13);
            this.lblFrequency.TabIndex = 0;
            this.lblFrequency.Text = "New Frequency";
            // 
            // FrequencyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbFrequency);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Name = "FrequencyUserControl";
            this.Size = new System.Drawing.Size(231, 192);
            this.gbFrequency.ResumeLayout(false);
            this.gbFrequency.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbFrequency;
        private System.Windows.Forms.TextBox txtFrequency;
        private System.Windows.Forms.Label lblFrequency;
        /// <summary>
        /// Holds the entries as display strings such as "2.5000kHz", which GetFrequency joins into
        /// FrequencyList.
        /// </summary>
        private System.Windows.Forms.ListBox lbxFreqeuncyList;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// A Panel that hosts the radio buttons created in Initialize_IFrequency. Sharing one
        /// container makes them a single mutually exclusive group.
        /// </summary>
        private System.Windows.Forms.Panel gbFrequencyOptions;
        private System.Windows.Forms.Label label2;
    }
}
