using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class HdPackageAccess : ch.AlraBex.Lantaria.DataRepository.Hd.HdPackageAccess
	{
		public HdPackageAccess()
		{
			this.FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>()
			{
				{ XmcScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Scalar, new XmcScalarDataFilesReaderBuilder() } } },
				{ XmcVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Vector, new XmcVectorDataFilesReaderBuilder() } } },
				{ XmcPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Phasor, new XmcPhasorDataFilesReaderBuilder() } } },
				{ XmcFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.FrequencyLine, new XmcFrequencyLineDataFileBuilder() } } },
				{ XmcCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Cartesian, new XmcCartesianPairDataFileReaderBuilder() } } },
				{ XmcSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Spectrum, new XmcSpectrumDataFilesReaderBuilder() } } },
				{ XmcFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Spectrum, new XmcFullSpectrumDataFilesReaderBuilder() } } },
				{ XmcOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Orbit, new XmcOrbitDataFilesReaderBuilder() } } },
				{ XmcFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() { { DataType.Orbit, new XmcFilteredOrbitDataFilesReaderBuilder() } } },
				{
					XmcWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
					{
						{ DataType.Waveform, new XmcWaveformDataFilesReaderBuilder() },
						{ DataType.WaveformPoint, new XmcWaveformPointDataFilesReaderBuilder() }
					}
				}
			};

			this.FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>()
			{
				{ XmcScalarDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcScalarDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcPhasorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcPhasorDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcWaveformDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcWaveformDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcVectorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcVectorDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcFrequencyLineDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcFrequencyLineDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcCartesianPairDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcCartesianPairDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcSpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcSpectrumDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcFullSpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcFullSpectrumDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcOrbitDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcOrbitDataFilesWriter(a, l, m, c, id, o, ng) },
				{ XmcFilteredOrbitDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmcFilteredOrbitDataFilesWriter(a, l, m, c, id, o, ng) }
			};

			this.AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>()
			{
				{ DataType.Scalar, new[] { XmcScalarDataFileDefinition.FileDefinition } },
				{ DataType.Vector, new[] { XmcVectorDataFileDefinition.FileDefinition } },
				{ DataType.FrequencyLine, new[] { XmcFrequencyLineDataFileDefinition.FileDefinition } },
				{ DataType.Phasor, new[] { XmcPhasorDataFileDefinition.FileDefinition } },
				{ DataType.Cartesian, new[] { XmcCartesianPairDataFileDefinition.FileDefinition } },
				{ DataType.Waveform, new[] { XmcWaveformDataFileDefinition.FileDefinition } },
				{ DataType.WaveformPoint, new[] { XmcWaveformDataFileDefinition.FileDefinition } },
				{ DataType.Spectrum, new[] { XmcSpectrumDataFileDefinition.FileDefinition, XmcFullSpectrumDataFileDefinition.FileDefinition } },
				{ DataType.Orbit, new[] { XmcOrbitDataFileDefinition.FileDefinition, XmcFilteredOrbitDataFileDefinition.FileDefinition } }
			};
		}

		protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }

		protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

		public override PackageIdentifier Package => XmcGlobalProvider.PackageId;

		public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

		public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new IHdDataRepositoryUpdater[]
		{
			new XmcWaveformRemoveUnsedTimestampsColumnUpdater(),
			new XmcWaveformStorageImprovementUpdater(),
			new XmcWaveformV3ToV4Updater(),
			new XmcWaveformV4ToV5Updater(),
			new XmcSpectrumDataFileHeaderInformationAddFormatUpdater()
		};
	}
}
