/*
 * One parameter made of a label, a float value and an IOption.
 */
namespace Model.TestType.Interface;

public interface IParameterObject
{
  string ParameterLabel { get; set; }
  float ParameterValue { get; set; }
  IOption Option { get; set; }
}
