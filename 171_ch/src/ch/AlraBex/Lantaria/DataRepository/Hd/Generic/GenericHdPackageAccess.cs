/*
 * Plugs the generic package into the HD repository by filling the lookup tables the
 * HdPackageAccess base class reads. The tables say which file definitions serve each data type,
 * which reader builder handles a file content identifier and data type, which writer builder a
 * file definition uses, and which updaters migrate stored files. All tables are built once, when
 * the object is created, and this class never changes them afterwards. Ten static file definitions
 * are the shared keys that tie the tables together. Each definition listed for a data type also
 * has a reader entry and a writer entry.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// Package access for the generic package. Every member is a fixed table over the same ten file
/// definitions, so adding a definition means adding it to all four tables consistently.
/// </summary>
public class GenericHdPackageAccess : HdPackageAccess
{
    /// <summary>
    /// Two-level reader table. The outer key is the Guid of a definition's FileContentIdentifier,
    /// and the inner key is the requested data type. For example, the waveform file's Guid leads to
    /// two builders, one for Waveform and one for WaveformPoint, so the same stored file can be
    /// read as either type.
    /// </summary>
    protected override Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
        FileReaderBuilderByFileContentIdentifier { get; }

    /// <summary>
    /// Keyed by the file definition object itself, not by a data type, with one writer builder for
    /// each of the ten definitions. Two definitions that serve the same data type, such as the two
    /// spectrum files, therefore get separate writers.
    /// </summary>
    protected override Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder> FilesWriterByDataType { get; }

    /// <summary>
    /// Expression-bodied, so GenericPackageGlobalProvider.PackageId is read again on each access
    /// rather than captured at construction.
    /// </summary>
    public override PackageIdentifier Package => GenericPackageGlobalProvider.PackageId;

    /// <summary>
    /// Lists the candidate file definitions for each data type. Spectrum and Orbit each have two,
    /// Waveform and WaveformPoint share one, and every other type has exactly one.
    /// </summary>
    public override Dictionary<DataType, IEnumerable<IHdDataFileDefinition>> AvailableDataFilesDefinitionByDataType { get; }

    /// <summary>
    /// Holds one updater per file definition used in the tables, each moving files of that content
    /// identifier from version 1.0 to 2.0. This list is built by the property initializer, which
    /// runs before the constructor body. A definition without an entry here gets no migration.
    /// </summary>
    public override IEnumerable<IHdDataRepositoryUpdater> Updaters { get; } =
    [
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericScalarDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericVectorDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericPhasorDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericWaveformDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericOrbitDataFileDefinition.FileDefinition.FileContentIdentifier),
        new GenericHdRepositoryUpdaterForDataFilesV1ToV2(
            fromFileVersion: new Version(1, 0), toFileVersion: new Version(2, 0),
            GenericFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier)
    ];

    /// <summary>
    /// Assigns the three get-only tables. They can only be set here, so the layout is fixed for the
    /// lifetime of the instance.
    /// </summary>
    public GenericHdPackageAccess()
    {
        // The two spectrum definitions and the two orbit definitions appear together under one
        // data type. Callers looking up Spectrum or Orbit therefore get both files and must tell
        // them apart by definition.
        AvailableDataFilesDefinitionByDataType = new Dictionary<DataType, IEnumerable<IHdDataFileDefinition>>
        {
            { DataType.Scalar, [GenericScalarDataFileDefinition.FileDefinition] },
            { DataType.Vector, [GenericVectorDataFileDefinition.FileDefinition] },
            { DataType.FrequencyLine, [GenericFrequencyLineDataFileDefinition.FileDefinition] },
            { DataType.Phasor, [GenericPhasorDataFileDefinition.FileDefinition] },
            { DataType.Cartesian, [GenericCartesianPairDataFileDefinition.FileDefinition] },
            { DataType.Waveform, [GenericWaveformDataFileDefinition.FileDefinition] },
            { DataType.WaveformPoint, [GenericWaveformDataFileDefinition.FileDefinition] },
            { DataType.Spectrum, [
                GenericSpectrumDataFileDefinition.FileDefinition,
                GenericFullSpectrumDataFileDefinition.FileDefinition
            ] },
            { DataType.Orbit, [
                GenericOrbitDataFileDefinition.FileDefinition,
                GenericFilteredOrbitDataFileDefinition.FileDefinition
            ] }
        };

        // Keys come from FileContentIdentifier.Identifier, while Updaters receives the whole
        // FileContentIdentifier. The collection initializer calls Add, so if two definitions
        // shared a Guid the constructor would throw ArgumentException instead of silently
        // overwriting an entry.
        FileReaderBuilderByFileContentIdentifier =
            new Dictionary<Guid, Dictionary<DataType, IHdDataFilesReaderBuilder>>
            {
                {
                    GenericScalarDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Scalar, new HdScalarDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericVectorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Vector, new GenericVectorDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.FrequencyLine, new GenericFrequencyLineDataFileReaderBuilder()
                        }
                    }
                },
                {
                    GenericPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Phasor, new HdPhasorDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Cartesian, new GenericCartesianPairDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Waveform, new GenericWaveformDataFilesReaderBuilder()
                        },
                        {
                            DataType.WaveformPoint, new WaveformPointDataFilesReaderBuilder()
                        },
                    }
                },
                {
                    GenericSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Spectrum, new HdGenericSpectrumDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Orbit, new GenericOrbitDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Spectrum, new GenericFullSpectrumDataFilesReaderBuilder()
                        }
                    }
                },
                {
                    GenericFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Dictionary<DataType, IHdDataFilesReaderBuilder>
                    {
                        {
                            DataType.Orbit, new GenericFilteredOrbitDataFileReaderBuilder()
                        }
                    }
                }
            };
        
        // Each builder wraps a lambda that passes its seven arguments unchanged to a writer
        // constructor. A new writer instance is created each time a builder is invoked, not once
        // here.
        FilesWriterByDataType = new Dictionary<IHdDataFileDefinition, HdDataFilesWriterBuilder>
        {
            {
                GenericScalarDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // The scalar writer is an Hd-prefixed type, matching the scalar reader side,
                    // which also uses an Hd-prefixed builder instead of a Generic one.
                    return new HdGenericScalarDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericVectorDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // The vector writer is paired with GenericVectorDataFilesReaderBuilder under
                    // the same definition.
                    return new GenericVectorDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericFrequencyLineDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // The frequency-line definition has exactly one writer and one reader, both
                    // under DataType.FrequencyLine.
                    return new GenericFrequencyLineDataFileWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericPhasorDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // Phasor uses HdPhasorDataFilesWriter, consistent with
                    // HdPhasorDataFilesReaderBuilder on the reading side.
                    return new HdPhasorDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericCartesianPairDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // The Cartesian-pair definition is keyed under DataType.Cartesian in the type
                    // table.
                    return new GenericCartesianPairDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericWaveformDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // A single writer covers the waveform definition, even though reading offers
                    // two data types, Waveform and WaveformPoint, for the same file.
                    return new GenericWaveformDataFileWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericSpectrumDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // This writer belongs to the first spectrum definition. Writing is chosen by
                    // definition, so it never collides with the full-spectrum writer even though
                    // both serve DataType.Spectrum.
                    return new GenericSpectrumDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericOrbitDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // This is the orbit writer for the first of the two orbit definitions, chosen
                    // separately from the filtered-orbit writer.
                    return new GenericOrbitDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericFullSpectrumDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // The full-spectrum writer is paired with
                    // GenericFullSpectrumDataFilesReaderBuilder, which is registered under
                    // DataType.Spectrum for this definition's Guid.
                    return new GenericFullSpectrumDataFilesWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            },
            {
                GenericFilteredOrbitDataFileDefinition.FileDefinition, new HdDataFilesWriterBuilder((archive, @lock, mapping, cache, id, options, nameGetter) =>
                {
                    // Last of the ten writers. The filtered-orbit definition mirrors its reader
                    // entry, which is registered under DataType.Orbit.
                    return new GenericFilteredOrbitDataFileWriter(archive, @lock, mapping, cache, id, options, nameGetter);
                })
            }
        };
    }
}
