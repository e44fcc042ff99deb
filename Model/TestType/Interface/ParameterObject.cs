/*
 * One named float parameter with an Option that exists from construction.
 */
namespace Model.TestType.Interface
{
  public class ParameterObject : IParameterObject
  {
    public string ParameterLabel { get; set; }
    public float ParameterValue { get; set; }
    public IOption Option { get; set; } = new Option();
  }
}
