/*
 * Describes the Dms package to the shared Hd data repository layer by filling the tables that the
 * HdPackageAccess base class exposes through overrides. The constructor builds every table once:
 * the structural updaters, the file definitions offered for each DataType, the reader builders,
 * and the writer builders. It also registers separate reader factories through the base class
 * method RegisterFilesReaderFactory. All overridden collections are get-only, so they are fixed
 * once construction ends, and a change to the supported files means editing the constructor.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesReaders.Internal;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesWriters.Internal;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Dms;

using static ch.AlraBex.Lantaria.DataRepository.Hd.HdPackageAccess;

using PackageIdentifier = ch.AlraBex.Lantaria.PackageIdentifier;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms._6._2;


/// <summary>
/// Fournit les informations d'accès aux fichiers de données dans sont format Hd.
/// </summary>
internal class DmsHdPackageAccess : HdPackageAccess
{
   /// <summary>
   /// Lookup takes two steps: first the Guid from a definition's FileContentIdentifier.Identifier,
   /// then the DataType that is wanted from that file. For example, a full spectrum file's Guid
   /// leads to a single entry that maps DataType.Spectrum to DmsFullSpectrumDataFilesReaderBuilder.
   /// </summary>
   protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>> FileReaderBuilderByFileContentIdentifier { get; }

   /// <summary>
   /// Keyed by the definition object itself rather than by DataType. Each of the ten definitions
   /// named in AvailableDataFilesDefinitionByDataType has an entry here. Each value wraps a lambda
   /// that passes its seven arguments, in the same order, to a new writer of the matching Dms type.
   /// </summary>
   protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

   /// <summary>
   /// Expression-bodied, so DmsGlobalProvider.PackageId is read again on every access rather than
   /// stored.
   /// </summary>
   public override PackageIdentifier Package => DmsGlobalProvider.PackageId;

   /// <summary>
   /// A DataType may map to more than one definition, and one definition may serve more than one
   /// DataType.
   /// </summary>
   public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

   /// <summary>
   /// Holds the structural updaters as a fixed array, in the order they are listed in the
   /// constructor.
   /// </summary>
   public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; }

   /// <summary>
   /// Initializers use Dictionary.Add semantics, so a repeated key in any table below throws
   /// ArgumentException when the instance is built.
   /// </summary>
   public DmsHdPackageAccess()
   {
      // Each GenericHdRepositoryUpdaterForDataFilesV1ToV2 takes a source version, a target version
      // and a content identifier, and the pairs are not always 1.0 to 2.0. The waveform content
      // identifier goes from 5.0 to 6.0, while orbit and spectrum go from 2.0 to 3.0. The waveform
      // entry takes its identifier from DmsDataRepositoryContentIdentifierProvider rather than
      // from a file definition.
      Updaters = new IHdDataRepositoryUpdater[]
      {
         new DmsWaveformDataFileUpdater(),
         new WaveformDataUpdaterToVersion3(),
         new WaveformDataUpdaterToVersion4(),
         new WaveformDataUpdaterToVersion5(),
         new DmsOrbitDataHeaderUpdater(),
         new AddDmsSpectrumDataFormatHeader7600InformationUpdater(),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), DmsScalarDataFileDefinition.FileDefinition.FileContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), DmsVectorDataFileDefinition.FileDefinition.FileContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), DmsFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(1, 0), new Version(2, 0), DmsPhasorDataFileDefinition.FileDefinition.FileContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(5, 0), new Version(6, 0), DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(2, 0), new Version(3, 0), DmsOrbitDataFileDefinition.FileDefinition.FileContentIdentifier),
         new GenericHdRepositoryUpdaterForDataFilesV1ToV2(new Version(2, 0), new Version(3, 0), DmsSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier),
      };

      // Waveform and WaveformPoint share the same waveform definition. Orbit and Spectrum each
      // list two definitions, a plain one and a filtered or full one.
      AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>
      {
         { DataType.Scalar,              new[] {DmsScalarDataFileDefinition.FileDefinition                                     } },
         { DataType.Vector,              new[] {DmsVectorDataFileDefinition.FileDefinition                                     } },
         { DataType.FrequencyLine,       new[] {DmsFrequencyLineDataFileDefinition.FileDefinition                              } },
         { DataType.Phasor,              new[] {DmsPhasorDataFileDefinition.FileDefinition                                     } },
         { DataType.Waveform,            new[] {DmsWaveformDataFileDefinition.FileDefinition                                   } },
         { DataType.WaveformPoint,       new[] {DmsWaveformDataFileDefinition.FileDefinition                                   } },
         { DataType.Orbit,               new[] {DmsOrbitDataFileDefinition.FileDefinition, DmsFilteredOrbitDataFileDefinition.FileDefinition} },
         { DataType.Spectrum,            new[] {DmsSpectrumDataFileDefinition.FileDefinition, DmsFullSpectrumDataFileDefinition.FileDefinition  } },
         { DataType.Cartesian,           new[] {DmsCartesianPairDataFileDefinition.FileDefinition                              } },
      };

      // Register readers
      RegisterFilesReaderFactory(new global::AlraBex.DataRepository.Hd.Dms.DmsWaveformDataFilesReaderFactoryV6());
      // Both V6 and V7 factories are registered for waveform and for waveform point, so each of
      // those kinds has two factories here.
      RegisterFilesReaderFactory(new global::AlraBex.DataRepository.Hd.Dms.DmsWaveformDataFilesReaderFactoryV7());
      RegisterFilesReaderFactory(new global::AlraBex.DataRepository.Hd.Dms.DmsWaveformPointDataFilesReaderFactoryV6());
      RegisterFilesReaderFactory(new global::AlraBex.DataRepository.Hd.Dms.DmsWaveformPointDataFilesReaderFactoryV7());
      // Two orbit factories are registered, one named for the old delta layout with wavelength and
      // one for the delta layout.
      RegisterFilesReaderFactory(new DmsOrbitDataWithWavelengthOldDeltaHdFilesReaderFactory());
      RegisterFilesReaderFactory(new DmsOrbitDataWithDeltaHdFilesReaderFactory());

      // Only eight content identifiers get a builder here. The waveform and plain orbit
      // definitions have no entry, and the factories registered just above are the only reader
      // registrations in this constructor whose names mention those kinds. Every inner dictionary
      // holds exactly one DataType.
      FileReaderBuilderByFileContentIdentifier = new()
      {
         { DmsScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            {
               { DataType.Scalar,      new DmsScalarDataFilesReaderBuilder() },
            }
         },
         { DmsVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            {
               { DataType.Vector,      new DmsVectorDataFilesReaderBuilder() },
            }
         },
         { DmsFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            {
               { DataType.FrequencyLine, new DmsFrequencyLineDataFilesReaderBuilder() },
            }
         },
         { DmsPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            {
               { DataType.Phasor,      new DmsPhasorDataFilesReaderBuilder() },
            }
         },
         { DmsFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            { { DataType.Orbit, new DmsFilteredOrbitDataFilesReaderBuilder() } }
         },
         { DmsSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            { { DataType.Spectrum, new DmsSpectrumDataFilesReaderBuilder() } }
         },
         { DmsCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            { { DataType.Cartesian, new DmsCartesianPairDataFilesReaderBuilder() } }
         },
         { DmsFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
            { { DataType.Spectrum, new DmsFullSpectrumDataFilesReaderBuilder() } }
         },
      };

      // Register writers
      FilesWriterByDataType = new()
      {
         { DmsScalarDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)       => new DmsScalarDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsVectorDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)       => new DmsVectorDataFileWriter(a, l, m, c, id, o, ng)) },
         { DmsFrequencyLineDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)=> new DmsFrequencyLineDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsPhasorDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)       => new DmsPhasorDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsWaveformDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)     => new DmsWaveformDataFileWriter(a, l, m, c, id, o, ng)) },
         { DmsOrbitDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)        => new DmsOrbitDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsFilteredOrbitDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)=> new DmsFilteredOrbitDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsSpectrumDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)     => new DmsSpectrumDataFileWriter(a, l, m, c, id, o, ng)) },
         { DmsCartesianPairDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng)=> new DmsCartesianPairDataFilesWriter(a, l, m, c, id, o, ng)) },
         { DmsFullSpectrumDataFileDefinition.FileDefinition, new((a, l, m, c, id, o, ng) => new DmsFullSpectrumDataFilesWriter(a, l, m, c, id, o, ng)) },
      };
   }
}
