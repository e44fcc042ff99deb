/*
 * Builds a list of text lines naming the test codes, one string per test in the form code, tab,
 * space, then the localized description from the Model resources, with a line of spaces between
 * groups. R fixes one concrete shape of the generic Test class for a single test instance.
 * TestList.Get returns a new list on every call, in a fixed order, and the ShowAllTest flag only
 * appends a final extra block. Without the flag the list has 67 entries: 54 tests and 13 spacer
 * lines; with it, 76.
 */
using Model.Properties;
using Model.TestType.Implementation;
using Model.TestType.Interface;
using System.Collections.Generic;

namespace Model.TestType
{
  /// <summary>
  /// Binds Test to one set of interface types: an integration, a single parameter object, one high
  /// and low terminal pair, a min and max limit, a user offset and an any-shape compensation.
  /// Instance is not created here, so it is null until assigned.
  /// </summary>
  public class R : ITestInstance_IPTLmn
  {
    public Test<IIntegration, IParameterObject, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> Instance { get; set; }
  }
  public static class TestList
  {
    /// <summary>
    /// Each entry is built by string.Format with the resource text appended to the format string,
    /// so that text becomes part of the format: a brace in a resource string would be read as a
    /// format item and can make the call throw FormatException. The text is read through Resources,
    /// so it follows the resource culture.
    /// </summary>
    public static List<string> Get(bool ShowAllTest)
    {
      var tL = new List<string>();
      // Reused for every entry; each pair of assignments overwrites both before the string is
      // added.
      string TestID, LongText;

      TestID = "CTY";
      // PadRight gets 4 - 3 = 1 for CTY, and a total width below the string length returns the
      // string unchanged, so the entry is CTY, tab, space, then the text. A code longer than the
      // width would make the argument negative and throw ArgumentOutOfRangeException.
      LongText = string.Format("{0}\t " + Resources.CTY, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "R";
      // One-letter codes use width 2: 2 - 1 = 1, again no wider than the code, so R is added as
      // is.
      LongText = string.Format("{0}\t " + Resources.R, TestID.PadRight(2 - TestID.Length));
      tL.Add(LongText);

      TestID = "R2";
      LongText = string.Format("{0}\t " + Resources.R2, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      // Spacer entry closing a group; the trailing comment names the last code before it. Spacers
      // sit in the list like any other entry, so an index into the list counts them too.
      tL.Add("                        ");// <R2

      TestID = "LS";
      LongText = string.Format("{0}\t " + Resources.LS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LP";
      LongText = string.Format("{0}\t " + Resources.LP, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "L2";
      LongText = string.Format("{0}\t " + Resources.L2, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LSB";
      LongText = string.Format("{0}\t " + Resources.LSB, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LPB";
      LongText = string.Format("{0}\t " + Resources.LPB, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LL";
      LongText = string.Format("{0}\t " + Resources.LL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <LL

      TestID = "Z";
      LongText = string.Format("{0}\t " + Resources.Z, TestID.PadRight(2 - TestID.Length));
      tL.Add(LongText);

      TestID = "ZB";
      LongText = string.Format("{0}\t " + Resources.ZB, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <ZB

      TestID = "RLS";
      LongText = string.Format("{0}\t " + Resources.RLS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "RLP";
      LongText = string.Format("{0}\t " + Resources.RLP, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "QL";
      LongText = string.Format("{0}\t " + Resources.QL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "D";
      LongText = string.Format("{0}\t " + Resources.D, TestID.PadRight(2 - TestID.Length));
      tL.Add(LongText);

      TestID = "ANGL";
      // ANGL is four characters, so the width is 4 - 4 = 0 and PadRight leaves it as is; with this
      // formula four characters is the longest a code may be.
      LongText = string.Format("{0}\t " + Resources.ANGL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <ANGL

      TestID = "C";
      LongText = string.Format("{0}\t " + Resources.C, TestID.PadRight(2 - TestID.Length));
      tL.Add(LongText);

      TestID = "C2";
      LongText = string.Format("{0}\t " + Resources.C2, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <C2

      TestID = "TR";
      LongText = string.Format("{0}\t " + Resources.TR, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "TRL";
      LongText = string.Format("{0}\t " + Resources.TRL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LVOC";
      LongText = string.Format("{0}\t " + Resources.LVOC, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "PHAS";
      LongText = string.Format("{0}\t " + Resources.PHAS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <PHAS

      TestID = "ILOS";
      LongText = string.Format("{0}\t " + Resources.ILOS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "RLOS";
      LongText = string.Format("{0}\t " + Resources.RLOS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LBAL";
      LongText = string.Format("{0}\t " + Resources.LBAL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "GBAL";
      LongText = string.Format("{0}\t " + Resources.GBAL, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "RESP";
      LongText = string.Format("{0}\t " + Resources.RESP, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <RESP

      TestID = "MAGI";
      LongText = string.Format("{0}\t " + Resources.MAGI, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "VOC";
      LongText = string.Format("{0}\t " + Resources.VOC, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "WATT";
      LongText = string.Format("{0}\t " + Resources.WATT, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "STRW";
      LongText = string.Format("{0}\t " + Resources.STRW, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "PWRF";
      LongText = string.Format("{0}\t " + Resources.PWRF, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "ILK";
      LongText = string.Format("{0}\t " + Resources.ILK, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <ILK

      TestID = "MAGX";
      LongText = string.Format("{0}\t " + Resources.MAGX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "VOCX";
      LongText = string.Format("{0}\t " + Resources.VOCX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "WATX";
      LongText = string.Format("{0}\t " + Resources.WATX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "STRX";
      LongText = string.Format("{0}\t " + Resources.STRX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <STRX

      TestID = "LSBX";
      LongText = string.Format("{0}\t " + Resources.LSBX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "LPBX";
      LongText = string.Format("{0}\t " + Resources.LPBX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "ZBX";
      LongText = string.Format("{0}\t " + Resources.ZBX, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);


      tL.Add("                        ");// <ZBX
      TestID = "IR";
      LongText = string.Format("{0}\t " + Resources.IR, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "HPDC";
      LongText = string.Format("{0}\t " + Resources.HPDC, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "HPAC";
      LongText = string.Format("{0}\t " + Resources.HPAC, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "DCRT";
      LongText = string.Format("{0}\t " + Resources.DCRT, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "ACRT";
      LongText = string.Format("{0}\t " + Resources.ACRT, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "DCVB";
      LongText = string.Format("{0}\t " + Resources.DCVB, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "ACVB";
      LongText = string.Format("{0}\t " + Resources.ACVB, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "SURG";
      LongText = string.Format("{0}\t " + Resources.SURG, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);



      tL.Add("                        ");// <SURG

      TestID = "TRIM";
      LongText = string.Format("{0}\t " + Resources.TRIM, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "OUT";
      LongText = string.Format("{0}\t " + Resources.OUT, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "WAIT";
      LongText = string.Format("{0}\t " + Resources.WAIT, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      tL.Add("                        ");// <WAIT

      TestID = "VS";
      LongText = string.Format("{0}\t " + Resources.VS, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      // VS forms a group of one, bounded by spacers on both sides.
      tL.Add("                        ");// <VS
      TestID = "CTM";
      LongText = string.Format("{0}\t " + Resources.CTM, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      TestID = "CTP";
      // CTP is the last entry when ShowAllTest is false, so the list then ends on a test, not on a
      // spacer.
      LongText = string.Format("{0}\t " + Resources.CTP, TestID.PadRight(4 - TestID.Length));
      tL.Add(LongText);

      #region Not Using
      // Only this block depends on the flag: a spacer, MAGP, VOCP, WATP and STRP, a spacer, HPF
      // and IRF, and a closing spacer, nine entries in all, so the list grows from 67 to 76 and
      // ends with a spacer.
      if (ShowAllTest)
      {
        tL.Add("                        ");// <CTP

        TestID = "MAGP";
        LongText = string.Format("{0}\t " + Resources.MAGP, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        TestID = "VOCP";
        LongText = string.Format("{0}\t " + Resources.VOCP, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        TestID = "WATP";
        LongText = string.Format("{0}\t " + Resources.WATP, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        TestID = "STRP";
        LongText = string.Format("{0}\t " + Resources.STRP, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        tL.Add("                        ");// <STRP

        TestID = "HPF";
        LongText = string.Format("{0}\t " + Resources.HPF, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        TestID = "IRF";
        LongText = string.Format("{0}\t " + Resources.IRF, TestID.PadRight(4 - TestID.Length));
        tL.Add(LongText);

        tL.Add("                        ");// <IRF
      }
      #endregion


      // A fresh list is built on each call and nothing is cached, so changes a caller makes to it
      // do not affect later calls.
      return tL;

    }
  }
}
