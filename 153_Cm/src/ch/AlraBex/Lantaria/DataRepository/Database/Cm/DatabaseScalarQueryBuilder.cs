namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
// Builds queries for scalar data in the database
internal class DatabaseScalarQueryBuilder : DatabaseDataQueryBuilder
{
    /// <summary>
    /// Binds the given parser to the scalar table definition; the column order must match.
    /// </summary>
    public DatabaseScalarQueryBuilder(IRowParser parser) : base(parser, CmScalarTableDefinition.Instance)
    {
    }
}
