/*
 * Collects terminal names from test audits into two form-level lists that the rest of frmMain
 * shares. Each audit is routed by its test type. The seven high-voltage types add every name in
 * each terminal entry's Used string. Six X types add one high/low pair, and VOCX adds the pair of
 * each entry. A name already in a list is skipped, so each list keeps first-seen order without
 * duplicates, and audits of other types change nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Model.Enums;
using Model.TestProgram;

namespace BranoRex;

public partial class frmMain : Form
{
	/// <summary>
	/// Sorts the terminals of each audited test into two lists: the seven high-voltage test types
	/// feed lsTerminalsHighVoltageTest, while the X tests (MAGX, WATX, STRX, LSBX, LPBX, ZBX, VOCX) feed
	/// lsTerminalsXTest. Both lists are appended to, never cleared, so repeated calls accumulate.
	/// </summary>
	private void CheckACIFDCAud(List<TestTakenAudit> lsAud)
	{
		// The audits are taken in list order, so names from earlier audits appear first in the
		// lists.
		for (int i = 0; i < lsAud.Count; i++)
		{
			if (lsAud[i].EnmTestType == EnumTestType.IR)
			{
				// All seven high-voltage branches use the same loop. It walks every terminal entry
				// of the test, and a test with no entries adds nothing.
				int num3 = 0;
				while (num3 < lsAud[i].Test.Terminals.Count)
				{
					// Split(';') keeps empty pieces. For example, "T1;T2;" yields "T1", "T2" and
					// "", so the empty string can enter the list once.
					foreach (string item in lsAud[i].Test.Terminals[num3].Used.Split(';'))
					{
						// The Contains check is a linear scan. If the list already holds T2,
						// "T1;T2" adds only T1.
						if (!lsTerminalsHighVoltageTest.Contains(item))
						{
							lsTerminalsHighVoltageTest.Add(item);
						}
					}
					num3++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.HPDC)
			{
				int num4 = 0;
				while (num4 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item2 in lsAud[i].Test.Terminals[num4].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item2))
						{
							lsTerminalsHighVoltageTest.Add(item2);
						}
					}
					num4++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.HPAC)
			{
				int num5 = 0;
				while (num5 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item3 in lsAud[i].Test.Terminals[num5].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item3))
						{
							lsTerminalsHighVoltageTest.Add(item3);
						}
					}
					num5++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.DCRT)
			{
				int num6 = 0;
				while (num6 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item4 in lsAud[i].Test.Terminals[num6].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item4))
						{
							lsTerminalsHighVoltageTest.Add(item4);
						}
					}
					num6++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.ACRT)
			{
				int num7 = 0;
				while (num7 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item5 in lsAud[i].Test.Terminals[num7].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item5))
						{
							lsTerminalsHighVoltageTest.Add(item5);
						}
					}
					num7++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.DCVB)
			{
				int num8 = 0;
				while (num8 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item6 in lsAud[i].Test.Terminals[num8].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item6))
						{
							lsTerminalsHighVoltageTest.Add(item6);
						}
					}
					num8++;
				}
			}
			else if (lsAud[i].EnmTestType == EnumTestType.ACVB)
			{
				int num9 = 0;
				while (num9 < lsAud[i].Test.Terminals.Count)
				{
					foreach (string item7 in lsAud[i].Test.Terminals[num9].Used.Split(';'))
					{
						if (!lsTerminalsHighVoltageTest.Contains(item7))
						{
							lsTerminalsHighVoltageTest.Add(item7);
						}
					}
					num9++;
				}
			}
			else
			{
				// This flag marks the six X types whose terminals come from the collection-level
				// pair rather than from individual entries.
				bool isContactTest;
				switch (lsAud[i].EnmTestType)
				{
				case EnumTestType.MAGX:
				case EnumTestType.WATX:
				case EnumTestType.STRX:
				case EnumTestType.LSBX:
				case EnumTestType.LPBX:
				case EnumTestType.ZBX:
					isContactTest = true;
					break;
				default:
					isContactTest = false;
					break;
				}
				if (isContactTest)
				{
					// This pair is read from the Terminals collection itself, so each of these
					// tests adds at most two names, however many entries it has.
					string item9 = lsAud[i].Test.Terminals.HighTerminal;
					string item10 = lsAud[i].Test.Terminals.LowTerminal;
					if (!lsTerminalsXTest.Contains(item9))
					{
						lsTerminalsXTest.Add(item9);
					}
					if (!lsTerminalsXTest.Contains(item10))
					{
						lsTerminalsXTest.Add(item10);
					}
				}
				else
				{
					// Any type outside the high-voltage, contact and VOCX groups ends here without
					// touching either list.
					if (lsAud[i].EnmTestType != EnumTestType.VOCX)
					{
						continue;
					}
					// VOCX reads the high and low terminal of every entry, so a test with n
					// entries can add up to 2n distinct names.
					int num11 = 0;
					while (num11 < lsAud[i].Test.Terminals.Count)
					{
						string item11 = lsAud[i].Test.Terminals[num11].HighTerminal;
						string item12 = lsAud[i].Test.Terminals[num11].LowTerminal;
						if (!lsTerminalsXTest.Contains(item11))
						{
							lsTerminalsXTest.Add(item11);
						}
						if (!lsTerminalsXTest.Contains(item12))
						{
							lsTerminalsXTest.Add(item12);
						}
						num11++;
					}
				}
			}
		}
	}
}
