/*
 * A labelled single maximum with its unit Option, which is null until set.
 */
namespace Model.TestType.Interface
{
  public class LimitMax : ILimitMax
  {
    #region Limit
    public string Label { get; set; }

    public float Maximum { get; set; }

    public Option MaximumUnit { get; set; }


    public string Note { get; set; }
    #endregion

  }
}
