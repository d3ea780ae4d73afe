namespace PriteNia.DocumentEngines
{
    /// <summary>
    /// Abstract factory implemenation for producing document field parsers
    /// </summary>
    public abstract class FieldParserFactory : IFieldParserFactory
    {
    }
}
