namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
// Builds queries for spectrum data in the database
internal class DatabaseSpectrumQueryBuilder : DatabaseDataQueryBuilder
{
    /// <summary>
    /// Binds the given parser to the spectrum table definition; the column order must match.
    /// </summary>
    public DatabaseSpectrumQueryBuilder(IRowParser parser) : base(parser, CmSpectrumTableDefinition.Instance)
    {
    }
}
