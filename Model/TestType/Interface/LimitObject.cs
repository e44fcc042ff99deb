/*
 * One named limit value in a limit list, with an Option created alongside it.
 */
namespace Model.TestType.Interface
{
  public class LimitObject : ILimitObject
  {
    public string LimitLabel { get; set; }
    public float LimitValue { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
