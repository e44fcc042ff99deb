/*
 * Talks to the instrument over a serial port that is already open. Measure writes one command and
 * collects reply lines until it sees the terminating message for that command kind. The two public
 * helpers build E_MEAS_TEST_A and E_CMEAS_A commands from MeasureCommand and interpret the
 * collected text, so MeasureCommand must be set before either is called.
 */
using System.Globalization;

namespace Service
{
	public class MeasurementDialogue : Form
	{
		public string MeasureCommand { get; set; }

		public bool IsTestMeasureSuccess(System.IO.Ports.SerialPort sp)
		{
			string readData = "";

			// Removes the literal ", **********" text from MeasureCommand and appends CR LF
			// followed by Environment.NewLine. The result counts as success when the collected
			// reply contains A_ACK_MEAS_E.
			readData = Measure("E_MEAS_TEST_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);
			return readData.Contains("A_ACK_MEAS_E");
		}

		public string Measure(string command, System.IO.Ports.SerialPort sp)
		{
			string readData = "";

			List<string> commands = new List<string>
			{
				command
			};

			foreach (var item in commands)
			{
				try
				{
					sp.Write(item);
				}
				catch (Exception)
				{
					// A failed write returns an empty reply instead of throwing, so
					// IsTestMeasureSuccess then reports false.
					return "";
				}

				// Busy-waits until no data arrives for the port's ReadTimeout; with an infinite
				// ReadTimeout a missing terminator message hangs the caller.
				// ReadLine can also block or throw past ReadTimeout.
				var idle = System.Diagnostics.Stopwatch.StartNew();
				while (true)
				{
					if (sp.BytesToRead > 0)
					{
						idle.Restart();
						string curRead = sp.ReadLine() + "\n";
						// A status line ends the read and is not added to the result.
						if (curRead.Contains("A_STAT,-1,0") || curRead.Contains("A_STAT,0,0"))
						{
							break;
						}
						else if (item.Contains("E_MEAS_TEST_A"))
						{
							//wait for duration message
							if (curRead.Contains("A_ACK_MEAS_E") || curRead.Contains("A_ERROR_E"))
							{
								readData += curRead;
								break;
							}
							else
							{
								readData += curRead;
							}
						}
						else if (item.Contains("E_MEAS_SCOMP_A"))
						{
							//wait for scmp message
							if (curRead.Contains("A_SCOMP_E"))
							{
								readData += curRead;
								break;
							}
							else
							{
								readData += curRead;
							}
						}
						else if (item.Contains("E_CMEAS_A"))
						{
							//wait for result message
							if (curRead.Contains("A_RES_E,2"))
							{
								readData += curRead;
								break;
							}
							else
							{
								readData += curRead;
							}
						}
					}
					else if (sp.ReadTimeout != System.IO.Ports.SerialPort.InfiniteTimeout && idle.ElapsedMilliseconds > sp.ReadTimeout)
					{
						break;
					}
				}
			}
			return readData;
		}

		/// <summary>
		/// Returns 0 when no value is found; a reply that cannot be read throws the test-measure
		/// failure.
		/// </summary>
		public float GetTestMeasureValue(System.IO.Ports.SerialPort sp)
		{
			try
			{
				// Scans reply lines from last to first. The PASS result line sets isPass, and then
				// the nearest earlier A_RES_E,0 line supplies its comma field 6, parsed with the
				// invariant culture. Example: "A_RES_E,0,a,b,c,d,1.5" followed by "A_RES_E,2,PASS"
				// yields 1.5.
				string readData = Measure("E_CMEAS_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine, sp);
				var splittedMessage = readData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
				bool isPass = false;
				float result = 0;
				for (int i = splittedMessage.Length - 1; i >= 0; i--)
				{
					if (splittedMessage[i].Contains("A_RES_E,2,PASS"))
					{
						isPass = true;
					}
					else if (splittedMessage[i].Contains("A_RES_E,2,") && isPass)
					{
						// A different A_RES_E,2 line reached while isPass is set stops the scan,
						// and the method returns 0.
						isPass = false;
						break;
					}
					if (splittedMessage[i].Contains("A_RES_E,0,") && isPass)
					{
						result = float.Parse(splittedMessage[i].Split(',')[6], NumberStyles.Float, CultureInfo.InvariantCulture);
						break;
					}
				}
				return float.Parse(result.ToString());
			}
			catch (Exception ex)
			{
				throw new Exception(Service.Properties.Resources.TestMeasureFail, ex);
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementDialogue));
			this.SuspendLayout();
			// 
			// MeasurementDialogue
			// 

			this.ClientSize = new System.Drawing.Size(284, 261);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MeasurementDialogue";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
