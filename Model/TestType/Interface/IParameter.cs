/*
 * A label and note over a list of parameter entries.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface IParameter : ILabelNote
{
  List<IParameterObject> ParametersObjects { get; set; }
}
