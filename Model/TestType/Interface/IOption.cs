/*
 * The selected value and its choices are held as strings, plus two Range values.
 */
namespace Model.TestType.Interface;

public interface IOption
{
  string OptionValue { get; set; }
  string OptionChoices { get; set; }
  Range Range1 { get; set; }
  Range Range2 { get; set; }
}
