/*
 * Holds load compensation data: a labelled group with a note and a list of entries, each pairing a
 * float value with an option that exists from construction.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class CompensationAny : ICompensationAny
  {
    public string Label { get; set; }
    public List<ICompensationObject> CompensationObjects { get; set; } = new List<ICompensationObject>();
    public string Note { get; set; }

  }
  public class CompensationObject : ICompensationObject
  {
    public string Label { get; set; }
    /// <summary>
    /// Starts as the fixed text DisableLoadComp, not null or empty.
    /// </summary>
    public string DisableLoadComp { get; set; } = "DisableLoadComp";

    public float Value { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
