/*
 * Builds a TestProgramService snapshot of the current program from GlobalVariableService state and
 * writes its text output to an .atp file. Map and Mapping build the same object from the schematic
 * node values, the header, six listings joined from the test-taken lists, and the custom text and
 * external source settings. Map also stores the result in the _testProgramService field, while
 * Mapping returns a separate instance and leaves the field alone. TestPrograms uses Mapping to get
 * the output text without saving. Save calls Map first, then writes either straight to the
 * remembered path or through a save dialog, and hands read-only paths to CloseSaveReadOnly, which
 * reuses the field.
 */
using SchematicDefinition;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BranoRex.Properties;
using Service;
using Model.ExternalSource;
using Model.ProgramOption;
using Model.TestProgram;
using Model;
using Model.Enums;
using Newtonsoft.Json;
using Schematic = Model.TestProgram.Schematic;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Builds the program snapshot and also assigns it to _testProgramService before returning
        /// it. Save and CloseSaveReadOnly depend on that field being set here, so callers that only
        /// need the output text use Mapping instead.
        /// </summary>
        public TestProgramService Map()
        {
            // Collects one SchematicValue per node of every part, in part order and then node
            // order. For example, two parts with 3 and 2 nodes give 5 values.
            var schematicValue = new List<SchematicValue>();
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                // Keeps node numbers consistent across Schematic.Nodes entries that share a Name
                // by copying a nonzero Node value onto a zero one. A zero is treated as
                // unassigned. With two "A" nodes holding 5 and 0, the second ends at 5 whichever
                // order they appear in. With 5 and 7, the earlier entry's value wins, because it
                // is pushed onto the later one first. This runs once per part, before that part's
                // nodes are read.
                foreach (var item in GlobalVariableService.Schematic.Nodes)
                {
                    for (int i = 0; i < GlobalVariableService.Schematic.Nodes.Length; i++)
                    {
                        if (GlobalVariableService.Schematic.Nodes[i].Name == item.Name)
                        {
                            // A nonzero number on the outer node overwrites the matching entry,
                            // including the entry that is the node itself.
                            if (item.Node != 0)
                            {
                                GlobalVariableService.Schematic.Nodes[i].Node = item.Node;
                            }
                            else
                            {
                                // The outer node has no number, so it takes the matching entry's
                                // number if that one is set. Two zeros stay zero.
                                if (GlobalVariableService.Schematic.Nodes[i].Node != 0)
                                {
                                    item.Node = GlobalVariableService.Schematic.Nodes[i].Node;
                                }
                            }
                        }
                    }
                }

                foreach (var node in part.Nodes)
                {
                    // Only CoreSide.Left maps to L, and every other side value maps to R.
                    var platformSide = node.CoreSide == CoreSide.Left ? EnumPlatformSide.L : EnumPlatformSide.R;
                    // Every value gets StartMarker 1. The part number, name and node number are
                    // read from the part's own node.
                    schematicValue.Add(new SchematicValue
                    {
                        StartMarker = 1,
                        PlatformSide = platformSide,
                        PartNumber = node.PartNumber,
                        NodeName = node.Name,
                        NodeNumber = node.Node
                    });
                }
            }
            var schematic = new Schematic
            {
                Values = schematicValue
            };
            // The header text is derived from the HeaderOption setting through
            // ProgramOptionService.
            var header = ProgramOptionService.GetHeader(GlobalVariableService.ProgramOption.HeaderOption);
            var fileOutputGeneral = new StringBuilder();
            var fileOutputAudit = new StringBuilder();
            var fileOutputDiagnostic = new StringBuilder();
            // A null test-taken list is treated as empty and leaves its listing as an empty
            // string. Otherwise AppendLine ends each entry's FileOutput with a newline, so three
            // entries give three newline-terminated lines.
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                foreach (TestTakenGeneral testTakenGeneral in GlobalVariableService.TestTakenListGeneral)
                {
                    fileOutputGeneral.AppendLine(testTakenGeneral.FileOutput);
                }
            }
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                foreach (TestTakenAudit testTakenAudit in GlobalVariableService.TestTakenListAudit)
                {
                    fileOutputAudit.AppendLine(testTakenAudit.FileOutput);
                }
            }
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                foreach (TestTakenDiagnostic testTakenDiagnostic in GlobalVariableService.TestTakenListDiagnostic)
                {
                    fileOutputDiagnostic.AppendLine(testTakenDiagnostic.FileOutput);
                }
            }

            // The three error-colour-code listings are built the same way as the general, audit
            // and diagnostic listings above, each from its own list.
            var fileGenErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListGenErrorColorCode != null)
            {
                foreach (TestTakenGenErrorColorCode testTakenGenErrorColorCode in GlobalVariableService.TestTakenListGenErrorColorCode)
                {
                    fileGenErrorColorCodeOutput.AppendLine(testTakenGenErrorColorCode.FileOutput);
                }
            }
            var fileAudErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListAudErrorColorCode != null)
            {
                foreach (TestTakenAudErrorColorCode testTakenAudErrorColorCode in GlobalVariableService.TestTakenListAudErrorColorCode)
                {
                    fileAudErrorColorCodeOutput.AppendLine(testTakenAudErrorColorCode.FileOutput);
                }
            }
            var fileDiagErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListDiagErrorColorCode != null)
            {
                foreach (TestTakenDiagErrorColorCode testTakenDiagErrorColorCode in GlobalVariableService.TestTakenListDiagErrorColorCode)
                {
                    fileDiagErrorColorCodeOutput.AppendLine(testTakenDiagErrorColorCode.FileOutput);
                }
            }


            // Definition and Part start as new default objects. Part.Value is filled in later by
            // Save or TestPrograms. Bins is always an empty value here. The fixture id, the audit
            // interval (stored as text through ToString), the custom text settings and each
            // external source setting are taken from the current global options at the time of the
            // call.
            _testProgramService = new TestProgramService
            {
                Definition = new Definition(),
                Part = new Part(),
                Fixture = new Fixture()
                {
                    Value = GlobalVariableService.ProgramOption.FixtureId
                },
                Schematic = schematic,
                Header = header,
                Bins = new Bins() { Value = "" },
                ListingGeneral = new ListingGeneral { Value = fileOutputGeneral.ToString() },
                ListingAudit = new ListingAudit { Value = fileOutputAudit.ToString(), RunAuditTest = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString() },
                ListingDiagnostic = new ListingDiagnostic { Value = fileOutputDiagnostic.ToString() },
                ListingGenErrorColorcode = new ListingGenErrorColorCode { Value = fileGenErrorColorCodeOutput.ToString() },
                ListingAudErrorColorcode = new ListingAudErrorColorCode { Value = fileAudErrorColorCodeOutput.ToString() },
                ListingDiagErrorColorcode = new ListingDiagErrorColorCode { Value = fileDiagErrorColorCodeOutput.ToString() },
                CustomTextOption = new CustomTextOption()
                {
                    DisplayTextOnAT = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT,
                    Values = GlobalVariableService.ProgramOption.CustomTextOption.Values,
                },
                ExternalSource = new ExternSource
                {
                    SourceType = GlobalVariableService.ExternalSource.SourceType,
                    Type = GlobalVariableService.ExternalSource.Type,
                    AmplifierVoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                    TransformerPrimary = GlobalVariableService.ExternalSource.TransformerPrimary,
                    TransformerSecondary = GlobalVariableService.ExternalSource.TransformerSecondary,
                    ManualTrimTolerance = GlobalVariableService.ExternalSource.ManualTrimTolerance,
                    CurrentTransformer = GlobalVariableService.ExternalSource.CurrentTransformer,
                    CurrentTransformerTurnsRatio = GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                    AmplifierDCCoupled = GlobalVariableService.ExternalSource.AmplifierDCCoupled
                }
            };
            return _testProgramService;

        }

        /// <summary>
        /// Produces the same content as Map but returns a local instance, so a call here never
        /// replaces the _testProgramService object that Save's read-only fallback writes.
        /// </summary>
        public TestProgramService Mapping()
        {
            var schematicValue = new List<SchematicValue>();
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                // Same name-based node-number sync as in Map: a nonzero Node is shared with every
                // entry of the same Name.
                foreach (var item in GlobalVariableService.Schematic.Nodes)
                {
                    for (int i = 0; i < GlobalVariableService.Schematic.Nodes.Length; i++)
                    {
                        if (GlobalVariableService.Schematic.Nodes[i].Name == item.Name)
                        {
                            if (item.Node != 0)
                            {
                                GlobalVariableService.Schematic.Nodes[i].Node = item.Node;
                            }
                            else
                            {
                                if (GlobalVariableService.Schematic.Nodes[i].Node != 0)
                                {
                                    item.Node = GlobalVariableService.Schematic.Nodes[i].Node;
                                }
                            }
                        }
                    }
                }

                foreach (SchematicNode node in part.Nodes)
                {
                    // Uses the same side rule as Map.
                    var platformSide = node.CoreSide == CoreSide.Left ? EnumPlatformSide.L : EnumPlatformSide.R;
                    schematicValue.Add(new SchematicValue
                    {
                        StartMarker = 1,
                        PlatformSide = platformSide,
                        PartNumber = node.PartNumber,
                        NodeName = node.Name,
                        NodeNumber = node.Node
                    });
                }
            }
            var schematic = new Schematic
            {
                Values = schematicValue
            };
            var header = ProgramOptionService.GetHeader(GlobalVariableService.ProgramOption.HeaderOption);
            var fileOutputGeneral = new StringBuilder();
            var fileOutputAudit = new StringBuilder();
            var fileOutputDiagnostic = new StringBuilder();
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                foreach (TestTakenGeneral testTakenGeneral in GlobalVariableService.TestTakenListGeneral)
                {
                    fileOutputGeneral.AppendLine(testTakenGeneral.FileOutput);
                }
            }
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                foreach (TestTakenAudit testTakenAudit in GlobalVariableService.TestTakenListAudit)
                {
                    fileOutputAudit.AppendLine(testTakenAudit.FileOutput);
                }
            }
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                foreach (TestTakenDiagnostic testTakenDiagnostic in GlobalVariableService.TestTakenListDiagnostic)
                {
                    fileOutputDiagnostic.AppendLine(testTakenDiagnostic.FileOutput);
                }
            }

            var fileGenErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListGenErrorColorCode != null)
            {
                foreach (TestTakenGenErrorColorCode testTakenGenErrorColorCode in GlobalVariableService.TestTakenListGenErrorColorCode)
                {
                    fileGenErrorColorCodeOutput.AppendLine(testTakenGenErrorColorCode.FileOutput);
                }
            }
            var fileAudErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListAudErrorColorCode != null)
            {
                foreach (TestTakenAudErrorColorCode testTakenAudErrorColorCode in GlobalVariableService.TestTakenListAudErrorColorCode)
                {
                    fileAudErrorColorCodeOutput.AppendLine(testTakenAudErrorColorCode.FileOutput);
                }
            }
            var fileDiagErrorColorCodeOutput = new StringBuilder();
            if (GlobalVariableService.TestTakenListDiagErrorColorCode != null)
            {
                foreach (TestTakenDiagErrorColorCode testTakenDiagErrorColorCode in GlobalVariableService.TestTakenListDiagErrorColorCode)
                {
                    fileDiagErrorColorCodeOutput.AppendLine(testTakenDiagErrorColorCode.FileOutput);
                }
            }


            // Unlike Map, the result is kept in a local variable only.
            var testProgramService = new TestProgramService
            {
                Definition = new Definition(),
                Part = new Part(),
                Fixture = new Fixture()
                {
                    Value = GlobalVariableService.ProgramOption.FixtureId
                },
                Schematic = schematic,
                Header = header,
                Bins = new Bins() { Value = "" },
                ListingGeneral = new ListingGeneral {Value = fileOutputGeneral.ToString() },
                ListingAudit = new ListingAudit {Value = fileOutputAudit.ToString(), RunAuditTest = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString() },
                ListingDiagnostic = new ListingDiagnostic { Value = fileOutputDiagnostic.ToString() },
                ListingGenErrorColorcode = new ListingGenErrorColorCode { Value = fileGenErrorColorCodeOutput.ToString() },
                ListingAudErrorColorcode = new ListingAudErrorColorCode { Value = fileAudErrorColorCodeOutput.ToString() },
                ListingDiagErrorColorcode = new ListingDiagErrorColorCode { Value = fileDiagErrorColorCodeOutput.ToString() },
                CustomTextOption = new CustomTextOption()
                {
                    DisplayTextOnAT = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT,
                    Values = GlobalVariableService.ProgramOption.CustomTextOption.Values,
                },
                ExternalSource = new ExternSource
                {
                    SourceType = GlobalVariableService.ExternalSource.SourceType,
                    Type = GlobalVariableService.ExternalSource.Type,
                    AmplifierVoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                    TransformerPrimary = GlobalVariableService.ExternalSource.TransformerPrimary,
                    TransformerSecondary = GlobalVariableService.ExternalSource.TransformerSecondary,
                    ManualTrimTolerance = GlobalVariableService.ExternalSource.ManualTrimTolerance,
                    CurrentTransformer = GlobalVariableService.ExternalSource.CurrentTransformer,
                    CurrentTransformerTurnsRatio = GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                    AmplifierDCCoupled = GlobalVariableService.ExternalSource.AmplifierDCCoupled
                }
            };
            return testProgramService;

        }

        /// <summary>
        /// Returns the program text for the current state without writing a file or changing
        /// _testProgramService. The part value is set to empty, whereas Save uses the target file's
        /// name.
        /// </summary>
        public string TestPrograms()
        {
            var testProgram = Mapping();
            testProgram.Part.Value = "";
            var fileOutput = testProgram.GetTestProgramOutput();
            return fileOutput;
        }

        /// <summary>
        /// Saves the current program and reports the outcome through the out and ref parameters.
        /// Save is true only when a file was written. PartValue becomes the saved file's name
        /// without extension, for example "AB12" for AB12.atp. On cancel, PartValue keeps its
        /// incoming value and Save is false.
        /// </summary>
        public void Save(bool isSaveAs, out bool Save, ref string PartValue)
        {
            var part = PartValue;
            bool save = false;
            // This must run first, because both write paths below, including CloseSaveReadOnly,
            // read _testProgramService.
            _testProgramService = Map();
            
            // A plain save writes straight to the remembered path only when the program was saved
            // before. Save As, or a program that has never been saved, goes through the dialog.
            if (GlobalVariableService.Saved.IsSaved && isSaveAs == false)
            {
                FileInfo fileinfo = new FileInfo(GlobalVariableService.Saved.Fullpath);
                if (fileinfo.IsReadOnly == false)
                {
                    // The part value in the output always follows the file name, so renaming the
                    // file on disk does not change what was written inside it.
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath);
                    part = _testProgramService.Part.Value;
                    var fileOutput = _testProgramService.GetTestProgramOutput();
                    GlobalVariableService.FileOutput = fileOutput;
                    // File.WriteAllText replaces the whole file. This path shows no success
                    // message, unlike the dialog paths.
                    File.WriteAllText(GlobalVariableService.Saved.Fullpath, fileOutput);
                    GlobalVariableService.Saved.IsSaved = true;
                    save = true;
                }
                else                //if file path is read-only
                {
                    // A read-only target is not overwritten. The user picks a new file instead,
                    // and the part name is updated only if that write succeeded.
                    save = CloseSaveReadOnly();
                    if (save)
                        part = Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath);
                }
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "ATProgram file (*.atp)|*.atp";
                // The dialog is prefilled with the incoming part name as the file name.
                saveFileDialog.FileName = PartValue;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Constructing the StreamWriter creates or truncates the chosen file before
                    // any text is produced. The text is flushed and the file closed when the using
                    // block ends, which is after the message box is dismissed.
                    using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
                    {
                        _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                        part = _testProgramService.Part.Value;
                        var fileOutput = _testProgramService.GetTestProgramOutput();
                        GlobalVariableService.FileOutput = fileOutput;
                        streamWriter.Write(fileOutput);
                        GlobalVariableService.Saved.IsSaved = true;
                        // Recording the new path means the next plain save writes here directly
                        // without a dialog.
                        GlobalVariableService.Saved.Fullpath = saveFileDialog.FileName;
                        MessageBox.Show(Resources.SuccessfullySaved, Resources.CaptionSuccess, MessageBoxButtons.OK);
                        save = true;
                    }
                }
            }


            // Both out and ref values are assigned only at the end, so every branch, including a
            // cancelled dialog, reports through the same two lines.
            Save = save;
            PartValue = part;
        }

        /// <summary>
        /// Used when the saved path is read-only. It writes the already mapped _testProgramService
        /// to a newly chosen file and makes that file the current save target. Cancelling does
        /// nothing. Returns whether the file was written.
        /// </summary>
        private bool CloseSaveReadOnly()    //have to create a new Save As dialog if file is in read-only mode
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Unlike Save's dialog, no default file name is set here.
            saveFileDialog.Filter = "ATProgram file (*.atp)|*.atp";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Sets the part value from the new file name and records the path and the saved
                // flag the same way as Save's dialog branch. It does not report the part name back
                // itself; Save derives it again from Saved.Fullpath.
                using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
                {
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                    var fileOutput = _testProgramService.GetTestProgramOutput();
                    GlobalVariableService.FileOutput = fileOutput;
                    streamWriter.Write(fileOutput);
                    GlobalVariableService.Saved.IsSaved = true;
                    GlobalVariableService.Saved.Fullpath = saveFileDialog.FileName;
                    MessageBox.Show(Resources.SuccessfullySaved, Resources.CaptionSuccess, MessageBoxButtons.OK);
                    return true;
                }
            }
            // Reached only when the dialog is cancelled. No file is touched and the Saved state
            // stays as it was.
            return false;
        }
    }
}
