/*
 * A relay entry with a label and an IOption but no value.
 */
namespace Model.TestType.Interface;

public interface IRelayObject
{
  string Label { get; set; }
  IOption Option { get; set; }
}
