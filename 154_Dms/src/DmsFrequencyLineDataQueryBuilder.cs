/*
 * Builds database queries for DMS frequency line data by handing the row parser and the frequency
 * line table definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsFrequencyLineDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsFrequencyLineDataQueryBuilder(IRowParser parser)
		: base(parser, DmsFrequencyLineDataTableDefinition.Instance)
	{
	}
}
