/*
 * Nominal value with negative and positive deviations, each paired with an Option that starts
 * null; carries no label or note.
 */
namespace Model.TestType.Interface
{
  public class NominalNegativePositive : INominalNegativePositive
  {
    public float Nominal { get; set; }

    public Option NominalUnit { get; set; }

    public float Negative { get; set; }

    public Option NegativeUnit { get; set; }


    public float Positive { get; set; }

    public Option PositiveUnit { get; set; }
  }
}
