namespace Model.ExternalSource;
/// <summary>
/// The sense field of an external source kind.
/// </summary>
public interface ISenseOptionValue : IFieldValueUnit
{
}
