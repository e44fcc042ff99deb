/*
 * Turns program options into the text forms the program sends or lists. GetHeader packs
 * HeaderOption flags into a fixed-order character string, with an optional AQL line. GetACSources
 * lists the external AC resource enum as name and number pairs.
 */
using Model.Enums;
using Model.ExternalSource;
using Model.ProgramOption;
using Model.TestProgram;

namespace Service
{
    public class ProgramOptionService
    {
        /// <summary>
        /// Each flag becomes '1' or '0' in the order below. ResultsPrinting adds its integer value,
        /// and the constants "00" and '1' sit at fixed places. With every flag off, printing 0 and
        /// Kelvin Off, the result is "00000000000010".
        /// </summary>
        public static Header GetHeader(HeaderOption headerOption)
        {
            var result = new System.Text.StringBuilder();
            result.Append(headerOption.OperatorNumbering ? '1' : '0');
            result.Append(headerOption.BatchNumbering ? '1' : '0');
            result.Append(headerOption.SerialNumbering ? '1' : '0');
            result.Append(headerOption.StopOnFail ? '1' : '0');
            result.Append((int)headerOption.ResultsPrinting);
            result.Append(headerOption.DateAndTimeOnReports ? '1' : '0');
            result.Append(headerOption.SendResultsToServer ? '1' : '0');
            result.Append(headerOption.SendRetryResultsToServer ? '1' : '0');
            result.Append(headerOption.Aql.Enable ? '1' : '0');
            result.Append("00");
            result.Append(headerOption.ALCError ? '1' : '0');
            result.Append('1');

            // Off, IgnoreOpen and All append '0', 'D' and 'F'. Any other value appends nothing,
            // which shortens the string by one character.
            switch (headerOption.KelvinPreCheckUp)
            {
                case EnumKelvinPreCheckUp.Off:
                    {
                        result.Append('0');
                        break;
                    }
                case EnumKelvinPreCheckUp.IgnoreOpen:
                    {
                        result.Append('D');
                        break;
                    }
                case EnumKelvinPreCheckUp.All:
                    {
                        result.Append('F');
                        break;
                    }
            }

            // With AQL on, a second line holds enable,count,enable,percent; for example, 5 parts
            // with percent off gives "1,5,0,0". A null PercentOfParts leaves nothing after ",1,".
            if (headerOption.Aql.Enable)
            {
                result.Append(Environment.NewLine);
                if (headerOption.Aql.NumberPartsEnable)
                {
                    result.Append("1,");
                    result.Append(headerOption.Aql.NumberOfParts);
                }
                else
                {
                    result.Append("0,0");
                }

                if (headerOption.Aql.PercentPartsEnable)
                {
                    result.Append(",1,");
                    result.Append(headerOption.Aql.PercentOfParts?.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    result.Append(",0,0");
                }
            }

            return new Header() { Value = result.ToString() };
        }

        /// <summary>
        /// Pairs each member's name with its numeric value as text, in Enum.GetValues order, which
        /// sorts by underlying value.
        /// </summary>
        public List<KeyValuePair<string, string>> GetACSources()
        {
            return Enum.GetValues(typeof(EnumExternalACResource))
                .Cast<EnumExternalACResource>()
                .Select(eACR =>
            new KeyValuePair<string, string>(eACR.ToString(), ((int)eACR).ToString())).ToList();
        }
    }
}
