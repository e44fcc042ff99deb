/*
 * A labelled, noted list of entries, each a label, a float value and an Option created with the
 * entry; the list itself starts empty.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class LabelValueOption : ILabelValueOption
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public List<ILabelValueOptionObject> LabelValueOptionObjects { get; set; } = new List<ILabelValueOptionObject>();


    /// <summary>
    /// Sets the fixed label Test LabelValueOptions, which stays until the property is reassigned.
    /// </summary>
    public LabelValueOption()
    {
      Label = "Test LabelValueOptions";
    }
  }
  public class LabelValueOptionObject : ILabelValueOptionObject
  {
    public string Label { get; set; }
    public float Value { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
