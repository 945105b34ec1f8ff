/*
 * Registers the Modbus package with the Hd repository. It exposes the single Modbus file
 * definition under DataType.Scalar and keeps lookup tables that map that definition to its reader
 * builder and writer factory. It also supplies the updater that migrates older files. Every table
 * is built once per instance from ModbusDataFileDefinition.FileDefinition, so adding a data type
 * means extending each table consistently.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using StructuralUpdaters;

    /// <summary>
    /// Hd repository accessor for Modbus data.
    /// </summary>
    internal class ModbusHdRepositoryPackageAccess
        : HdPackageAccess
    {
        #region Public Properties

        /// <summary>
        /// This is the same definition object that is used as the key in the writer table below, so
        /// a lookup with it finds the writer factory.
        /// </summary>
        public
            override
            Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; } = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>
            {
                { DataType.Scalar , new IHdDataFileDefinition[] { ModbusDataFileDefinition.FileDefinition}},
            };

        /// <inheritdoc cref="IHdRepositoryPackageAccess.Package"/>
        public
            override
            PackageIdentifier Package { get; } = global::ch.AlraBex.Lantaria.ModbusGlobalProvider.PackageId;

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Keyed first by the content identifier's Guid and then by data type. Only the Scalar
        /// entry exists, matching the DataType.Scalar the file definition declares, so a lookup for
        /// any other type finds no builder.
        /// </summary>
        protected
            override
            Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; } = new()
            {
                { ModbusDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
                    new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        { DataType.Scalar, new ModbusDataFilesReaderBuilder() }
                    }
                }
            };

        /// <summary>
        /// Keyed by the file definition object itself, not by a data type.
        /// </summary>
        protected
            override
            Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; } =
            new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>()
            {
                {
                    ModbusDataFileDefinition.FileDefinition, (IFilesArchive a,
                                                               IFilesLock l,
                                                               IHdDataFilesMapping m,
                                                               ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup c,
                                                               Guid id,
                                                               IHdDataFileOptions o,
                                                               HdDataFilesWriter.FileNamesGetter ng) =>
                                                               {
                                                                   // Runs on every request and builds a new writer each
                                                                   // time, forwarding the arguments in constructor
                                                                   // order.
                                                                   return new ModbusDataFilesWriter(a, l, m, c, id, o, ng);
                                                               }
                },
            };

        /// <summary>
        /// Migrates version 1.0 files to 2.0, which equals ModbusDataFile.FileVersion, for the
        /// Modbus content identifier only.
        /// </summary>
        public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } =
            new List<IHdDataRepositoryUpdater>
            {
                new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new System.Version(1, 0), new System.Version(2, 0), ModbusDataFileDefinition.FileDefinition.FileContentIdentifier)
            };


        #endregion Protected Properties
    }
}
