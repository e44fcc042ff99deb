/*
 * Handles the mouse release for each editing tool of the canvas. With no tool active, a release
 * links a node and a terminal: the point is hit-tested against the node controls in the left and
 * right panels and against stored terminal positions. The winding, core, screen and delete tools
 * add or remove schematic parts on a left click, and leave the tool on a right click. State
 * written during mouse-down and drag (_iNode, _strTerminalName, _iMouseDownNode,
 * _strMouseDownTerminal, _spMove) is read here, and the no-tool handler clears it at the end. A
 * timer keeps repainting while a drag is pending and stops itself once that state is cleared.
 */
using System;
using System.Drawing.Imaging;

namespace SchematicDraw
{
    using SchematicDefinition;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MasterCanvas : UserControl
    {
        #region Mouse Up Checks
        private void ToolNone_MouseUp(Point p, MouseButtons b)
        {
            // Hit tolerance in pixels: a terminal counts as under the cursor only when both its X
            // and Y lie within this distance of p. For example, ConSize 10 and WindingHeight 0.5
            // give a box of 5 pixels each way.
            var y = (int)(ConSize * WindingHeight);
            // GetChildAtPoint takes panel-relative coordinates, so p is shifted into each panel's
            // space and shifted back afterwards. This leaves p in canvas coordinates for the
            // terminal comparison further down.
            p.X -= tlpLeft.Location.X;
            p.Y -= tlpLeft.Location.Y;
            var oTrueNodeL = tlpLeft.GetChildAtPoint(p);
            p.X += tlpLeft.Location.X;
            p.Y += tlpLeft.Location.Y;
            p.X -= tlpRight.Location.X;
            p.Y -= tlpRight.Location.Y;
            var oTrueNodeR = tlpRight.GetChildAtPoint(p);
            p.X += tlpRight.Location.X;
            p.Y += tlpRight.Location.Y;
            int n;
            // No panel child is under the point. A pending _iNode becomes the dragged node, which
            // selects the node-to-terminal branch below.
            if (oTrueNodeL == null && oTrueNodeR == null)
            {
                if (_iNode != 0)
                {
                    n = _iNode;
                    _iMouseDownNode = n;
                }
                else
                {
                    n = 0;
                }
            }
            else if (oTrueNodeL != null && oTrueNodeL.GetType() == typeof(Node))
            {
                // A drag that began on a terminal is recorded as the mouse-down terminal. The node
                // drag is cleared so that the terminal-to-node branch runs instead of the
                // node-to-terminal one.
                if (_strTerminalName != "")
                {
                    n = ((Node)oTrueNodeL).NodeNumber;
                    _strMouseDownTerminal = _strTerminalName;
                    _iMouseDownNode = 0;
                }
                else
                {
                    n = ((Node)oTrueNodeL).NodeNumber;
                }
            }
            else if (oTrueNodeR != null && oTrueNodeR.GetType() == typeof(Node))
            {
                if (_strTerminalName != "")
                {
                    n = ((Node)oTrueNodeR).NodeNumber;
                    _strMouseDownTerminal = _strTerminalName;
                    _iMouseDownNode = 0;
                }
                else
                {
                    n = ((Node)oTrueNodeR).NodeNumber;
                }
            }
            else
            {
                n = 0;
            }
            // Node dropped on a terminal: the first terminal address within tolerance of p
            // receives the dragged node number.
            if (_iMouseDownNode != 0)
            {
                foreach (var st in _spTerminalAddresses.Keys)
                {
                    var ptAdd = _spTerminalAddresses[st];
                    if (Math.Abs(ptAdd.X - p.X) > y)
                    {
                        continue;
                    }

                    if (Math.Abs(ptAdd.Y - p.Y) > y)
                    {
                        continue;
                    }

                    // Entries whose name equals the terminal get the node number. The inner loop
                    // then syncs entries sharing a name: a non-zero value is pushed to every
                    // same-named entry, and a zero value is filled from a same-named entry that
                    // has one.
                    foreach (var sn in Service.GlobalVariableService.Schematic.Nodes)
                    {
                        if (sn.Name == st)
                        {
                            _strlastSelectedTerminal = st;
                            if (_iNode != 0)
                            {
                                sn.Node = Convert.ToByte(_iNode);
                            }
                            else
                            {
                                sn.Node = (byte)_iMouseDownNode;
                            }
                        }

                        for (var i = 0; i < Service.GlobalVariableService.Schematic.Nodes.Length; i++)
                        {
                            if (Service.GlobalVariableService.Schematic.Nodes[i].Name != sn.Name)
                            {
                                continue;
                            }

                            if (sn.Node != 0)
                            {
                                Service.GlobalVariableService.Schematic.Nodes[i].Node = sn.Node;
                            }
                            else if (Service.GlobalVariableService.Schematic.Nodes[i].Node != 0)
                            {
                                sn.Node = Service.GlobalVariableService.Schematic.Nodes[i].Node;
                            }
                        }
                    }

                    // Only the first terminal within tolerance is handled. When several are close,
                    // the dictionary's enumeration order decides which one wins.
                    break;
                }
            }
            else if (_strMouseDownTerminal != "" && n != 0)
            {
                foreach (var sn in Service.GlobalVariableService.Schematic.Nodes)
                {
                    if (sn.Name == _strMouseDownTerminal)
                    {
                        sn.Node = (byte)n;
                    }

                    for (var i = 0; i < Service.GlobalVariableService.Schematic.Nodes.Length; i++)
                    {
                        if (Service.GlobalVariableService.Schematic.Nodes[i].Name != sn.Name)
                        {
                            continue;
                        }

                        if (sn.Node != 0)
                        {
                            Service.GlobalVariableService.Schematic.Nodes[i].Node = sn.Node;
                        }
                        else if (Service.GlobalVariableService.Schematic.Nodes[i].Node != 0)
                        {
                            sn.Node = Service.GlobalVariableService.Schematic.Nodes[i].Node;
                        }
                    }
                }
            }

            // The drag state is reset on every path and the repaint timer is stopped, so the next
            // mouse-down starts fresh.
            _iMouseDownNode = 0;
            _strMouseDownTerminal = "";
            _spMove = null;
            tmInvalidator.Stop();
            _iNode = 0;
            _strTerminalName = "";
        }

        /// <summary>
        /// The winding goes on the side of the control's half that was clicked. At exactly the
        /// midpoint (Width 400, p.X 200) the test p.X &lt; 200 is false, so it goes Right, while
        /// the core and screen tools pick Left there.
        /// </summary>
        private void ToolWinding_MouseUp(Point p, MouseButtons b)
        {
            if (b == MouseButtons.Right)
            {
                _eAddMode = Tool.None;
                UpdateCursor();
            }
            else if (_spMove == null && b == MouseButtons.Left)
            {
                // Nothing is added while a move is in progress (_spMove not null).
                RaiseOnAddWindingRequest((p.X < Width / 2) ? CoreSide.Left : CoreSide.Right);
            }
        }

        private void ToolCore_MouseUp(Point p, MouseButtons b)
        {
            if (b == MouseButtons.Right)
            {
                _eAddMode = Tool.None;
                UpdateCursor();
            }
            else if (_spMove == null && b == MouseButtons.Left)
            {
                if (p.X > Width / 2)
                {
                    Service.GlobalVariableService.Schematic.AddCore(CoreSide.Right);
                }
                else
                {
                    Service.GlobalVariableService.Schematic.AddCore(CoreSide.Left);
                }

                // Once two cores exist, the tool reverts to none so that further clicks stop
                // adding cores.
                if (Service.GlobalVariableService.Schematic.Cores.Length >= 2)
                {
                    _eAddMode = Tool.None;
                    UpdateCursor();
                }

                // Passing true repaints the child panels as well as the canvas.
                Invalidate(true);
            }
        }

        private void ToolScreen_MouseUp(Point p, MouseButtons b)
        {
            if (b == MouseButtons.Right)
            {
                _eAddMode = Tool.None;
                UpdateCursor();
            }
            else if (_spMove == null && b == MouseButtons.Left && !LockConnections)
            {
                if (p.X > Width / 2)
                {
                    Service.GlobalVariableService.Schematic.AddScreen(CoreSide.Right);
                }
                else
                {
                    Service.GlobalVariableService.Schematic.AddScreen(CoreSide.Left);
                }

                // The screen tool reverts to none once four screens exist.
                if (Service.GlobalVariableService.Schematic.Screens.Length >= 4)
                {
                    _eAddMode = Tool.None;
                    UpdateCursor();
                }
            }
        }

        private void ToolDelete_MouseUp(Point p, MouseButtons b)
        {
            // Only the right button leaves delete mode. Any other button, including middle,
            // attempts a deletion.
            if (b == MouseButtons.Right)
            {
                _eAddMode = Tool.None;
                UpdateCursor();
            }
            else
            {
                // The box edges are inclusive, so a click exactly on a boundary still hits. Only
                // the first box containing p is removed, with its key narrowed to a byte part
                // number.
                foreach (var kv in _irPartSelectionBoxes)
                {
                    if (p.X < kv.Value.Left)
                    {
                        continue;
                    }

                    if (p.Y < kv.Value.Top)
                    {
                        continue;
                    }

                    if (p.X > kv.Value.Right)
                    {
                        continue;
                    }

                    if (p.Y > kv.Value.Bottom)
                    {
                        continue;
                    }

                    Service.GlobalVariableService.Schematic.RemovePartNumber((byte)kv.Key);
                    break;
                }

                // Delete mode ends automatically once no parts remain.
                if (Service.GlobalVariableService.Schematic.PartCount == 0)
                {
                    _eAddMode = Tool.None;
                    UpdateCursor();
                }
            }
        }

        #endregion

        private void tmInvalidator_Tick(object sender, EventArgs e)
        {
            // The non-short-circuit | evaluates both comparisons and gives the same result as ||.
            // The timer keeps repainting only while a node or terminal drag is pending.
            if (_iMouseDownNode != 0 | _strMouseDownTerminal != "")
            {
                Invalidate(true);
            }
            else
            {
                tmInvalidator.Stop();
            }
        }

        public void LeftRightNodesHide()
        {
            tlpLeft.Hide();
            tlpRight.Hide();
        }

        #region Deletion Functions

        /// <summary>
        /// Clears the three deletion flags for winding, core and screen.
        /// </summary>
        private void InitDel()
        {
            _bDelWinding = false;
            _bDelCore = false;
            _bDelScreen = false;
        }

        public int SchematicHeight()
        {
            return _iSchemHeight;
        }

        public void UpdateSelectedDelItem()
        {
            // The flag is set before Invalidate so that it is already in place when the repaint is
            // requested.
            bUpdateBitmap = true;

            Invalidate(true);
            UpdateCursor();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components and the background bitmap are released only when disposing is true and
            // components is not null. base.Dispose runs on both paths.
            if (!disposing || components == null)
            {
                base.Dispose(disposing);
                return;
            }
            components.Dispose();
            bmBackground.Dispose();

            base.Dispose(disposing);
        }
    }
}
