/*
 * Draws one page of the printed test-program report each time it is called with a
 * PrintPageEventArgs, choosing the layout from the page number passed in as text. Every page gets
 * the same frame and header band: part number, fixture, date, page count and file name. Page one
 * adds the schematic image, page two the program options followed by the tests taken, and later
 * pages only tests. The general, audit and diagnostic lists print in that order, one test at a
 * time, while form fields hold each list's index, the running test number and the y cursor
 * _iSecondPageLimit_Y, so a page stops before a test would pass y 1050 and the next call resumes
 * there. When _bCheckIndex is set, each page's resume indices are stored in ItemsGen, ItemsAud and
 * ItemsDiag, and a later pass with it cleared reads them back once to jump to a page's first
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Model.TestProgram;
using SchematicDraw;
using Service;
using static BranoRex.Menu.Tester.FrmRunProgram;

namespace BranoRex
{
    public partial class frmMain
    {
        /// <summary>
        /// Draws page CurrentPage of MaxPage onto e.Graphics. The ref flags are outputs: each
        /// EndTest flag is set true once its list is empty or fully printed, and FirstPage or
        /// SecondPage is set false when page one or two is drawn. CurrentPage must parse as an
        /// integer, because Convert.ToInt32 on it picks the layout below.
        /// </summary>
        private void InitializePrinting(
            PrintPageEventArgs e,
            string CurrentPage,
            string MaxPage,
            ref bool EndTestGeneral,
            ref bool EndTestAudit,
            ref bool EndTestDiagnostic,
            ref bool FirstPage,
            ref bool SecondPage
            )
        {
            //Retrieving the test list taken
            var lGeneral = GlobalVariableService.TestTakenListGeneral;
            var lAudit = GlobalVariableService.TestTakenListAudit;
            var lDiagnostic = GlobalVariableService.TestTakenListDiagnostic;

            // Null lists are replaced with empty ones only in these locals, so every Count check
            // below works without a null test; the lists held by GlobalVariableService are not
            // reassigned.
            lGeneral ??= new List<TestTakenGeneral>();
            lAudit ??= new List<TestTakenAudit>();
            lDiagnostic ??= new List<TestTakenDiagnostic>();

            // An empty list is reported finished at once through its ref flag; its print block
            // below is also skipped by its own Count check.
            if (lGeneral.Count == 0)
            {
                EndTestGeneral = true; //Don't enter the printing for this test type, if there is no test found
            }

            if (lAudit.Count == 0)
            {
                EndTestAudit = true;
            }

            if (lDiagnostic.Count == 0)
            {
                EndTestDiagnostic = true;
            }
            //This is to measure the value
            var size = new SizeF(); 

            //All Boundaries for the printing preview
            var p = new Pen(Color.Black, 1);

            //Left boundaries
            var x1 = new Point(50, 50);
            // The four borders make a rectangle from (50,50) to (800,1050), 750 by 1000 units; the
            // same 1050 is the bottom limit every test loop below checks the cursor against.
            var x2 = new Point(50, 1050);

            //Right boundaries
            var y1 = new Point(800, 50);
            var y2 = new Point(800, 1050);

            //Top boundaries            
            var z1 = new Point(50, 50);
            var z2 = new Point(800, 50);

            //Bottom boundaries
            var w1 = new Point(50, 1050);
            var w2 = new Point(800, 1050);


            /*=====================================================
                First page of the Printing Report
            =====================================================*/

            e.Graphics.DrawLine(p, x1, x2);
            e.Graphics.DrawLine(p, y1, y2);
            e.Graphics.DrawLine(p, z1, z2);
            e.Graphics.DrawLine(p, w1, w2);

            //Part Number to print Line
            var xx1 = new Point(50, 75);
            // The header band runs across the full frame width, with lines at y 75, 110 and 130
            // marking its rows.
            var xx2 = new Point(800, 75);
            e.Graphics.DrawLine(p, xx1, xx2);

            // A new TestProgramService is built from GlobalVariableService.FileOutput on every
            // page call; when its Part is null the part number and the file name cells are left
            // blank.
            var trTestProgramService = new TestProgramService(GlobalVariableService.FileOutput);
            var font = new Font("Arial", 10, FontStyle.Regular);
            e.Graphics.DrawString("Part Number:", font, Brushes.Black, 60, 75);
            if (trTestProgramService.Part != null)
            {
                e.Graphics.DrawString(trTestProgramService.Part.Value, font, Brushes.Black, 150, 75);
            }
            e.Graphics.DrawString("Fixture ID", font, Brushes.Black, 60, 90);
            e.Graphics.DrawString(GlobalVariableService.ProgramOption.FixtureId, font, Brushes.Black, 150, 90);

            //Program Version Line
            var yy1 = new Point(50, 110);
            var yy2 = new Point(800, 110);
            e.Graphics.DrawLine(p, yy1, yy2);
            // Only the label is drawn in this cell; no value is printed beside it.
            e.Graphics.DrawString("Version output", font, Brushes.Black, 60, 110);

            //Program Version Line
            var zz1 = new Point(50, 130);
            var zz2 = new Point(800, 130);
            e.Graphics.DrawLine(p, zz1, zz2);

            //Middle Line
            var middleTop = new Point(425, 75);
            // The vertical line at x 425 splits the band into a left half (part, fixture, version)
            // and a right half (date, page, file name), whose labels start at x 435 and values at
            // x 505.
            var middleBot = new Point(425, 130);
            e.Graphics.DrawLine(p, middleTop, middleBot);

            //Print the value
            var CurrentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");            
            // The date is the time this page is rendered, written as four-digit year, month, day
            // and 24-hour time, so each page carries the moment it was drawn rather than one time
            // for the whole job.
            e.Graphics.DrawString("Date:", font, Brushes.Black, 435, 75);
            e.Graphics.DrawString(CurrentDate, font, Brushes.Black, 505, 75);

            e.Graphics.DrawString("Page:", font, Brushes.Black, 435, 90);
            // Both page values are printed exactly as given; for example CurrentPage "3" and
            // MaxPage "5" show as 3 of 5.
            e.Graphics.DrawString($"{CurrentPage} of {MaxPage}", font, Brushes.Black, 505, 90);
            e.Graphics.DrawString("Filename:", font, Brushes.Black, 435, 110);
            if (trTestProgramService.Part != null)
            {
                // The file name is the part value with .atp appended, so a part value of P100
                // prints as P100.atp.
                e.Graphics.DrawString($"{trTestProgramService.Part.Value}.atp", font, Brushes.Black, 505, 110);
            }

            // Page one holds only the schematic; no tests are drawn on it.
            if (Convert.ToInt32(CurrentPage) == 1)  //First page display the schematic
            {
                // FirstPage is set false once page one has been drawn.
                FirstPage = false;
                var fHeaderFont = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Schematic", fHeaderFont, Brushes.Black, 60, 135);

                // The schematic stored in GlobalVariableService.Schematic is read into a
                // MasterCanvas control and rendered off-screen to a bitmap of the control's own
                // width and height.
                var schematic = new MasterCanvas().Read(GlobalVariableService.Schematic);
                var MainBitmap = new Bitmap(schematic.Width, schematic.Height);
                schematic.DrawToBitmap(MainBitmap, (schematic).ClientRectangle);
                // Type.GetType("Mono.Runtime") is non-null only when running on Mono; there
                // DrawChildrenToBitmap is also called on the same bitmap, starting at offset
                // Point.Empty.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    DrawChildrenToBitmap(schematic, MainBitmap, Point.Empty);
                }
                // DrawImage stretches the bitmap into a fixed 740 by 875 box at (55,170), whatever
                // the schematic's own size or aspect ratio; 170 + 875 = 1045 keeps it just inside
                // the bottom border.
                e.Graphics.DrawImage(MainBitmap, 55, 170, 740, 875);
            }
            else if (Convert.ToInt32(CurrentPage) == 2)
            {
                // SecondPage is set false once page two has been drawn; this page carries the
                // options and then as many tests as fit below them.
                SecondPage = false;
                //Options Top Line
                var Option = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Options", Option, Brushes.Black, 60, 135);

                font = new Font("Arial", 10, FontStyle.Regular);

                // Option rows are 15 units apart from y 170 to y 350, label at x 60 and value at x
                // 425; Results Printing always shows the fixed text Off.
                e.Graphics.DrawString("Results Printing:", font, Brushes.Black, 60, 170);
                e.Graphics.DrawString("Off", font, Brushes.Black, 425, 170);

                var optionValue = GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering;
                e.Graphics.DrawString("Operator Numbering:", font, Brushes.Black, 60, 185);
                // Options turns each boolean header setting into On or Off.
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 185);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering;
                e.Graphics.DrawString("Batch Numbering:", font, Brushes.Black, 60, 200);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 200);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering;
                e.Graphics.DrawString("Serial Numbering:", font, Brushes.Black, 60, 215);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 215);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer;
                e.Graphics.DrawString("Send Results To Server:", font, Brushes.Black, 60, 230);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 230);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer;
                e.Graphics.DrawString("Send Retry Results To Server:", font, Brushes.Black, 60, 245);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 245);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.StopOnFail;
                e.Graphics.DrawString("Stop On Fail:", font, Brushes.Black, 60, 260);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 260);

                optionValue = GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports;
                e.Graphics.DrawString("Date And Time On Reports:", font, Brushes.Black, 60, 275);
                e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 275);

                // The AQL count and percent are nullable; Aql sets each text flag to Off where its
                // value must not be shown and leaves it empty otherwise.
                optionValue = GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable;
                var aqlNumber = GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts;
                var aqlPercent = GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts;
                var aqlNumberValue = string.Empty;
                var aqlPercentValue = string.Empty;

                Aql(optionValue, ref aqlNumber, ref aqlPercent, ref aqlNumberValue, ref aqlPercentValue);

                e.Graphics.DrawString("AQL Number Of Parts:", font, Brushes.Black, 60, 290);
                // Any flag other than Off, including the empty start value, prints the number; for
                // example Enable true with NumberOfParts 5 prints 5, while Enable false prints Off
                // even when a number is stored.
                if (aqlNumberValue != "Off")
                {
                    var aqlNumberString = aqlNumber.ToString();
                    e.Graphics.DrawString(aqlNumberString, font, Brushes.Black, 425, 290);
                }
                else
                {
                    e.Graphics.DrawString(aqlNumberValue, font, Brushes.Black, 425, 290);
                }

                e.Graphics.DrawString("AQL Percentage Of Parts:", font, Brushes.Black, 60, 305);
                // The percent follows the same rule, printed with the default ToString of the
                // stored value.
                if (aqlPercentValue != "Off")
                {
                    var aqlPercentString = aqlPercent.ToString();
                    e.Graphics.DrawString(aqlPercentString, font, Brushes.Black, 425, 305);
                }
                else
                {
                    e.Graphics.DrawString(aqlPercentValue, font, Brushes.Black, 425, 305);
                }

                // RunAuditTestEvery is printed through ToString, and the external SourceType text
                // is drawn as stored.
                var optionString = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString();
                e.Graphics.DrawString("Program Runs Between Audit:", font, Brushes.Black, 60, 320);
                e.Graphics.DrawString(optionString, font, Brushes.Black, 425, 320);

                optionString = GlobalVariableService.ExternalSource.SourceType;
                e.Graphics.DrawString("External Source:", font, Brushes.Black, 60, 335);
                e.Graphics.DrawString(optionString, font, Brushes.Black, 425, 335);

                optionValue = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT;
                var optionArray = GlobalVariableService.ProgramOption.CustomTextOption.Values;
                e.Graphics.DrawString("Display Text On AT:", font, Brushes.Black, 60, 350);

                // When custom text is on, each entry of Values gets its own line at x 175,
                // starting at y 390 (375 + 15) and moving down 15 per entry, so three entries land
                // at 390, 405 and 420.
                if (optionValue)
                {
                    e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 350);
                    var tempTextValue = 15;
                    for (var j = 0; j < optionArray.Length; j++)
                    {
                        e.Graphics.DrawString(optionArray[j], font, Brushes.Black, 175, 375 + tempTextValue);
                        tempTextValue += 15;
                    }
                }
                else
                {
                    {
                        e.Graphics.DrawString(Options(optionValue), font, Brushes.Black, 425, 350);
                    }
                }

                //Middle Line
                var aa1 = new Point(50, 550);
                // The solid line at y 550 separates the options from the tests; it is drawn before
                // any divider turns the shared pen dashed.
                var aa2 = new Point(800, 550);
                e.Graphics.DrawLine(p, aa1, aa2);                

                /*=====================================================
                    Printing the General Test
                =====================================================*/

                if (!_bTestFinishGeneral)
                {
                    // General tests print first, resuming at _iIndexGeneralTest; the block is
                    // skipped once _bTestFinishGeneral is set, whether on this page or an earlier
                    // one.
                    if (lGeneral.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        //creates another page until the index on the main list is the same with gTest + 1
                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // An index past the end of the list means no general test is left; the
                            // else branch then marks the section finished without drawing
                            // anything.
                            if ((lGeneral.Count - 1) >= _iIndexGeneralTest)
                            {
                                // The cursor is saved because CheckTestFitOnPage writes its trial
                                // position into _iSecondPageLimit_Y; restoring it below lets the
                                // test be drawn from where it starts.
                                var tempSecondPageLimit = _iSecondPageLimit_Y; //last value of the second limit page
                                // The running test number and a tab are put in front of the test's
                                // UIOutput before the text is split into a name part and an output
                                // part.
                                string tempTest = $"{_iTestNumber}.\t{lGeneral[_iIndexGeneralTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine; //Test name test value split into array and use the first val of the array
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest); //Get the rest of the output from test value

                                // iTempChecker is the y the cursor would reach after this test;
                                // 1050 or more means the test does not fit and is left for the
                                // next page with its index and number unchanged.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);

                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    // Back at the saved start, so the header and test are drawn
                                    // where the fit check began measuring.
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y

                                    //Header
                                    if (_bGeneralHeader)
                                    {
                                        // The section header is drawn only before the first test
                                        // of the section and takes 30 units; its flag stays false
                                        // on every later page.
                                        var ghFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", ghFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bGeneralHeader = false; //Stop adding the header onto the page
                                    }


                                    /*=====================================================
                                        Printing the General Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 

                                    // The name is drawn in bold at the cursor, and its measured
                                    // height num places the output text directly beneath it.
                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60, _iSecondPageLimit_Y);
                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the General Test : Test Output
                                    =====================================================*/
                                    //Regular font
                                    font = new Font("Arial", 10, FontStyle.Regular);
                                    size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                    e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + num);

                                    // The cursor moves by both measured heights, rounded by
                                    // Convert.ToInt32; for example heights 15.6 and 46.2 give
                                    // 61.8, so the cursor moves down 62.
                                    _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    // The divider is dashed 4 on, 4 off and sits 10 units below
                                    // the test; the shared pen stays dashed for the rest of this
                                    // call.
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    // The test number advances only for a test that was drawn, so
                                    // a test pushed to the next page keeps its number there.
                                    _iTestNumber++;

                                    // On the last entry the section is marked finished and the
                                    // loop is left at once; with _bCheckIndex set, _iTempGen
                                    // records Count, one past the last index, as the resume point.
                                    if (_iIndexGeneralTest == lGeneral.Count - 1)
                                    {
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;

                                        if (_bCheckIndex)
                                        {
                                            _iTempGen = _iIndexGeneralTest + 1;
                                        }

                                        break;
                                    }
                                    // Otherwise the index moves on; with _bCheckIndex set,
                                    // _iTempGen follows it, so at page end it holds the first
                                    // general test not yet drawn.
                                    _iIndexGeneralTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempGen = _iIndexGeneralTest;
                                    }
                                }
                                else
                                {
                                    // The test stays undrawn and the cursor keeps the trial value
                                    // from CheckTestFitOnPage; HasMorePages is then set true at
                                    // the end of the loop body and the loop ends on this flag.
                                    bMoveToNextPage = true;
                                }
                            }
                            else
                            {
                                // Reaching this branch or any break skips the HasMorePages update
                                // at the end of the loop body.
                                _bTestFinishGeneral = true;
                                EndTestGeneral = true;

                                break;
                            }

                            // Check to see if more pages are to be printed.
                            e.HasMorePages = (_iSecondPageLimit_Y > 1050) | bMoveToNextPage;
                        }
                    }
                }


                /*=====================================================
                    Printing the audit test
                =====================================================*/

                if ((_bTestFinishGeneral & !_bTestFinishAudit)
                    || (lGeneral.Count == 0 && !_bTestFinishAudit))
                {
                    // Audit tests start once the general section is finished, or at once when the
                    // general list is empty, and follow the same fit, draw and resume steps with
                    // _iIndexAuditTest, _bAuditHeader and _iTempAud.
                    if (lAudit.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // An audit index past the end of the list finishes the section without
                            // drawing.
                            if ((lAudit.Count - 1) >= _iIndexAuditTest)
                            {
                                // Saved for the same reason as in the general loop: the fit check
                                // moves the shared cursor.
                                var tempSecondPageLimit = _iSecondPageLimit_Y;
                                string tempTest = $"{_iTestNumber}.\t{lAudit[_iIndexAuditTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine;
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest);

                                // A result of 1050 or more leaves this audit test, its index and
                                // its number for the next page.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);
                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    // The cursor returns to the saved start before anything is
                                    // drawn.
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y

                                    //Header
                                    if (_bAuditHeader)
                                    {
                                        var ahFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", ahFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bAuditHeader = false; //Stop adding the header onto the page
                                    }


                                    /*=====================================================
                                        Printing the Audit Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 

                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60, _iSecondPageLimit_Y);
                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the Audit Test : Test Output
                                    =====================================================*/
                                    font = new Font("Arial", 10, FontStyle.Regular);
                                    size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                    e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + num);
                                    // Name height plus output height, rounded, is the space this
                                    // audit test uses before the divider.
                                    _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber++;

                                    // After the last audit entry the section is finished, and with
                                    // _bCheckIndex set _iTempAud records Count as the resume
                                    // point.
                                    if (_iIndexAuditTest == lAudit.Count - 1)
                                    {
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;

                                        if (_bCheckIndex)
                                        {
                                            _iTempAud = _iIndexAuditTest + 1;
                                        }
                                        break;
                                    }
                                    // The audit index moves on, and _iTempAud tracks it while
                                    // indices are being recorded.
                                    _iIndexAuditTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempAud = _iIndexAuditTest;
                                    }
                                }
                                else
                                {
                                    // The test did not fit; the loop ends and HasMorePages is set
                                    // true at the end of the body.
                                    bMoveToNextPage = true;
                                }
                            }
                            else
                            {
                                // The audit list has nothing left at this index, so the section is
                                // marked finished.
                                _bTestFinishAudit = true;
                                EndTestAudit = true;

                                break;
                            }

                            // Check to see if more pages are to be printed.
                            e.HasMorePages = (_iSecondPageLimit_Y > 1050) | bMoveToNextPage;
                        }
                    }
                }

                /*=====================================================
                    Printing the diagnostics Test
                =====================================================*/

                if ((_bTestFinishGeneral && _bTestFinishAudit && !_bTestFinishDiagnostic) || 
                    ((lGeneral.Count == 0 || lAudit.Count == 0) && !_bTestFinishDiagnostic))
                {
                    // Diagnostic tests start when both general and audit sections are finished, or
                    // when the general or audit list is empty, and use _iIndexDiagnosticTest,
                    // _bDiagnosticHeader and _iTempDiag in the same way.
                    if (lDiagnostic.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        //creates another page until the index on the main list is the same with gTest + 1
                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // A diagnostic index past the end of the list finishes the section
                            // without drawing.
                            if ((lDiagnostic.Count - 1) >= _iIndexDiagnosticTest)
                            {
                                var tempSecondPageLimit = _iSecondPageLimit_Y;
                                string tempTest =
                                    $"{_iTestNumber}.\t{lDiagnostic[_iIndexDiagnosticTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine;
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest);

                                // The fit check advances the shared cursor, which is why
                                // tempSecondPageLimit was taken first.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);
                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    // Restored so the header and test start where the fit check
                                    // began.
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y

                                    //HeaderHeader
                                    if (_bDiagnosticHeader)
                                    {
                                        var dhFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", dhFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bDiagnosticHeader = false; //Stop adding the header onto the page
                                    }

                                    /*=====================================================
                                        Printing the Diagnostic Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 
                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60,
                                        _iSecondPageLimit_Y);

                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the Diagnostic Test : Test Output
                                    =====================================================*/

                                    {
                                        font = new Font("Arial", 10, FontStyle.Regular);
                                        size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                        e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                            _iSecondPageLimit_Y + num);
                                        // Output height is added to the bold name height, rounded,
                                        // to move the cursor past this test.
                                        _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);
                                    }

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber++;

                                    // After the last diagnostic entry the report's tests are
                                    // complete, and with _bCheckIndex set _iTempDiag records
                                    // Count.
                                    if (_iIndexDiagnosticTest == lDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;
                                        if (_bCheckIndex)
                                        {
                                            _iTempDiag = _iIndexDiagnosticTest + 1;
                                        }

                                        break;
                                    }
                                    // The diagnostic index moves on, and _iTempDiag tracks it
                                    // while indices are being recorded.
                                    _iIndexDiagnosticTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempDiag = _iIndexDiagnosticTest;
                                    }
                                }
                                else
                                {
                                    // The test did not fit; the loop ends and HasMorePages is set
                                    // true at the end of the body.
                                    bMoveToNextPage = true;
                                }
                            }
                            else
                            {
                                // Nothing is left in the diagnostic list at this index, so the
                                // section is marked finished.
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;

                                break;
                            }

                            // Check to see if more pages are to be printed.
                            e.HasMorePages = (_iSecondPageLimit_Y > 1050) | bMoveToNextPage;
                        }
                    }
                }

                // With _bCheckIndex set, the resume index of every list is stored under the form
                // field _CurrentPage; each list gets an entry even if it drew nothing on this
                // page, holding the last value of its _iTemp field.
                if (_bCheckIndex)
                {
                    ItemsGen.Add(_CurrentPage, _iTempGen);
                    ItemsAud.Add(_CurrentPage, _iTempAud);
                    ItemsDiag.Add(_CurrentPage, _iTempDiag);
                }
                /*=====================================================
                    The end of the printing section
                =====================================================*/
            }
            else
            {
                // On pages three and up, _StartAtPageThree allows a one-time jump: when indices
                // are not being recorded and all three stores have entries, each unfinished list
                // resumes at the index saved for the page before.
                if (_StartAtPageThree)
                {
                    if (!_bCheckIndex)
                    {
                        if (ItemsGen.Count > 0 && ItemsAud.Count > 0 && ItemsDiag.Count > 0)
                        {
                            if (!_bTestFinishGeneral)
                            {
                                // ItemsGen[_CurrentPage - 1] is the general index stored at the
                                // end of the previous page during the recording pass.
                                _iIndexGeneralTest = ItemsGen[_CurrentPage - 1];
                            }
                            if (!_bTestFinishAudit)
                            {
                                // Finished sections keep their current index; only unfinished ones
                                // are moved.
                                _iIndexAuditTest = ItemsAud[_CurrentPage - 1];
                            }
                            if (!_bTestFinishDiagnostic)
                            {
                                _iIndexDiagnosticTest = ItemsDiag[_CurrentPage - 1];
                            }
                            // The test number is rebuilt from the three indices plus one, since
                            // each earlier test in every list got one number; for example indices
                            // 4, 2 and 0 give test 7.
                            var iTempTestNumber = _iIndexGeneralTest + _iIndexAuditTest + _iIndexDiagnosticTest + 1;


                            // The number is only ever raised here, never lowered.
                            if (_iTestNumber < iTempTestNumber)
                            {
                                _iTestNumber = iTempTestNumber;
                            }
                            // The jump is done once; later pages continue from the fields as they
                            // stand.
                            _StartAtPageThree = false;
                        }
                    }
                }


                /*=====================================================
                    Printing the General Test
                =====================================================*/

                if (!_bTestFinishGeneral)
                {
                    // Later pages print tests from the cursor with no schematic or options; the
                    // loops match page two, except that a test that does not fit ends the loop
                    // through continue and this branch does not set e.HasMorePages.
                    if (lGeneral.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        //creates another page until the index on the main list is the same with gTest + 1
                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // An index past the end of the general list finishes the section
                            // without drawing.
                            if ((lGeneral.Count - 1) >= _iIndexGeneralTest)
                            {
                                // The cursor is saved before the fit check writes its trial value
                                // into _iSecondPageLimit_Y.
                                var tempSecondPageLimit = _iSecondPageLimit_Y; //last value of the second limit page
                                string tempTest = $"{_iTestNumber}.\t{lGeneral[_iIndexGeneralTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine; //Test name test value split into array and use the first val of the array
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest); //Get the rest of the output from test value

                                // 1050 or more means this general test moves to the next page with
                                // its index and number unchanged.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);
                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    // Back at the saved start so the test is drawn where measuring
                                    // began.
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y
                                    
                                    //Header
                                    if (_bGeneralHeader)
                                    {
                                        var ghFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", ghFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bGeneralHeader = false; //Stop adding the header onto the page
                                    }


                                    /*=====================================================
                                        Printing the General Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 
                                    
                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60, _iSecondPageLimit_Y);
                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the General Test : Test Output
                                    =====================================================*/
                                    //Regular font
                                    font = new Font("Arial", 10, FontStyle.Regular);
                                    size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                    e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + num);

                                    // The cursor moves by the rounded sum of name and output
                                    // heights.
                                    _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    // Only drawn tests advance the running number.
                                    _iTestNumber++;

                                    // After the last general entry the section is finished, and
                                    // with _bCheckIndex set _iTempGen records Count.
                                    if (_iIndexGeneralTest == lGeneral.Count - 1)
                                    {
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;

                                        if (_bCheckIndex)
                                        {
                                            _iTempGen = _iIndexGeneralTest + 1;
                                        }

                                        break;
                                    }
                                    // The general index moves on, and _iTempGen tracks it while
                                    // indices are being recorded.
                                    _iIndexGeneralTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempGen = _iIndexGeneralTest;
                                    }
                                }
                                else
                                {
                                    bMoveToNextPage = true;
                                    // continue returns to the loop test, which now fails because
                                    // bMoveToNextPage is true.
                                    continue;
                                }
                            }
                            else
                            {
                                // No general test is left at this index, so the section is marked
                                // finished.
                                _bTestFinishGeneral = true;
                                EndTestGeneral = true;

                                break;
                            }
                        }
                    }
                }


                /*=====================================================
                    Printing the audit test
                =====================================================*/

                if ((_bTestFinishGeneral && !_bTestFinishAudit)
                    || (lGeneral.Count == 0 && !_bTestFinishAudit))
                {
                    // Audit tests on later pages start under the same condition as on page two.
                    if (lAudit.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // An audit index past the end finishes the section without drawing.
                            if ((lAudit.Count - 1) >= _iIndexAuditTest)
                            {
                                var tempSecondPageLimit = _iSecondPageLimit_Y;
                                string tempTest = $"{_iTestNumber }.\t{lAudit[_iIndexAuditTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine;
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest);

                                // A result of 1050 or more leaves this audit test for the next
                                // page.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);
                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y

                                    //Header
                                    if (_bAuditHeader)
                                    {
                                        var ahFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", ahFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bAuditHeader = false; //Stop adding the header onto the page
                                    }


                                    /*=====================================================
                                        Printing the Audit Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 

                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60, _iSecondPageLimit_Y);
                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the Audit Test : Test Output
                                    =====================================================*/
                                    font = new Font("Arial", 10, FontStyle.Regular);
                                    size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                    e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                        _iSecondPageLimit_Y + num);
                                    // The rounded name and output heights move the cursor past the
                                    // audit test.
                                    _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber++;

                                    // After the last audit entry the section is finished, and
                                    // _iTempAud records Count when indices are recorded.
                                    if (_iIndexAuditTest == lAudit.Count - 1)
                                    {
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;

                                        if (_bCheckIndex)
                                        {
                                            _iTempAud = _iIndexAuditTest + 1;
                                        }
                                        break;
                                    }
                                    _iIndexAuditTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempAud = _iIndexAuditTest;
                                    }
                                }
                                else
                                {
                                    // continue ends the loop, since its condition now sees
                                    // bMoveToNextPage set.
                                    bMoveToNextPage = true;
                                    continue;
                                }
                            }
                            else
                            {
                                // The audit section is marked finished when its index is already
                                // past the end.
                                _bTestFinishAudit = true;
                                EndTestAudit = true;

                                break;
                            }
                        }
                    }
                }

                /*=====================================================
                    Printing the diagnostics Test
                =====================================================*/

                if ((_bTestFinishGeneral && _bTestFinishAudit && !_bTestFinishDiagnostic) ||
                    ((lGeneral.Count == 0 || lAudit.Count == 0) && !_bTestFinishDiagnostic))
                {
                    // Diagnostic tests on later pages start under the same condition as on page
                    // two.
                    if (lDiagnostic.Count > 0)
                    {
                        var bMoveToNextPage = false;

                        //creates another page until the index on the main list is the same with gTest + 1
                        while (_iSecondPageLimit_Y < 1050 && !bMoveToNextPage)
                        {
                            // A diagnostic index past the end finishes the section without
                            // drawing.
                            if ((lDiagnostic.Count - 1) >= _iIndexDiagnosticTest)
                            {
                                var tempSecondPageLimit = _iSecondPageLimit_Y;
                                string tempTest =
                                    $"{_iTestNumber}.\t{lDiagnostic[_iIndexDiagnosticTest].UIOutput}";
                                string tempTestName = GetTestName(tempTest) + Environment.NewLine;
                                string tempTestOutput = RestOfOutput(tempTestName, tempTest);

                                // A result of 1050 or more leaves this diagnostic test for the
                                // next page.
                                int iTempChecker = CheckTestFitOnPage(tempTestName, tempTestOutput, e);
                                bMoveToNextPage = false;
                                if (iTempChecker < 1050)
                                {
                                    _iSecondPageLimit_Y = tempSecondPageLimit; //adding the starting number again for the value of the X and Y

                                    //HeaderHeader
                                    if (_bDiagnosticHeader)
                                    {
                                        var dhFont = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", dhFont, Brushes.Black, 60,
                                            _iSecondPageLimit_Y);
                                        _iSecondPageLimit_Y += 30;
                                        _bDiagnosticHeader = false; //Stop adding the header onto the page
                                    }

                                    /*=====================================================
                                        Printing the Diagnostic Test : Test Name
                                    =====================================================*/
                                    //Printing the Test Name
                                    var tfont = new Font("Arial", 10, FontStyle.Bold);
                                    size = e.Graphics.MeasureString(tempTestName, tfont); //This to measure the 
                                    e.Graphics.DrawString(tempTestName, tfont, Brushes.Black, 60,
                                        _iSecondPageLimit_Y);

                                    var num = size.Height;

                                    /*=====================================================
                                        Printing the Diagnostic Test : Test Output
                                    =====================================================*/

                                    {
                                        font = new Font("Arial", 10, FontStyle.Regular);
                                        size = e.Graphics.MeasureString(tempTestOutput, font); //This to measure the 
                                        e.Graphics.DrawString(tempTestOutput, font, Brushes.Black, 60,
                                            _iSecondPageLimit_Y + num);
                                        // The rounded name and output heights move the cursor past
                                        // the diagnostic test.
                                        _iSecondPageLimit_Y += Convert.ToInt32(num + size.Height);
                                    }

                                    //Line for diving the test
                                    var dash = new[] { 4F, 4F };
                                    p.DashPattern = dash;
                                    e.Graphics.DrawLine(p, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);

                                    //Weird formating doesn't work fix
                                    _iSecondPageLimit_Y += 20;
                                    _iTestNumber++;

                                    // After the last diagnostic entry the section is finished, and
                                    // _iTempDiag records Count when indices are recorded.
                                    if (_iIndexDiagnosticTest == lDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;
                                        if (_bCheckIndex)
                                        {
                                            _iTempDiag = _iIndexDiagnosticTest + 1;
                                        }

                                        break;
                                    }
                                    _iIndexDiagnosticTest++;

                                    if (_bCheckIndex)
                                    {
                                        _iTempDiag = _iIndexDiagnosticTest;
                                    }
                                }
                                else
                                {
                                    // continue ends the loop, since its condition now sees
                                    // bMoveToNextPage set.
                                    bMoveToNextPage = true;
                                    continue;
                                }
                            }
                            else
                            {
                                // The diagnostic section is marked finished when its index is
                                // already past the end.
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;

                                break;
                            }
                        }
                    }
                }

                // Resume indices for this later page are stored under _CurrentPage, as on page
                // two.
                if (_bCheckIndex)
                {
                    ItemsGen.Add(_CurrentPage, _iTempGen);
                    ItemsAud.Add(_CurrentPage, _iTempAud);
                    ItemsDiag.Add(_CurrentPage, _iTempDiag);
                }
                /*=====================================================
                    The end of the printing section
                =====================================================*/
            }
        }

        /// <summary>
        /// Moves the y cursor past one test, as the run-program report does, and returns it.
        /// </summary>
        private int CheckTestFitOnPage(string TestName, string Output, PrintPageEventArgs e)
        {
            // The shared FrmRunProgram.CheckTestFitOnPage gets the current cursor and whether any
            // section header is still pending, and its result is written straight into
            // _iSecondPageLimit_Y before being returned, which is why callers save and restore the
            // cursor around it.
            return _iSecondPageLimit_Y = BranoRex.Menu.Tester.FrmRunProgram.CheckTestFitOnPage(TestName, Output, e, _iSecondPageLimit_Y,
                _bGeneralHeader || _bAuditHeader || _bDiagnosticHeader);
        }

        /// <summary>
        /// Returns On for true and Off for false, the text shown beside each option label.
        /// </summary>
        private string Options(bool Value)
        {
            return Value ? "On" : "Off";
        }

        /// <summary>
        /// Sets AqlNumberValue and AqlPercentValue to Off for each value that must not be shown:
        /// both when Value is false, only the null ones when it is true; the number and percent
        /// come back holding what was passed in. For example Value true, AqlNumber 10 and
        /// AqlPercent null leave AqlNumberValue as passed and set AqlPercentValue to Off.
        /// </summary>
        private void Aql(
            bool Value,
            ref int? AqlNumber,
            ref double? AqlPercent,
            ref string AqlNumberValue,
            ref string AqlPercentValue
        )
        {
            // Copies of the incoming values are kept so the ref parameters can be written back
            // from them in every branch.
            var t_aqlNumber = AqlNumber;
            var t_aqlPercent = AqlPercent;

            if (Value)
            {
                // A stored count is kept; a null count is marked Off so the caller prints Off
                // rather than an empty number.
                if (t_aqlNumber != null)
                {
                    AqlNumber = t_aqlNumber;
                }
                else
                {
                    AqlNumberValue = "Off";
                }

                if (t_aqlPercent != null)
                {
                    AqlPercent = t_aqlPercent;
                }
                else
                {
                    AqlPercentValue = "Off";
                }
            }
            else
            {
                // With AQL disabled both values are kept as passed, and both text flags become Off
                // so neither number is printed.
                AqlNumber = t_aqlNumber;
                AqlPercent = t_aqlPercent;
                AqlNumberValue = "Off";
                AqlPercentValue = "Off";
            }
        }
    }
}
