/*
 * Builds a read-only table of settings from every .atp program file in one folder and can write
 * that table to a CSV file. ShowData reads each file's lines, picks values out of the [Part],
 * [Fixture], [Header] and [Custom Text] sections into one row per file, and binds the rows to the
 * grid. It stores the folder so Refresh can rebuild the table the same way. Export reads back from
 * the grid rather than the files, so it writes whatever ShowData last loaded. Refresh depends on
 * ShowData having been called first to set the folder.
 */
using System.Windows.Forms;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

namespace BranoRex.Menu.Part
{
    public class BatchView : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnExport;
        private Button btnExit;
        private DataGridView dgvBatchView;
        private Button btnRefresh;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The folder holding the program files
        /// </summary>
        private string Filepath { get; set; }

        public BatchView()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the bold font replaces the regular font that
            // the designer code puts in the header style.
            ColumnBoldStyle();
        }

        private void ColumnBoldStyle()
        {
            //Give the columns a Bold font style as per: http://stackoverflow.com/a/4544355

            dgvBatchView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Bold);
        }

        public void ShowData(string path)
        {
            // The folder is kept so btnRefresh_Click can call ShowData again. Until this runs,
            // Filepath is null and Directory.GetFiles would throw.
            Filepath = path;

            //Create New Instance of the DataTable
            DataTable PrintData = new DataTable();

            //Create New Instance of the BindingSource
            BindingSource bSource = new BindingSource();

            //Add Columns to the DataTable

            PrintData.Columns.Add("File Name", typeof(string));
            // There are fifteen columns, and their order must match the argument order of both
            // Rows.Add calls below and the column indices 4 and 6 used in ExportToCSV.
            PrintData.Columns.Add("Part Name", typeof(string));
            PrintData.Columns.Add("Diff?", typeof(string));
            PrintData.Columns.Add("Fixture", typeof(string));
            PrintData.Columns.Add("Printing", typeof(string));
            PrintData.Columns.Add("Kelvin", typeof(string));
            PrintData.Columns.Add("Operator", typeof(string));
            PrintData.Columns.Add("Batch", typeof(string));
            PrintData.Columns.Add("Serial", typeof(string));
            PrintData.Columns.Add("Stop on Fail", typeof(string));
            PrintData.Columns.Add("Disable ALC Errors", typeof(string));
            PrintData.Columns.Add("Send Results To Server", typeof(string));
            PrintData.Columns.Add("Send Retry Results To Server", typeof(string));
            PrintData.Columns.Add("Display Custom Text", typeof(string));
            PrintData.Columns.Add("Legacy Version", typeof(string));

            // Only the top folder is searched. Rows follow the order GetFiles returns, which is
            // not guaranteed to be sorted.
            string[] filePaths = Directory.GetFiles(path, "*.atp");
            for (int i = 0; i < filePaths.Length; ++i)
            {
                //Get FileName without the Extension
                string FileName = Path.GetFileNameWithoutExtension(filePaths[i]);

                //Select All The File Text into a String
                string FileText = File.ReadAllText(filePaths[i]);

                //Select Text Lines
                string[] lines = FileText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

                // Every field starts empty for each file, so a section that is missing or not
                // matched leaves a blank cell.
                string PartName = string.Empty;
                string Fixture = string.Empty;
                string PrintValue = string.Empty;
                string KelvinOption = string.Empty;
                string Printing = string.Empty;
                string Kelvin = string.Empty;
                string Operator = string.Empty;
                string Batch = string.Empty;
                string Serial = string.Empty;
                string StopOnFail = string.Empty;
                string DisableALCErrors = string.Empty;
                string SendResults = string.Empty;
                string SendRetryResults = string.Empty;

                // The flag and the character position are reset per file. Position keeps counting
                // across every character read from the [Header] line.
                bool value = false;
                int Position = 0;

                string CustomText = string.Empty;
                // This stays true unless a [Custom Text] section is found, and a true value marks
                // the row as a legacy version.
                bool CustomTextYesNo = true;

                // A section header matches only when it fills a whole line exactly. Lines come
                // from splitting on "\r\n" or "\n", and they are not trimmed.
                for (int j = 0; j < lines.Length; ++j)
                {
                    switch (lines[j])
                    {
                        case "[Part]":
                            {
                                // Lines between [Part] and the first [Fixture] line are consumed,
                                // each overwriting PartName, so the last one wins. If [Fixture] is
                                // absent, IndexOf returns -1, the loop never runs and PartName
                                // stays empty. Example: ["[Part]","ABC","[Fixture]"] gives j=0,
                                // x=1, IndexOf=2, so PartName="ABC" and j becomes 1.
                                int x = j + 1;
                                while (x < Array.IndexOf(lines, "[Fixture]"))//Do until you reach the [Fixture]
                                {
                                    // Advancing j makes the outer loop skip the lines consumed
                                    // here.
                                    ++j;
                                    PartName = lines[x];
                                    ++x;
                                }
                            }
                            break;
                        case "[Fixture]":
                            {
                                // Same pattern as [Part]: the last line before the first
                                // [Schematic] becomes Fixture, and nothing is taken when
                                // [Schematic] is missing.
                                int x = j + 1;
                                while (x < Array.IndexOf(lines, "[Schematic]"))//Do until you reach the [Schematic]
                                {
                                    ++j;
                                    Fixture = lines[x];
                                    ++x;
                                }
                            }
                            break;
                        case "[Header]":
                            {
                                // x counts the lines taken after [Header]. Only the first one is
                                // parsed, and the break below leaves the rest for the outer loop.
                                int x = 0;
                                int k = j + 1;

                                while (k < Array.IndexOf(lines, "[Bins]"))//Do until you reach the [Bins]
                                {
                                    ++j;
                                    if (x == 0)
                                    {
                                        // Each character of this line is one setting. The first
                                        // switch turns the character into a flag or text, and the
                                        // second stores that result in the field for the
                                        // character's position.
                                        string NumbersForValues = lines[k];

                                        for (int i2 = 0; i2 < NumbersForValues.Length; ++i2)
                                        {
                                            switch (NumbersForValues[i2])
                                            {
                                                // Characters other than '0' and '1' leave value as
                                                // the earlier character set it.
                                                case '0'://Print OFF
                                                    {
                                                        value = false;
                                                        PrintValue = "";
                                                        KelvinOption = "";
                                                    }
                                                    break;
                                                case '1'://Print FAIL
                                                    {
                                                        value = true;
                                                        PrintValue = "Failures Only";
                                                    }
                                                    break;
                                                // '3' changes only the print text, so value keeps
                                                // whatever an earlier character set.
                                                case '3'://Print PASS/FAIL
                                                    {
                                                        PrintValue = "Full Reporting";
                                                    }
                                                    break;
                                                case '2':
                                                    break;
                                                case 'D':
                                                    {
                                                        KelvinOption = "Ignore O/C Comp";
                                                    }
                                                    break;
                                                case 'F':
                                                    {
                                                        KelvinOption = "ALL";
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }

                                            // Example for "0110…": position 0 is '0', so Operator
                                            // is ""; positions 1 and 2 are '1', so Batch and
                                            // Serial are "YES"; position 3 is '0', so StopOnFail
                                            // is "". Position 4 copies the print text and position
                                            // 13 the Kelvin text. Positions 5, 8–10, 12 and beyond
                                            // 13 are not stored.
                                            switch (Position)
                                            {
                                                case 0:
                                                    {
                                                        Operator = YesNo(value);
                                                    }
                                                    break;
                                                case 1:
                                                    {
                                                        Batch = YesNo(value);
                                                    }
                                                    break;
                                                case 2:
                                                    {
                                                        Serial = YesNo(value);
                                                    }
                                                    break;
                                                case 3:
                                                    {
                                                        StopOnFail = YesNo(value);
                                                    }
                                                    break;
                                                case 4:
                                                    {
                                                        Printing = PrintValue;
                                                    }
                                                    break;
                                                case 5:
                                                    break;
                                                case 6:
                                                    {
                                                        SendResults = YesNo(value);
                                                    }
                                                    break;
                                                case 7:
                                                    {
                                                        SendRetryResults = YesNo(value);
                                                    }
                                                    break;
                                                case 8:
                                                    break;
                                                case 9:
                                                    break;
                                                case 10:
                                                    break;
                                                case 11:
                                                    {
                                                        DisableALCErrors = YesNo(value);
                                                    }
                                                    break;
                                                case 13:
                                                    {
                                                        Kelvin = KelvinOption;
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                            ++Position;
                                        }
                                    }
                                    else
                                    {
                                        // Any later line of the section ends the scan here, with j
                                        // pointing at the first header line.
                                        break;
                                    }
                                    ++x;
                                    ++k;
                                }
                            }
                            break;
                        case "[Custom Text]":
                            {
                                // Finding this section clears the legacy mark for the file.
                                CustomTextYesNo = false;

                                int k = j + 1;

                                bool DisplayCustomText = true;

                                // The scan also stops at the end of the file when [External
                                // Source] never appears.
                                while (k < lines.Length)//Do until you reach [External Source]
                                {
                                    if (lines[k] == "[External Source]")
                                        break;

                                    if (DisplayCustomText)
                                    {
                                        // Only the first line after the header is converted.
                                        // Convert.ToBoolean accepts "True" or "False" in any case
                                        // and throws FormatException for other text, which is not
                                        // caught in ShowData.
                                        CustomText = YesNo(Convert.ToBoolean(lines[k]));
                                        DisplayCustomText = false;
                                    }
                                    // Advancing j makes the outer loop skip every line read inside
                                    // this section.
                                    ++j;
                                    ++k;
                                }
                            }
                            break;
                    }
                }

                string LegacyVersion = string.Empty;
                if (CustomTextYesNo)
                    LegacyVersion = "YES";

                //Add Row
                if (FileName.ToUpper() != PartName.ToUpper()) //https://stackoverflow.com/a/7593006
                {
                    PrintData.Rows.Add(FileName, PartName, "X", Fixture, Printing, Kelvin, Operator, Batch, Serial, StopOnFail, DisableALCErrors, SendResults, SendRetryResults, CustomText, LegacyVersion);
                }
                else
                {
                    PrintData.Rows.Add(FileName, PartName, null, Fixture, Printing, Kelvin, Operator, Batch, Serial, StopOnFail, DisableALCErrors, SendResults, SendRetryResults, CustomText, LegacyVersion);
                }
            }

            // Binding a new table replaces the previous rows, so a refresh rebuilds the grid from
            // the files.
            bSource.DataSource = PrintData;
            dgvBatchView.DataSource = bSource;
        }

        /// <summary>
        /// False gives an empty string rather than "NO", so unset flags show as blank cells and
        /// blank CSV fields.
        /// </summary>
        private string YesNo(bool Value)
        {
            if (Value)
                return "YES";
            else
                return "";
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void dgvBatchView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AutoResizeCol();
        }

        /// <summary>
        /// This is public so callers can size the columns once ShowData has filled the grid.
        /// </summary>
        public void AutoResizeCol()
        {
            //To make sure to fit DataGridView, you can call AutoResizeColumns method after the data loaded.  
            dgvBatchView.AutoResizeColumns();
        }

        /// <summary>
        /// Opens in Create mode, so exporting onto an existing file replaces its content.
        /// Tries up to 50 times; failed opens retry at once, and the 100 ms pause
        /// only follows a successful open. Returns null when every attempt fails.
        /// </summary>
        private StreamWriter OpenResultsCSV(string ResultsFile)
        {
            StreamWriter SW = null;
            int Count = 0;

            // Count grows only when an open fails, so the loop ends either at the break after a
            // successful open or after 50 failures.
            while (Count < 50)
            {
                try
                {
                    // FileShare.ReadWrite lets other processes read and write the file while it is
                    // open. ASCII encoding writes any non-ASCII character as '?'.
                    SW = new System.IO.StreamWriter(new FileStream(ResultsFile, FileMode.Create, FileAccess.Write,
                                                    FileShare.ReadWrite, 4096, FileOptions.None), System.Text.Encoding.ASCII);
                    System.Threading.Thread.Sleep(100);
                }
                catch
                {
                    SW = null;
                    Count++;
                    continue;
                }

                break;
            }

            return SW;
        }

        private void ExportToCSV()
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = "ATProgram file (*.csv)|*.csv"
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // A null writer is allowed in a using block, and the check below handles it.
                // Leaving the block disposes the writer, which flushes the file before the success
                // message appears.
                using (StreamWriter CSV = OpenResultsCSV(dialog.FileName))
                {
                    if (CSV == null)
                    {
                        MessageBox.Show("The file could not be opened for writing.", Properties.Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Returning here skips the success message.
                        return;
                    }
                    // The header has 17 names for 15 grid columns, because empty columns are
                    // placed before Printing and before Operator. These line up with the extra
                    // empty field that cases 4 and 6 write.
                    CSV.Write("\"File Name\",\"Part Name\",\"Diff?\",\"Fixture\",\"\",\"Printing\",\"Kelvin\",\"\",\"Operator\",\"Batch\",\"Serial\",\"Stop On Fail\",\"Disable ALC Errors\",\"Send Results To Server\",\"Send Retry Results To Server\",\"Display Custom Text\",\"Legacy Version\"");

                    CSV.WriteLine();
                    // Write plus two WriteLine calls end the header line and leave one blank line
                    // before the data rows.
                    CSV.WriteLine();

                    foreach (DataGridViewRow row in dgvBatchView.Rows)
                    {
                        // Cells[i] and Columns.Count follow the table's column order, so columns
                        // the user drags into a new display order still export in their original
                        // order.
                        for (int i = 0; i < dgvBatchView.Columns.Count; ++i)
                        {
                            switch (i)
                            {
                                case 4: //Printing
                                case 6: //Operator
                                    {
                                        // An empty quoted field goes out before the Printing and
                                        // Operator values, matching the blank header columns.
                                        CSV.Write(string.Format("{0},", ("\"\"")));
                                        CSV.Write(string.Format("\"{0}\",", row.Cells[i].Value));
                                    }
                                    break;

                                default:
                                    {
                                        // The last column ends the row with a line break. Columns
                                        // 4 and 6 are never last with fifteen columns, so they can
                                        // always end with a comma.
                                        if (i == (dgvBatchView.Columns.Count - 1))
                                        {
                                            CSV.WriteLine(string.Format("\"{0}\"", row.Cells[i].Value));
                                        }
                                        else
                                        {
                                            CSV.Write(string.Format("\"{0}\",", row.Cells[i].Value));
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }

                // This runs after the using block, so the message appears only once the file is
                // written and closed.
                MessageBox.Show(Properties.Resources.SuccessfullySaved, Properties.Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportToCSV();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // This re-reads the same folder, picking up files added, removed or edited since the
            // last load.
            ShowData(Filepath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchView));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.dgvBatchView = new DataGridView();
            this.btnExit = new Button();
            this.btnExport = new Button();
            this.btnRefresh = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.dgvBatchView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExit, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnExport, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 561);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dgvBatchView
            // 
            this.dgvBatchView.AllowUserToAddRows = false;
            this.dgvBatchView.AllowUserToDeleteRows = false;
            this.dgvBatchView.AllowUserToOrderColumns = true;
            this.dgvBatchView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvBatchView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.tableLayoutPanel1.SetColumnSpan(this.dgvBatchView, 6);
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvBatchView.DefaultCellStyle = cellStyle;
            this.dgvBatchView.Dock = DockStyle.Fill;
            this.dgvBatchView.Location = new System.Drawing.Point(3, 3);
            this.dgvBatchView.Name = "dgvBatchView";
            this.dgvBatchView.ReadOnly = true;
            this.dgvBatchView.Size = new System.Drawing.Size(1002, 505);
            this.dgvBatchView.TabIndex = 2;
            this.dgvBatchView.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvBatchView_CellDoubleClick);
            // 
            // btnExit
            // 
            this.btnExit.Dock = DockStyle.Fill;
            this.btnExit.Location = new System.Drawing.Point(941, 514);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(64, 44);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnExport
            // 
            this.btnExport.Dock = DockStyle.Fill;
            this.btnExport.Location = new System.Drawing.Point(841, 514);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(64, 44);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export To CSV";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = DockStyle.Fill;
            this.btnRefresh.Location = new System.Drawing.Point(741, 514);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(64, 44);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // BatchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BatchView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Program Options Batch View";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
