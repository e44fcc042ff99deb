/*
 * Code for the diagnostic list box of the test program form, which shows the third block of tests
 * after the general and audit lists and numbers its rows to continue from them. Deleting a row
 * removes the test from the shared diagnostic list and from the error-colour list, and renumbers
 * the error-colour entries that follow. The file also handles drag start and right-click
 * selection, saves the mapped test program to an .atp file, toggles the split panel, and resizes
 * the canvas on the UI thread.
 */
using AT5600ControlLibrary;
using Model.TestProgram;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        public frmMain OwnerObjectTestProgram { get; set; }

        /// <summary>
        /// Rows are owner-drawn so that numbering continues after the general and audit lists. For
        /// example, with 3 audit and 2 general items, diagnostic row 0 is drawn as "6." followed by
        /// a tab and the item text.
        /// </summary>
        private void LbxTestsTakenDiagnostic_DrawItem(object sender, DrawItemEventArgs e)
        {
            var count = lbxTestsTakenAudit.Items.Count + lbxTestsTakenGeneral.Items.Count;
            if (e.Index < 0) return;
            string text = string.Format("{0}.\t{1}",
                e.Index + (count) + 1, lbxTestsTakenDiagnostic.Items[e.Index]);
            e.DrawBackground();

            e.Graphics.DrawString(//text on which you are going to draw
                        text,//font you are going to use
                        e.Font,//brush the will be used to draw
                        new SolidBrush(e.ForeColor),//coordinates
                        e.Bounds);
        }

        #region Remove item from Diagnostic Listbox
        
        private void LbxTestsTakenDiagnostic_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (lbxTestsTakenDiagnostic.SelectedIndex >= 0)
                {
                    // The index is kept before removal because removing the item changes the list
                    // box selection.
                    int temp = lbxTestsTakenDiagnostic.SelectedIndex;
                    GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                    lbxTestsTakenDiagnostic.Items.Remove(lbxTestsTakenDiagnostic.SelectedItem);

                    OwnerObjectTestProgram.UnsaveChanges();

                    // Converts the diagnostic row into a zero-based position across all three
                    // lists (general, then audit, then diagnostic), which is the form
                    // RemoveErrorCodeFromDiagAndRefreshTestNumber expects.
                    int Index = lbxTestsTakenGeneral.Items.Count + lbxTestsTakenAudit.Items.Count + temp;
                    RemoveErrorCodeFromDiagAndRefreshTestNumber(Index);
                }
                else
                {
                    // Do nothing, no item selected.
                }
            }
        }

        /// <summary>
        /// TestNum is zero-based, but the entries store one-based TestNumber values, so the
        /// comparison uses TestNum + 1. Only the first matching entry is removed. Later entries
        /// then move down by one. For example, with TestNum 5, the entry for test 6 is removed and
        /// an entry for test 8 becomes test 7.
        /// </summary>
        public static void RemoveErrorCodeFromDiagAndRefreshTestNumber(int TestNum)
        {
            string HexColor = "";
            string ErrorCode = "";

            bool found = false;
            int index = 0;
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                int TestNumCompare = TestNum + 1;

                if (TestNumCompare == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                {
                    HexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                    ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;

                    index = i;

                    found = true;
                    break;
                }
            }

            if(found)
            {
                GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(index);
            }

            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > (TestNum + 1))
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                    // FileOutput is rebuilt from the new number so that the saved line matches it,
                    // in the form "7, colour, code".
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                                                                                                                         GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor,
                                                                                                                         GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
                }
            }
        }
        #endregion

        private void LbxTestsTakenDiagnostic_MouseDown(object sender, MouseEventArgs e)
        {
            int ListBoxCount = lbxTestsTakenDiagnostic.Items.Count;
            if (ListBoxCount > 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // IndexFromPoint gives -1 when the pointer is below the last item, which
                    // clears the selection and sets TestIndex to -1.
                    lbxTestsTakenDiagnostic.SelectedIndex = lbxTestsTakenDiagnostic.IndexFromPoint(e.X, e.Y);
                    TestIndex = lbxTestsTakenDiagnostic.SelectedIndex;
                }
                else
                {
                    // A drag starts only on a single click with an item selected. A double click
                    // does not start a drag.
                    if (lbxTestsTakenDiagnostic.SelectedItem != null && e.Clicks == 1)
                    {
                        lbxTestsTakenDiagnostic.DoDragDrop(lbxTestsTakenDiagnostic.SelectedItem, DragDropEffects.Move);
                    }
                }
            }
            else
            {
                // With an empty list, TestIndex is reset to -1 so that nothing counts as selected.
                TestIndex = -1;
            }
        }

        private void LbxTestsTakenDiagnostic_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        public DialogResult SaveServerUploadTest()
        {
            // The form contents are mapped into the service before the dialog opens, so the saved
            // output reflects the current state of the form.
            _testProgramService = Map();

            SaveFileDialog SaveFileDlg = new SaveFileDialog();
            SaveFileDlg.Filter = "ATProgram file (*.atp)|*.atp";

            if (SaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                using (StreamWriter sw = new StreamWriter(SaveFileDlg.FileName))
                {
                    // The part name is taken from the chosen file name without its extension. It
                    // is set before the output is generated, so the output includes it.
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(SaveFileDlg.FileName);

                    string fileOutput = _testProgramService.GetTestProgramOutput();

                    GlobalVariableService.FileOutput = fileOutput;

                    sw.Write(fileOutput);

                    // The saved flag and path are set only after the write succeeds. Cancelling
                    // the dialog leaves them unchanged.
                    GlobalVariableService.Saved.IsSaved = true;
                    GlobalVariableService.Saved.Fullpath = SaveFileDlg.FileName;

                    return DialogResult.OK;
                }
            }
            else
            {
                return DialogResult.Cancel;
            }
        }       

        private void BtnMaxMinSchematic_Click(object sender, EventArgs e)
        {
            OwnerObjectTestProgram.ShowSchematicEdit();
        }

        private void BtnMaxMinTest_Click(object sender, EventArgs e)
        {
            MinMax();
        }

        private void MinMax()
        {
            // The button text acts as the toggle state. "Minimize" expands Panel1 and the text
            // changes to "Maximize", and the other way round.
            if (btnMaxMinTest.Text == "Minimize")
            {
                splitContainer2.Panel1Collapsed = false;
                splitContainer2.Panel1.Show();
                btnMaxMinTest.Text = "Maximize";
            }
            else
            {
                splitContainer2.Panel1Collapsed = true;
                splitContainer2.Panel1.Hide();
                btnMaxMinTest.Text = "Minimize";
            }
        }

        public void UpdateControls()
        {
            // When called from a non-UI thread, the resize is marshalled through Invoke. The
            // assignment inside the lambda returns a Size, which matches Func<Size>.
            if (this.InvokeRequired)
                this.Invoke(new Func<Size>(() => this.panelCanvas.Size = this.PreferredSize));
            else
                this.panelCanvas.Size = this.PreferredSize;
        }
    }
}
