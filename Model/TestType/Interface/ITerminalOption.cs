/*
 * A single optional terminal held as a TextStringValue, mixed into
 * ITerminal2HighAndLowWithOptional.
 */
namespace Model.TestType.Interface;

public interface ITerminalOption
{
  TextStringValue OptionalTerminal {get;set;}
}
