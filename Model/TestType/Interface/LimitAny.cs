/*
 * A labelled limit made only of a list of limit entries; the list starts empty, so entries can be
 * added at once.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class LimitAny : ILimitAny
  {
    #region Limit
    public string Label { get; set; }
    public string Note { get; set; }
    #endregion
    #region Limit List
    public List<ILimitObject> LimitsObjects { get; set; } = new List<ILimitObject>();
    #endregion
  }
}
