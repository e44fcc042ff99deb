/*
 * The measurement choice is held as an Option, with a label and note.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface IMeasurement : ILabelNote
{
  Option MeasurementOptionValue { get; set; }
}
