/*
 * Labelled integration setting whose value starts at the enum default, the value zero.
 */
using Model.Enums;

namespace Model.TestType.Interface
{
  public class Integration : IIntegration
  {
    public string Label { get; set; }
    public EnumIntegration IntegrationValue { get; set; } = default;
  }
}
