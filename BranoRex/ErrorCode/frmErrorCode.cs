/*
 * Edits one error color code setting: an enable flag, a color chosen from a deduplicated list of
 * framework known colors, and a short message. Both constructors fill the combo box first, and the
 * second then selects the name that matches a "0x"-prefixed hex string. That lookup builds a
 * hex-to-name dictionary from the combo's name list on first use, so InitColors must run before
 * GetColorFromHex. Save fills HexColor, ErrorCode and Enable, which can be read after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex.ErrorCode;

public partial class frmErrorCode : Form
{
    /// <summary>
    /// Holds the deduplicated color names; BuildHexDictionary reads it, so it must be filled before
    /// HexToName is first used.
    /// </summary>
    private List<string> _lsColorAvailable;
    private Dictionary<string, string> _hexToName;

    public frmErrorCode(bool Enable)
    {
        InitializeComponent();
        _lsColorAvailable = new();
        InitColors();
        chkEnableErrorColorCode.Checked = Enable;
        EnableDisable(Enable);
    }
    public frmErrorCode(string Hex, string ErrorMsg, bool enable)
    {
        InitializeComponent();
        _lsColorAvailable = new();
        InitColors();
        // GetColorFromHex returns "???" when nothing matches, and that is not a combo item, so the
        // freshly filled list is left with no selection.
        cbColor.SelectedItem = GetColorFromHex(Hex);
        txtErrorMsg.Text = ErrorMsg;
        chkEnableErrorColorCode.Checked = enable;
        // Presets the property so it holds the passed value even if the dialog is closed without
        // Save.
        Enable = enable;
        EnableDisable(enable);
    }

    private void EnableDisable(bool Enable)
    {
        cbColor.Enabled = Enable;
        txtErrorMsg.Enabled = Enable;
    }

    /// <summary>
    /// Does the same as EnableDisable; the chosen color and text are kept while the controls are
    /// disabled.
    /// </summary>
    private void chkEnableErrorColorCode_CheckedChanged(object sender, EventArgs e)
    {
        if (chkEnableErrorColorCode.Checked)
        {
            cbColor.Enabled = true;
            txtErrorMsg.Enabled = true;
        }
        else
        {
            cbColor.Enabled = false;
            txtErrorMsg.Enabled = false;
        }
    }

    private void InitColors()
    {
        // Clear previous list
        cbColor.Items.Clear();
        // Fetch all known colors from the framework
        var knownColorNames = Enum.GetNames(typeof(KnownColor));

        // Temporary list to hold unique color hex-colorname combination
        var uniqueColors = new List<string>();
        var uniqueColorNames = new List<string>();

        // Only RGB is compared, so the first name in enum order wins for a shared value; for
        // example Aqua and Cyan are both 00FFFF, and only Aqua is kept.
        foreach (var colorName in knownColorNames)
        {
            var color = Color.FromName(colorName);
            var hex = color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");

            // Add the color to the unique list only if its hex not already present
            if (!uniqueColors.Contains(hex))
            {
                uniqueColors.Add(hex);
                uniqueColorNames.Add(colorName);
            }
        }

        // Update the combo box items with the unique color names
        _lsColorAvailable = uniqueColorNames;
        cbColor.Items.AddRange(uniqueColorNames.ToArray());
    }

    /// <summary>
    /// Built once on first access, so later changes to _lsColorAvailable are not reflected.
    /// </summary>
    private Dictionary<string, string> HexToName => _hexToName ??= BuildHexDictionary();

    private Dictionary<string, string> BuildHexDictionary()
    {
        // Case-insensitive keys let "ff0000" find the same entry as "FF0000".
        var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var name in _lsColorAvailable)
        {
            string colorName = name;
            Color color = Color.FromName(colorName);
            string hex = ColorToHexConverter(color);
            dict[hex] = colorName;
        }
        return dict;
    }

    string ColorToHexConverter(Color c)
        => c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");

    public string GetColorFromHex(string hex)
    {
        string name = string.Empty;
        // Expects a "0x" prefix, so "0xFF0000" becomes "FF0000" and maps to "Red"; a string
        // shorter than two characters makes Remove throw.
        hex = hex.Remove(0, 2); //removing starting 2 characters of actual hex color code i.e 0x....
        if (HexToName.TryGetValue(hex, out name))
            return name;
        return "???";  // no color found with that hex value
    }

    private void cbColor_DrawItem(object sender, DrawItemEventArgs e)
    {
        // Index is -1 when the closed box has no selection, and then nothing is drawn.
        if (e.Index > -1)
        {
            e.DrawBackground();

            // Get color name from combo box itself
            var colorName = cbColor.Items[e.Index].ToString();

            // Setup brushes and pens
            var textBrush = new SolidBrush(e.ForeColor);
            var namedColor = Color.FromName(colorName);
            var colorBrush = new SolidBrush(namedColor);
            var borderPen = new Pen(e.ForeColor);

            // Draws a 50-pixel-wide swatch outline, fills it one pixel inside, and starts the name
            // 65 pixels from the left edge.
            e.Graphics.DrawRectangle(borderPen, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 50, e.Bounds.Height - 4));
            e.Graphics.FillRectangle(colorBrush, new Rectangle(e.Bounds.Left + 3, e.Bounds.Top + 3, 48, e.Bounds.Height - 6));
            e.Graphics.DrawString(colorName, e.Font, textBrush, e.Bounds.Left + 65, e.Bounds.Top + 2);

            // Draw highlighting if the item is selected
            e.DrawFocusRectangle();
        }
    }

    public string HexColor { get; set; }
    public string ErrorCode { get; set; }
    public bool Enable { get; set; }
    private void btnSave_Click(object sender, EventArgs e)
    {
        if (chkEnableErrorColorCode.Checked)
        {
            // With the feature enabled but no color picked, Save does nothing and the dialog stays
            // open.
            if (cbColor.SelectedItem == null)
                return;
            Enable = true;
            var selectedColor = Color.FromName(cbColor.SelectedItem.ToString());
            // Gives the format GetColorFromHex expects back, for example Red becomes "0xFF0000".
            HexColor = $"0x{selectedColor.R:X2}{selectedColor.G:X2}{selectedColor.B:X2}";
            ErrorCode = txtErrorMsg.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
        else
        {
            // Closes without setting DialogResult, so a modal ShowDialog reports Cancel, and
            // HexColor and ErrorCode keep their earlier values.
            Enable = false;
            Close();
        }
    }

    /// <summary>
    /// Accepts letters, digits, '.', ' ', '-' and control keys such as Backspace, and drops every
    /// other typed character.
    /// </summary>
    private void txtErrorMsg_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Check if character not control and expected character
        if (!char.IsControl(e.KeyChar) 
            && !char.IsLetterOrDigit(e.KeyChar) 
            && e.KeyChar != '.' 
            && e.KeyChar != ' ' 
            && e.KeyChar != '-')
        {
            // Ignore the input chracter
            e.Handled = true;
        }
    }
}
