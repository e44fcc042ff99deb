/*
 * Nominal ratio plus negative and positive errors, held as three bare floats without units.
 */
namespace Model.TestType.Interface;

public interface INominalRatioNegativePositiveError
{
  float NominalRatio { get; set; }
  float NegativeError { get; set; }
  float PositiveError { get; set; }
}
