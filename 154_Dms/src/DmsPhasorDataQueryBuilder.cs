/*
 * Builds database queries for DMS phasor data by handing the row parser and the phasor table
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsPhasorDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsPhasorDataQueryBuilder(IRowParser parser)
		: base(parser, DmsPhasorDataTableDefinition.Instance)
	{
	}
}
