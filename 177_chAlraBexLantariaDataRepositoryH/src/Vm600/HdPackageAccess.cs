/*
 * Builds the lookup tables a VM600 HD package uses to choose readers and writers for its data
 * files, across two file families, Mpc4g2 and Xmx. The constructor fills the tables once. It
 * registers reader factories with the base class, then builds three maps: reader builders keyed by
 * file content Guid and then by data type, writer delegates keyed by file definition, and, per
 * data type, the file definitions that can hold it. The overriding properties are get-only, so the
 * dictionaries cannot be replaced after construction, though their contents stay mutable. No
 * updaters are supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600
{
    /// <summary>
    /// Has the same simple name as its base class, which is why the base is written with its full
    /// namespace. Inside this class the bare name HdPackageAccess refers to this derived class.
    /// </summary>
    internal class HdPackageAccess
        : ch.AlraBex.Lantaria.DataRepository.Hd.HdPackageAccess
    {
        //--- Constructors -----------------------------------------------------
        public HdPackageAccess()
        {
            // Hands the Mpc4g2 reader factories to the base class. The Xmx family gets no factory
            // registration in this constructor, only the reader builders added below.
            this.RegisterMpc4g2FilesReaderFactories();

            // The property is get-only, so it can be assigned only here in the constructor. It
            // must exist before the two Add helpers, which fill the instance passed to them.
            this.FileReaderBuilderByFileContentIdentifier = new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>();

            // Mpc4g2 entries go in first, then Xmx. Dictionary.Add throws ArgumentException on a
            // repeated key, so a content Guid shared between the two families, or repeated within
            // one, makes the constructor fail.
            this.AddMpc4g2FileReaderBuilderByFileContentIdentifier(this.FileReaderBuilderByFileContentIdentifier);
            this.AddXmxFileReaderBuilderByFileContentIdentifier(this.FileReaderBuilderByFileContentIdentifier);

            // Keyed by file definition despite the property name. Each value is a delegate that
            // takes seven arguments and constructs the writer for that definition.
            this.FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdPackageAccess.HdDataFilesWriterBuilder>();

            // As with the readers, a definition registered twice across both helpers makes Add
            // throw and aborts construction.
            this.AddMpc4g2FilesWriterByDataType(this.FilesWriterByDataType);
            this.AddXmxFilesWriterByDataType(this.FilesWriterByDataType);


            // Lists, for each data type, the file definitions that can carry it, and every
            // definition listed has a writer entry in FilesWriterByDataType. WaveformPoint reuses
            // the two waveform definitions, Spectrum adds the Xmx full-spectrum definition to make
            // three, and Orbit offers four: plain and filtered for each family.
            this.AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>()
            {
                {
                    DataType.Scalar,
                    new []
                    {
                        Mpc4g2ScalarDataFileDefinition.FileDefinition, 
                        XmxScalarDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Vector, 
                    new []
                    {
                        Mpc4g2VectorDataFileDefinition.FileDefinition, 
                        XmxVectorDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.FrequencyLine,
                    new []
                    {
                        Mpc4g2FrequencyLineDataFileDefinition.FileDefinition,
                        XmxFrequencyLineDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Phasor,
                    new []
                    {
                        Mpc4g2PhasorDataFileDefinition.FileDefinition,
                        XmxPhasorDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Cartesian,
                    new []
                    {
                        Mpc4g2CartesianPairHdFileDefinitionPublic.FileDefinition,
                        XmxCartesianPairDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Waveform,
                    new []
                    {
                        Mpc4g2WaveformDataFileDefinition.FileDefinition,
                        XmxWaveformDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.WaveformPoint,
                    new []
                    {
                        Mpc4g2WaveformDataFileDefinition.FileDefinition,
                        XmxWaveformDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Spectrum,
                    new []
                    {
                        Mpc4g2SpectrumDataFileDefinition.FileDefinition,
                        XmxSpectrumDataFileDefinition.FileDefinition,
                        XmxFullSpectrumDataFileDefinition.FileDefinition
                    }
                },
                {
                    DataType.Orbit,
                    new[]
                    {
                        Mpc4g2OrbitDataFileDefinition.FileDefinition,
                        Mpc4g2FilteredOrbitHdFileDefinitionPublic.FileDefinition,
                        XmxOrbitDataFileDefinition.FileDefinition,
                        XmxFilteredOrbitDataFileDefinition.FileDefinition
                    }
                }
            };
        }

        /// <summary>
        /// Creates one factory per Mpc4g2 data kind and passes each to the base registration. Six
        /// are registered: scalar, vector, frequency line, phasor, Cartesian pair and spectrum.
        /// </summary>
        private void RegisterMpc4g2FilesReaderFactories()
        {
            base.RegisterFilesReaderFactory(new Mpc4g2ScalarDataFilesReaderFactory());
            base.RegisterFilesReaderFactory(new Mpc4g2VectorDataFilesReaderFactory());
            base.RegisterFilesReaderFactory(new Mpc4g2FrequencyLineDataFilesReaderFactory());
            base.RegisterFilesReaderFactory(new Mpc4g2PhasorDataFilesReaderFactory());

            base.RegisterFilesReaderFactory(new Mpc4g2CartesianPairDataFilesReaderFactory());
            base.RegisterFilesReaderFactory(new Mpc4g2SpectrumDataFilesReaderFactory());
        }
        /// <summary>
        /// Maps each Mpc4g2 file content Guid to an inner table that picks a reader builder by the
        /// requested data type. Seven Guids are added, and each inner table has exactly one data
        /// type, so each Mpc4g2 file content is read in a single way.
        /// </summary>
        private void AddMpc4g2FileReaderBuilderByFileContentIdentifier(Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> dic)
        {
            // For example, a file whose content Guid equals the Mpc4g2 scalar definition's
            // identifier resolves, for DataType.Scalar, to this
            // Mpc4g2ScalarDataFilesReaderBuilder. A request for any other data type on that Guid
            // finds no inner key.
            dic.Add(Mpc4g2ScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Scalar, new Mpc4g2ScalarDataFilesReaderBuilder()}
            });

            dic.Add(Mpc4g2VectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Vector, new Mpc4g2VectorDataFilesReaderBuilder()}
            });

            dic.Add(Mpc4g2FrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.FrequencyLine, new Mpc4g2FrequencyLineDataFilesReaderBuilder()}
            });

            dic.Add(Mpc4g2PhasorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Phasor, new Mpc4g2PhasorDataFilesReaderBuilder()}
            });

            // Keyed by the identifier of the public Cartesian pair definition, the same definition
            // listed under DataType.Cartesian in the availability table and used as a writer key.
            dic.Add(Mpc4g2CartesianPairHdFileDefinitionPublic.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Cartesian, new Mpc4g2CartesianPairHdFileReaderBuilder()}
            });

            dic.Add(Mpc4g2SpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Spectrum, new Mpc4g2SpectrumDataFilesReaderBuilder()}
            });

            // Mpc4g2 orbit reading is keyed here by the filtered-orbit definition's identifier and
            // served by the filtered-orbit reader builder.
            dic.Add(Mpc4g2FilteredOrbitHdFileDefinitionPublic.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Orbit, new Mpc4g2FilteredOrbitDataFilesReaderBuilder()}
            });
        }
        /// <summary>
        /// Fills the same table with ten Xmx Guids. Each builder instance is created once here and
        /// kept as a dictionary value, so every lookup that reaches it gets that same instance.
        /// </summary>
        private void AddXmxFileReaderBuilderByFileContentIdentifier(Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> dic)
        {
            dic.Add(XmxScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Scalar, new XmxScalarDataFilesReaderBuilder()}
            });

            dic.Add(XmxVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Vector, new XmxVectorDataFilesReaderBuilder()}
            });

            dic.Add(XmxFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.FrequencyLine, new XmxFrequencyLineDataFilesReaderBuilder()}
            });

            dic.Add(XmxPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Phasor, new XmxPhasorDataFilesReaderBuilder()}
            });

            dic.Add(XmxCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Cartesian, new HdRepositoryXmxCartesianPairDataFileReaderBuilder()}
            });

            // The only entry with two inner keys, so one waveform file content can be read either
            // as waveforms or as waveform points. Tracing a request on this Guid:
            // DataType.WaveformPoint gives XmxWaveformPointDataFilesDataReaderBuilder, while
            // DataType.Waveform gives XmxWaveformDataFilesDataReaderBuilder.
            dic.Add(XmxWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                { DataType.Waveform, new XmxWaveformDataFilesDataReaderBuilder() },
                {DataType.WaveformPoint, new XmxWaveformPointDataFilesDataReaderBuilder()}
            });

            dic.Add(XmxOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Orbit, new OrbitDataFileReaderBuilder()}
            });

            // Plain and filtered Xmx orbit files have distinct Guids, so both can answer
            // DataType.Orbit without clashing. An inner data-type key may repeat across different
            // outer entries.
            dic.Add(XmxFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Orbit, new XmxFilteredOrbitDataFilesReaderBuilder()}
            });

            dic.Add(XmxSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Spectrum, new XmxSpectrumDataFilesReaderBuilder()}
            });

            // Full-spectrum files likewise answer DataType.Spectrum through their own Guid,
            // alongside the plain Xmx spectrum entry above.
            dic.Add(XmxFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>()
            {
                {DataType.Spectrum,new XmxFullSpectrumDataFilesReaderBuilder()}
            });
        }

        /// <summary>
        /// Registers nine Mpc4g2 writers, including waveform and plain orbit, which are listed in
        /// the availability table. Each lambda forwards its seven arguments unchanged and in order,
        /// so every call of the delegate builds a new writer.
        /// </summary>
        private void AddMpc4g2FilesWriterByDataType(Dictionary<IHdDataFileDefinition, HdPackageAccess.HdDataFilesWriterBuilder> dic)
        {
            // The parameters a, l, m, c, id, o and ng follow the positional signature of
            // HdDataFilesWriterBuilder. Changing that signature means editing every lambda in both
            // writer helpers.
            dic.Add(Mpc4g2ScalarDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2ScalarDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2VectorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2VectorDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2FrequencyLineDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) =>
                new Mpc4g2FrequencyLineDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2PhasorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2PhasorDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2CartesianPairHdFileDefinitionPublic.FileDefinition, (a, l, m, c, id, o, ng) =>
                new Mpc4g2CartesianPairHdFileWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2WaveformDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2WaveformDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2SpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2SpectrumDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2OrbitDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2OrbitDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(Mpc4g2FilteredOrbitHdFileDefinitionPublic.FileDefinition, (a, l, m, c, id, o, ng) => new Mpc4g2FilteredOrbitDataFilesWriter(a, l, m, c, id, o, ng));
        }
        /// <summary>
        /// Registers ten Xmx writers, one for each Xmx definition that also has a reader-builder
        /// entry, including the full-spectrum and filtered-orbit definitions.
        /// </summary>
        private void AddXmxFilesWriterByDataType(Dictionary<IHdDataFileDefinition, HdPackageAccess.HdDataFilesWriterBuilder> dic)
        {
            dic.Add(XmxScalarDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxScalarDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxVectorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxVectorDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxFrequencyLineDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxFrequencyLineDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxPhasorDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxPhasorDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxCartesianPairDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new HdRepositoryXmxCartesianPairDataFileWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxWaveformDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxWaveformDataFilesWriter(a, l, m, c, id, o, ng));
            // The plain Xmx orbit definition uses OrbitDataFileWriter, the counterpart of
            // OrbitDataFileReaderBuilder in the reader table.
            dic.Add(XmxOrbitDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new OrbitDataFileWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxFilteredOrbitDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxFilteredOrbitDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxSpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxSpectrumDataFilesWriter(a, l, m, c, id, o, ng));
            dic.Add(XmxFullSpectrumDataFileDefinition.FileDefinition, (a, l, m, c, id, o, ng) => new XmxFullSpectrumDataFilesWriter(a, l, m, c, id, o, ng));
        }
        //--- Properties -------------------------------------------------------
        protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }
        /// <summary>
        /// Base-class code that reads these overridden properties gets the tables built in the
        /// constructor. A writer lookup must use a key equal, under the definition type's equality,
        /// to the static FileDefinition instances stored here.
        /// </summary>
        protected override Dictionary<IHdDataFileDefinition, HdPackageAccess.HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

        //--- IPackageAccess Members -------------------------------------------    
        public override Lantaria.PackageIdentifier Package => GlobalProvider.PackageId;
        /// <summary>
        /// Filled in the constructor with nine data-type keys. A data type absent from this table
        /// has no listed file definitions.
        /// </summary>
        public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

        /// <summary>
        /// Initialized with an empty sequence, so this package offers no repository updaters. The
        /// initializer runs before the constructor body.
        /// </summary>
        public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } = Enumerable.Empty<IHdDataRepositoryUpdater>();
    }
}
