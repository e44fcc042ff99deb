/*
 * Labelled list of wait entries, created by the constructor; each entry holds a float value, its
 * Option and a DisableDuration text.
 */
using System.Collections.Generic;

namespace Model.TestType.Interface
{
  public class Wait : IWait
  {
    public string Label { get; set; }

    #region Wait List
    public List<IWaitObject> WaitObjects { get; set; }
    #endregion

    public string Note { get; set; }
    public Wait()
    {
      WaitObjects = new List<IWaitObject>();
    }
  }

  /// <summary>
  /// List of Wait(s)object when the measurement is taken. 
  /// </summary>
  public class WaitObject : IWaitObject
  {
    public string Label { get; set; }

    /// <summary>
    /// Starts empty rather than null.
    /// </summary>
    public string DisableDuration { get; set; } = string.Empty;

    public float Value { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
