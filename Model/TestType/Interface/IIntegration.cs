/*
 * Has its own Label but no Note; the integration choice is an EnumIntegration.
 */
using Model.Enums;

namespace Model.TestType.Interface;

public interface IIntegration
{
  string Label { get; set; }
  EnumIntegration IntegrationValue { get; set; }
}
