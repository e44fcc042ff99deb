/*
 * A label and note over a list of label-value-option entries.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ILabelValueOption : ILabelNote
{
  List<ILabelValueOptionObject> LabelValueOptionObjects { get; set; }
}
