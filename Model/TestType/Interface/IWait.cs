/*
 * A label and note over a list of wait entries.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;

public interface IWait : ILabelNote
{
  List<IWaitObject> WaitObjects { get; set; }
}
