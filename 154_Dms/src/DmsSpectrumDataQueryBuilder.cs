/*
 * Builds database queries for DMS spectrum data by handing the row parser and the spectrum table
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsSpectrumDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsSpectrumDataQueryBuilder(IRowParser parser)
		: base(parser, DmsSpectrumTableDefinition.Instance)
	{
	}
}
