/*
 * User offset setting: an enable flag, a nullable value so that no value differs from zero, and
 * its unit as text.
 */
namespace Model.TestType.Interface
{


  public class UserOffset : IUserOffset
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public bool UserOffsetEnable { get; set; }

    public float? UserOffsetValue { get; set; }

    public string UserOffsetValueUnit { get; set; }
  }
}
