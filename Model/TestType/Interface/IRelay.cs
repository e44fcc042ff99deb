/*
 * A label and note over a list of relay entries.
 */
using Model.Enums;
using System.Collections.Generic;

namespace Model.TestType.Interface;
public interface IRelay : ILabelNote
{
  List<IRelayObject> RelayObjects { get; set; }
}
