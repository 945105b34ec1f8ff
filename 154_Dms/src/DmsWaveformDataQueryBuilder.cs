/*
 * Builds database queries for DMS waveform data by handing the row parser and the waveform table
 * definition to the base builder.
 */
using ch.AlraBex.Lantaria.DataRepository.Database;
using ch.AlraBex.Lantaria.DataRepository.Database.Dms;

internal class DmsWaveformDataQueryBuilder : DatabaseDataQueryBuilder
{
	public DmsWaveformDataQueryBuilder(IRowParser parser)
		: base(parser, DmsWaveformTableDefinition.Instance)
	{
	}
}
