using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
    internal class CmHdPackageAccess : HdPackageAccess
    {
        protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }

        protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

        public override PackageIdentifier Package => CmGlobalProvider.PackageId;

        public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

        public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new IHdDataRepositoryUpdater[] { new CmSpectrumDataFormatHeaderInformationUpdater() };

        public CmHdPackageAccess()
        {
            AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>
            {
                { DataType.Scalar, new[] { CmScalarDataFileDefinition.FileDefinition } },
                { DataType.Spectrum, new[] { CmSpectrumDataFileDefinition.FileDefinition } },
            };
            FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
            {
                { CmScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder> { { DataType.Scalar, new CmScalarDataFilesReaderBuilder() } } },
                { CmSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder> { { DataType.Spectrum, new CmSpectrumDataFilesReaderBuilder() } } },
            };
            FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>
            {
                { CmScalarDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new CmScalarDataFilesWriter(a, l, m, c, id, o, ng) },
                { CmSpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new CmSpectrumDataFilesWriter(a, l, m, c, id, o, ng) },
            };
        }
    }
}
