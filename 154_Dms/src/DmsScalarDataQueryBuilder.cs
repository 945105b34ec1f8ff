/*
 * Builds database queries for DMS scalar data by handing the row parser and the scalar table
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsScalarDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsScalarDataQueryBuilder(IRowParser parser)
		: base(parser, DmsScalarDataTableDefinition.Instance)
	{
	}
}
