using System;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using SchematicDefinition;
using Service;

namespace SchematicDraw
{
    public partial class MasterCanvas : UserControl
    {
        /// <summary>
        /// Editing modes of the canvas. None must stay 0, the default the designer assigns.
        /// FormLoad is only passed to Action and never stays in _eAddMode.
        /// </summary>
        public enum Tool
        {
            None = 0,
            AddWinding,
            AddCore,
            AddScreen,
            Delete,
            Edit,
            FormLoad
        }

        /// <summary>
        /// FormLoad rebuilds GlobalVariableService.Schematic from the [Schematic] section of a
        /// program (a Model.TestProgram.Schematic); AddWinding, AddCore and AddScreen add the part;
        /// Delete removes it; Edit (a rename) only redraws. The canvas is repainted in that mode,
        /// which sizes it (DrawCore), and then goes back to None. Faults are thrown for the caller
        /// to show.
        /// </summary>
        public void Action<T>(Tool eAddMode, T tAction, bool byTerminalOnly)
        {
            var part = tAction as SchematicPart;
            switch (eAddMode)
            {
                case Tool.FormLoad:
                    GlobalVariableService.Schematic = FromProgram(tAction as Model.TestProgram.Schematic);
                    eAddMode = Tool.None;
                    break;
                case Tool.AddWinding:
                case Tool.AddCore:
                case Tool.AddScreen:
                    GlobalVariableService.Schematic.AddPart(part);
                    break;
                case Tool.Delete:
                    _bDelWinding = part.IsWinding;
                    _bDelCore = part.IsCore;
                    _bDelScreen = part.IsScreen;
                    GlobalVariableService.Schematic.RemovePartNumber(part.PartNumber);
                    break;
                case Tool.Edit:
                    // Rename Terminals has already set the part's names: only the repaint is left.
                    break;
                default:
                    throw new Exception(Properties.Resources.UnknownToolSelected);
            }

            _eAddMode = eAddMode;
            bUpdateBitmap = true;
            Refresh();
            _eAddMode = Tool.None;
            UpdateCursor();
        }

        /// <summary>
        /// The overlay draws on this control and on every control inside it, so each repaint of
        /// the canvas repaints them all: Mono's Invalidate(true) invalidates the direct children
        /// only.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            foreach (Control control in Controls)
                control.Invalidate(true);
        }

        /// <summary>
        /// One part per part number, in file order: a first name CORE* is a core, SCRN* a screen,
        /// anything else a winding whose first line is HI and second LO. Node numbers are kept.
        /// </summary>
        private static Schematic FromProgram(Model.TestProgram.Schematic section)
        {
            var schematic = new Schematic();
            foreach (var lines in section.Values.GroupBy(value => value.PartNumber).Select(group => group.ToArray()))
            {
                var side = lines[0].PlatformSide == EnumPlatformSide.L ? CoreSide.Left : CoreSide.Right;
                var name = lines[0].NodeName;
                SchematicPart part;
                if (name.StartsWith("CORE", StringComparison.Ordinal))
                    part = new SchematicCore(side, lines[0].PartNumber, name, 0);
                else if (name.StartsWith("SCRN", StringComparison.Ordinal))
                    part = new SchematicScreen(side, lines[0].PartNumber, name, 0);
                else
                    part = new SchematicWinding(side, lines[0].PartNumber, name, lines[1].NodeName, 0, 0);

                for (var i = 0; i < part.Nodes.Length; i++)
                {
                    part.Nodes[i].Node = lines[i].NodeNumber;
                }
                schematic.AddPart(part);
            }
            return schematic;
        }
    }
}
