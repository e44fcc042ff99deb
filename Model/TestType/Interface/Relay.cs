/*
 * Labelled list of relay entries, each a label with an Option; the constructor creates the list
 * and each entry creates its Option.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{

  public class Relay : IRelay
  {
    public string Label { get; set; }
    public string Note { get; set; }

    #region Relay List
    public List<IRelayObject> RelayObjects { get; set; }
    #endregion
    public Relay()
    {
      RelayObjects = new List<IRelayObject>();
    }
  }
  public class RelayObject : IRelayObject
  {
    public string Label { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
