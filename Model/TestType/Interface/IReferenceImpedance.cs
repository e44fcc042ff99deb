/*
 * Real and imaginary parts as floats, each with its own Option.
 */
namespace Model.TestType.Interface;

public interface IReferenceImpedance : ILabelNote
{
  float Real { get; set; }
  Option RealOptionValue { get; set; }
  float Imaginary { get; set; }
  Option ImaginaryOptionValue { get; set; }
}
