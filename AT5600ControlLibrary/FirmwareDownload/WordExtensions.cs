/*
 * Concatenates each Word's string form, with no separator, into one string.
 */
namespace AT5600ControlLibrary.FirmwareDownload;

internal static class WordExtensions
{
    public static string AsHex(this IEnumerable<Word> words)
    {
	    return string.Join("", words);
    }
}
