/*
 * Builds database queries for DMS vector data by handing the row parser and the vector table
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsVectorDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsVectorDataQueryBuilder(IRowParser parser)
		: base(parser, DmsVectorDataTableDefinition.Instance)
	{
	}
}
