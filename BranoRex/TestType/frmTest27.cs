/*
 * Edits one test that has a high and a low terminal side, writing the user's changes back into the
 * passed-in test object. Load calls Init, which fills the user controls from _test, and the
 * terminal controls keep their available lists mirrored through eight event handlers. Save runs
 * CheckIfThereAreTerminal and then GetInitialTest, which copies every control back into _test. It
 * then turns _test into a general, audit or diagnostic record, chosen by the tab name, and closes
 * with OK. Measure also refills _test through GetInitialTest, with _bMeasurementMode raised so the
 * limit is read differently.
 */
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using BranoRex.Properties;
using BranoRex.UserControl;
using Service.TestOuput;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;

namespace BranoRex.TestType;

public class frmTest27 : FormTest
{
    /// <summary>
    /// Passed to every control initializer and output or measure service; its ToString text also
    /// goes to the parameter and limit controls.
    /// </summary>
    private readonly Model.Enums.EnumTestType _testType;

    /// <summary>
    /// The caller's own instance, edited in place: GetInitialTest overwrites its Parameter,
    /// Terminals, Limit, UserOffset and Compensation.
    /// </summary>
    private readonly Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> _test;

    /// <summary>
    /// Compared by exact, case-sensitive match in btnSave_Click, so any other spelling falls
    /// through to the diagnostic output.
    /// </summary>
    private readonly string _strSelectedTab = string.Empty;

    /// <summary>
    /// True only while btnMeasure_Click runs; GetInitialTest passes it to the limit control.
    /// </summary>
    private bool _bMeasurementMode = false;

    private IContainer components = null;

    private CompensationAnyUserControl compensationAnyUserControl;

    private Button btnMeasure;

    private ParameterUserControl parameterUserControl;

    private TerminalAvailableAndUsedUserControl lowTerminalAvailableAndUsedUserControl;

    private TerminalAvailableAndUsedUserControl highTerminalAvailableAndUsedUserControl;

    private LimitAnyUserControl limitAnyUserControl;

    private Button btnCancel;

    private Button btnSave;

    private UserOffsetUserControl userOffsetUserControl;

    /// <summary>
    /// InitializeComponent must run first, because every control field is null until it has been
    /// called and the subscriptions below would fail. Data is not loaded here; that waits for Load.
    /// </summary>
    public frmTest27(string SelectedTab, Model.Enums.EnumTestType testType, Model.TestType.Interface.ITestHiLoAvailUsed<Model.TestType.Interface.IIntegration, Model.TestType.Interface.IParameter, Model.TestType.Interface.ITerminalAvailableAndUsed, Model.TestType.Interface.ILimitAny, Model.TestType.Interface.IUserOffset, Model.TestType.Interface.ICompensationAny> test)
    {
        InitializeComponent();
        _testType = testType;
        _test = test;
        _strSelectedTab = SelectedTab;
        // Each side raises four events: add button, remove button, double-click add and
        // double-click remove. Every one is handled by copying that side's available list onto the
        // other side, so each route to a change resyncs the lists.
        highTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += OnHighTerminalAvailableAndUsedUserControlBtnAddClicked;
        lowTerminalAvailableAndUsedUserControl.OnUserControlBtnAdd_Clicked += OnLowTerminalAvailableAndUsedUserControlBtnAddClicked;
        highTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked;
        lowTerminalAvailableAndUsedUserControl.OnUserControlBtnRemove_Clicked += OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked;
        highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd;
        lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickAdd += OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd;
        highTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove;
        lowTerminalAvailableAndUsedUserControl.OnUserControlDoubleClickRemove += OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove;
    }

    /// <summary>
    /// Each add or remove on one side replaces the other side's available list with a copy of this
    /// side's. This keeps the two available lists identical, so a terminal taken on one side is no
    /// longer offered on the other.
    /// </summary>
    private void OnHighTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
    {
        // Clearing first stops the copy from appending to old entries. For example, if high's
        // available list reads A, C after an add, low's becomes exactly A, C, whatever it held
        // before.
        lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    /// <summary>
    /// The same mirror in the other direction: low's available list overwrites high's.
    /// </summary>
    private void OnLowTerminalAvailableAndUsedUserControlBtnAddClicked(object sender, EventArgs e)
    {
        highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    private void OnHighTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
    {
        lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    private void OnLowTerminalAvailableAndUsedUserControlBtnRemoveClicked(object sender, EventArgs e)
    {
        highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    /// <summary>
    /// Double-clicking a list entry moves a terminal just as the buttons do, so it needs the same
    /// resync.
    /// </summary>
    private void OnHighTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
    {
        lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    private void OnLowTerminalAvailableAndUsedUserControlDoubleClickAdd(object sender, EventArgs e)
    {
        highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    private void OnHighTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
    {
        lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in highTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    private void OnLowTerminalAvailableAndUsedUserControlDoubleClickRemove(object sender, EventArgs e)
    {
        highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Clear();
        foreach (object item in lowTerminalAvailableAndUsedUserControl.lbxAvailable.Items)
        {
            highTerminalAvailableAndUsedUserControl.lbxAvailable.Items.Add(item);
        }
    }

    /// <summary>
    /// Filling controls at Load rather than in the constructor means the data is bound after the
    /// form and its controls exist.
    /// </summary>
    private void frmTest27_Load(object sender, EventArgs e)
    {
        Init();
    }

    private void Init()
    {
        // The same winding list is given to both terminal controls here, and it is read again for
        // validation in GetInitialTest.
        List<Winding> windings = TerminalWindings;
        // Test must carry at least two terminal sets: high first, then low.
        ITerminalAvailableAndUsed terminal = _test.Terminals[0];
        ITerminalAvailableAndUsed terminal2 = _test.Terminals[1];
        // The parameter control receives an empty string and the test type's name as its extra
        // arguments.
        parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
        highTerminalAvailableAndUsedUserControl.Initialize_ITerminal(terminal, windings);
        lowTerminalAvailableAndUsedUserControl.Initialize_ITerminal(terminal2, windings);
        limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
        userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
        compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        // The Measure button starts disabled and hidden for this dialog.
        btnMeasure.Enabled = false;
        btnMeasure.Visible = false;
    }

    /// <summary>
    /// The order is: check that both sides have used terminals, copy the controls into _test, build
    /// the output record, then close with OK.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Saving happens only when every terminal check returns No. The early return below
            // keeps the dialog open so the user can use the remaining terminals.
            if (CheckIfThereAreTerminal() == DialogResult.No)
            {
                // True means the user answered Yes to the unused-terminal warning and wants to
                // keep editing.
                if (GetInitialTest())
                {
                    return;
                }
                // Any tab name other than GeneralTests or AuditTests saves into the diagnostic
                // list.
                if (_strSelectedTab == "GeneralTests")
                {
                    // Exactly one of the three output properties is set on each successful save,
                    // each built from the refilled _test.
                    TestTakenGeneral = TestTakenOutput.GT23(_testType, _test);
                }
                else if (_strSelectedTab == "AuditTests")
                {
                    TestTakenAudit = TestTakenOutput.GT23Audit(_testType, _test);
                }
                else
                {
                    TestTakenDiagnostic = TestTakenOutput.GT23Diagnostic(_testType, _test);
                }
                // Setting OK before Close lets a caller that showed the dialog modally tell a save
                // apart from Cancel; closing without it gives Cancel.
                base.DialogResult = DialogResult.OK;
                Close();
            }
        }
        catch (Exception ex)
        {
            // Validation failures thrown from GetInitialTest end up here; the dialog stays open
            // with _test partly updated.
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Returns true only when both sides still have available terminals and the user chooses Yes.
    /// In every other case it returns false, after replacing _test's members with the controls'
    /// current values.
    /// </summary>
    private bool GetInitialTest()
    {
        _test.Parameter = parameterUserControl.GetParameter();
        // Each call builds a new terminal object from the control's available and used lists.
        ITerminalAvailableAndUsed terminalAvailableAndUsed = highTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
        ITerminalAvailableAndUsed terminalAvailableAndUsed2 = lowTerminalAvailableAndUsedUserControl.GetTerminalAvailableAndUsed();
        bool result = false;
        // The warning appears only when both the high and low sides still have available
        // terminals. Answering Yes cancels the save, but _test has already been refilled from the
        // controls.
        if (terminalAvailableAndUsed.Available != "" && terminalAvailableAndUsed2.Available != "")
        {
            DialogResult dialogResult = MessageBox.Show("Unused terminals may become charged when running High-Pot tests. It is recommended that you use all available terminals. Would you like to make changes now?", "Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (dialogResult == DialogResult.Yes)
            {
                result = true;
            }
        }
        List<Winding> winding = TerminalWindings;
        // Split on ';' turns an empty Used string into one empty entry, not an empty list. A
        // validation failure throws, and the caller's catch reports it.
        InputValidationService.ValidateTerminalUsedIntersection(winding, terminalAvailableAndUsed.Used.Split(';').ToList(), terminalAvailableAndUsed2.Used.Split(';').ToList(), _testType);
        // The terminal list is rebuilt, once the validation has passed, in the order high, low.
        // Init reads it back by that order, using index 0 for high and 1 for low.
        _test.Terminals = new List<ITerminalAvailableAndUsed>();
        _test.Terminals.Add(terminalAvailableAndUsed);
        _test.Terminals.Add(terminalAvailableAndUsed2);
        // The limit is read with the measurement flag, so the same controls can yield a different
        // limit during Measure than during Save.
        _test.Limit = limitAnyUserControl.GetLimit(_bMeasurementMode, _testType);
        _test.UserOffset = userOffsetUserControl.GetUserOffset();
        _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
        // The result is returned only after every member of _test has been rewritten, so a Yes
        // still leaves _test updated.
        return result;
    }

    /// <summary>
    /// Closes without setting DialogResult; anything an earlier Save attempt or Measure copied into
    /// _test stays there.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnMeasure_Click(object sender, EventArgs e)
    {
        // While this flag is true, GetInitialTest reads the limit in measurement mode. The flag is
        // cleared after the try/catch, so it is reset even when measuring fails.
        _bMeasurementMode = true;
        try
        {
            // The serial port comes from the saved application settings, not from anything in this
            // dialog.
            frmMeasurementDialogue frmMeasurementDialogue = new frmMeasurementDialogue
            {
                ComPort = Settings.Default.Port
            };
            // Its Yes/No answer is ignored here, so the measurement uses whatever terminals are
            // currently chosen.
            GetInitialTest();
            // The measure command is built from the freshly refilled _test. This is why
            // GetInitialTest must run first.
            string text = MeasureService.GT23(_testType, _test);
            frmMeasurementDialogue.MeasureCommand = text;
            DialogResult dialogResult = frmMeasurementDialogue.ShowDialog();
            // MeasureValue is read whatever the dialog returns, but it is used only on OK.
            float measureValue = frmMeasurementDialogue.MeasureValue;
            // The measured value is copied into the limits only when the measurement dialog
            // returns OK.
            if (dialogResult == DialogResult.OK)
            {
                // float.ToString uses the current culture, so 1.5 may reach the limit control as
                // "1,5".
                limitAnyUserControl.SetMeasureValues(measureValue.ToString());
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        _bMeasurementMode = false;
    }

    /// <summary>
    /// No means nothing is missing. For example, with two used terminals on high and none on low,
    /// the message is shown, OK is returned, and btnSave_Click skips the save.
    /// </summary>
    public DialogResult CheckIfThereAreTerminal()
    {
        DialogResult result;
        result = DialogResult.No;
        // Both sides need at least one used terminal. The message box result is OK, which also
        // blocks the save.
        if (highTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0 ||
            lowTerminalAvailableAndUsedUserControl.lbxUsed.Items.Count == 0)
        {
            result = MessageBox.Show(Resources.UsedHiLoNotEmpty, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        return result;
    }

    /// <summary>
    /// Releases the designer component container, if any, before the base form disposes the
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a fixed-size 477 by 545 window. The parameter control sits at the top, with high on
    /// the left and low on the right below it, followed by limit, compensation and user offset.
    /// Save, Measure and Cancel sit at the bottom right. Data properties start null until Init
    /// fills them, and Load is wired to frmTest27_Load.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTest27));
        compensationAnyUserControl = new BranoRex.UserControl.CompensationAnyUserControl();
        btnMeasure = new System.Windows.Forms.Button();
        parameterUserControl = new BranoRex.UserControl.ParameterUserControl();
        lowTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
        highTerminalAvailableAndUsedUserControl = new BranoRex.UserControl.TerminalAvailableAndUsedUserControl();
        limitAnyUserControl = new BranoRex.UserControl.LimitAnyUserControl();
        btnCancel = new System.Windows.Forms.Button();
        btnSave = new System.Windows.Forms.Button();
        userOffsetUserControl = new BranoRex.UserControl.UserOffsetUserControl();
        SuspendLayout();
        compensationAnyUserControl.CompensationAny = null;
        compensationAnyUserControl.Location = new System.Drawing.Point(12, 366);
        compensationAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        compensationAnyUserControl.Name = "compensationAnyUserControl";
        compensationAnyUserControl.Size = new System.Drawing.Size(452, 63);
        compensationAnyUserControl.TabIndex = 30;
        btnMeasure.Location = new System.Drawing.Point(343, 509);
        btnMeasure.Name = "btnMeasure";
        btnMeasure.Size = new System.Drawing.Size(58, 27);
        btnMeasure.TabIndex = 29;
        btnMeasure.Text = "Measure";
        btnMeasure.UseVisualStyleBackColor = true;
        btnMeasure.Click += new System.EventHandler(btnMeasure_Click);
        parameterUserControl.Location = new System.Drawing.Point(12, 10);
        parameterUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        parameterUserControl.Name = "parameterUserControl";
        parameterUserControl.Parameter = null;
        parameterUserControl.Size = new System.Drawing.Size(452, 85);
        parameterUserControl.TabIndex = 28;
        lowTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(243, 108);
        lowTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        lowTerminalAvailableAndUsedUserControl.Name = "lowTerminalAvailableAndUsedUserControl";
        lowTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(221, 161);
        lowTerminalAvailableAndUsedUserControl.TabIndex = 27;
        lowTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
        lowTerminalAvailableAndUsedUserControl.Windings = null;
        highTerminalAvailableAndUsedUserControl.Location = new System.Drawing.Point(12, 108);
        highTerminalAvailableAndUsedUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        highTerminalAvailableAndUsedUserControl.Name = "highTerminalAvailableAndUsedUserControl";
        highTerminalAvailableAndUsedUserControl.Size = new System.Drawing.Size(222, 161);
        highTerminalAvailableAndUsedUserControl.TabIndex = 26;
        highTerminalAvailableAndUsedUserControl.TerminalAvailableAndUsed = null;
        highTerminalAvailableAndUsedUserControl.Windings = null;
        limitAnyUserControl.LimitAny = null;
        limitAnyUserControl.Location = new System.Drawing.Point(12, 275);
        limitAnyUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        limitAnyUserControl.Name = "limitAnyUserControl";
        limitAnyUserControl.Size = new System.Drawing.Size(452, 85);
        limitAnyUserControl.TabIndex = 25;
        btnCancel.Location = new System.Drawing.Point(407, 509);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(58, 27);
        btnCancel.TabIndex = 24;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new System.EventHandler(btnCancel_Click);
        btnSave.Location = new System.Drawing.Point(279, 509);
        btnSave.Name = "btnSave";
        btnSave.Size = new System.Drawing.Size(58, 27);
        btnSave.TabIndex = 23;
        btnSave.Text = "Save";
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += new System.EventHandler(btnSave_Click);
        userOffsetUserControl.Location = new System.Drawing.Point(12, 435);
        userOffsetUserControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        userOffsetUserControl.Name = "userOffsetUserControl";
        userOffsetUserControl.Size = new System.Drawing.Size(452, 63);
        userOffsetUserControl.TabIndex = 22;
        userOffsetUserControl.UserOffset = null;
        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(477, 545);
        Controls.Add(compensationAnyUserControl);
        Controls.Add(btnMeasure);
        Controls.Add(parameterUserControl);
        Controls.Add(lowTerminalAvailableAndUsedUserControl);
        Controls.Add(highTerminalAvailableAndUsedUserControl);
        Controls.Add(limitAnyUserControl);
        Controls.Add(btnCancel);
        Controls.Add(btnSave);
        Controls.Add(userOffsetUserControl);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "frmTest27";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "frmTest27";
        Load += new System.EventHandler(frmTest27_Load);
        ResumeLayout(false);
    }
}
