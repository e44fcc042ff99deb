/*
 * Loads a test program file into the editor, either chosen in an open-file dialog (when an empty
 * string is passed) or read from the given path. Both paths parse the text into a
 * TestProgramService and stop with a warning when CheckHiddenTest or CheckIfThereIsSTRXorWATX
 * returns true. Otherwise they copy the fixture, custom text, external source, header options and
 * audit interval into the shared GlobalVariableService state, hand the schematic to the schematic
 * editor, and rebuild the general, audit and diagnostic test lists and their error colour codes.
 * Node numbers in the shared schematic are then matched up by name and the test program form is
 * initialised. Fixture, termination or high-voltage problems only produce warnings, so the program
 * stays loaded.
 */
using System.Linq.Expressions;
using Service;
using BranoRex.Properties;
using BranoRex.Schematics.Setup;
using System.Media;

namespace BranoRex
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// An empty string selects the dialog path. Any other value, including null, skips the
        /// dialog and goes to the else branch, which uses args directly as the file path. Both
        /// branches run the same sequence of steps, so a change to one usually has to be made in
        /// the other as well.
        /// </summary>
        private void OpenTheFile(string args)
        {
            // A new DialogResult holds the enum's default value, None, until ShowDialog replaces
            // it.
            DialogResult _dialogResult = new DialogResult();
            CreateXMLFile mCreateXMLFile;
            string strFile;
            TestProgramService _objTestProgramService;
            string sourceType;
            // The null check comes first so that Length is never read on a null reference; a null
            // args therefore falls through to the path branch.
            if (args != null && args.Length == 0)
            {

                // Clearing FileName stops the dialog from offering the previously opened file as
                // its initial selection.
                openFileDialog.FileName = "";
                openFileDialog.Filter = "ATP Files|*.atp";
                _dialogResult = openFileDialog.ShowDialog();
                // On Cancel or any result other than OK, nothing is read and no global state is
                // touched.
                if (_dialogResult == DialogResult.OK)
                {
                    // A single CreateXMLFile instance is used further down to store or update the
                    // external source definition named in the program.
                    mCreateXMLFile = new BranoRex.Schematics.Setup.CreateXMLFile();
                    // The whole file is read as one string; the same text is stored later as
                    // GlobalVariableService.FileOutput.
                    strFile = File.ReadAllText(openFileDialog.FileName);
                    // The constructor parses the text; every property read below (Fixture, Header,
                    // ListingGeneral and so on) comes from this one object.
                    _objTestProgramService = new TestProgramService(strFile);


                    // Not published test TYPE HIDD
                    // We discovered that some format test programs contain 
                    // test (e.g ANAO) with TYPE HIDD,
                    // which causes wrong results when these tests are run on a Secutest.
                    // Because these tests are of no significance and 
                    // should never be run we decided to prevent these programs from loading.

                    if (CheckHiddenTest(_objTestProgramService) == false)
                    {
                        // When this check returns true, the whole load is skipped and the 40 W
                        // STRX/WATX warning in the matching else branch is shown instead.
                        if (CheckIfThereIsSTRXorWATX(_objTestProgramService, out string strMsg) == false)
                        {

                            //TestHeader
                            if (_objTestProgramService.Fixture != null)
                            {
                                // The fixture id is copied only when the file has a Fixture
                                // element; otherwise ProgramOption keeps whatever FixtureId it
                                // already held.
                                GlobalVariableService.ProgramOption.FixtureId = _objTestProgramService.Fixture.Value;
                            }

                            //CustomTextOption
                            if (_objTestProgramService.CustomTextOption != null)
                            {
                                // Both custom text fields are copied together. A file without this
                                // section leaves the previous values in place.
                                GlobalVariableService.ProgramOption.CustomTextOption.Values = _objTestProgramService.CustomTextOption.Values;
                                GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT = _objTestProgramService.CustomTextOption.DisplayTextOnAT;
                            }

                            // Reset before the external source is read, so that after loading the
                            // flag is true only if this file has a transformer-type ("2") source.
                            GlobalVariableService.ChangeLimitSTRX_WATX = false;

                            // ExternalSource

                            if (_objTestProgramService.ExternalSource != null)
                            {
                                // Every external source field is copied into the shared
                                // ExternalSource object before VoltageGain is derived from them.
                                GlobalVariableService.ExternalSource.SourceType = _objTestProgramService.ExternalSource.SourceType;
                                GlobalVariableService.ExternalSource.Type = _objTestProgramService.ExternalSource.Type;
                                GlobalVariableService.ExternalSource.AmplifierVoltageGain = _objTestProgramService.ExternalSource.AmplifierVoltageGain;
                                GlobalVariableService.ExternalSource.TransformerPrimary = _objTestProgramService.ExternalSource.TransformerPrimary;
                                GlobalVariableService.ExternalSource.TransformerSecondary = _objTestProgramService.ExternalSource.TransformerSecondary;
                                GlobalVariableService.ExternalSource.ManualTrimTolerance = _objTestProgramService.ExternalSource.ManualTrimTolerance;
                                GlobalVariableService.ExternalSource.CurrentTransformer = _objTestProgramService.ExternalSource.CurrentTransformer;
                                GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio = _objTestProgramService.ExternalSource.CurrentTransformerTurnsRatio;
                                GlobalVariableService.ExternalSource.AmplifierDCCoupled = _objTestProgramService.ExternalSource.AmplifierDCCoupled;
                                // The Type string decides how VoltageGain is derived: "1" takes
                                // the amplifier gain, "2" the transformer ratio and "3" zero. Any
                                // other Type leaves VoltageGain at its earlier value.
                                if (GlobalVariableService.ExternalSource.Type == "1")
                                {
                                    GlobalVariableService.ExternalSource.VoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain;
                                }
                                else if (GlobalVariableService.ExternalSource.Type == "2")
                                {
                                    // The conversions use the current culture. For example, a
                                    // primary of "230" and a secondary of "115" give 115 / 230 =
                                    // 0.5, which is stored as the string "0.5".
                                    double _TransformerPrimary = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerPrimary);
                                    double _TransformerSecondary = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerSecondary);
                                    double _VoltageGain = _TransformerSecondary / _TransformerPrimary;
                                    string sVoltageGain = Convert.ToString(_VoltageGain);
                                    GlobalVariableService.ExternalSource.VoltageGain = sVoltageGain;
                                    // This is the only place in the method, apart from its twin in
                                    // the path branch, where the flag is set to true.
                                    GlobalVariableService.ChangeLimitSTRX_WATX = true;
                                }
                                else if (GlobalVariableService.ExternalSource.Type == "3")
                                {
                                    GlobalVariableService.ExternalSource.VoltageGain = "0";
                                }
                                // An empty or missing source type means nothing is written through
                                // CreateXMLFile.
                                sourceType = GlobalVariableService.ExternalSource.SourceType;
                                if (sourceType != null && sourceType != "")
                                {
                                    // The source type is the lookup key: an existing entry is
                                    // edited, otherwise a new one is saved. Both calls pass the
                                    // same seven values. ManualTrimTolerance and
                                    // CurrentTransformer are kept only in the global object.
                                    if (mCreateXMLFile.CheckIfExistSourceType(GlobalVariableService.ExternalSource.SourceType))
                                    {
                                        mCreateXMLFile.Edit(GlobalVariableService.ExternalSource.SourceType,
                                            GlobalVariableService.ExternalSource.Type,
                                            GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                                            GlobalVariableService.ExternalSource.TransformerPrimary,
                                            GlobalVariableService.ExternalSource.TransformerSecondary,
                                            GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                                            GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                    }
                                    else
                                    {
                                        mCreateXMLFile.Save(GlobalVariableService.ExternalSource.SourceType,
                                        GlobalVariableService.ExternalSource.Type,
                                        GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                                        GlobalVariableService.ExternalSource.TransformerPrimary,
                                        GlobalVariableService.ExternalSource.TransformerSecondary,
                                        GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                                        GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                    }

                                }
                            }

                            // i counts header positions and decides which option the current
                            // character sets.
                            int i = 0;
                            // Declared outside the loop, so a character that is neither '0' nor
                            // '1' leaves the previous position's on/off value in place.
                            Boolean sON_OFF = false;
                            if (_objTestProgramService.Header != null)
                            {
                                // Each character of the header string is one option, identified by
                                // its position.
                                string mHeader = _objTestProgramService.Header.Value;

                                // i and _indx are advanced together, so i always equals the index
                                // of the character being read.
                                for (int _indx = 0; _indx < mHeader.Length; i++, _indx++)
                                {
                                    char mHeaderValue = mHeader[_indx];

                                    // Both enums start at their default (zero) value on every
                                    // character. A character that does not set one of them passes
                                    // that default to the option.
                                    Model.Enums.EnumResultsPrinting _enumResultPrinting = new Model.Enums.EnumResultsPrinting();
                                    Model.Enums.EnumKelvinPreCheckUp _enumKelvinPreCheckUp = new Model.Enums.EnumKelvinPreCheckUp();


                                    // '0' turns boolean options off and sets both enums to Off.
                                    // '1' turns them on and selects FailuresOnly printing. '3',
                                    // 'D' and 'F' only set an enum. '2' changes nothing.
                                    switch (mHeaderValue)
                                    {
                                        // '0' means off, so sON_OFF = false
                                        case '0':
                                            sON_OFF = false;
                                            _enumResultPrinting = Model.Enums.EnumResultsPrinting.Off;
                                            _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.Off;
                                            break;
                                        // '1' means on, so sON_OFF = true
                                        case '1':
                                            sON_OFF = true;
                                            _enumResultPrinting = Model.Enums.EnumResultsPrinting.FailuresOnly;
                                            break;
                                        // '3' does not touch sON_OFF. If '3' appears at a boolean
                                        // position, that option takes the on/off value left by the
                                        // previous character.
                                        case '3':
                                            _enumResultPrinting = Model.Enums.EnumResultsPrinting.FullReporting;
                                            break;
                                        case 'D':
                                            _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.IgnoreOpen;
                                            break;
                                        case 'F':
                                            _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.All;
                                            break;
                                        case '2':
                                            //NumberBooking
                                            break;
                                    }
                                    // The AQL values are parsed again for every character, but
                                    // they are read only at position 8.
                                    Boolean _AqlNumberPartsEnable = false;
                                    Boolean _AqlPercentPartsEnable = false;
                                    string[] _AqlValues = { };
                                    string _OnOFF = _objTestProgramService.Header.AqlValue;
                                    if (_OnOFF != null && _OnOFF != "")
                                    {
                                        // Trailing whitespace is trimmed and the string is split
                                        // on commas. At least three fields are needed here and
                                        // four at position 8. For example, "1,5,1,2.5" gives
                                        // number-of-parts enabled, 5 parts, percent enabled and
                                        // 2.5 percent.
                                        _AqlValues = _objTestProgramService.Header.AqlValue.TrimEnd().Split(',');
                                        // Any field other than exactly "0" counts as enabled, so
                                        // "00" or " 0" also enable the option.
                                        _AqlNumberPartsEnable = (_AqlValues[0] != "0") ? true : false;
                                        _AqlPercentPartsEnable = (_AqlValues[2] != "0") ? true : false;
                                    }
                                    // Positions 0 to 8, 11 and 13 set options. Positions 9 and 10
                                    // are read but ignored, and 12 or anything past 13 falls
                                    // through with no case.
                                    switch (i)
                                    {
                                        case 0:
                                            GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering = sON_OFF;
                                            break;
                                        case 1:
                                            GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering = sON_OFF;
                                            break;
                                        case 2:
                                            GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering = sON_OFF;
                                            break;
                                        case 3:
                                            GlobalVariableService.ProgramOption.HeaderOption.StopOnFail = sON_OFF;
                                            break;
                                        case 4:
                                            // Position 4 uses the printing enum rather than
                                            // sON_OFF: '0' gives Off, '1' FailuresOnly and '3'
                                            // FullReporting. Any other character gives the enum's
                                            // default value.
                                            GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting = _enumResultPrinting;
                                            break;
                                        case 5:
                                            GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports = sON_OFF;
                                            break;
                                        case 6:
                                            GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = sON_OFF;
                                            break;
                                        case 7:
                                            GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer = sON_OFF;
                                            break;
                                        case 8:
                                            // When the AQL flag is off, the part counts and enable
                                            // flags below are left at their previous values.
                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable = sON_OFF;
                                            if (GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable)
                                            {
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable = _AqlNumberPartsEnable;
                                                if (_AqlValues.Length != 0)
                                                {
                                                    // Field 1 is converted with the current culture.
                                                    // Field 3 is parsed with the invariant culture and
                                                    // then rounded with Math.Round's default to-even
                                                    // rule, so "2.5" becomes 2 and "3.5" becomes 4.
                                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts = Convert.ToInt32(_AqlValues[1]);
                                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts = Convert.ToInt32(Math.Round(Convert.ToDouble(_AqlValues[3], System.Globalization.CultureInfo.InvariantCulture), 0));
                                                }
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable = _AqlPercentPartsEnable;
                                            }
                                            break;
                                        case 9:
                                            break;
                                        case 10:
                                            break;
                                        case 11:
                                            GlobalVariableService.ProgramOption.HeaderOption.ALCError = sON_OFF;
                                            break;
                                        case 13:
                                            // Position 13: 'D' gives IgnoreOpen, 'F' All and '0'
                                            // Off. A '1' here leaves the default enum value.
                                            GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = _enumKelvinPreCheckUp;
                                            break;
                                    }
                                }
                            }


                            // Falls back to every 10 when the file has no audit listing or its
                            // RunAuditTest is null. A non-numeric string makes Convert.ToInt32
                            // throw.
                            GlobalVariableService.ProgramOption.RunAuditTestEvery = Convert.ToInt32(_objTestProgramService.ListingAudit?.RunAuditTest ?? "10");

                            // The raw file text and its full path are kept together as the current
                            // document.
                            GlobalVariableService.FileOutput = strFile;
                            GlobalVariableService.Saved.Fullpath = openFileDialog.FileName;
                            // ShowOrActiveForm returns the form to use, which is stored back into
                            // mSchemaEditor before Action is called on it.
                            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                            // The parsed schematic is passed to the editor with the FormLoad tool.
                            // The node reconciliation further down reads
                            // GlobalVariableService.Schematic after this call.
                            mSchemaEditor.Action(SchematicDraw.MasterCanvas.Tool.FormLoad, _objTestProgramService.Schematic, false);
                            if (_objTestProgramService.Part != null)
                            {
                                // An empty name is replaced by "UNTITLED" in the parsed object, so
                                // PartName gets that text too. A null Value makes the comparison
                                // false, so the else branch builds the title from an empty name.
                                if (_objTestProgramService.Part.Value?.Length == 0)
                                {
                                    _objTestProgramService.Part.Value = "UNTITLED";
                                    this.Text = _objTestProgramService.Part.Value + " - Mellato Test Program Editor";
                                }
                                else
                                {
                                    this.Text = _objTestProgramService.Part.Value + " - Mellato Test Program Editor";
                                }
                                // PartName is set only when the file has a Part element; otherwise
                                // it keeps its earlier value.
                                PartName = _objTestProgramService.Part.Value;
                            }
                            // Called after the schematic is loaded and before the test lists are
                            // rebuilt.
                            InitTerminalXandHighVoltage();


                            // The flag records whether the listing actually had content. The list
                            // itself is still built from Value even when Value is null.
                            Boolean _bTestListGeneral = false;
                            if (_objTestProgramService.ListingGeneral != null)
                            {
                                if (_objTestProgramService.ListingGeneral.Value != null)
                                {
                                    _bTestListGeneral = true;
                                }
                                // The rebuilt general list replaces the global list and is then
                                // passed to its own AC/DC check before CheckACIFDC runs below.
                                GlobalVariableService.TestTakenListGeneral = _objTestProgramService.GetTestTakenListGeneral(_objTestProgramService.ListingGeneral.Value);
                                CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                            }
                            else
                            {
                                // An absent listing installs a new empty list, so no list from a
                                // previously opened program survives.
                                GlobalVariableService.TestTakenListGeneral = new List<Model.TestProgram.TestTakenGeneral>();
                            }

                            // Same pattern as the general list: the flag reflects a non-null
                            // Value, and the audit list is always replaced.
                            Boolean _bTestListAudit = false;
                            if (_objTestProgramService.ListingAudit != null)
                            {
                                if (_objTestProgramService.ListingAudit.Value != null)
                                {
                                    _bTestListAudit = true;
                                }
                                GlobalVariableService.TestTakenListAudit = _objTestProgramService.GetTestTakenListAudit(_objTestProgramService.ListingAudit.Value);
                                CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListAudit = new List<Model.TestProgram.TestTakenAudit>();
                            }

                            // Same pattern for diagnostics: the flag marks content, and a missing
                            // listing gives an empty list.
                            Boolean _bTestListDiag = false;
                            if (_objTestProgramService.ListingDiagnostic != null)
                            {
                                if (_objTestProgramService.ListingDiagnostic.Value != null)
                                {
                                    _bTestListDiag = true;
                                }

                                GlobalVariableService.TestTakenListDiagnostic = _objTestProgramService.GetTestTakenListDiagnostic(_objTestProgramService.ListingDiagnostic.Value);
                                CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListDiagnostic = new List<Model.TestProgram.TestTakenDiagnostic>();
                            }

                            // Starts true and is cleared only when CheckACIFDC reports a conflict;
                            // the final summary warning reads it.
                            Boolean _bACIFDC_Termination = true;
                            // Runs after all three per-list checks above. A conflict only produces
                            // a warning; loading continues.
                            if (CheckACIFDC())
                            {
                                MessageBox.Show($@"    This test program contains a high voltage test (either IR,
    HPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a
    node that is also used on a DC1000 or AC Interface (X) test.
    This conflict must be corrected before the program can be
    downloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _bACIFDC_Termination = false;
                            }

                            if (_objTestProgramService.ListingGenErrorColorcode != null)
                            {
                                // Error colour codes for each listing are rebuilt the same way:
                                // parsed when present, otherwise a new empty collection, so old
                                // codes are not kept.
                                GlobalVariableService.TestTakenListGenErrorColorCode = (_objTestProgramService.GetTestTakenListGenErrorCode(_objTestProgramService.ListingGenErrorColorcode.Value));
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListGenErrorColorCode = new();
                            }

                            if (_objTestProgramService.ListingAudErrorColorcode != null)
                            {
                                GlobalVariableService.TestTakenListAudErrorColorCode = (_objTestProgramService.GetTestTakenListAudErrorCode(_objTestProgramService.ListingAudErrorColorcode.Value));
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListAudErrorColorCode = new();
                            }

                            if (_objTestProgramService.ListingDiagErrorColorcode != null)
                            {
                                GlobalVariableService.TestTakenListDiagErrorColorCode = (_objTestProgramService.GetTestTakenListDiagErrorCode(_objTestProgramService.ListingDiagErrorColorcode.Value));
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListDiagErrorColorCode = new();
                            }

                            // The fixture is not specified if:
                            // The value is null.
                            //
                            // We verify this only if the opened tester program reports having
                            // some tests on.

                            Boolean _bFixtureSelect = true;
                            // The fixture is checked only when at least one listing has content.
                            // Otherwise the no-test-program warning is shown and the fixture flag
                            // is cleared as well.
                            if (_bTestListGeneral || _bTestListAudit || _bTestListDiag)
                            {
                                if (_objTestProgramService.Fixture.Value == null)
                                {
                                    // Shown when a program with tests has no fixture name; the
                                    // flag feeds the final summary warning.
                                    MessageBox.Show(Resources.FixtureNameUnspecified, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    _bFixtureSelect = false;
                                }
                            }
                            else
                            {
                                MessageBox.Show(Resources.NoTestProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _bFixtureSelect = false;
                            }

                            // The freshly opened program counts as saved, and both save menu items
                            // are enabled for the loaded document.
                            GlobalVariableService.Saved.IsSaved = true;
                            mnuPartSave.Enabled = true;
                            mnuPartSaveAs.Enabled = true;
                            _bOpen = true;
                            // For each node, every node in the same array with the same name is
                            // made to share a number. A non-zero number is copied onto the match,
                            // or pulled from the match when this node has zero. For example, A(3)
                            // and A(5) both end up as 3, and A(0) and A(5) both end up as 5.
                            foreach (SchematicDefinition.SchematicNode _node in GlobalVariableService.Schematic.Nodes)
                            {
                                for (int j = 0; j < GlobalVariableService.Schematic.Nodes.Length; j++)
                                {
                                    if (GlobalVariableService.Schematic.Nodes[j].Name == _node.Name)
                                    {
                                        if (_node.Node != 0)
                                        {
                                            GlobalVariableService.Schematic.Nodes[j].Node = _node.Node;
                                        }
                                        else if (GlobalVariableService.Schematic.Nodes[j].Node != 0)
                                        {
                                            _node.Node = GlobalVariableService.Schematic.Nodes[j].Node;
                                        }
                                    }
                                }
                            }

                            // Initialised only after the global lists, the colour codes and the
                            // reconciled schematic are in place.
                            mfrmTestProgram.Init();
                            Boolean _bTerminationCheck = true;
                            // A false result shows the terminations warning and clears the flag
                            // used in the summary below.
                            if (!CheckNodeConnected())
                            {
                                MessageBox.Show(Resources.Terminations, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _bTerminationCheck = false;
                            }
                            // The summary warning appears when any one of the fixture, termination
                            // or AC/DC checks failed. It is the same as !(_bFixtureSelect &&
                            // _bTerminationCheck && _bACIFDC_Termination).
                            if (!(_bFixtureSelect && _bTerminationCheck != false) || !_bACIFDC_Termination)
                            {
                                MessageBox.Show(Resources.TestProgHasLoaded, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                        }
                        else
                        {
                            // Reached when CheckIfThereIsSTRXorWATX returns true; no global state
                            // has been changed at this point.
                            MessageBox.Show($@"The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.
Please check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Reached when CheckHiddenTest returns true; the file was read and parsed,
                        // but nothing was applied.
                        MessageBox.Show($"Could not load this program because there are hidden tests.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }//_dialogResult == DialogResult.OK
            }
            else
            {
                // Path branch: args is used directly as the file name, and the steps below mirror
                // the dialog branch one for one.
                string FileName = args;
                mCreateXMLFile = new BranoRex.Schematics.Setup.CreateXMLFile();
                // The full text is read from the given path and later stored as FileOutput, with
                // this path as Saved.Fullpath.
                strFile = File.ReadAllText(FileName);
                _objTestProgramService = new TestProgramService(strFile);
                // The same two gates as in the dialog branch; either one stops the load before any
                // shared state is written.
                if (CheckHiddenTest(_objTestProgramService) == false)
                {
                    if (CheckIfThereIsSTRXorWATX(_objTestProgramService, out string strMsg) == false)
                    {
                        //TestHeader
                        if (_objTestProgramService.Fixture != null)
                        {
                            // As in the dialog branch, a file without a Fixture element leaves the
                            // earlier FixtureId in place.
                            GlobalVariableService.ProgramOption.FixtureId = _objTestProgramService.Fixture.Value;
                        }

                        //CustomTextOption
                        if (_objTestProgramService.CustomTextOption != null)
                        {
                            GlobalVariableService.ProgramOption.CustomTextOption.Values = _objTestProgramService.CustomTextOption.Values;
                            GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT = _objTestProgramService.CustomTextOption.DisplayTextOnAT;
                        }

                        // Cleared before the external source is read, so only a type "2" source in
                        // this file sets it back to true.
                        GlobalVariableService.ChangeLimitSTRX_WATX = false;

                        // ExternalSource

                        if (_objTestProgramService.ExternalSource != null)
                        {
                            GlobalVariableService.ExternalSource.SourceType = _objTestProgramService.ExternalSource.SourceType;
                            GlobalVariableService.ExternalSource.Type = _objTestProgramService.ExternalSource.Type;
                            GlobalVariableService.ExternalSource.AmplifierVoltageGain = _objTestProgramService.ExternalSource.AmplifierVoltageGain;
                            GlobalVariableService.ExternalSource.TransformerPrimary = _objTestProgramService.ExternalSource.TransformerPrimary;
                            GlobalVariableService.ExternalSource.TransformerSecondary = _objTestProgramService.ExternalSource.TransformerSecondary;
                            GlobalVariableService.ExternalSource.ManualTrimTolerance = _objTestProgramService.ExternalSource.ManualTrimTolerance;
                            GlobalVariableService.ExternalSource.CurrentTransformer = _objTestProgramService.ExternalSource.CurrentTransformer;
                            GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio = _objTestProgramService.ExternalSource.CurrentTransformerTurnsRatio;
                            GlobalVariableService.ExternalSource.AmplifierDCCoupled = _objTestProgramService.ExternalSource.AmplifierDCCoupled;
                            // "1" copies the amplifier gain, "2" derives secondary over primary,
                            // and "3" stores "0"; other types keep the old VoltageGain.
                            if (GlobalVariableService.ExternalSource.Type == "1")
                            {
                                GlobalVariableService.ExternalSource.VoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain;

                            }
                            else if (GlobalVariableService.ExternalSource.Type == "2")
                            {
                                // Current-culture parse. For example, a primary of "100" and a
                                // secondary of "400" give a VoltageGain of 4.
                                double _TransformerPrimary = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerPrimary);
                                double _TransformerSecondary = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerSecondary);
                                double _VoltageGain = _TransformerSecondary / _TransformerPrimary;
                                string sVoltageGain = Convert.ToString(_VoltageGain);
                                GlobalVariableService.ExternalSource.VoltageGain = sVoltageGain;
                                GlobalVariableService.ChangeLimitSTRX_WATX = true;

                            }
                            else if (GlobalVariableService.ExternalSource.Type == "3")
                            {
                                GlobalVariableService.ExternalSource.VoltageGain = "0";
                            }

                            sourceType = GlobalVariableService.ExternalSource.SourceType;
                            // Nothing is stored through CreateXMLFile unless the source type is a
                            // non-empty string.
                            if (sourceType != null && sourceType != "")
                            {
                                if (mCreateXMLFile.CheckIfExistSourceType(GlobalVariableService.ExternalSource.SourceType))
                                {
                                    // An existing entry for this source type is edited; otherwise
                                    // a new entry is saved with the same seven values.
                                    mCreateXMLFile.Edit(GlobalVariableService.ExternalSource.SourceType,
                                        GlobalVariableService.ExternalSource.Type,
                                        GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                                        GlobalVariableService.ExternalSource.TransformerPrimary,
                                        GlobalVariableService.ExternalSource.TransformerSecondary,
                                        GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                                        GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                }
                                else
                                {
                                    mCreateXMLFile.Save(GlobalVariableService.ExternalSource.SourceType,
                                    GlobalVariableService.ExternalSource.Type,
                                    GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                                    GlobalVariableService.ExternalSource.TransformerPrimary,
                                    GlobalVariableService.ExternalSource.TransformerSecondary,
                                    GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                                    GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                }

                            }

                        }

                        // Here i is advanced at the end of each pass instead of in the for header,
                        // which keeps it equal to j.
                        int i = 0;
                        Boolean sON_OFF = false;
                        if (_objTestProgramService.Header != null)
                        {
                            string mHeader = _objTestProgramService.Header.Value;

                            for (int j = 0; j < mHeader.Length; j++)
                            {

                                // One character is one option; its index, tracked by i, decides
                                // which option it sets.
                                char mHeaderValue = mHeader[j];

                                Model.Enums.EnumResultsPrinting _enumResultPrinting = new Model.Enums.EnumResultsPrinting();
                                Model.Enums.EnumKelvinPreCheckUp _enumKelvinPreCheckUp = new Model.Enums.EnumKelvinPreCheckUp();


                                // Same mapping as the dialog branch. Only '0' and '1' change the
                                // carried-over sON_OFF value.
                                switch (mHeaderValue)
                                {
                                    // '0' means off, so sON_OFF = false
                                    case '0':
                                        sON_OFF = false;
                                        _enumResultPrinting = Model.Enums.EnumResultsPrinting.Off;
                                        _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.Off;
                                        break;
                                    // '1' means on, so sON_OFF = true
                                    case '1':
                                        sON_OFF = true;
                                        _enumResultPrinting = Model.Enums.EnumResultsPrinting.FailuresOnly;
                                        break;
                                    // '3' affects only the printing enum; sON_OFF keeps the value
                                    // left by the previous character.
                                    case '3':
                                        _enumResultPrinting = Model.Enums.EnumResultsPrinting.FullReporting;
                                        break;
                                    case 'D':
                                        _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.IgnoreOpen;
                                        break;
                                    case 'F':
                                        _enumKelvinPreCheckUp = Model.Enums.EnumKelvinPreCheckUp.All;
                                        break;
                                    case '2':
                                        //NumberBooking
                                        break;
                                }
                                Boolean _AqlNumberPartsEnable = false;
                                Boolean _AqlPercentPartsEnable = false;
                                string[] _AqlValues = { };
                                // The AQL string is parsed on every pass but used only at position
                                // 8. At least four comma-separated fields are needed once AQL is
                                // enabled.
                                string _OnOFF = _objTestProgramService.Header.AqlValue;
                                if (_OnOFF != null && _OnOFF != "")
                                {
                                    _AqlValues = _objTestProgramService.Header.AqlValue.TrimEnd().Split(',');
                                    _AqlNumberPartsEnable = (_AqlValues[0] != "0") ? true : false;
                                    _AqlPercentPartsEnable = (_AqlValues[2] != "0") ? true : false;
                                }
                                // The position-to-option table must stay identical to the dialog
                                // branch's. Positions 9, 10 and 12 set nothing.
                                switch (i)
                                {
                                    case 0:
                                        GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering = sON_OFF;
                                        break;
                                    case 1:
                                        GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering = sON_OFF;
                                        break;
                                    case 2:
                                        GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering = sON_OFF;
                                        break;
                                    case 3:
                                        GlobalVariableService.ProgramOption.HeaderOption.StopOnFail = sON_OFF;
                                        break;
                                    case 4:
                                        GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting = _enumResultPrinting;
                                        break;
                                    case 5:
                                        GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports = sON_OFF;
                                        break;
                                    case 6:
                                        GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = sON_OFF;
                                        break;
                                    case 7:
                                        GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer = sON_OFF;
                                        break;
                                    case 8:
                                        GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable = sON_OFF;
                                        if (GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable)
                                        {
                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable = _AqlNumberPartsEnable;
                                            if (_AqlValues.Length != 0)
                                            {
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts = Convert.ToInt32(_AqlValues[1]);
                                                // Field 3 is parsed with the invariant culture and
                                                // rounded half to even, so "12.5" gives 12 and
                                                // "13.5" gives 14.
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts = Convert.ToInt32(Math.Round(Convert.ToDouble(_AqlValues[3], System.Globalization.CultureInfo.InvariantCulture), 0));
                                            }
                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable = _AqlPercentPartsEnable;
                                        }
                                        break;
                                    case 9:
                                        break;
                                    case 10:
                                        break;
                                    case 11:
                                        GlobalVariableService.ProgramOption.HeaderOption.ALCError = sON_OFF;
                                        break;
                                    case 13:
                                        GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = _enumKelvinPreCheckUp;
                                        break;
                                }
                                // Incremented after the switch, so position 0 is handled before i
                                // becomes 1.
                                i++;
                            }
                        }


                        // The default interval is 10 when no audit listing or no RunAuditTest
                        // value is present.
                        GlobalVariableService.ProgramOption.RunAuditTestEvery = Convert.ToInt32(_objTestProgramService.ListingAudit?.RunAuditTest ?? "10");

                        GlobalVariableService.FileOutput = strFile;
                        GlobalVariableService.Saved.Fullpath = FileName;
                        mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                        // The editor receives the parsed schematic before the shared schematic
                        // nodes are reconciled below.
                        mSchemaEditor.Action(SchematicDraw.MasterCanvas.Tool.FormLoad, _objTestProgramService.Schematic, false);
                        if (_objTestProgramService.Part != null)
                        {
                            // An empty part name becomes "UNTITLED" in both the window title and
                            // PartName; a null name leaves only the title suffix.
                            if (_objTestProgramService.Part.Value?.Length == 0)
                            {
                                _objTestProgramService.Part.Value = "UNTITLED";
                                this.Text = _objTestProgramService.Part.Value + " - Mellato Test Program Editor";
                            }
                            else
                            {
                                this.Text = _objTestProgramService.Part.Value + " - Mellato Test Program Editor";
                            }
                            PartName = _objTestProgramService.Part.Value;
                        }
                        InitTerminalXandHighVoltage();

                        // Each listing flag marks non-null content and feeds the fixture check
                        // further down.
                        Boolean _bTestListGeneral = false;
                        if (_objTestProgramService.ListingGeneral != null)
                        {
                            if (_objTestProgramService.ListingGeneral.Value != null)
                            {
                                _bTestListGeneral = true;
                            }
                            GlobalVariableService.TestTakenListGeneral = _objTestProgramService.GetTestTakenListGeneral(_objTestProgramService.ListingGeneral.Value);
                            CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListGeneral = new List<Model.TestProgram.TestTakenGeneral>();
                        }

                        Boolean _bTestListAudit = false;
                        if (_objTestProgramService.ListingAudit != null)
                        {
                            if (_objTestProgramService.ListingAudit.Value != null)
                            {
                                _bTestListAudit = true;
                            }
                            GlobalVariableService.TestTakenListAudit = _objTestProgramService.GetTestTakenListAudit(_objTestProgramService.ListingAudit.Value);
                            CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListAudit = new List<Model.TestProgram.TestTakenAudit>();
                        }

                        Boolean _bTestListDiag = false;
                        if (_objTestProgramService.ListingDiagnostic != null)
                        {
                            if (_objTestProgramService.ListingDiagnostic.Value != null)
                            {
                                _bTestListDiag = true;
                            }

                            GlobalVariableService.TestTakenListDiagnostic = _objTestProgramService.GetTestTakenListDiagnostic(_objTestProgramService.ListingDiagnostic.Value);
                            CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListDiagnostic = new List<Model.TestProgram.TestTakenDiagnostic>();
                        }

                        // Cleared only when CheckACIFDC finds a high-voltage node shared with a
                        // DC1000 or AC Interface test.
                        bool _bACIFDC_Termination = true;
                        if (CheckACIFDC())
                        {
                            MessageBox.Show($@"This test program contains a high voltage test (either IR,
HPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a
node that is also used on a DC1000 or AC Interface (X) test.
This conflict must be corrected before the program can be
downloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _bACIFDC_Termination = false;
                        }

                        // Colour code collections are rebuilt or replaced with empty ones, so
                        // codes from a previous file do not carry over.
                        if (_objTestProgramService.ListingGenErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode = (_objTestProgramService.GetTestTakenListGenErrorCode(_objTestProgramService.ListingGenErrorColorcode.Value));
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode = new();
                        }

                        if (_objTestProgramService.ListingAudErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode = (_objTestProgramService.GetTestTakenListAudErrorCode(_objTestProgramService.ListingAudErrorColorcode.Value));
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode = new();
                        }

                        if (_objTestProgramService.ListingDiagErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode = (_objTestProgramService.GetTestTakenListDiagErrorCode(_objTestProgramService.ListingDiagErrorColorcode.Value));
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode = new();
                        }


                        // The fixture is not specified if:
                        // The value is null.
                        //
                        // We verify this only if the opened tester program reports having
                        // some tests on.
                        bool _bFixtureSelect = true;
                        // The fixture name is required only when at least one listing has content.
                        if (_bTestListGeneral || _bTestListAudit || _bTestListDiag)
                        {
                            if (_objTestProgramService.Fixture.Value == null)
                            {
                                MessageBox.Show(Resources.FixtureNameUnspecified, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                _bFixtureSelect = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.NoTestProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Marks the document as saved and enables both save commands, the same as
                        // the dialog branch.
                        GlobalVariableService.Saved.IsSaved = true;
                        mnuPartSave.Enabled = true;
                        mnuPartSaveAs.Enabled = true;

                        _bOpen = true;
                        // The same name-based reconciliation as the dialog branch: the first
                        // non-zero number found for a name spreads to every node with that name.
                        foreach (SchematicDefinition.SchematicNode _node in GlobalVariableService.Schematic.Nodes)
                        {
                            for (int j = 0; j < GlobalVariableService.Schematic.Nodes.Length; j++)
                            {
                                if (GlobalVariableService.Schematic.Nodes[j].Name == _node.Name)
                                {
                                    if (_node.Node != 0)
                                    {
                                        GlobalVariableService.Schematic.Nodes[j].Node = _node.Node;
                                    }
                                    else if (GlobalVariableService.Schematic.Nodes[j].Node != 0)
                                    {
                                        _node.Node = GlobalVariableService.Schematic.Nodes[j].Node;
                                    }
                                }
                            }
                        }

                        // Runs after the lists, colour codes and schematic nodes have all been
                        // set.
                        mfrmTestProgram.Init();
                        bool _bTerminationCheck = true;
                        if (!CheckNodeConnected())
                        {
                            MessageBox.Show(Resources.Terminations, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _bTerminationCheck = false;
                        }
                        // One summary warning covers a missing fixture, failed terminations or an
                        // AC/DC conflict.
                        if (!(_bFixtureSelect && _bTerminationCheck != false) || !_bACIFDC_Termination)
                        {
                            MessageBox.Show(Resources.TestProgHasLoaded, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                    }
                    else
                    {
                        // Reached when the STRX/WATX check returns true; nothing has been applied
                        // to the shared state.
                        MessageBox.Show($@"The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.
Please check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Reached when the file contains hidden tests; the parsed program is
                    // discarded.
                    MessageBox.Show($"Could not load this program because there are hidden tests.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

    }
}
