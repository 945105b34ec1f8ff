/*
 * Supplies the Hydro package's lookup tables to the HdPackageAccess base class: reader builders by
 * file content identifier and data type, writer factories by file definition, the file definitions
 * available for each data type, and the repository updaters. The same seven Hydro file definitions
 * appear in every table. Each pairing of a definition with a data type in the availability table
 * has a matching reader builder entry. Every property getter builds a new collection on each call,
 * so nothing is shared between calls and changes a caller makes to a returned collection are not
 * seen later.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.Collections.Generic;
using System.Linq;
using Version = System.Version;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
#pragma warning disable 1591
    
    /// <summary>
    /// Class HydroPackageAccess.
    /// </summary>
    /// <seealso cref="ch.AlraBex.Lantaria.DataRepository.Hd.HdPackageAccess" />
    class HydroPackageAccess : HdPackageAccess
    {
        /// <summary>
        ///   Gets the file access builder functions indexed  by <see cref = "FileContentIdentifier" />
        /// and <see cref = "DataType" />.
        /// </summary>
        /// <value>The file reader builder by file content identifier.</value>
        protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier
        {
            // Builds a two-level map: the outer key is the GUID taken from a definition's
            // FileContentIdentifier, and the inner key picks the reader builder for the data type
            // being read. For example, the Hydro waveform file's GUID leads to two builders, one
            // for Waveform and one for WaveformPoint, while the pole file's GUID leads only to a
            // Scalar builder.
            get
            {
                // A collection initializer calls Add for each entry, so two definitions with the
                // same identifier GUID would throw ArgumentException every time this getter runs;
                // the outer keys must stay distinct, and so must the inner keys within each entry.
                var dictionary = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>()
                                 {
                                    {HydroPoleDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() {{DataType.Scalar, new HydroPoleDataFileReaderBuilder()}}},    
                                    {HydroScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() {{DataType.Scalar, new HydroScalarDataFilesReaderBuilder()}}},    
                                    {HydroVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() {{DataType.Vector, new HydroVectorDataFilesReaderBuilder()}}},    
                                    {HydroStatorShapeWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() {{DataType.Waveform, new HydroStatorShapeWaveformDataFileReaderBuilder()}}},    
                                    {HydroWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
                                                                                                                      {{DataType.Waveform, new HdHydroWaveformReaderBuilder()}, {DataType.WaveformPoint, new HdHydroWaveformPointReaderBuilder()}}
                                    },    
                                    {HydroRotorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
                                                                                                                   {{DataType.Rotor, new HydroRotorDataFileReaderBuilder()}, {DataType.WaveformPoint, new HydroRotorDataFilesReaderBuilder()}}
                                    },    
                                    {HydroLayerRotorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>() {{DataType.Rotor, new HydroLayerRotorDataFilesReaderBuilder()}}}
                                 };

                // A fresh dictionary with fresh builder instances is returned on each access, so a
                // caller may change the result without affecting other callers.
                return dictionary;
            }
        }

        /// <summary>
        /// Gets the file access builder functions index by <see cref="DataType"/>.
        /// </summary>
        /// <value>The file writer builder by data type.</value>
        protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType
        {
            // Unlike the reader map, this one is keyed by the definition object itself rather than
            // its GUID, and holds one writer factory per definition whatever the data type;
            // lookups therefore rely on the equality of the IHdDataFileDefinition keys.
            get
            {
                // Each lambda fits the HdDataFilesWriterBuilder delegate and passes its seven
                // arguments to the writer constructor unchanged and in the same order; no writer
                // is created until the delegate is invoked.
                var dictionary = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>()
                                 {
                                     {
                                         HydroPoleDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroPoleDataFileWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroScalarDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroScalarDataFilesWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroVectorDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroVectorDataFilesWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroStatorShapeWaveformDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroStatorShapeWaveformDataFileWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroWaveformDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HdHydroWaveformWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroRotorDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroRotorDataFilesWriter(a, l, m, c, id, o, ng)
                                     },
                                     {
                                         HydroLayerRotorDataFileDefinition.FileDefinition,
                                         (a,l,m,c,id,o,ng) => new HydroLayerRotorDataFilesWriter(a, l, m, c, id, o, ng)
                                     }
                                 };

                // As with the reader map, a new dictionary is built on every access.
                return dictionary;
            }
        }

        /// <summary>
        /// Gets the package identifier.
        /// </summary>
        /// <value>The package.</value>
        public override PackageIdentifier Package
        {
            // The package identity is not stored here; each access reads
            // HydroGlobalProvider.PackageId.
            get { return HydroGlobalProvider.PackageId; }
        }

        /// <summary>
        /// Gets the available data file definition indexed by <see cref="DataType"/>.
        /// </summary>
        /// <value>The available data files definition by data type.</value>
        public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType
        {
            // Lists, for each data type, the Hydro file definitions that can hold it; one
            // definition may appear under more than one data type.
            get
            {
                // Entries are added with Add, which throws on a repeated key, so each data type
                // can be listed only once.
                var dictionary = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>();
                // Scalar data can come from either the pole file or the scalar file, and both have
                // a Scalar reader builder in the reader map.
                dictionary.Add(DataType.Scalar, new IHdDataFileDefinition[] {HydroPoleDataFileDefinition.FileDefinition, HydroScalarDataFileDefinition.FileDefinition});
                dictionary.Add(DataType.Vector, new IHdDataFileDefinition[] {HydroVectorDataFileDefinition.FileDefinition});
                // Waveform data comes from the stator shape waveform file or the Hydro waveform
                // file, each of which has a Waveform reader builder.
                dictionary.Add(DataType.Waveform, new IHdDataFileDefinition[] {HydroStatorShapeWaveformDataFileDefinition.FileDefinition, HydroWaveformDataFileDefinition.FileDefinition});
                dictionary.Add(DataType.Rotor, new IHdDataFileDefinition[] {HydroRotorDataFileDefinition.FileDefinition, HydroLayerRotorDataFileDefinition.FileDefinition});
                // WaveformPoint reuses the rotor and waveform definitions already listed under
                // Rotor and Waveform; both carry a WaveformPoint reader builder in the reader map,
                // so each pairing here resolves to a reader.
                dictionary.Add(DataType.WaveformPoint, new IHdDataFileDefinition[] {HydroRotorDataFileDefinition.FileDefinition, HydroWaveformDataFileDefinition.FileDefinition});

                return dictionary;
            }
        }

        /// <summary>
        /// Gets a list that specify how to update the Hydro repository from one version of data file to another.
        /// </summary>
        /// <value>The updaters.</value>
        public override IEnumerable<IHdDataRepositoryUpdater> Updaters
        {
            // Returns the updaters that move Hydro data files from one format version to another,
            // as a new array in the order written.
            get
            {
                // The first five entries are specific updater classes built without arguments. The
                // generic structural updaters take a source version, a target version and the
                // FileContentIdentifier of the file they apply to. For example, the stator shape
                // waveform entry moves that file from 3.0 to 4.0, and the layer rotor entry moves
                // its file from 2.0 to 3.0.
                return new IHdDataRepositoryUpdater[]
                       {
                           new global::ch.AlraBex.Lantaria.RepositoryUpdater.Hd.Upgraders.Hydro.HydroStatorShapeWaveformDataFileUpdaterV1(),
                           new global::ch.AlraBex.Lantaria.RepositoryUpdater.Hd.Upgraders.Hydro.HydroStatorShapeWaveformDataFileUpdaterV2(),
                           new HydroRotorDataFileUpdaterV1ToV2(),
                           new HydroDataRepositoryRotorDataFileUpdater(),
                           new HydroLayerRotorDataFileUpdaterV1ToV2(),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), HydroPoleDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), HydroScalarDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), HydroVectorDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(3, 0), new Version(4, 0), HydroStatorShapeWaveformDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), HydroWaveformDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), HydroPoleDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(3, 0), new Version(4, 0), HydroRotorDataFileDefinition.FileDefinition.FileContentIdentifier),
                           new StructuralUpdaters.GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(2, 0), new Version(3, 0), HydroLayerRotorDataFileDefinition.FileDefinition.FileContentIdentifier)
                       };
            }
        }
    }
}
