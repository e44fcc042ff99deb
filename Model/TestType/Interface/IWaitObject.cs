/*
 * A wait entry whose DisableDuration is a string rather than a bool.
 */
namespace Model.TestType.Interface;

public interface IWaitObject
{
  string Label { get; set; }
  float Value { get; set; }
  IOption Option { get; set; }
  string DisableDuration { get ; set ; }
}
