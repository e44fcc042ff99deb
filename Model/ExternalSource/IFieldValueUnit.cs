/*
 * Only Value must be settable; Label and Note need just a getter.
 */
namespace Model.ExternalSource;
public interface IFieldValueUnit
{
  string Label { get; }
  string Value { get; set; }
  string Note { get; }
}
