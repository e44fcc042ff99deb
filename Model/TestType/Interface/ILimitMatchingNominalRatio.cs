/*
 * Adds a Range to the nominal ratio and error values inherited from
 * INominalRatioNegativePositiveError.
 */
namespace Model.TestType.Interface;

public interface ILimitMatchingNominalRatio : ILabelNote, INominalRatioNegativePositiveError
{
  Range Range { get; set; }
}
