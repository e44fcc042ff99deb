/*
 * The shared label-and-note pair that many of the part interfaces inherit.
 */
namespace Model.TestType.Interface;

public interface ILabelNote
{
  string Label { get; set; }
  string Note { get; set; }
}
