/*
 * Registers the OPC UA package with the HD repository. It maps the scalar data type to the single
 * OPC UA file definition, that definition's content identifier to a reader builder, and the
 * definition itself to a writer factory. It also lists one updater that converts version 1.0 data
 * files to 2.0. The three tables are built once in the constructor and all derive from
 * OpcUaDataFileDefinition.FileDefinition.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.OpcUa;

using System;
using System.Collections.Generic;

internal class OpcUaHdPackageAccess : HdPackageAccess
{
    public override System.Collections.Generic.Dictionary<ch.AlraBex.Lantaria.Common.Configuration.DataType, System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.DataRepository.Hd.IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

    protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
    protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

    public override PackageIdentifier Package => OpcUaGlobalProvider.PackageId;

    /// <summary>
    /// The target version 2.0 equals OpcUaDataFile.FileVersion. Version 1.0 files with the OPC UA
    /// content identifier are converted by the generic V1-to-V2 updater.
    /// </summary>
    public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new List<IHdDataRepositoryUpdater>
    {
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0),
            toFileVersion: new Version(2, 0),
            fileContentIdentifier: OpcUaDataFileDefinition.FileDefinition.FileContentIdentifier),
    };

    public OpcUaHdPackageAccess()
    {
        // Only DataType.Scalar is listed, with exactly one definition.
        AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> {
            {
                DataType.Scalar, new[]
                {
                    OpcUaDataFileDefinition.FileDefinition,
                }
            }
        };

        // The outer key is the content identifier's Guid and the inner key is the data type. Only
        // Scalar has a builder, so other data types under this content identifier find no reader
        // here.
        FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
        {
            {
                OpcUaDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
                new Dictionary<DataType, IHdDataFilesReaderBuilder>
                {
                    { DataType.Scalar, new OpcUaDataFilesReaderBuilder() }
                }
            },
        };

        // This table is keyed by the definition instance itself. The lambda forwards its seven
        // arguments unchanged to a new OpcUaDataFilesWriter.
        FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>
        {
            {
                OpcUaDataFileDefinition.FileDefinition, (filesArchive,
                filesLock,
                filesMapping,
                dataEntityCacheGroup,
                dataEntityId,
                dataFileOptions,
                fileNamesGetter) => new OpcUaDataFilesWriter(filesArchive,
                        filesLock,
                        filesMapping,
                        dataEntityCacheGroup,
                        dataEntityId,
                        dataFileOptions,
                        fileNamesGetter)
            },
        };
    }
}
