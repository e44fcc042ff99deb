namespace Model.ExternalSource;
/// <summary>
/// The limit field of an external source kind.
/// </summary>
public interface IExternalSourceLimitOptionValue : IFieldValueUnit
{
}
