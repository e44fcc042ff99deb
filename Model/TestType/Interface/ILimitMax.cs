/*
 * A Maximum float with its unit Option; ILimitMinMax builds on it.
 */
namespace Model.TestType.Interface;

public interface ILimitMax : ILabelNote
{
  float Maximum { get; set; }
  Option MaximumUnit { get; set; }
}
