/*
 * Nominal, negative and positive floats each carry a separate unit Option, so their units may
 * differ.
 */
namespace Model.TestType.Interface;

public interface INominalNegativePositive
{
  float Nominal { get; set; }
  Option NominalUnit { get; set; }
  float Negative { get; set; }
  Option NegativeUnit { get; set; }
  float Positive { get; set; }
  Option PositiveUnit { get; set; }
}
