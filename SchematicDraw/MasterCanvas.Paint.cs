/*
 * Draws a schematic of windings, cores and screens on this user control and keeps the per-test
 * error colour lists numbered in step when a test is removed. Changes to the schematic or to
 * display options set bUpdateBitmap and invalidate the control. The overlay paint handler then
 * rebuilds the cached bmBackground through UpdateBackground, blits it, and draws a rubber-band
 * connection line and terminal labels on top. UpdateBackground clears and refills the part
 * selection boxes and terminal address table that hit-testing and labelling read, so paint must
 * run before those are current. Cursor bitmaps are regenerated on resize from the same
 * WindingHeight-based geometry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using SchematicDefinition;
using Service;
using System.Linq;

namespace SchematicDraw
{
    public partial class MasterCanvas : UserControl
    {
        /// <summary>
        /// Deletes the first Gen error entry whose stored TestNumber equals TestNum + 1. It then
        /// closes the gap by decrementing every later-numbered entry in the Gen, Aud and Diag
        /// lists. For example, TestNum 2 removes the Gen entry numbered 3, and an Aud entry
        /// numbered 5 becomes 4 with FileOutput "4, &lt;hex&gt;, &lt;code&gt;".
        /// </summary>
        public void RemoveErrorCodeFromGenAndRefreshTestNumber(int TestNum)
        {
            // Set only when a matching entry is found; Indexpos is meaningful only while this is
            // true.
            bool isRemovefromLIst = false;
            int Indexpos = 0;

            // The loop stops at the first match, so if several Gen entries share the number, the
            // later ones stay in the list.
            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
            {
                // Stored numbers are compared against TestNum + 1, so the caller's value is one
                // below the stored numbering.
                int TestNumber = TestNum + 1;
                if (TestNumber == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                {
                    Indexpos = i;
                    isRemovefromLIst = true;
                    break;
                }
            }

            // When nothing matched, no entry is removed, but the renumbering below still runs.
            if (isRemovefromLIst)
            {
                GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(Indexpos);
               
            }

            // Strictly greater: entries at or below the removed number keep their numbers, and
            // only those after it shift down by one.
            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber - 1;
                    // FileOutput embeds the test number, so it is rebuilt after the decrement;
                    // otherwise it would keep the old number.
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = FileOutput;
                }
            } 

            // The Aud list is only renumbered here, never pruned, so it stays aligned with the
            // shifted Gen numbering.
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = FileOutput;
                }
            }

            // The Diag list is likewise renumbered but not pruned.
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;
                }
            }
        }
        
        /// <summary>
        /// Same scheme as the Gen variant, but the entry removed comes from the Aud list, and only
        /// the Aud and Diag lists are renumbered afterwards; Gen entries keep their numbers.
        /// </summary>
        public void RemoveErrorCodeFromAudAndRefreshTestNumber(int TestNum)
        {
            bool isRemovefromLIst = false;
            int Indexpos = 0;

            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                // The stored numbering is TestNum + 1, as in the Gen variant.
                int TestNumber = TestNum + 1;
                if (TestNumber == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                {
                    Indexpos = i;
                    isRemovefromLIst = true;
                    break;
                }
            }

            // If no Aud entry matched, renumbering still proceeds.
            if (isRemovefromLIst)
            {
                GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(Indexpos);

            }

            // Entries after the removed number move down by one, and FileOutput is rebuilt to
            // match.
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber - 1;
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = FileOutput;
                }
            }

            // Diag entries are renumbered in step with Aud but none is removed.
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;
                }
            }
        }
        
        /// <summary>
        /// Removes the first Diag entry numbered TestNum + 1 and renumbers only the remaining Diag
        /// entries; the Gen and Aud lists are left unchanged.
        /// </summary>
        public void RemoveErrorCodeFromDiagAndRefreshTestNumber(int TestNum)
        {
            bool isRemovefromLIst = false;
            int Indexpos = 0;

            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                // The stored numbering is TestNum + 1.
                int TestNumber = TestNum + 1;
                if (TestNumber == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                {
                    Indexpos = i;
                    isRemovefromLIst = true;
                    break;
                }
            }

            if (isRemovefromLIst)
            {
                GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(Indexpos);

            }

            // Only entries numbered above the removed one are decremented, and their FileOutput is
            // regenerated.
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber - 1;
                    string FileOutput = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = FileOutput;
                }
            }
        }


        /// <summary>
        /// Walks the global schematic's parts in PartNumber order and grows _iSchemHeight from a
        /// 20-pixel base for each part kind. It then regenerates cursors and invalidates the
        /// control so the next paint redraws it. Returns this so calls can be chained.
        /// </summary>
        public MasterCanvas Read(SchematicDefinition.Schematic schematic)
        {
            // The base margin is reset on every call, so repeated reads do not accumulate height.
            _iSchemHeight = 20;
            // Reads from GlobalVariableService.Schematic, so that must be populated before this is
            // called.
            IOrderedEnumerable<SchematicPart> OrderedParts = Service.GlobalVariableService.Schematic.Parts.OrderBy(x => x.PartNumber);

            Schematic SchemaTemp = new Schematic();
            foreach (SchematicPart Part in OrderedParts)
            {
                // These checks are independent ifs, not else-ifs, so a part flagged as more than
                // one kind adds every matching height.
                if (Part.IsWinding)
                {
                    // Each winding adds WindingHeight + 17 = 74 pixels. For example, two windings
                    // and one core give 20 + 74 + 74 + 25 = 193.
                    _iSchemHeight = _iSchemHeight + WindingHeight + 17;
                    // Needs at least two terminal names on a winding part, or indexing throws.
                    SchemaTemp.AddPart(new SchematicWinding(Part.CoreSide, 3, Part.TerminalNames[0], Part.TerminalNames[1], 0, 0));               
               
                }
                if (Part.IsCore)
                {
                    _iSchemHeight = _iSchemHeight + 25;
                    SchemaTemp.AddCore(Part.CoreSide);
                }
                if (Part.IsScreen)
                {
                    _iSchemHeight = _iSchemHeight + 34;
                    // Needs at least one entry in Nodes; its node is the screen's connection
                    // point.
                    SchemaTemp.AddScreen(Part.CoreSide, Part.Nodes[0].Node);                                
                }
            }

            // Called directly with this as sender so the cursors and the bitmap flag are refreshed
            // as on a real resize.
            SchematicCanvas_Resize(this, new EventArgs());
            UpdateCursor();
            Invalidate(true);
            return this;
        }

        /// <summary>
        /// Fixed pixel height of one winding, from which every winding, cursor, label and terminal
        /// offset in this file is scaled.
        /// </summary>
        private int WindingHeight
        {
            get
            {
                return 57;
            }
        }
        /// <summary>
        /// Changing this adds or removes an extra, unnumbered winding drawn below the real left
        /// windings, so the background must be regenerated.
        /// </summary>
        public bool DrawLeftDummyWinding
        {
            get
            {
                return _bDrawLeftDummyWinding;
            }
            set
            {
                _bDrawLeftDummyWinding = value;
                // Flags the cached background as stale; without this, Invalidate would repaint the
                // old bitmap.
                bUpdateBitmap = true;
                // Passing true also invalidates child controls so they repaint over the new
                // background.
                Invalidate(true);
            }
        }
        public bool DrawRightDummyWinding
        {
            get
            {
                return _bDrawRightDummyWinding;
            }
            set
            {
                // Same as the left dummy: marks the background stale and repaints.
                _bDrawRightDummyWinding = value;
                bUpdateBitmap = true;
                Invalidate(true);
            }
        }
        /// <summary>
        /// Controls whether UpdateBackground draws the schematic's connections.
        /// </summary>
        public bool ShowConnections
        {
            get
            {
                return _bShowConnections;
            }
            set
            {
                _bShowConnections = value;
                bUpdateBitmap = true;
                Invalidate(true);
            }
        }
        /// <summary>
        /// Toggling this also regenerates the background, since the drawing can depend on it.
        /// </summary>
        public bool LockConnections
        {
            get
            {
                return _bLockConnections;
            }
            set
            {
                _bLockConnections = value;
                bUpdateBitmap = true;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Creates a cursor for winding connections
        /// </summary>
        /// <param name="Size">The height of the cursor</param>
        /// <returns>The cursor as a bmp file</returns>
        private Bitmap DrawWindingCursor(int Size)
        {
            // The bitmap is about 0.9 × Size wide plus 2 pixels of slack for the pen, and Size
            // tall. For Size 40 that is 38 × 40.
            Bitmap curs = new Bitmap((int)(Size * 0.9) + 2, Size);
            using (Graphics g = Graphics.FromImage(curs))
            {
                using (Pen pen = new Pen(PenColor, PenWidth))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // Top connection circle at the top-left corner, with a diameter of ConSize ×
                    // Size.
                    Rectangle rect = new Rectangle(1, 1, (int)(Size * ConSize) - 1, (int)(Size * ConSize) - 1);
                    g.FillEllipse(SystemBrushes.ControlDarkDark, rect);
                    g.DrawEllipse(pen, rect);

                    // Bottom connection circle, placed so its lower edge sits near the bitmap's
                    // bottom; it is one pixel smaller than the top circle.
                    rect = new Rectangle(
                        1,
                        (int)(Size * (1 - ConSize)) - 1,
                        (int)(Size * ConSize) - 2,
                        (int)(Size * ConSize) - 2);
                    g.FillEllipse(SystemBrushes.ControlDarkDark, rect);
                    g.DrawEllipse(pen, rect);

                    // Wire to second dot
                    g.DrawLine(pen, (int)(Size * ConSize), (int)(Size * ConSize / 2) + 1, (int)(Size * 0.8) - 1, (int)(Size * ConSize / 2) + 1);
                    // 2nd wire up to second dot
                    g.DrawLine(pen, (int)(Size * ConSize), (int)(Size * ( 1 - ConSize / 2)) - 1, (int)(Size * 0.8) - 1, (int)(Size * (1 - ConSize / 2)) - 1);
                    // Connecting wire
                    g.DrawLine(pen, (int)(Size * 0.8), (int)(Size * ConSize / 2), (int)(Size * 0.8), (int)(Size * 0.2));
                    // The two vertical legs at x = 0.8 × Size run from the wire heights to 0.2 and
                    // 0.8 of Size, bounding the three-arc coil drawn below.
                    g.DrawLine(pen, (int)(Size * 0.8), (int)(Size * (1 - ConSize / 2)), (int)(Size * 0.8), (int)(Size * 0.8));
                    // Connection dot
                    g.FillEllipse(new SolidBrush(PenColor), new Rectangle((int)(Size * 0.7), (int)(Size * (ConSize / 2 + 0.1)), 2, 2));
                    // winding putting in
                    g.DrawArc(pen, Size * 0.7F, Size * 0.2F - 1, Size * 0.2F - 1, Size * 0.2F - 1, 270F, 180F);
                    // Each arc starts at 270° (top) and sweeps 180° clockwise, drawing the right
                    // half of a circle. The three stacked at 0.2, 0.4 and 0.6 of Size form the
                    // coil.
                    g.DrawArc(pen, Size * 0.7F, Size * 0.4F - 1, Size * 0.2F - 1, Size * 0.2F, 270F, 180F);
                    g.DrawArc(pen, Size * 0.7F, Size * 0.6F, Size * 0.2F - 1, Size * 0.2F - 1, 270F, 180F);
                }
            }
            return curs;
        }
        /// <summary>
        /// Creates a cursor for core connections
        /// </summary>
        /// <param name="Size">The height of the cursor</param>
        /// <returns>The cursor as a bmp file</returns>
        private Bitmap DrawCoreCursor(int Size)
        {
            // c is the connection-circle diameter in pixels, scaled from Size as in the winding
            // cursor.
            int c = (int)(Size * ConSize);
            // Half the pen width, used to keep the circle and wire fully inside the bitmap's
            // bottom edge.
            int PenOffset = (int)Math.Ceiling((double)(PenWidth / 2));
            int CoreOffset = (int)Math.Ceiling((double)(CoreWidth / 2));
            // Same width as the winding cursor but only one third as tall. For Size 57: 57 × 9 /
            // 10 = 51, plus 2, gives 53 × 19.
            Bitmap curs = new Bitmap((Size * 9 / 10) + 2, Size / 3);
            using (Graphics g = Graphics.FromImage(curs))
            {
                using (Pen pen = new Pen(PenColor, PenWidth))
                {
                    // The circle sits in the bottom-left corner.
                    Rectangle rect = new Rectangle(0, curs.Height - (c + PenOffset), c, c);
                    g.FillEllipse(ConnectionFillColor, rect);
                    g.DrawEllipse(pen, rect);
                    int x1 = c;
                    int y1 = curs.Height - (c / 2 + PenOffset);
                    // The horizontal wire stops half a core width short of the right edge so the
                    // thick core line drawn next stays inside the bitmap.
                    int x2 = curs.Width - CoreOffset;
                    int y2 = y1;
                    g.DrawLine(pen, x1, y1, x2, y2);

                    // The pen is widened to CoreWidth for the vertical core bar, which runs from
                    // the wire up to the top edge.
                    pen.Width = CoreWidth;
                    x1 = x2;
                    y1 = curs.Height - (c / 2 + PenOffset);
                    y2 = 0;
                    g.DrawLine(pen, x1, y1, x2, y2);
                }
            }
            return curs;
        }
        /// <summary>
        /// Creates a cursor for screen connections
        /// </summary>
        /// <param name="Size">The height of the cursor</param>
        /// <returns>The cursor as a bmp file</returns>
        private Bitmap DrawScreenCursor(int Size)
        {
            // Built like the core cursor, but the vertical bar is dashed instead of thick.
            int c = (int)(Size * ConSize);
            int PenOffset = (int)Math.Ceiling((double)(PenWidth / 2));
            Bitmap curs = new Bitmap((Size * 9 / 10) + 2, Size / 3);
            using (Graphics g = Graphics.FromImage(curs))
            {
                using (Pen pen = new Pen(PenColor, PenWidth))
                {
                    Rectangle rect = new Rectangle(0, curs.Height - (c + PenOffset), c, c);
                    g.FillEllipse(ConnectionFillColor, rect);
                    g.DrawEllipse(pen, rect);
                    int x1 = c;
                    int y1 = curs.Height - (c / 2 + PenOffset);
                    // Stops half a pen width from the right edge so the dashed line stays inside
                    // the bitmap.
                    int x2 = curs.Width - PenOffset;
                    int y2 = y1;
                    g.DrawLine(pen, x1, y1, x2, y2);

                    // Equal dash and gap lengths of ScreenDashWidth, multiplied by the pen width
                    // as GDI+ dash patterns are.
                    pen.DashPattern = new float[] { ScreenDashWidth, ScreenDashWidth };
                    
                    // The colour changes only for the dashed bar; the wire and circle above keep
                    // PenColor.
                    pen.Color = ScreenDashColor;

                    x1 = x2;
                    y1 = curs.Height - (c / 2 + PenOffset);
                    y2 = 0;
                    g.DrawLine(pen, x1, y1, x2, y2);
                }
            }
            return curs;
        }

        private Bitmap DrawDeleteCursor(int Size)
        {
            // A square of Size / 3 pixels crossed by two diagonals to form an X.
            Bitmap curs = new Bitmap((Size / 3), (Size / 3));
            using (Graphics g = Graphics.FromImage(curs))
            {
                using (Pen pen = new Pen(DeleteCursorColor, DeleteCursorWidth))
                {                   
                    g.DrawLine(pen, 0, 0,curs.Width, curs.Height);
                    g.DrawLine(pen, curs.Width, 0, 0, curs.Height);
                }
            }
            return curs;
        }

        /// <summary>
        /// Rebuilds cursor bitmaps scaled to the current winding height and marks the background
        /// stale, because winding X positions depend on the control's Width.
        /// </summary>
        private void SchematicCanvas_Resize(object sender, EventArgs e)
        {
            // Below 3 pixels the winding height is too small to scale from, so a fixed 40-pixel
            // size is used and every cursor, including winding and delete, is rebuilt.
            if (WindingHeight < 3)
            {
                cursorWindingLeft = DrawWindingCursor(40);
                cursorWindingRight = DrawWindingCursor(40);
                // Right-side variants are mirrored horizontally so the connection circle faces the
                // other way.
                cursorWindingRight.RotateFlip(RotateFlipType.RotateNoneFlipX);
                cursorCoreLeft = DrawCoreCursor(40);
                cursorCoreRight = DrawCoreCursor(40);
                cursorCoreRight.RotateFlip(RotateFlipType.RotateNoneFlipX);
                cursorScreenLeft = DrawScreenCursor(40);
                cursorScreenRight = DrawScreenCursor(40);
                cursorScreenRight.RotateFlip(RotateFlipType.RotateNoneFlipX);
                cursorDelete = DrawDeleteCursor(40);
            }
            else
            {
                // Otherwise only the core and screen cursors are rebuilt at WindingHeight scale.
                cursorCoreLeft = DrawCoreCursor(WindingHeight);
                cursorCoreRight = DrawCoreCursor(WindingHeight);
                cursorCoreRight.RotateFlip(RotateFlipType.RotateNoneFlipX);
                cursorScreenLeft = DrawScreenCursor(WindingHeight);
                cursorScreenRight = DrawScreenCursor(WindingHeight);
                cursorScreenRight.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            // Forces the next paint to regenerate the background at the new size.
            bUpdateBitmap = true;
            UpdateCursor();
        }

        /// <summary>
        /// Assigns the cursor for both czLeft and czRight according to the current tool. Every
        /// known tool currently yields the default cursor, and an unrecognised tool throws with a
        /// resource message.
        /// </summary>
        private void UpdateCursor()
        {
            // A zero-height control or no active tool returns early with default cursors.
            if (Height == 0 || _eAddMode == Tool.None)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
                return;
            }
            else if (_eAddMode == Tool.AddWinding)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
            }
            else if (_eAddMode == Tool.AddCore)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
            }
            else if (_eAddMode == Tool.AddScreen)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
            }
            else if (_eAddMode == Tool.Delete)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
            }
            else if (_eAddMode == Tool.Edit)
            {
                czRight.Cursor = Cursors.Default;
                czLeft.Cursor = Cursors.Default;
            }
            else
            {
                // Reached only if Tool gains a value not handled above.
                throw new Exception(SchematicDraw.Properties.Resources.UnknownAddMode);
            }
        }

        /// <summary>
        /// Paint event handler function for the graphicalOverlay1 object.At the moment is is used 
        /// entirely for drawing connections when clicking on circles at the extremes of the
        /// windings. If a connection is being made (the mouse button is down and the first
        /// two coordinates of the click were stored as instance variables), then the connection
        /// will be drawn onto the Design window canvas
        /// This function also handles the bitmap repainting operations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void graphicalOverlay1_Paint(object sender, PaintEventArgs e)
        {
            // Any failure while painting is caught below, so a bad lookup shows a message instead
            // of ending the paint cycle.
            try
            {
                Point pStart = Point.Empty;
                Point pEnd = Point.Empty;
                // A winding shorter than 5 pixels is treated as not drawable, and nothing is
                // painted.
                if (WindingHeight < 5)
                {
                    return;
                }

                // Update the background if necessary
                if (bUpdateBitmap)
                {
                    // The old bitmap is disposed before replacement to release its GDI handle; it
                    // must already exist at this point.
                    bmBackground.Dispose();
                    // 32-bit ARGB at the control's full size, so everything drawn in
                    // UpdateBackground lands at client coordinates.
                    bmBackground = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(bmBackground))
                    {
                        UpdateBackground(g);
                    }
                    // Cleared only after a successful rebuild, so an exception in UpdateBackground
                    // leaves it set and the next paint retries.
                    bUpdateBitmap = false;
                }
                e.Graphics.DrawImageUnscaled(bmBackground, 0, 0);
                bool bDrawConnection;
                // A non-zero _iMouseDownNode means a drag began on a dummy node. The line starts
                // at the hovered terminal if one is set, otherwise at that node's centre.
                if (_iMouseDownNode != 0)
                {
                    // If rubber banding in a connection, then draw the connection
                    if (_strTerminalName == "")
                    {
                        pStart = GetNodeCenter(_iMouseDownNode);
                    }
                    else
                    {
                        // Dictionary lookup: a name missing from the current terminal table
                        // throws, and the handler below reports it.
                        pStart = _spTerminalAddresses[_strTerminalName];
                    }
                    bDrawConnection = true;
                }
                else if (_strMouseDownTerminal != "")
                {
                    // If rubberbanding in a connection, then draw the connection
                    if (_iNode == 0)
                    {
                        // A drag that began on a terminal starts at that terminal, unless a node
                        // is hovered, in which case it starts at that node's centre.
                        pStart = _spTerminalAddresses[_strMouseDownTerminal];
                    }
                    else
                    {
                        pStart = GetNodeCenter(_iNode);
                    }
                    bDrawConnection = true;
                }
                else
                {
                    // Otherwise dont draw any line.
                    bDrawConnection = false;
                }
                // The rubber-band line is drawn on top of the cached background each paint, not
                // baked into it, so it follows the mouse without rebuilding the bitmap.
                if (bDrawConnection)
                {
                    // Mouse end point is current position
                    pEnd = PointToClient(MousePosition);
                    // MousePosition is in screen coordinates, so it is converted to client
                    // coordinates before use as the line's end.
                    using (Pen pen = new Pen(Color.DarkGray, 1))
                    {
                        e.Graphics.DrawLine(pen, pStart, pEnd);
                    }
                }
                // Draws the terminal names
                using (Font drawFont = new Font("Microsoft Sans Serif", 11, FontStyle.Bold))
                {
                    // Centred vertically on the label point; the horizontal alignment is
                    // overwritten per terminal below.
                    StringFormat drawFormat = new StringFormat();
                    drawFormat.LineAlignment = StringAlignment.Center;
                    drawFormat.Alignment = StringAlignment.Center;
                    // The n-th enumerated terminal is paired with the n-th recorded core side.
                    // Terminals beyond that count keep whatever alignment was last set.
                    int WindSides = _lsCoreSide.Count;
                    int count = 0;

                    foreach (KeyValuePair<string, Point> TerminalAddress in _spTerminalAddresses)
                    {
                        
                            if (count < WindSides)
                            {
                                // Left-side labels are right-aligned so their text ends at the
                                // terminal's X and extends away from the core; right-side labels
                                // start at X.
                                if (_lsCoreSide[count] == CoreSide.Left)
                                {
                                    drawFormat.Alignment = StringAlignment.Far;
                                }
                                else if (_lsCoreSide[count] == CoreSide.Right)
                                {
                                    drawFormat.Alignment = StringAlignment.Near;
                                }
                            }

                            // The label is raised by the connection-circle size plus 3 pixels so
                            // it sits above the terminal's circle.
                            e.Graphics.DrawString(TerminalAddress.Key,drawFont, Brushes.Black, TerminalAddress.Value.X,
                            TerminalAddress.Value.Y - WindingHeight * ConSize - 3, drawFormat);
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The flag shows the message box only once; later errors are swallowed, since the
                // Invalidate below triggers another paint that could fail the same way.
                if (!_isErrorDisplayed)
                {
                    _isErrorDisplayed = true;
                    MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK);
                    Invalidate(true);
                }
            }
            
        }

        /// <summary>
        /// Redraws the whole static schematic into g: windings on each side, optional dummy
        /// windings, connections, screens, core and optionally schematic connections. It rebuilds
        /// the hit-test rectangles and terminal table as it goes, then draws or clears any pending
        /// deletion highlight.
        /// </summary>
        private void UpdateBackground(Graphics g)
        {

            
            // Fewer than 7 windings on both sides gives WndDiv 11; 7 or more on either side
            // doubles it to 22 before the drawing calls below.
            if (Service.GlobalVariableService.Schematic.LeftWindings.Length < 7 && Service.GlobalVariableService.Schematic.RightWindings.Length < 7)
            {
                WndDiv = 11;
            }
            else
            {
                WndDiv = 22;
            }
            SchematicWinding[] LeftWindings = Service.GlobalVariableService.Schematic.LeftWindings;
            SchematicWinding[] RightWindings = Service.GlobalVariableService.Schematic.RightWindings;
            using (Pen pen = new Pen(PenColor, PenWidth))
            {
                int LeftWindY;
                int RightWindY;
                int LeftWindStartX;
                int RightWindStartX;
                int LeftCricleX;
                int RightCricleX;
                int WindingGapHeight;
                int windingPitch;

                // The first winding on each side starts one gap (WindingHeight × WindingGap) below
                // the top. Each later winding is one pitch, WindingHeight × (1 + WindingGap),
                // further down.
                WindingGapHeight = (int)(WindingHeight * WindingGap);
                LeftWindY = (int)(WindingHeight * WindingGap);
                RightWindY = (int)(WindingHeight * WindingGap);
                LeftWindStartX = WindingLeftXoffset();
                RightWindStartX = WindingRightXoffset();
                windingPitch = (int)(WindingHeight * (1 + WindingGap));
                // Pitch minus gap, which is roughly one WindingHeight after integer truncation.
                _iHeight = windingPitch - WindingGapHeight;
                _iWidth = RightWindStartX - LeftWindStartX;
                // Selection boxes start 0.7 × 57 ≈ 39 pixels left of the winding's X so they cover
                // the connection circles as well as the turns.
                LeftCricleX = (int)(LeftWindStartX - .7 * WindingHeight);
                RightCricleX = (int)(RightWindStartX - .7 * WindingHeight);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Cleared here so that parts removed since the last paint no longer respond to
                // hit-tests or get labels.
                _irPartSelectionBoxes.Clear();
                _spTerminalAddresses.Clear();
                _lsCoreSide.Clear();

                foreach (SchematicWinding LeftWind in LeftWindings)
                {
                    DrawWindingTurns(g, pen, LeftWindStartX, LeftWindY, CoreSide.Left);
                    // Each real winding gets a WindingHeight square box keyed by its PartNumber
                    // for click selection.
                    _irPartSelectionBoxes.Add(LeftWind.PartNumber, new Rectangle(LeftCricleX, LeftWindY, WindingHeight, WindingHeight));
                    LeftWindY += windingPitch;
                }
                int LCount;
                if (DrawLeftDummyWinding)
                {
                    // The dummy winding sits one pitch below the last real one and gets no
                    // selection box. It is still counted in LCount so the screens and core extend
                    // past it.
                    DrawWindingTurns(g, pen, LeftWindStartX, LeftWindY, CoreSide.Left);
                    LCount = LeftWindings.Length + 1;
                }
                else
                {
                    LCount = LeftWindings.Length;
                }

                foreach (SchematicWinding RightWind in RightWindings)
                {
                    DrawWindingTurns(g, pen, RightWindStartX, RightWindY, CoreSide.Right);
                    // Right-side boxes mirror the left ones, using the right circle X.
                    _irPartSelectionBoxes.Add(RightWind.PartNumber, new Rectangle(RightCricleX, RightWindY, WindingHeight, WindingHeight));
                    RightWindY += windingPitch;
                }
                int RCount;
                if (DrawRightDummyWinding)
                {
                    DrawWindingTurns(g, pen, RightWindStartX, RightWindY, CoreSide.Right);
                    RCount = RightWindings.Length + 1;
                }
                else
                {
                    RCount = RightWindings.Length;
                }
                // Drawn after all windings so the connections overlay the turns.
                DrawConnections(g, pen, CoreSide.Left);
                DrawConnections(g, pen, CoreSide.Right);
                // Screens and the core are sized from the counts that include dummy windings.
                DrawScreens(g, pen, LCount, RCount);
                DrawCore(g, pen, LCount, RCount);
                if (ShowConnections)
                {
                    DrawSchematicConnections(g);
                }
                
            }
            // A pending deletion highlight is drawn once and then cleared, so the next background
            // rebuild removes it.
            if (_blnDrawWinCorScrBackgroud)
            {
                DrawWinCorScrBorderForDeletion(g, _rectStartPointForDeletion);
                _blnDrawWinCorScrBackgroud = false;
                _rectStartPointForDeletion = new Point();
            }
            else
            {
                // Without a pending highlight, any part marked for deletion or rename is dropped,
                // so a plain repaint cancels that selection.
                GlobalVariableService.SchematicPartForDeletionOrRename = null;
            }
        }

        /// <summary>
        /// Returns the Y of a terminal. Terminals come in pairs per winding: TerminalNumber / 2
        /// picks the winding, even numbers are its top terminal and odd numbers its bottom. For
        /// example, terminal 3 lands one pitch below the first winding's gap, near that winding's
        /// bottom.
        /// </summary>
        private int TerminalYOffset(int TerminalNumber)
        {
            int WindingGapHeight = (int)(WindingHeight * WindingGap);
            int GapWindYoffset = (int)(WindingHeight * (1 + WindingGap));
            int YoffsetMargen = (int)(WindingHeight * ConSize) / 2;
            // Integer division maps terminals 0 and 1 to the first winding, 2 and 3 to the second,
            // and so on.
            int TrmnlYoffset = WindingGapHeight + GapWindYoffset * (TerminalNumber / 2);

            if (TerminalNumber % 2 == 0)
            {
                // The top terminal sits half a connection-circle height inside the winding.
                TrmnlYoffset = TrmnlYoffset + YoffsetMargen;

            }
            else
            {
                // The bottom terminal sits a half circle plus 5 pixels above the winding's lower
                // edge.
                TrmnlYoffset = TrmnlYoffset + (WindingHeight - (YoffsetMargen + 5));
            }
            
            return TrmnlYoffset;
        }

        private int WindingLeftXoffset()
        {
            
          // Left windings start 25 pixels left of centre, then move further left by six core
          // separations and by WindingHeight / 5 per left screen, plus 1. For Width 800 with two
          // left screens: 375 − (6 × CoreSeparation + 22 + 1).
          return ((Width - 50)/ 2) - ((CoreSeparation * 6) + (Service.GlobalVariableService.Schematic.LeftScreens.Length * WindingHeight / 5 + 1));
        }
        private int WindingRightXoffset()
        {
           
                // Mirror of the left offset, 25 pixels right of centre, with no extra pixel added.
                // The distance between the two offsets becomes _iWidth in UpdateBackground.
                return ((Width + 50) / 2) + ((CoreSeparation * 6) + (Service.GlobalVariableService.Schematic.RightScreens.Length * WindingHeight / 5));
           
        }
        /// <summary>
        /// Calculate a point representing the middle of a dummy node
        /// </summary>
        /// <param name="NodeNumber"></param>
        /// <returns>Point representing the co-ordinates (relative to the masterpanel) of the center of the node</returns>
        private Point GetNodeCenter(int NodeNumber)
        {

            // Maps node numbers 1 to 20 to their fields; any other number falls back to (0, 0).
            Point p;
            Node n;
            switch (NodeNumber)
            {
            case 1:
                n = node1;
                break;
            case 2:
                n = node2;
                break;
            case 3:
                n = node3;
                break;
            case 4:
                n = node4;
                break;
            case 5:
                n = node5;
                break;
            case 6:
                n = node6;
                break;
            case 7:
                n = node7;
                break;
            case 8:
                n = node8;
                break;
            case 9:
                n = node9;
                break;
            case 10:
                n = node10;
                break;
            case 11:
                n = node11;
                break;
            case 12:
                n = node12;
                break;
            case 13:
                n = node13;
                break;
            case 14:
                n = node14;
                break;
            case 15:
                n = node15;
                break;
            case 16:
                n = node16;
                break;
            case 17:
                n = node17;
                break;
            case 18:
                n = node18;
                break;
            case 19:
                n = node19;
                break;
            case 20:
                n = node20;
                break;
            default:
                n = null;
                break;
            }
            if (n != null)
            {
                p = n.Location;
                // Half the node's size moves the point from its top-left corner to its centre.
                p.X += n.Size.Width / 2;
                p.Y += n.Size.Height / 2;
                // Adding the parent's location converts the centre into the coordinates of the
                // parent's container, one level up. This needs a non-null Parent.
                p.X += n.Parent.Location.X;
                p.Y += n.Parent.Location.Y;
            }
            else
            {
                p = new Point(0, 0);
            }
            return p;
        }
        /// <summary>
        /// Draws the outlines of a winding to g
        /// </summary>
        /// <param name="gr">The graphics object being written to</param>
        /// <param name="p">The pen being used to draw the winding</param>
        /// <param name="x">The x co-ordinate of the top left of the
        /// bounding box which will contain the visible part of the
        /// winding without connector lines</param>
        /// <param name="y">The y co-ordinate of top left of the bounding box</param>
        /// <param name="Side">Which side of the core this winding is on</param>
        private void DrawWindingTurns(Graphics gr, Pen p, int x, int y, CoreSide Side)
        {
            // All proportions come from WindingHeight. Tracing y = 0 and d = 57: the top lead
            // reaches 10, the three 11-pixel arcs span 10 to 43, and the bottom lead ends at 48.
            int d = WindingHeight;
            int w;
            int con = (int)(d * ConSize);
            int conoff = con / 2;
            // Resets the shared pen so each winding is drawn at the standard width and colour,
            // whatever was changed on it before.
            p.Width = PenWidth;
            p.Color = PenColor;
            // Shifts left by d/10 (5 pixels) so the vertical leads at x + d/10 land on the
            // caller's X.
            x -= d / 10;
            int CurrentY, r, StartAngle;
            float SweepAngle;
            int CurrxBeforeSwichSide;
            switch (Side)
            {
            case CoreSide.Right:
                // The values passed to DrawArc give a start angle of −90° (top). The sweep is 180°
                // for Left, drawing right half-circles, and −180° for Right, drawing left
                // half-circles, so the coil bulges away from the core.
                SweepAngle = -90;
                StartAngle = -180;
                // On the right side the terminal dot is moved 2d/10 (11 pixels) right, to sit on
                // that side's lead.
                CurrxBeforeSwichSide = x + ((2 * d) / 10);
                break;
            case CoreSide.Left:
                SweepAngle = -90;
                StartAngle = 180;
                CurrxBeforeSwichSide = x;
                break;
            default:
                throw new ArgumentException(SchematicDraw.Properties.Resources.UnknownCoreSide);
            }
            // w is the X of both straight leads, in the middle of the coil's bounding width.
            w = d / 10 + x;
            CurrentY = conoff + y;
            // The top lead runs from half a connection circle below y down to y + d/5 − 1, where
            // the first arc begins.
            r = (d / 5) + y - 1; 
            gr.DrawLine(p, w, CurrentY, w, r);
            CurrentY = r;
            // r becomes the arc diameter, d/5 = 11 pixels. The three arcs are stacked directly
            // below one another.
            r = d / 5;
            gr.DrawArc(p, x, CurrentY, r, r, SweepAngle, StartAngle);
            CurrentY += r;
            gr.DrawArc(p, x, CurrentY, r, r, SweepAngle, StartAngle);
            CurrentY += r;
            gr.DrawArc(p, x, CurrentY, r, r, SweepAngle, StartAngle);
            CurrentY += r;
            // The bottom lead extends d/10 pixels below the last arc.
            r = CurrentY + (d / 10);
            gr.DrawLine(p, w, r, w, CurrentY);
            CurrentY = y + con;

            
            // A 5 × 5 black dot one connection-circle height below y marks where the winding meets
            // its connection.
            gr.FillEllipse(Brushes.Black, new Rectangle(CurrxBeforeSwichSide - 3, CurrentY, 5, 5));
        }
    }
}
