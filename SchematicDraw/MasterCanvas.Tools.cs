/*
 * Draws the schematic's fixed parts on a WinForms canvas and handles the tool modes and mouse
 * presses that edit it. The fixed parts are the terminal channels beside each winding stack, the
 * two core bars with their terminals, up to two screens per side, and the dashed wires from nodes
 * to terminals. The drawing methods record each terminal's centre in _spTerminalAddresses and its
 * side in _lsCoreSide, and for cores and screens they add a hit box in _irPartSelectionBoxes; the
 * mouse handlers then search those same maps. A right press in Tool.None disconnects a terminal or
 * node, and the matching right release dispatches on _eAddMode to a handler for each tool. A left
 * press picks the nearest terminal and marks its part for deletion or renaming, and DrawCore also
 * resizes the control and sets _iCoreHeight, which the selection-box code reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SchematicDefinition;
using System.Text;
using Model; 

namespace SchematicDraw
{
    public partial class MasterCanvas : UserControl
    {
        /// <summary>
        /// Lays out and draws the vertical channels that join repeated terminal names on one side's
        /// windings, then draws the outer terminal column. Each winding contributes two terminal
        /// slots, high then low, numbered in order, so slot k sits at TerminalYOffset(k); a name's
        /// span runs from its first slot to its last. Spans are sorted shortest first and packed
        /// greedily into numbered channels so that no two spans on one channel share a slot.
        /// </summary>
        private void DrawConnections(Graphics g, Pen p, CoreSide Side)
        {
            List<string> TerminalNames = new();
            List<int> FirstIndex = new List<int>();
            List<int> LastIndex = new List<int>();
            List<int> DistInd = new List<int>();
            int TerminalCount = 0;
            int TerminalIndex;
            SchematicWinding[] Windings;
            int WindingXoffset;
            int ChannelOffset;
            int ChannelSep;
            int LineXoffset;
            // Only the dummy-winding terminals below use this size.
            int connection_size = (int)(ConSize * WindingHeight);


            /*We must take the windings and order them such that each winding is non-overlapping with
             adjacent windings. To do this, we organize them by the end being below the end of the previous
             winding and make a second pass, putting each winding in proper place.*/

            switch (Side)
            {
                // On the right, channels step outward by a positive ChannelSeparation, and a zero
                // LineXoffset makes the terminal circle start at the outer column.
                case CoreSide.Right:
                    Windings = Service.GlobalVariableService.Schematic.RightWindings;
                    WindingXoffset = WindingRightXoffset();
                    ChannelOffset = WindingXoffset + (int)(WindingGap * WindingHeight / 2f);
                    ChannelSep = ChannelSeparation;
                    LineXoffset = 0;
                    break;
                // The left mirrors the right: channels step leftwards, and LineXoffset moves the
                // terminal circle one diameter left so it lies outside the column instead of over
                // the lead.
                case CoreSide.Left:
                    Windings = Service.GlobalVariableService.Schematic.LeftWindings;
                    WindingXoffset = WindingLeftXoffset();
                    ChannelOffset = WindingXoffset - (int)(WindingGap * WindingHeight / 2f);
                    ChannelSep = -ChannelSeparation;
                    LineXoffset = -(int)(WindingHeight * ConSize);
                    break;
                default:
                    // Any other CoreSide value aborts drawing for this side.
                    throw new ArgumentException(Properties.Resources.UnknownCoreSide);
            }

            // Records the first and last slot of each distinct name. Example: windings (A,B),
            // (B,C), (A,D) give slots 0:A 1:B 2:B 3:C 4:A 5:D, so A spans 0–4, B spans 1–2, and C
            // and D are single slots. DistInd starts at -1, meaning no channel yet.
            foreach (var W in Windings)
            {
                TerminalIndex = TerminalNames.IndexOf(W.HighTerminalName);
                if (TerminalIndex < 0)
                {
                    TerminalNames.Add(W.HighTerminalName);
                    FirstIndex.Add(TerminalCount);
                    LastIndex.Add(TerminalCount);
                    DistInd.Add(-1);
                }
                else
                {
                    LastIndex[TerminalIndex] = TerminalCount;
                }
                // TerminalCount advances for every slot, repeats included, so it ends at twice the
                // winding count and sizes the occupancy array below.
                TerminalCount++;

                TerminalIndex = TerminalNames.IndexOf(W.LowTerminalName);
                if (TerminalIndex < 0)
                {
                    TerminalNames.Add(W.LowTerminalName);
                    FirstIndex.Add(TerminalCount);
                    LastIndex.Add(TerminalCount);
                    DistInd.Add(-1);
                }
                else
                {
                    LastIndex[TerminalIndex] = TerminalCount;
                }
                TerminalCount++;
            }


            bool isSorted;
            int iSort, iTemp, iTemp2, TypeInd;
            string strTemp;
            // Bubble sort by span length, shortest first, swapping each name together with its
            // first and last index. DistInd needs no swap because every entry is still -1 at this
            // point. In the example the order becomes C, D, B, A.
            do
            {
                isSorted = true;
                for(iSort = 1; iSort< TerminalNames.Count; iSort++)
                {
                    // The strict comparison leaves equal spans in their current order, so the loop
                    // ends once no strictly longer span precedes a shorter one.
                    if(LastIndex[iSort-1] - FirstIndex[iSort-1] > LastIndex[iSort] - FirstIndex[iSort])
                    {
                        iTemp = FirstIndex[iSort];
                        iTemp2 = LastIndex[iSort];
                        strTemp = TerminalNames[iSort];
                        FirstIndex[iSort] = FirstIndex[iSort - 1];
                        LastIndex[iSort] = LastIndex[iSort - 1];
                        TerminalNames[iSort] = TerminalNames[iSort - 1];
                        FirstIndex[iSort - 1] = iTemp;
                        LastIndex[iSort - 1] = iTemp2;
                        TerminalNames[iSort - 1] = strTemp;
                        isSorted = false;
                    }
                }
            } while (isSorted == false);


            TypeInd = 0;
            bool isSet;
            bool[] isOccupied;
            int ind;
            bool isOpen;
            int recurs;
            // Each pass fills one channel number, TypeInd, starting from a fresh occupancy map. A
            // name whose span touches no slot already claimed in this pass takes the channel and
            // claims its slots; a clash leaves it for a later pass. The first unplaced name in any
            // pass always fits, so the loop ends. In the example, pass 0 gives C, D and B channel
            // 0, and A clashes with B on slots 1–2; pass 1 gives A channel 1.
            do
            {
                isSet = true;
                isOccupied = new bool[TerminalCount];
                for(ind = 0; ind < TerminalNames.Count; ind++)
                {
                    isOpen = true;
                    // Names placed in an earlier pass are skipped and claim nothing. Single-slot
                    // names go straight to channel 0 without claiming a slot, since they draw no
                    // channel line.
                    if(DistInd[ind] >= 0) { } //This name already had a pass.
                    else if (LastIndex[ind] - FirstIndex[ind] == 0) { DistInd[ind] = 0; } //A trivial pass
                    else 
                    {
                        // isOpen stays true only if every slot in the span is still free in this
                        // pass.
                        for(recurs = FirstIndex[ind]; recurs <= LastIndex[ind]; recurs++) { isOpen &= !isOccupied[recurs]; }
                        if(isOpen)
                        {
                            for (recurs = FirstIndex[ind]; recurs <= LastIndex[ind]; recurs++) { isOccupied[recurs] = true; }
                            DistInd[ind] = TypeInd;
                        }
                        else { isSet = false; }
                    }
                }

                TypeInd++;
            } while (isSet == false);


            // These settings are applied to the caller's pen and remain on it after this method
            // returns.
            p.Color = PenColor;
            p.Width = PenWidth;

            for (int w = 0; w < TerminalNames.Count; w++)
            {
                // The channel x is the base offset plus the channel number times the signed
                // separation, so channel 1 on the left is one ChannelSeparation further left than
                // channel 0. The vertical line joins the name's first and last slot heights.
                int ChanX = ChannelOffset + ChannelSep * DistInd[w];
                int ChanA = TerminalYOffset(FirstIndex[w]);
                int ChanB = TerminalYOffset(LastIndex[w]);
                // Single-slot names have no channel; their only lead is drawn by the
                // outer-terminal loop further down.
                if(LastIndex[w] - FirstIndex[w] == 0) { continue; }
                g.DrawLine(p, ChanX, ChanA, ChanX, ChanB);
                Rectangle SoldrDot;

                //Iterate to add channel for ends.
                int offInd = 0;
                int SZ = InterconnectDotSize/2;
                // Rewalks the windings in the same high-then-low order, so offInd reproduces each
                // slot number. Every occurrence except the last gets a junction dot on the
                // channel, and every occurrence except the first gets a lead from the channel to
                // the winding. The first occurrence's lead is the outer terminal line drawn later,
                // which crosses the channel at that height.
                foreach (var Y in Windings)
                {
                    int ydrawn;

                    if (Y.HighTerminalName == TerminalNames[w])
                    {
                        ydrawn = TerminalYOffset(offInd);
                        if (offInd != LastIndex[w])
                        {
                            SoldrDot = new Rectangle(ChanX-SZ, ydrawn-SZ, InterconnectDotSize, InterconnectDotSize);
                            g.FillEllipse(Brushes.Black, SoldrDot);
                        }
                        if(offInd != FirstIndex[w])
                        {
                            g.DrawLine(p, ChanX, ydrawn, WindingXoffset, ydrawn);
                        }
                    }
                    // offInd advances whether or not the name matches, which keeps it aligned with
                    // the slot numbering used for FirstIndex and LastIndex.
                    offInd++;

                    if (Y.LowTerminalName == TerminalNames[w])
                    {
                        ydrawn = TerminalYOffset(offInd);
                        if (offInd != LastIndex[w])
                        {
                            SoldrDot = new Rectangle(ChanX - SZ, ydrawn - SZ, InterconnectDotSize, InterconnectDotSize);
                            g.FillEllipse(Brushes.Black, SoldrDot);
                        }
                        if (offInd != FirstIndex[w])
                        {
                            g.DrawLine(p, ChanX, ydrawn, WindingXoffset, ydrawn);
                        }
                    }
                    offInd++;
                }
            }

            // TotalCh is the highest channel used; it stays 0 when there are no names or every
            // name is a single slot.
            int TotalCh = 0;
            for(int i = 0; i<DistInd.Count; i++)
            {
                if (DistInd[i] > TotalCh) { TotalCh = DistInd[i]; }
            }
            // The outer terminal column sits five separations beyond the highest channel, on the
            // same side. With channels 0 and 1, for example, it is ChannelOffset + 6 × ChannelSep.
            int ChannelXL = ChannelOffset + ChannelSep * (TotalCh + 5);

            // Each name gets one lead at its first slot, from the outer column to the winding,
            // plus a filled and outlined connection circle. The circle's centre is stored as that
            // name's terminal address, which DrawSchematicConnections and the mouse handlers look
            // up. Names are added with Add and no ContainsKey check, so a name must not already be
            // present.
            for (int i = 0; i < TerminalNames.Count; i++)
            {
                int yloc = TerminalYOffset(FirstIndex[i]);
                Rectangle SoldrTerm = new Rectangle(ChannelXL + LineXoffset, (int)(yloc - (ConSize * WindingHeight) / 2f) + 1, (int)(ConSize * WindingHeight), (int)(ConSize * WindingHeight));
                g.DrawLine(p, ChannelXL, yloc, WindingXoffset, yloc);
                g.FillEllipse(SystemBrushes.ControlDarkDark, SoldrTerm);
                g.DrawEllipse(p, SoldrTerm);

                _spTerminalAddresses.Add(TerminalNames[i], new Point((int)(ChannelXL + LineXoffset + ConSize * WindingHeight / 2f), yloc));
                // _lsCoreSide gains one entry per terminal, in the same order as the addresses
                // added here.
                _lsCoreSide.Add(Side);
            }


            /*Add Dummy Windings:*/
            if ((DrawLeftDummyWinding && Side == CoreSide.Left) || (DrawRightDummyWinding && Side == CoreSide.Right))
            {
                // The dummy windings occupy the two slots just after the last real winding (2n and
                // 2n+1). They get a lead and a circle but no stored address, so they cannot be
                // wired or hit-tested.
                int yloc = TerminalYOffset(Windings.Length * 2);
                Rectangle SoldrTerm = new Rectangle(ChannelXL + LineXoffset, yloc - connection_size / 2, connection_size, connection_size);
                g.DrawLine(p, ChannelXL, yloc, WindingXoffset, yloc);
                g.FillEllipse(SystemBrushes.ControlDarkDark, SoldrTerm);
                g.DrawEllipse(p, SoldrTerm);

                yloc = TerminalYOffset(Windings.Length * 2 + 1);
                SoldrTerm = new Rectangle(ChannelXL + LineXoffset, yloc - connection_size / 2, connection_size, connection_size);
                g.DrawLine(p, ChannelXL, yloc, WindingXoffset, yloc);
                g.FillEllipse(SystemBrushes.ControlDarkDark, SoldrTerm);
                g.DrawEllipse(p, SoldrTerm);
            }
        }

        /// <summary>
        /// Draws a wire from each part node's node centre to its terminal address. The indexer
        /// needs every node name to be present in _spTerminalAddresses; a missing name throws
        /// KeyNotFoundException.
        /// </summary>
        public void DrawSchematicConnections(Graphics g)
        {
            Point p1, p2;
            Pen p = new Pen(Color.Black, 1);
            try
            {
                Pen pWhite = new Pen(Color.White, 1);
                try
                {
                    foreach (SchematicPart spart in Service.GlobalVariableService.Schematic.Parts)
                    {
                        foreach (SchematicNode snode in spart.Nodes)
                        {
                            p1 = GetNodeCenter(snode.Node);
                            p2 = _spTerminalAddresses[snode.Name];

                            // A node centre at the origin means no wire is drawn for that node.
                            if ((p1.X == 0) && (p1.Y == 0)) { }
                            else
                            {
                                // In read-only mode no wires are drawn, although the loop still
                                // runs and looks up every address.
                                if (!IsReadOnly)
                                {
                                    // Dash and gap are equal lengths, scaled from the control's
                                    // width.
                                    float[] DashWidths = { Width / DashWidth, Width / DashWidth };
                                    p.DashPattern = DashWidths;

                                    // A solid white line goes down first and the black dashed line
                                    // goes over it, so the gaps between dashes show white.
                                    g.DrawLine(pWhite, p1, p2);
                                    g.DrawLine(p, p1, p2);
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The nested try/finally blocks dispose both pens even if an address lookup
                    // throws.
                    if (pWhite != null)
                        pWhite.Dispose();
                }
            }
            finally
            {
                if (p != null)
                    p.Dispose();
            }
        }


        /// <summary>
        /// Draws the two core bars, sized to the taller side, plus the bottom lead and circle for
        /// the first core on each side, and adjusts the control's Height in tall layouts. It also
        /// sets _iCoreHeight to the connection-circle size, which the selection code uses to size
        /// core and screen boxes.
        /// </summary>
        public void DrawCore(Graphics g, Pen p, int leftWindingRows, int rightWindingRows)
        {
            int leftStackHeight, rightStackHeight, yvar;
            int connection_size = (int)(ConSize * WindingHeight);
            _iCoreHeight = connection_size;
            int YS, YE, XLC, XRC;
            int XL, XR;
            int screencount;
            int WOX = (int)(WindingHeight * WindingGap);
            Rectangle SoldrTerm = new Rectangle(0, 0, (int)(ConSize * WindingHeight), (int)(ConSize * WindingHeight));
            // screencount takes the larger side's screen count and windingcount the larger row
            // count, so both stacks reserve room for the fuller side.
            screencount = Service.GlobalVariableService.Schematic.LeftScreens.Length > Service.GlobalVariableService.Schematic.RightScreens.Length ? Service.GlobalVariableService.Schematic.LeftScreens.Length : Service.GlobalVariableService.Schematic.RightScreens.Length;
            int windingcount = leftWindingRows > rightWindingRows ? leftWindingRows : rightWindingRows;

            int vertspace = (int)(WindingHeight * (1f + WindingGap));

            // Each side's height is rows × vertspace, plus 2·gap·WindingHeight per screen and
            // 1.5·gap·WindingHeight per core on that side. For example, WindingHeight 40, gap
            // 0.25, 3 rows, 1 screen and 1 left core give 3×50 + 20 + 15 = 185.
            leftStackHeight = windingcount * vertspace + (int)(WindingHeight * WindingGap * 2f) * screencount + (int)(WindingHeight * WindingGap * 1.5f) * Service.GlobalVariableService.Schematic.LeftCores.Length;
            rightStackHeight = windingcount * vertspace + (int)(WindingHeight * WindingGap * 2f) * screencount + (int)(WindingHeight * WindingGap * 1.5f) * Service.GlobalVariableService.Schematic.RightCores.Length;

            // Both bars run from YS, half the winding gap, down to YS plus the taller stack, so
            // they share the bottom point yvar.
            YE = leftStackHeight > rightStackHeight ? leftStackHeight : rightStackHeight;

            YS = WOX / 2;
            yvar = YS + YE;

            // The core bars sit CoreSeparation either side of the control's horizontal centre.
            XL = Width / 2 - CoreSeparation; ;
            XR = Width / 2 + CoreSeparation;
            XRC = WindingRightXoffset() + (int)(WindingHeight * (1f - WindingGap));
            XLC = WindingLeftXoffset() - (int)(WindingHeight * (1f - WindingGap));
            // The bars use the thick CoreWidth; the width is then reset to PenWidth for the
            // terminal leads.
            p.Color = PenColor;
            p.Width = CoreWidth;
            g.DrawLine(p, XL, YS, XL, yvar);
            g.DrawLine(p, XR, YS, XR, yvar);
            p.Width = PenWidth;
            // When the bottom is 599 pixels or less, Height is left unchanged. Above that, Height
            // becomes the bottom plus a margin that depends on the active tool, with the winding
            // tool adding _heightForWindingDel + 14.
            if(yvar > 599)
            {
                if(_eAddMode == Tool.AddWinding)
                    Height = yvar + _heightForWindingDel + 14;
                else if (_eAddMode == Tool.AddCore)
                    Height = yvar + 25;
                else if (_eAddMode == Tool.AddScreen)
                    Height = yvar + 34;
                else
                    Height = yvar + 20;
            }

            // In delete mode the margin for the flagged kind of deletion is subtracted again and
            // InitDel is called. This happens on every DrawCore call for which the condition
            // holds.
            if (_eAddMode == Tool.Delete && yvar > 599)
            {
                if (_bDelWinding)
                    Height -= 74;
                else if (_bDelCore)
                    Height -= 25;
                else if (_bDelScreen)
                    Height -= 34;

                InitDel();
            }

            // Only RightCores[0] is drawn; its lead runs from the bar at the bottom out to a
            // circle placed to the right of XRC.
            if (Service.GlobalVariableService.Schematic.RightCores.Length != 0)
            {
                g.DrawLine(p, XR, yvar, XRC, yvar);
                SoldrTerm.Location = new Point(XRC, yvar - (int)(ConSize * WindingHeight / 2f));
                g.FillEllipse(ConnectionFillColor, SoldrTerm);
                g.DrawEllipse(p, SoldrTerm);
                // The ContainsKey guards stop repeated calls from adding duplicate keys. The
                // stored point is the circle's centre.
                if (!_spTerminalAddresses.ContainsKey(Service.GlobalVariableService.Schematic.RightCores[0].TerminalNames[0]))
                    _spTerminalAddresses.Add(Service.GlobalVariableService.Schematic.RightCores[0].TerminalNames[0], new Point(XRC + connection_size / 2, yvar));
                // The selection box stretches from the bar to the far edge of the circle, two
                // circle sizes tall and centred on yvar.
                if (!_irPartSelectionBoxes.ContainsKey(Service.GlobalVariableService.Schematic.RightCores[0].PartNumber))
                    _irPartSelectionBoxes.Add(Service.GlobalVariableService.Schematic.RightCores[0].PartNumber,
                                            new Rectangle(XR, yvar- connection_size,
                                                          XRC + connection_size - XR, connection_size * 2));

                _lsCoreSide.Add(CoreSide.Right);
            }
            if (Service.GlobalVariableService.Schematic.LeftCores.Length != 0)
            {
                g.DrawLine(p, XL, yvar, XLC, yvar);
                // The left circle sits entirely left of XLC, mirroring the right one.
                SoldrTerm.Location = new Point(XLC - connection_size, yvar - connection_size / 2);
                g.FillEllipse(ConnectionFillColor, SoldrTerm);
                g.DrawEllipse(p, SoldrTerm);
                if (!_spTerminalAddresses.ContainsKey(Service.GlobalVariableService.Schematic.LeftCores[0].TerminalNames[0]))
                    _spTerminalAddresses.Add(Service.GlobalVariableService.Schematic.LeftCores[0].TerminalNames[0], new Point(XLC - connection_size / 2, yvar));
                if (!_irPartSelectionBoxes.ContainsKey(Service.GlobalVariableService.Schematic.LeftCores[0].PartNumber))
                    _irPartSelectionBoxes.Add(Service.GlobalVariableService.Schematic.LeftCores[0].PartNumber,
                                            new Rectangle(XLC - connection_size, yvar - connection_size,
                                                          XR - (XLC - connection_size), connection_size * 2));
                _lsCoreSide.Add(CoreSide.Left);
            }
        }

        /// <summary>
        /// Draws up to two screens per side as dashed vertical lines just toward the centre from
        /// the winding column, each ending in a lead and connection circle. Screen i (1 or 2) is
        /// inset i·WindingHeight/5 and ends at coreheight + 4·i circle sizes, so screen 2 ends four
        /// circle sizes below screen 1. Screens past the second on a side are not drawn.
        /// </summary>
        public void DrawScreens(Graphics g, Pen p, int leftWindingRows, int rightWindingRows)
        {
            int XL = WindingLeftXoffset();
            int XR = WindingRightXoffset();
            int XLW, XRW;
            int XLS = XL - (int)(WindingHeight * (1f - WindingGap));
            int XRS = XR + (int)(WindingHeight * (1f - WindingGap));
            int YS = (int)(WindingHeight*WindingGap)/2;
            int YE;
            int size = (int)(WindingHeight * ConSize);
            Rectangle R = new Rectangle(0, 0, size, size);
            SchematicScreen[] RightScreens = Service.GlobalVariableService.Schematic.RightScreens, LeftScreens = Service.GlobalVariableService.Schematic.LeftScreens;
            // leftScreenCount gates the left-hand drawing below and rightScreenCount the
            // right-hand drawing.
            int leftScreenCount = LeftScreens.Length, rightScreenCount = RightScreens.Length;
            int vertspace = (int)(WindingHeight * (1f + WindingGap));
            int lefty = leftWindingRows * vertspace, righty = rightWindingRows * vertspace;
            int coreheight = lefty > righty ? lefty : righty;
            p.Width = PenWidth;
            for (int i = 1; i<=2;i++)
            {
                XLW = XL + i * WindingHeight/5;
                XRW = XR - i * WindingHeight / 5;
                YE = coreheight + size * 4 * i;

                if (leftScreenCount >= i)
                {
                    p.Color = ScreenDashColor;
                    // Setting DashPattern switches the pen to a custom dash style; setting
                    // DashStyle back to Solid afterwards makes the lead and circle outline solid.
                    p.DashPattern = new float[] {ScreenDashWidth, ScreenDashWidth};
                    g.DrawLine(p, XLW, YS, XLW, YE);
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    p.Color = PenColor;
                    g.DrawLine(p, XLW, YE, XLS, YE);
                    R.Location = new Point(XLS - size, YE - size/2);
                    g.FillEllipse(ConnectionFillColor, R);
                    g.DrawEllipse(p, R);
                    // These Add calls have no ContainsKey check, so each screen terminal name and
                    // part number must be new to these maps.
                    _spTerminalAddresses.Add(LeftScreens[i - 1].TerminalNames[0], new Point(XLS - size / 2, YE));
                    _lsCoreSide.Add(CoreSide.Left);
                    _irPartSelectionBoxes.Add(LeftScreens[i - 1].PartNumber,
                                            new Rectangle(XLS, YE - size,
                                                          XLW - (XLS - size), size * 2));
                }

                if (rightScreenCount >= i)
                {
                    p.Color = ScreenDashColor;
                    p.DashPattern = new float[] { ScreenDashWidth, ScreenDashWidth };
                    g.DrawLine(p, XRW, YS, XRW, YE);
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    p.Color = PenColor;
                    g.DrawLine(p, XRW, YE, XRS, YE);
                    R.Location = new Point(XRS, YE - size / 2);
                    g.FillEllipse(ConnectionFillColor, R);
                    g.DrawEllipse(p, R);
                    _spTerminalAddresses.Add(RightScreens[i - 1].TerminalNames[0], new Point(XRS + size / 2, YE));
                    _lsCoreSide.Add(CoreSide.Right);
                    _irPartSelectionBoxes.Add(RightScreens[i - 1].PartNumber,
                                            new Rectangle(XRW, YE - size,
                                                          XRS + size - XRW, size * 2));
                }
            }
        }

        /// <summary>
        /// The event is raised only when a handler is attached; otherwise the call does nothing.
        /// </summary>
        private void RaiseOnAddWindingRequest(CoreSide Side)
        {
            if (OnAddWindingRequest != null)
                OnAddWindingRequest(this, new AddWindingRequestEventArgs(Side));
        }


        /*
         *  Control mode changes.
         */
        #region EditModes
        /// <summary>
        /// Change to Normal operating mode.
        /// </summary>
        public void  SelectToolNone()
        {
            SetTool(Tool.None);
        }

        public bool DeleteToolAvailable
        {
            // The delete tool needs at least one part in the schematic.
            get { return Service.GlobalVariableService.Schematic.PartCount > 0; }
        }

        public void SelectToolDelete()
        {
            // When deletion is unavailable the current tool is kept, unlike the other selectors,
            // which fall back to Tool.None.
            if (DeleteToolAvailable)
                SetTool(Tool.Delete);
        }

        public bool AddWindingToolAvailable
        {
            // The part count is compared with _widthForWinCorScrDel as it stands.
            get { return Service.GlobalVariableService.Schematic.PartCount <= _widthForWinCorScrDel; }
        }

        public void SelectToolWinding()
        {
            if (!AddWindingToolAvailable)
                SetTool(Tool.None);
            else
            {
                SetTool(Tool.AddWinding);
            }
        }

        public bool AddCoreToolAvailable
        {
            get
            {
                // Adding a core stops being available once the schematic has two cores.
                return Service.GlobalVariableService.Schematic.PartCount <= _widthForWinCorScrDel &&
                       Service.GlobalVariableService.Schematic.Cores.Length < 2;
            }
        }

        public void SelectToolCore()
        {
            if (!AddCoreToolAvailable)
                SetTool(Tool.None);
            else
            {
                SetTool(Tool.AddCore);
            }
        }

        public bool AddScreenToolAvailable
        {
            get
            {
                // Screens are capped at four in total, matching the two per side that DrawScreens
                // draws.
                return Service.GlobalVariableService.Schematic.PartCount <= _widthForWinCorScrDel && 
                       Service.GlobalVariableService.Schematic.Screens.Length < 4;
            }
        }

        public void SelectToolScreen()
        {
            if (!AddScreenToolAvailable)
                SetTool(Tool.None);
            else
            {
                SetTool(Tool.AddScreen);
            }
        }


        /// <summary>
        /// Set the schematic to the desired editing mode.
        /// </summary>
        private void SetTool(Tool NewTool)
        {
            // Only these five tools are accepted; any other value, Tool.Edit included, throws
            // here, even though MouseUpEvent handles Edit.
            switch(NewTool)
            {
                case Tool.None:
                case Tool.AddWinding:
                case Tool.AddCore:
                case Tool.AddScreen:
                case Tool.Delete:
                    _eAddMode = NewTool;
                    UpdateCursor();
                    break;
                default:
                    throw new Exception(Properties.Resources.UnknownToolSelected);
            }
        }
        #endregion

        /// <summary>
        ///  Perform mouse tool actions.
        /// </summary>
        private void MouseDownHandler(object sender, MouseEventArgs e)
        {
            // Middle and other buttons are ignored.
            if (e.Button == MouseButtons.Right)
            {
                MouseRightDownHandler(sender, e);
                return;
            }
            else if (e.Button == MouseButtons.Left)
            {
                MouseLeftDownHandler(sender, e);
                return;
            }
        }
        /// <summary>
        /// A right press acts only in Tool.None; it picks up a terminal or a node and disconnects
        /// its wiring.
        /// </summary>
        private void MouseRightDownHandler(object sender, MouseEventArgs e)
        {

            // The hit tolerance is two circle sizes on each axis, so a terminal is found within a
            // square four circle sizes wide around it.
            int connection_size = (int)(ConSize * WindingHeight*2);
            Point mLoc = e.Location;

            //  Set Mouse down origination.
            if (_eAddMode == Tool.None)
            {
                object potsend;

                // Presses on the left or right layout panel are redirected to the child control
                // under the cursor, which may be a Node.
                if (sender == tlpLeft)
                    potsend = tlpLeft.GetChildAtPoint(e.Location);
                else if (sender == tlpRight)
                    potsend = tlpRight.GetChildAtPoint(e.Location);
                else
                    potsend = null;

                if (potsend != null)
                    sender = potsend;

                if (sender.GetType() != typeof(Node))
                {

                    // Adding the sender's own Location converts the point into the coordinates of
                    // the sender's parent.
                    mLoc.X += ((Control)sender).Location.X;
                    mLoc.Y += ((Control)sender).Location.Y;

                    // The first terminal within tolerance on both axes wins, in dictionary
                    // enumeration order, not necessarily the nearest one.
                    foreach (string pos in _spTerminalAddresses.Keys)
                    {
                        Point p1 = _spTerminalAddresses[pos];
                        if (Math.Abs(p1.X - mLoc.X) > connection_size)
                            continue;
                        if (Math.Abs(p1.Y - mLoc.Y) > connection_size)
                            continue;

                        _strMouseDownTerminal = pos;
                        _strlastSelectedTerminal = pos;
                        break;
                    }

                    // For the entry with the picked name, the former node number is saved in
                    // _iNode (0 when it was unconnected) and the entry is disconnected by setting
                    // Node to 0. The bitmap is then flagged for redraw.
                    if (_strMouseDownTerminal != "")
                    {


                        foreach (SchematicNode n in Service.GlobalVariableService.Schematic.Nodes)
                        {
                            if (n.Name == _strMouseDownTerminal)
                            {
                                if (n.IsConnected)
                                {
                                    _iNode = n.Node;
                                    n.Node = 0;
                                    bUpdateBitmap = true;
                                }
                                else
                                {
                                    n.Node = 0;
                                    _iNode = 0;
                                    bUpdateBitmap = true;
                                }
                            }

                        }
                        tmInvalidator.Start();
                    }
                }
                else
                {
                    // In the Node branch, node number 0 is not processed. Every schematic entry
                    // wired to the pressed node is disconnected, and _strTerminalName ends up
                    // holding the name of the last matching entry, or empty if that entry was not
                    // connected.
                    Node n = (Node)sender;

                    //  Store node number of node we're mousing down on.
                    _iMouseDownNode = n.NodeNumber;

                    //  If this is a valid node (not core node) then process it.
                    if (n.NodeNumber != 0)
                    {
                        foreach (SchematicNode node in Service.GlobalVariableService.Schematic.Nodes)
                        {
                            //  If this node is the node we clicked on, disconnect all wires attached to it.
                            if (node.Node == n.NodeNumber)
                            {
                                if (node.IsConnected)
                                {
                                    _strTerminalName = node.Name;
                                    node.Node = 0;
                                    bUpdateBitmap = true;
                                }
                                else
                                {
                                    _strTerminalName = "";
                                    node.Node = 0;
                                    bUpdateBitmap = true;
                                }
                            }
                        }
                    }
                    // The timer starts for every node press, including presses on node number 0.
                    tmInvalidator.Start();
                }
            }
        }

        /// <summary>
        /// Selects a winding, core or screen for deletion or renaming. Presses on czLeft or czRight
        /// resolve to the child under the cursor and record which side was pressed. A press that
        /// lands on a Node does nothing.
        /// </summary>
        private void MouseLeftDownHandler(object sender, MouseEventArgs e)
        {
            Point mLoc = e.Location;
            object potsend;
            if (sender == czLeft)
            {
                potsend = czLeft.GetChildAtPoint(e.Location);
                _coreSideOfSelectedWinCorScrForDeletion = CoreSide.Left;
            }
            else if (sender == czRight)
            {
                potsend = czRight.GetChildAtPoint(e.Location);
                _coreSideOfSelectedWinCorScrForDeletion = CoreSide.Right;
            }
            else
                potsend = null;

            if (potsend != null)
                sender = potsend;

            if (sender.GetType() != typeof(Node))
            {
                //  Calculate area of interest
                mLoc.X += ((Control)sender).Location.X;
                mLoc.Y += ((Control)sender).Location.Y;

                bool isSelectedWinCorScrRec = false;
                double minDist, dist, currentDist;
                // The search starts from the diagonal of a _widthForWinCorScrDel by
                // _heightForWindingDel box, so only terminals nearer than that are candidates; a
                // 300 by 400 box, for example, allows up to 500 pixels.
                minDist = dist = GetDistanceBetweenPoints(new Point() { X = 0, Y = 0 }, new Point() { X = _widthForWinCorScrDel, Y = _heightForWindingDel });

                var terminalName = new StringBuilder() { };

                // The nearest terminal wins; because the comparison is strict, a tie keeps the one
                // found first.
                foreach (KeyValuePair<string, Point> item in _spTerminalAddresses)
                {
                    currentDist = GetDistanceBetweenPoints(mLoc, item.Value);

                    if (currentDist < minDist)
                    {
                        minDist = currentDist;
                        terminalName = new StringBuilder(item.Key);
                        
                    }
                }

                // When no terminal is close enough, UpdateSelectedDelItem runs and the
                // terminal-based selection is skipped.
                if (terminalName.ToString() == "")
                    UpdateSelectedDelItem();
                else
                {
                    foreach (SchematicPart p in Service.GlobalVariableService.Schematic.Parts)
                    {
                        string name = terminalName.ToString();
                        string strTemp = terminalName.ToString();
                        // The part that owns the terminal is found by matching the name against
                        // that part's node names.
                        int index = (Array.IndexOf(p.Nodes.Select(n => n.Name).ToArray(), strTemp));

                        if (index != -1)
                        {
                            // The height direction is +1 when the terminal is the part's first
                            // node and -1 for any later node. isSelectedWinCorScr and the border
                            // drawing both read it.
                            _winCorScrHeightPos = 1;
                            var isRectHeightPlus = index == 0;
                            if (!isRectHeightPlus)
                                _winCorScrHeightPos = -1;

                            Point rectStartPoint = _spTerminalAddresses[name];

                            // The box starts at the terminal address itself, and the first part
                            // whose box test passes is recorded.
                            if (isSelectedWinCorScr(mLoc, rectStartPoint, name))
                            {
                                isSelectedWinCorScrRec = true;
                                _rectStartPointForDeletion = _spTerminalAddresses[name];
                                // The type comes from the part's first node name, checked as core
                                // first, then screen, otherwise winding.
                                _enumSelectedType = p.Nodes[0].IsCoreName ? EnumSelectedType.Core : p.Nodes[0].IsScreenName ? EnumSelectedType.Screen : EnumSelectedType.Winding;
                                Service.GlobalVariableService.SchematicPartForDeletionOrRename = p;
                                break;
                            }
                        }
                    }

                    // A hit turns on the highlight and forces a repaint that includes child
                    // controls.
                    if (isSelectedWinCorScrRec)
                    {
                        _blnDrawWinCorScrBackgroud = true;
                        bUpdateBitmap = true;
                        Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Euclidean distance; (0,0) to (3,4), for example, gives 5.
        /// </summary>
        private double GetDistanceBetweenPoints(Point from, Point to)
        {
            double width = from.X - to.X;
            double height = from.Y - to.Y;
            return Math.Sqrt(width * width + height * height);
        }

        /// <summary>
        /// Get the multiplier for determining the height standard.
        /// </summary>
        private float GetHeightDeterminant()
        {
            // 11f forces float division, so a WndDiv of 4 gives 2.75.
            return 11f / WndDiv;
        }

        /// <summary>
        /// Draw a red border around the selected delete item.
        /// </summary>
        private void DrawWinCorScrBorderForDeletion(Graphics gr, Point rectStartPoint)
        {
            // Winding boxes use _iWidth plus 9 per cent and _iHeight. Core and screen boxes are
            // five core-heights wide and one tall, raised by height/2.5 to centre them on the
            // lead.
            var hDeterminant = GetHeightDeterminant();
            
            var width = _iWidth + (int)(_iWidth * 0.09);
            var height = _iHeight;

            // The terminal name is found by a reverse lookup of the point. The SchematicNode built
            // from it serves only to classify the name as a core or screen.
            var terminalName = _spTerminalAddresses.FirstOrDefault(x => x.Value == rectStartPoint).Key;
            var n = new SchematicNode(CoreSide.Left, 1, terminalName);
            if (n.IsCoreName || n.IsScreenName)
            {
                width = _iCoreHeight * 5;
                height = _iCoreHeight;
                rectStartPoint.Y -= (int)(height / 2.5);
            }

            // Right-side boxes move left by width − 5 so that they extend inward from the
            // terminal.
            if (_coreSideOfSelectedWinCorScrForDeletion == CoreSide.Right)
            {
                rectStartPoint.X -= width - 5;
            }

            // A later terminal (-1) lifts the box by 85 per cent of its height so it sits above
            // the terminal, while a first terminal lifts it by only 9 per cent. With a height of
            // 100, for example, that is 85 versus 9.
            if (_winCorScrHeightPos == -1)
                rectStartPoint.Y -= height - (int)(height * 0.15);
            else
                rectStartPoint.Y -= (int)(height * 0.09);

            // The using block disposes the pen, but the caller's Graphics is left in antialias
            // smoothing mode.
            using (Pen pen = new Pen(Color.Red, 2))
            {
                pen.DashPattern = new float[] { 1, 1 };
                gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                gr.DrawRectangle(pen, rectStartPoint.X - 2, rectStartPoint.Y - 2, width, height);
            }
        }

        /// <summary>
        /// If we select winding, core, or screen, this function returns true.
        /// </summary>
        private bool isSelectedWinCorScr(Point senderPoint, Point w, string partName)
        {
            // Tests whether the press lies near the diagonal of the part's box. p1 is the terminal
            // point w and p2 the opposite corner, with the width negated on the right side so the
            // box extends inward. Core and screen boxes use the same five-by-one core-height size
            // and the same lift as the border drawing.
            Point p1, p2;
            var hDeterminant = GetHeightDeterminant() * _winCorScrHeightPos;
            var width = _iWidth;
            var height = _iHeight;

            var n = new SchematicNode(CoreSide.Left, 1, partName);
            if (n.IsCoreName || n.IsScreenName)
            {
                width = _iCoreHeight * 5;
                height = _iCoreHeight;
                w.Y -= (int)(height / 2.5);
            }

            if (_coreSideOfSelectedWinCorScrForDeletion == CoreSide.Right)
                width *= -1;

            p1 = w;
            p2 = new Point() { X = w.X + width, Y = w.Y + height };

            // Computes the perpendicular distance from senderPoint to the infinite line through p1
            // and p2, and returns true when it is under half the box width. Example: with w at
            // (0,0), width 100 and height 40, the point (50,20) lies on the line, so the distance
            // is 0 and the result is true. The point (50,80) gives |40·50 − 100·80| / √11600 ≈
            // 55.7, which is above 50, so the result is false.
            float m = p2.Y - p1.Y;
            float l = p2.X - p1.X;
            float temp = m * senderPoint.X - l * senderPoint.Y + p1.Y * p2.X - p1.X * p2.Y;
            float length = m * m + l * l;

            float dist = (float)(Math.Abs(temp) / Math.Sqrt(length));

            return dist < (Math.Abs(width) / 2f);
        }

        /// <summary>
        /// Mouse release... Perform the action of the current tool.
        /// </summary>
        private void MouseUpEvent(object sender, MouseEventArgs e)
        {
            // Only right-button releases act. Any exception, including one thrown by a tool
            // handler, is shown in a message box instead of being propagated.
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The release point is read from the cursor: Mono's e.Location has Y = -1
                    // when the release lies left of the pressed control (X < 0), as when a left
                    // terminal is dragged to a left node.
                    Point mLoc = ((Control)sender).PointToClient(MousePosition);

                    // Walks up the parent chain, adding each Location until it reaches this
                    // control, which turns the sender's client coordinates into canvas
                    // coordinates. The sender must therefore be a descendant of this control.
                    for (Control sc = (Control)sender; sc != this; sc = sc.Parent)
                    {
                        mLoc.X += sc.Location.X;
                        mLoc.Y += sc.Location.Y;
                    }

                    switch (_eAddMode)
                    {
                        case Tool.None:
                            ToolNone_MouseUp(mLoc, e.Button);
                            break;
                        case Tool.AddWinding:
                            ToolWinding_MouseUp(mLoc, e.Button);
                            break;
                        case Tool.AddCore:
                            ToolCore_MouseUp(mLoc, e.Button);
                            break;
                        case Tool.AddScreen:
                            ToolScreen_MouseUp(mLoc, e.Button);
                            break;
                        case Tool.Delete:
                            ToolDelete_MouseUp(mLoc, e.Button);
                            break;
                        // An Edit release performs no tool action but still triggers the redraw
                        // below.
                        case Tool.Edit:
                            break;
                        default:
                            throw new Exception(Properties.Resources.UnknownToolSelected);
                    }
                    // After every handled release the bitmap is rebuilt, the control and its
                    // children are repainted, and the cursor is updated.
                    bUpdateBitmap = true;
                    Invalidate(true);
                    UpdateCursor();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
    }
}
