/*
 * Smallest labelled item: a label and a free-text note, both null until set.
 */
namespace Model.TestType.Interface
{
  public class LabelNote : ILabelNote
  {
    public string Label { get; set; }

    public string Note { get; set; }
  }
}
