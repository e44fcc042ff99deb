/*
 * Shows and edits an IUserOffset: Initialize_UserOffset fills the check box, value and unit, the
 * check box toggles whether the value box is editable, and GetUserOffset copies the controls back
 * onto the same object.
 */
using Model.TestType;
using Model.TestType.Interface;
using System;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    public partial class UserOffsetUserControl : System.Windows.Forms.UserControl
    {
        public IUserOffset UserOffset { get; set; }

        public UserOffsetUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_UserOffset(IUserOffset userOffset)
        {
            UserOffset = userOffset;
            // Setting Checked to true raises CheckedChanged and enables the value box; false
            // leaves it disabled as the designer set it.
            this.chkUserOffsetEnabled.Checked = UserOffset.UserOffsetEnable;
            if (UserOffset.UserOffsetEnable)
            {
                this.txtUserOffsetValue.Text = UserOffset.UserOffsetValue.ToString();
            }

            this.lblUserOffsetUnit.Text = UserOffset.UserOffsetValueUnit;
        }

        public void chkUserOffsetEnabled_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.chkUserOffsetEnabled.Checked)
            {
                this.txtUserOffsetValue.Enabled = true;
            }
            else
            {
                this.txtUserOffsetValue.Enabled = false;
            }
        }

        public IUserOffset GetUserOffset()
        {
            UserOffset.UserOffsetEnable = this.chkUserOffsetEnabled.Checked;
            // Blank text, as when the offset was disabled at initialization, gives 0.
            UserOffset.UserOffsetValue = string.IsNullOrWhiteSpace(this.txtUserOffsetValue.Text) ? 0 : float.Parse(this.txtUserOffsetValue.Text);
            UserOffset.UserOffsetValueUnit = this.lblUserOffsetUnit.Text;
            // The note flows the other way, from the model into the label.
            lblNote.Text = UserOffset.Note;
            return UserOffset;
        }
    }
}
