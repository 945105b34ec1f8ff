/*
 * Holds the single shared definition of the generic waveform data file. It ties together the
 * waveform header reader, the content identifier, the package id and the waveform data type. It
 * also fixes the file version, the 69-byte row size, the name and the two entity types the file
 * holds.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Generic;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	public static class GenericWaveformDataFileDefinition
	{
		public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
			HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation,
			GenericDataRepositoryContentIdentifierProvider.GenericWaveformDataRepositoryContentIdentifier,
			GenericPackageGlobalProvider.PackageId,
			DataType.Waveform,
			GenericWaveformDataFile.FileVersion,
			GenericWaveformDataFile.RowSize,
			"GenericWaveformData",
			new[] { typeof(GenericWaveformDataEntity), typeof(WaveformPointDataEntity) });
	}
}
