/*
 * Labelled complex reference impedance: real and imaginary parts as floats, each with its own
 * Option.
 */
namespace Model.TestType.Interface
{
  public class ReferenceImpedance : IReferenceImpedance
  {
    public string Label { get; set; }
    public string Note { get; set; }

    public float Real { get; set; }
    public Option RealOptionValue { get; set; }

    public float Imaginary { get; set; }
    public Option ImaginaryOptionValue { get; set; }
  }
}
