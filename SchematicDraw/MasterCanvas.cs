/*
 * Declares the state of a schematic drawing UserControl: style settings for pens, dots, dashes and
 * cursors, a list of core sides, and lookups from terminal names to points and from integer keys
 * to part selection boxes. It also holds cursor bitmaps, a cached background bitmap with a flag
 * that asks for it to be rebuilt, and the mouse and deletion state used while editing. The
 * constructor fills in the collections and the placeholder bitmap first. It then runs
 * InitializeComponent, enables double buffering, links the overlay to this control and calls
 * InitDel.
 */
using Model;
using SchematicDefinition;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SchematicDraw
{
    public partial class MasterCanvas : UserControl
    {
        private readonly List<CoreSide> _lsCoreSide;

        /// <summary>
        /// Maps a terminal name to its point on the canvas; all terminal-name keys are unique.
        /// </summary>
        private readonly Dictionary<string, Point> _spTerminalAddresses;

        /// <summary>
        /// Keys are integers, so each key holds at most one selection rectangle.
        /// </summary>
        private readonly Dictionary<int, Rectangle> _irPartSelectionBoxes;

        private Bitmap cursorWindingLeft;
        private Bitmap cursorWindingRight;

        private Bitmap cursorCoreLeft;
        private Bitmap cursorCoreRight;

        private Bitmap cursorScreenLeft;
        private Bitmap cursorScreenRight;

        private Bitmap cursorDelete;

        private Bitmap bmBackground;

        /// <summary>
        /// While true, bmBackground is due to be rebuilt; the constructor sets it so the first
        /// render builds the background.
        /// </summary>
        private bool bUpdateBitmap;

        private int _iHeight;

        private int _iWidth;

        private int _iCoreHeight;

        private CoreSide _coreSideOfSelectedWinCorScrForDeletion;

        private EnumSelectedType _enumSelectedType;

        private const int _widthForWinCorScrDel = 100;

        private const int _heightForWindingDel = 60;

        private TableLayoutPanel tlpMain;
        private Node node1;
        private Node node2;
        private Node node3;
        private Node node4;
        private Node node5;
        private Node node6;
        private Node node7;
        private Node node8;
        private Node node9;
        private Node node10;
        private Node node11;
        private Node node12;
        private Node node13;
        private Node node14;
        private Node node15;
        private Node node16;
        private Node node17;
        private Node node18;
        private Node node19;
        private Node node20;
        private GraphicalOverlay graphicalOverlay1;
        private PictureBox czLeft;
        private PictureBox czRight;
        private System.Windows.Forms.Timer tmInvalidator;
        private TableLayoutPanel tlpLeft;
        private TableLayoutPanel tlpRight;

        public bool IsReadOnly { get; set; }

        public event AddWindingRequestHandler OnAddWindingRequest;

        public Tool _eAddMode { get; set; }

        /// <summary>
        /// Browsable(false) keeps this property out of the designer's property grid, so it can only
        /// be set in code.
        /// </summary>
        [Browsable(false)]
        public float WndDiv { get; set; } = 11f;

        private bool _bDrawLeftDummyWinding = false;

        private bool _bDrawRightDummyWinding = false;

        private bool _bLockConnections = false;

        private bool _bShowConnections = true;

        public Color PenColor { get; set; } = Color.Black;

        public float PenWidth { get; set; } = 1f;

        public Brush ConnectionFillColor { get; set; } = SystemBrushes.ControlDarkDark;

        public int CoreSeparation { get; set; } = 3;

        public float CoreWidth { get; set; } = 2f;

        public int ChannelSeparation { get; set; } = 10;

        public float ConSize { get; set; } = 0.15f;

        public float WindingGap { get; set; } = 0.3f;

        public int InterconnectDotSize { get; set; } = 4;

        public int PolarityDotSize { get; set; } = 1;

        public float DashWidth { get; set; } = 300f;

        public float ScreenDashWidth { get; set; } = 3f;

        public Color ScreenDashColor { get; set; } = Color.Black;

        public Color DeleteCursorColor { get; set; } = Color.DarkRed;

        public float DeleteCursorWidth { get; set; } = 5f;

        public byte RenamePartNumber { get; set; }

        private bool _isErrorDisplayed = false;

        private int _iMouseDownNode = 0;

        private string _strMouseDownTerminal = "";

        private string _strlastSelectedTerminal = "";

        private SchematicPart _spMove = null;

        private string _strTerminalName = "";

        private int _iNode = 0;

        private Point _rectStartPointForDeletion = new Point();

        private bool _blnDrawWinCorScrBackgroud = false;

        private int _winCorScrHeightPos = 1;

        private bool _bDelWinding = false;

        private bool _bDelCore = false;

        private bool _bDelScreen = false;

        private int _iSchemHeight = 0;

        public MasterCanvas()
        {
            // Sets no tool active at start, matching the reset values of the mouse and deletion
            // fields above.
            _eAddMode = Tool.None;
            _spTerminalAddresses = new Dictionary<string, Point>();
            _irPartSelectionBoxes = new Dictionary<int, Rectangle>();
            _lsCoreSide = new List<CoreSide>();
            // A 1x1 placeholder keeps bmBackground non-null until a full-size background is built.
            bmBackground = new Bitmap(1, 1);
            bUpdateBitmap = true;
            // InitializeComponent runs only after the collections exist, so code it triggers never
            // sees them as null.
            InitializeComponent();
            // Double buffering draws each frame off-screen before showing it, which cuts flicker
            // on repaint.
            base.DoubleBuffered = true;
            // Set after InitializeComponent, since this constructor does not assign
            // graphicalOverlay1 before that call.
            graphicalOverlay1.Owner = this;
            InitDel();
        }
    }
}
