/*
 * A limit set held as an open list of ILimitObject entries, with a label and note.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ILimitAny : ILabelNote
{
  List<ILimitObject> LimitsObjects { get; set; }
}
