/*
 * Adds a list of compensation entries to a label and note.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface ICompensationAny : ILabelNote
{
  List<ICompensationObject> CompensationObjects { get; set; }
}
