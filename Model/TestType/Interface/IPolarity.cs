/*
 * The polarity choice is held as an Option, with a label and note.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface IPolarity : ILabelNote
{
  Option PolarityOptionValue { get; set; }
}
