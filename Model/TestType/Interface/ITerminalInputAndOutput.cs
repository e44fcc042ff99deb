/*
 * A high/low pair plus an ITextValue and a unit Option.
 */
namespace Model.TestType.Interface;

public interface ITerminalInputAndOutput : ITerminalHighAndLow, ILabelNote
{
  ITextValue TextValue { get; set; }
  Option OptionUnitValue { get; set; }
}
