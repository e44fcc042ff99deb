/*
 * Builds the file fields for a schematic's test points. Screen and core windings are dropped, and
 * the rest are grouped by Id. The result is written to the console and also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Schematic;
using System.Runtime.CompilerServices;

namespace Service.TestOuput
{
    public class SchematicOutputService
    {
        public static string SchematicFileOutput(List<Winding> windings)
        {
            // Contains is a case-sensitive match, so only upper-case "SCRN" or "CORE" removes a
            // winding. Grouping keeps the order in which each Id first appears.
            var testPoints = windings
                .Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"))
                .GroupBy(u => u.Id)
                .Select(grp => new { Id = grp.Key, WindingList = grp.ToList() })
                .ToList();

            StringBuilder sb = new StringBuilder();
            // The group count is formatted with "00.00", so three test points give ", X, 03.00".
            sb.Append($", X, {testPoints.Count.ToString("00.00")}");
            foreach (var tp in testPoints)
            {
                // Each Id needs at least two windings, because WindingList[1] throws
                // ArgumentOutOfRangeException when a group has only one. Windings beyond the
                // second are ignored.
                sb.Append($", {tp.WindingList[0].Value} {tp.WindingList[1].Value}");
            }
            Console.WriteLine(sb.ToString());
            return sb.ToString();
        }
    }
}
