namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
// Builds queries for frequency line data in the database
internal class DatabaseFrequencyLineDataQueryBuilder : DatabaseDataQueryBuilder
{
    /// <summary>
    /// Binds the given parser to the frequency line table definition; the parser must match that
    /// table's column layout.
    /// </summary>
    public DatabaseFrequencyLineDataQueryBuilder(IRowParser parser) :
        base(parser, CmFrequencyLineTableDefinition.Instance)
    {
    }
}
