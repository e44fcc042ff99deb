/*
 * Backs the schematic and extraction menus of the main form. Hovering over or clicking the
 * schematic menu rescans the first node of every schematic part and enables or disables the four
 * add-core and add-screen items. The extraction item opens a progress form and runs diagnostic
 * extraction over a serial port built from the saved port setting. Two terminal lists are reset
 * together, and a check reports whether any terminal is in both lists.
 */
using Newtonsoft.Json;
using SchematicDefinition;
using SchematicDraw;
using Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using BranoRex.Menu.ExtractDiagnosticInformation;

namespace BranoRex
{
    public partial class frmMain : Form
    {
		#region [...other...]
		#endregion

		#region [...mnuSchematic...]

		#region mnuSchematic Events

		/// <summary>
		/// Hover and click run the same check, so the item states are current before the submenu
		/// items can be chosen.
		/// </summary>
		private void MnuSchematic_MouseHover(object sender, EventArgs e)
        {
            CheckCoreAndScreenAvailability();
        }

        private void MnuSchematic_Click(object sender, EventArgs e)
        {
            CheckCoreAndScreenAvailability();
        }

		#endregion

        #region mnuSchematic methods

        /// <summary>
        /// Reads only Nodes[0] of each part, so every part needs at least one node. A core item is
        /// disabled after one core-name node on its side. A screen item is disabled after two
        /// screen-name nodes on its side.
        /// </summary>
        private void CheckCoreAndScreenAvailability()
        {
            var isCoreLeftName = false;
            var isCoreRightName = false;
            var isScreenLeftName = false;
            var isScreenRightName = false;

            var screenLeftName = 0;
            var screenRightName = 0;

            foreach (var schematicPart in GlobalVariableService.Schematic.Parts)
            {
                if (!isCoreLeftName)
                {
                    if (schematicPart.Nodes[0].IsCoreName)
                    {
                        if (schematicPart.Nodes[0].CoreSide == CoreSide.Left)
                        {
                            isCoreLeftName = true;
                        }
                    }
                }

                if (!isCoreRightName)
                {
                    if (schematicPart.Nodes[0].IsCoreName)
                    {
                        if (schematicPart.Nodes[0].CoreSide == CoreSide.Right)
                        {
                            isCoreRightName = true;
                        }
                    }
                }

                if (!isScreenLeftName)
                {
                    if (schematicPart.Nodes[0].IsScreenName)
                    {
                        if (schematicPart.Nodes[0].CoreSide == CoreSide.Left)
                        {
                            // The counter stops growing at 2 because the flag guard skips this
                            // block after that. For example, one left screen part leaves the count
                            // at 1 and the item enabled, and a second left screen part disables
                            // it.
                            screenLeftName += 1;

                            if (screenLeftName == 2)
                            {
                                isScreenLeftName = true;
                            }
                        }
                    }
                }

                if (!isScreenRightName)
                {
                    if (schematicPart.Nodes[0].IsScreenName)
                    {
                        if (schematicPart.Nodes[0].CoreSide == CoreSide.Right)
                        {
                            screenRightName += 1;

                            if (screenRightName == 2)
                            {
                                isScreenRightName = true;
                            }
                        }
                    }
                }
            }

            // An item stays enabled only while its limit is not reached, so an empty schematic
            // enables all four.
            mnuSchematicAddLeftCore.Enabled = !isCoreLeftName;
            mnuSchematicAddRightCore.Enabled = !isCoreRightName;
            mnuSchematicAddLeftScreen.Enabled = !isScreenLeftName;
            mnuSchematicAddRightScreen.Enabled = !isScreenRightName;
        }

		#endregion
		#endregion

		#region [...mnuMenu...]

		#region mnuMenu Events

		#region mnuMenuExtraction Events
		#endregion

		#region mnuMenuComputerConfiguration Events
		#endregion

		#region mnuMenuExtractCoreDatabast Events
		#endregion

		#region mnuMenuSmartModule Events
		#endregion

		#endregion

		#region mnuMenu Methods
		#endregion

		#region mnuMenu Click Events

		#region mnuMenuExtraction Click Events

		private void GetDiagnosticInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frmProgressExtractDiagnosticInformation = new frmProgressExtractDiagnosticInformation()
            {
                Font = SetFont()
            };
            // Extraction starts only when no open form is registered under this name, which keeps
            // a second extraction from starting alongside a running one.
            var checkIfExistOpenForm = Application.OpenForms["frmProgressExtractDiagnosticInformation"];
            if (checkIfExistOpenForm == null)
            {
                frmProgressExtractDiagnosticInformation.Show();

                // The using block disposes the port once ExtractDiagnosticInformation returns.
                using (SerialPort serialPort = GlobalVariableService.SetupCommunication(Properties.Settings.Default.Port))
                {
                    frmProgressExtractDiagnosticInformation.ExtractDiagnosticInformation(serialPort);
                }
            }
        }

        #endregion

        #region mnuMenuComputerConfiguration Click Events
        #endregion

        #region mnuMenuExtractCoreDatabast Click Events
        #endregion

        #region mnuMenuSmartModule Click Events
        #endregion

		#endregion
		#endregion

		#region [...Terminals and Check If AC vs. DC Path Exists...]

		/// <summary>
		/// Both lists must exist before CheckACIFDC runs, because it reads their Count and
		/// Contains.
		/// </summary>
		private void InitTerminalXandHighVoltage()
        {
            lsTerminalsHighVoltageTest = new List<string>();
            lsTerminalsXTest = new List<string>();
        }

        /// <summary>
        /// Returns true at the first high-voltage terminal that is also in the X list. For example,
        /// high-voltage ["T1","T3"] and X ["T3"] return true at i = 1. An empty high-voltage list
        /// returns false. Contains compares strings exactly, with case counting.
        /// </summary>
        private bool CheckACIFDC()
        {
            for (var i = 0; i < lsTerminalsHighVoltageTest.Count; i++)
            {
                if (lsTerminalsXTest.Contains(lsTerminalsHighVoltageTest[i]))
                {
                    return true;
                }
            }

            return false;
        }

		#endregion
    }
}
