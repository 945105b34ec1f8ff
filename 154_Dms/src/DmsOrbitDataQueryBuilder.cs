/*
 * Builds database queries for DMS orbit data by handing the row parser and the orbit view
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsOrbitDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsOrbitDataQueryBuilder(IRowParser parser)
		: base(parser, DmsOrbitViewDefinition.Instance)
	{
	}
}
