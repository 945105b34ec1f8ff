/*
 * Registers the OPC package with the HD repository. The constructor declares that the scalar data
 * type uses the single OpcDataFileDefinition, maps that definition's content identifier and the
 * scalar type to an OpcDataFilesReaderBuilder, and maps the same definition to a factory that
 * creates OpcDataFiles writers. The Updaters list holds one updater that moves files with that
 * content identifier from version 1.0 to 2.0. Reading, writing and updating all key on the same
 * definition object, so a change to it affects all three.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    internal class OpcPackageAccess : HdPackageAccess
    {
#pragma warning disable 672
        /// <summary>
        /// A lookup needs both the content identifier Guid and the DataType; only Scalar is
        /// registered.
        /// </summary>
        protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
#pragma warning restore 672

#pragma warning disable 672
        /// <summary>
        /// Keyed by the definition object itself rather than by its Guid.
        /// </summary>
        protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }
#pragma warning restore 672

        public override PackageIdentifier Package => OpcGlobalProvider.PackageId;

#pragma warning disable 672
        public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }
#pragma warning restore 672

#pragma warning disable 672
        /// <summary>
        /// The initializer runs before the constructor body and does not depend on the dictionaries
        /// set there.
        /// </summary>
        public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = new List<IHdDataRepositoryUpdater>()
#pragma warning restore 672
        {
            //updaters related to major version
            new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), OpcDataFileDefinition.FileDefinition.FileContentIdentifier),
        };

        public OpcPackageAccess()
        {
            AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>()
            {
                {
                    DataType.Scalar,
                    new []
                    {
                        OpcDataFileDefinition.FileDefinition
                    }
                },
            };

            // Uses the Guid inside FileContentIdentifier, the same identifier the updater above is
            // given.
            FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>()
            {
                {
                    OpcDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
                    new Dictionary<DataType, IHdDataFilesReaderBuilder>()
                    {
                        {
                            DataType.Scalar, new OpcDataFilesReaderBuilder()
                        }
                    }
                }
            };

            FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>()
            {
                {
                    OpcDataFileDefinition.FileDefinition, (archive, @lock, mapping, cache, id, options, namesGetter) =>
                    {
                        // The lambda's arguments are passed on in the order the OpcDataFiles
                        // constructor expects.
                        return new OpcDataFiles(archive, @lock, mapping, cache, id, options, namesGetter);
                    }
                }
            };
        }

    }
}
