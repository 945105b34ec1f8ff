/*
 * Brings older configuration revisions into line with one source revision and then patches every
 * stored file that refers to the replaced identifiers. Update reads configuration metadata files
 * in reverse sorted order. The first document whose root "value" attribute is "Meta" supplies the
 * hash and configuration ID; each later document whose hash differs is rewritten in place, and
 * each GUID it replaces is recorded in an old-to-new map. That map is the shared state handed to
 * FixData, FixEvents and FixStates once per rewritten revision, then to FixAnalysisParameters and
 * FixDurationCounters once. Those methods overwrite GUIDs at byte offsets or in XML attributes,
 * and rename files whose names carry a mapped GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Holds only read-only lookup tables, so all per-run state lives in locals of Update and is passed
/// between the helper methods as arguments.
/// </summary>
internal class HdRepository6to7UpdaterXMSHD3100 : IHdDataRepositoryUpdater
{
    #region constants

    /// <summary>
    /// FixStates uses this as the row size of every state row; row k starts at header + k × 64.
    /// </summary>
    private const int COMMON_EVENT_ROW_SIZE_PART = 64;
    private const int COMMON_ANALYSIS_PARAMETER_ROW_SIZE_PART = 48;
    /// <summary>
    /// Bytes that FixStates skips before the first state row.
    /// </summary>
    private const int STATE_HEADER_SIZE = 44;
    /// <summary>
    /// The one header size shared by all three event file types in _eventHeaderSizePerFileType.
    /// </summary>
    private const int EVENT_HEADER_SIZE = 44;
    /// <summary>
    /// The one header size shared by every analysis-parameter file type in
    /// _analysisParametersHeaderSizePerFileType.
    /// </summary>
    private const int ANALYSIS_PARAMETERS_HEADER_SIZE = 24;

    #endregion

    #region class members

    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HdRepository6to7UpdaterXMSHD3100));

    /// <summary>
    /// Maps the type GUID at the very start of an event file to its header length. FixEvents uses
    /// the indexer, so a leading GUID that is not one of these three keys throws
    /// KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<Guid, int> _eventHeaderSizePerFileType = new()
    {
        {
            HdAlarmEventsFileV2Format.FileDefinition.FileContentIdentifier.Identifier,
            EVENT_HEADER_SIZE
        },
        {
            HdUserEventsFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            EVENT_HEADER_SIZE
        },
        {
            HdSystemEventsFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            EVENT_HEADER_SIZE
        },
    };

    /// <summary>
    /// Row length per event file type. With header 44 and rows of 66, row k starts at 44 + 66k, so
    /// row k = 2 begins at byte 176.
    /// </summary>
    private readonly Dictionary<Guid, int> _eventRowSizePerFileType = new()
    {
        {
            HdAlarmEventsFileV2Format.FileDefinition.FileContentIdentifier.Identifier,
            66
        },
        {
            HdUserEventsFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            66
        },
        {
            HdSystemEventsFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            64
        },
    };

    /// <summary>
    /// Header length per analysis-parameter file type. FixAnalysisParameters reads it with
    /// TryGetValue, so an unknown type is logged rather than thrown.
    /// </summary>
    private readonly Dictionary<Guid, int> _analysisParametersHeaderSizePerFileType = new()
    {
        {
            HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdScalarAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdSpectrumAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdVectorAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
        {
            HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            ANALYSIS_PARAMETERS_HEADER_SIZE
        },
    };

    /// <summary>
    /// Row length per analysis-parameter file type. For the phasor type (header 24, rows of 60),
    /// row k = 3 starts at byte 204 and its GUID is read at 212.
    /// </summary>
    private readonly Dictionary<Guid, int> _analysisParametersRowSizePerFileType = new()
    {
        {
            HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            56
        },
        {
            HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            56
        },
        {
            HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            56
        },
        {
            HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            60
        },
        {
            HdScalarAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            52
        },
        {
            HdSpectrumAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            57
        },
        {
            HdVectorAnalysisParametersFileFormat.FileDefinition.FileContentIdentifier.Identifier,
            56
        },
        {
            HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier,
            56
        },
    };

    #endregion

    public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs>? UpdateProgressChanged;

    #region structural updater members

    /// <summary>
    /// The version this step starts from; Update writes ToVersion into the repository when it
    /// finishes.
    /// </summary>
    public Version FromVersion { get; } = new Version(2, 1);

    public Version ToVersion { get; } = new Version(2, 2);

    /// <summary>
    /// This step declares no prerequisite updaters.
    /// </summary>
    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new();

    public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

    #endregion structural updater members

    #region structural updater methods

    /// <summary>
    /// Returns true whenever it completes. Every inconsistency it detects itself either throws
    /// InvalidOperationException or is logged and skipped, so callers see either success or an
    /// exception.
    /// </summary>
    public bool Update(IHdDataRepository dataRepository)
    {
        // Matches configuration metadata names made of the measurement data prefix, an 8-digit
        // group, three two-digit groups each followed by a dash, three digits, a GUID-shaped
        // token, one of Acquisition, Archiving or Computation, a 40-character hash token, then the
        // separator and the duration counter extension.
        var configRegex =
            new Regex(
                $@"{MeasurementDataFileDefinition.MeasurementDataFileName}__(\d){{8}}_((\d){{2}}-){{3}}(\d){{3}}__(\w){{8}}-(\w){{4}}-(\w){{4}}-(\w){{4}}-(\w){{12}}__(Acquisition|Archiving|Computation)__ConfigurationMetadataFileHash_(\w){{40}}{HdConstants.FileNameSeparator}{HdConstants.DurationCounterExtension}");

        var allConfigFileNames = dataRepository
            .FilesArchive.GetFilesList(MeasurementDataFileDefinition.MeasurementDataFileName).Where(f =>
                configRegex.IsMatch(f))
            .ToList();

        // Sorts the names in string order, so the backward loop below visits the name that sorts
        // last first; that document normally becomes the source of the hash and ID.
        allConfigFileNames.Sort();

        // Revision numbers of the documents whose hash was replaced. Each one later drives a pass
        // of FixData, FixEvents and FixStates.
        var revisionsNeedingFix = new List<int>();

        // Hash and ID copied into the other revisions. A null hash means no source document has
        // been read yet, and that selects the inspection branch of the loop.
        string? configHashStringWithFix = null;
        var configIdWithFix = Guid.Empty;
        // Set when the source's ConfigIdo id is an integer rather than a GUID. After that, any
        // revision whose hash differs throws, and the per-file passes are skipped.
        var wasConfigAlreadyUpdated = false;
        // Holds the "MonitoringConfig" document seen before the source is found. Its attributes,
        // document and file name are kept so it can be rewritten after the loop, once the hash is
        // known.
        XmlAttribute? configHashAttributeWithFix = null;
        XmlAttribute? configIdAttributeWithFix = null;
        XmlDocument? configDocumentWithFix = null;
        string? configFileNameWithFix = null;

        // Old GUID to replacement GUID, read by every later pass. Each insert checks ContainsKey
        // first, so only the first mapping recorded for a key is kept.
        var fixedIds = new Dictionary<Guid, Guid>();
        for (var i = allConfigFileNames.Count - 1; i >= 0; i--)
        {
            var configFileName = allConfigFileNames[i];
            var xmlDocument = new XmlDocument();

            // A file that cannot be opened is skipped without logging and takes no part in the
            // run.
            if (!dataRepository.FilesArchive.TryOpenFile(configFileName, out var stream, out _))
            {
                continue;
            }

            // Disposed at the end of each iteration. The writers of the rewrite branch are
            // disposed at the end of that inner block, which flushes their output into this stream
            // before it closes.
            using var configStream = stream;
            using var sr = new StreamReader(stream, Encoding.UTF8);
            // ReSharper disable once UseAwaitUsing
            xmlDocument.Load(sr);

            if (configHashStringWithFix == null)
            {
                // 1- Retrieve Hash and insert it in each other revisions
                var meta = xmlDocument.SelectSingleNode("/*");
                // The root is recognized by its "value" attribute, not by its element name. While
                // no source has been found, a root matching neither "Meta" nor "MonitoringConfig"
                // is left untouched.
                if (meta?.Attributes?["value"].Value == "Meta")
                {
                    var attribute1 = xmlDocument.SelectSingleNode("/Meta/ConfigurationHash/Hash")?.Attributes?["value"];
                    if (attribute1 == null)
                    {
                        throw new InvalidOperationException("The Hash hasn't been found");
                    }

                    // Once this is set, the search ends and all later files go to the rewrite
                    // branch.
                    configHashStringWithFix = attribute1.Value;

                    var attribute2 = xmlDocument.SelectSingleNode("/Meta/ConfigIdo")?.Attributes?["id"];
                    if (attribute2 == null)
                    {
                        throw new InvalidOperationException("The Hash hasn't been found");
                    }

                    // A parsed GUID becomes the replacement ID. The continue skips the source
                    // document itself, so it is never rewritten.
                    if (Guid.TryParse(attribute2.Value, out configIdWithFix))
                    {
                        continue;
                    }

                    // If this is not a valid Guid, maybe the config was already updated to XMSHD3101, let's check if it is an int before throwing an exception
                    if (int.TryParse(attribute2.Value, out _))
                    {
                        // The hash is already set, so the remaining files still enter the rewrite
                        // branch, where any hash mismatch now throws.
                        wasConfigAlreadyUpdated = true;
                        continue;
                    }

                    throw new InvalidOperationException("The Sync Id is not a Guid -nor an Integer-, weird..");
                }

                if (meta?.Attributes?["value"].Value == "MonitoringConfig")
                {
                    // Only recorded here; its hash is compared and replaced after the loop. If
                    // several such documents come before the source, the one visited last replaces
                    // the earlier ones.
                    configFileNameWithFix = configFileName;
                    configDocumentWithFix = xmlDocument;

                    var attribute1 = xmlDocument.SelectSingleNode("/Meta/ConfigurationHash/Hash")?.Attributes?["value"];
                    if (attribute1 == null)
                    {
                        throw new InvalidOperationException("The Sync root hasn't been found");
                    }

                    configHashAttributeWithFix = attribute1;
                    var attribute2 = xmlDocument.SelectSingleNode("/Meta/ConfigIdo")?.Attributes?["id"];
                    if (attribute2 == null)
                    {
                        throw new InvalidOperationException("The Sync root hasn't been found");
                    }

                    configIdAttributeWithFix = attribute2;
                }
            }
            else
            {
                // Fix the hash if it doesn't match
                using var sw = new StreamWriter(stream, Encoding.UTF8);
                var attribute1 = xmlDocument.SelectSingleNode("/Meta/ConfigurationHash/Hash")?.Attributes?["value"];
                // With no hash attribute, the file is logged and left as it is, and its revision
                // is not recorded.
                if (attribute1 == null)
                {
                    _logger.Error($"File: {configFileName} is probably corrupted!", Array.Empty<object>());
                    // try to fix it by continuing the loop
                    continue;
                }

                // A matching hash means the revision already agrees with the source, so it is
                // neither recorded nor saved.
                if (attribute1.Value != configHashStringWithFix)
                {
                    if (wasConfigAlreadyUpdated)
                    {
                        throw new InvalidOperationException("A revision config was updated but not all of them");
                    }

                    var attribute2 = xmlDocument.SelectSingleNode("/Meta/Revision/Integer")?.Attributes?["value"];
                    if (attribute2 == null)
                    {
                        _logger.Error($"File: {configFileName} is probably corrupted!", Array.Empty<object>());
                        // try to fix it by continuing the loop
                        continue;
                    }

                    // A revision value that is not an integer skips the file silently, before any
                    // attribute is changed.
                    if (!int.TryParse(attribute2.Value, out var revision))
                    {
                        continue;
                    }

                    // The revision is recorded before the later checks. It therefore stays listed
                    // even when a missing ConfigIdo or node list stops its document from being
                    // saved.
                    revisionsNeedingFix.Add(revision);

                    attribute1.Value = configHashStringWithFix;

                    var attribute3 = xmlDocument.SelectSingleNode("/Meta/ConfigIdo")?.Attributes?["id"];
                    if (attribute3 == null)
                    {
                        _logger.Error($"File: {configFileName} is probably corrupted!", Array.Empty<object>());
                        // try to fix it by continuing the loop
                        continue;
                    }

                    // Maps the document's old configuration ID to the source ID. A non-GUID value
                    // is still overwritten, but gets no map entry.
                    if (Guid.TryParse(attribute3.Value, out var configIdThatNeedFix) && !fixedIds.ContainsKey(configIdThatNeedFix))
                    {
                        fixedIds.Add(configIdThatNeedFix, configIdWithFix);
                    }

                    attribute3.Value = configIdWithFix.ToString("D");

                    // Fix missed configId when durationcounter activesession id changed
                    var nodeList = xmlDocument.SelectNodes("/Meta/GlobalDuration/DurationCounter");
                    if (nodeList == null)
                    {
                        _logger.Error($"File: {configFileName} is probably corrupted!", Array.Empty<object>());
                        // try to fix it by continuing the loop
                        continue;
                    }

                    // Each DurationCounter id is rebuilt from the source ID and the integer part
                    // taken from the old ID through IntegerToGuidHelper. Counters with no id, or
                    // with a non-GUID id, are logged and left alone.
                    foreach (XmlNode node in nodeList)
                    {
                        var idAttribute = node?.Attributes?["id"];
                        if (idAttribute is null)
                        {
                            var idType = node?.Attributes?["idType"]?.Value;
                            _logger.Trace("Reading " + (idType ?? "unknown") + " duration counter");
                            continue;
                        }

                        if (!Guid.TryParse(idAttribute.Value, out var currentId))
                        {
                            var idType = node!.Attributes?["idType"]?.Value;
                            _logger.Error("Reading " + (idType ?? "unknown") + " duration counter id", Array.Empty<object>());
                            continue;
                        }

                        // An id already equal to the source ID needs no change and adds no
                        // mapping.
                        if (currentId.Equals(configIdWithFix))
                        {
                            continue;
                        }

                        var integer = IntegerToGuidHelper.RetrieveNodeId(currentId);
                        var currentFixedId = IntegerToGuidHelper.Concat(configIdWithFix, integer);
                        // If rebuilding gives back the same GUID, the id already has the target
                        // value and no mapping is added.
                        if (currentFixedId.Equals(currentId))
                        {
                            continue;
                        }

                        // The mapping lets the binary passes and FixDurationCounters replace this
                        // same GUID wherever else it is stored.
                        if (!fixedIds.ContainsKey(currentId))
                        {
                            fixedIds.Add(currentId, currentFixedId);
                        }

                        idAttribute.Value = currentFixedId.ToString("D");
                    }

                    // Fix also id match up if within history
                    nodeList = xmlDocument.SelectNodes("/Meta/Monitorings/Monitoring");
                    if (nodeList == null)
                    {
                        _logger.Error($"File: {configFileName} is probably corrupted!", Array.Empty<object>());
                        // try to fix it by continuing the loop
                        continue;
                    }

                    // Applies the same rebuild to each Monitoring sourceId, but without the early
                    // check for an id equal to the source ID.
                    foreach (var textDataFileNotCasted in nodeList)
                    {
                        var textDataFile = (XmlNode)textDataFileNotCasted;

                        var idAttribute = textDataFile?.Attributes?["sourceId"];
                        if (idAttribute is null)
                        {
                            _logger.Error("Monitoring sender registration  source id attribute is missing", Array.Empty<object>());
                            continue;
                        }

                        if (!Guid.TryParse(idAttribute.Value, out var currentId))
                        {
                            _logger.Error("Reading Monitoring sender registration source id", Array.Empty<object>());
                            continue;
                        }

                        var integer = IntegerToGuidHelper.RetrieveNodeId(currentId);
                        var currentFixedId = IntegerToGuidHelper.Concat(configIdWithFix, integer);
                        if (currentFixedId.Equals(currentId))
                        {
                            continue;
                        }

                        if (!fixedIds.ContainsKey(currentId))
                        {
                            fixedIds.Add(currentId, currentFixedId);
                        }

                        idAttribute.Value = currentFixedId.ToString("D");
                    }

                    // Recomputes the hash stored in the document after the edits; the attribute
                    // name passed to StructureUpdaterManager is "MetaFileHash".
                    StructureUpdaterManager.ResetHash(xmlDocument, "MetaFileHash");

                    // Write the document to the stream
                    stream!.Position = 0;
                    stream.SetLength(0);
                    // Writes the XML declaration, UTF-8 and indented output; the same settings are
                    // used for every XML file this class saves.
                    var settings = new XmlWriterSettings { OmitXmlDeclaration = false, Encoding = Encoding.UTF8, Indent = true };
                    using var writer = XmlWriter.Create(sw, settings);
                    xmlDocument.Save(writer);
                }
            }
        }

        // Runs only when a MonitoringConfig document was recorded and its hash still differs from
        // the source hash.
        if (configHashAttributeWithFix != null && configHashAttributeWithFix.Value != configHashStringWithFix)
        {
            if (wasConfigAlreadyUpdated)
            {
                throw new InvalidOperationException("A revision config was updated but not all of them");
            }

            // Fix the hash and the config id of the initial MonitoringConfig document and save it
            configHashAttributeWithFix.Value = configHashStringWithFix;
            // The integer-ID case has already thrown just above, so configIdWithFix holds the
            // parsed source GUID here.
            configIdAttributeWithFix!.Value = configIdWithFix.ToString("D");

            // Save the modified value
            if (dataRepository.FilesArchive.TryOpenFile(configFileNameWithFix!, out var stream6, out _))
            {
                // The file is reopened because the stream it was loaded from was disposed at the
                // end of its loop iteration; the document kept in memory is what gets written.
                using var configStream = stream6;
                using var sw = new StreamWriter(stream6, Encoding.UTF8);

                StructureUpdaterManager.ResetHash(configDocumentWithFix!, "MetaFileHash");

                // Write the document to the stream
                stream6.Position = 0;
                stream6.SetLength(0);
                var settings = new XmlWriterSettings { OmitXmlDeclaration = false, Encoding = Encoding.UTF8, Indent = true };
                using (var writer = XmlWriter.Create(sw, settings))
                {
                    configDocumentWithFix!.Save(writer);
                }
            }
        }

        // When the source already uses an integer ID, the file passes are skipped entirely, but
        // the version is still raised below.
        if (!wasConfigAlreadyUpdated)
        {
            // No rewritten revision means no GUID needs replacing, so every file pass is skipped.
            if (revisionsNeedingFix.Count > 0)
            {
                // Revisions are handled in the order they were recorded. Analysis parameters and
                // duration counters are not tied to a revision, so their passes run once after
                // this loop.
                for (var i = 0; i < revisionsNeedingFix.Count; i++)
                {
                    var revisionNeedingFix = revisionsNeedingFix[i];
                    FixData(dataRepository, revisionNeedingFix, fixedIds);
                    FixEvents(dataRepository, revisionNeedingFix, fixedIds);
                    FixStates(dataRepository, revisionNeedingFix, fixedIds);
                }

                FixAnalysisParameters(dataRepository, fixedIds);
                FixDurationCounters(dataRepository, fixedIds);
            }
        }
        else
        {
            _logger.Debug("This revision did not need the structural updater to be run anymore", Array.Empty<object>());
        }

        // Set on every path that returns, including when nothing was rewritten.
        dataRepository.DataRepositoryVersion = ToVersion;
        return true;
    }

    /// <summary>
    /// For each data file of one revision, overwrites the GUID at byte offset 24 when fixedIds maps
    /// it. When it does, the method also renames the file and its variable-size part so that name
    /// segment 2 carries the new GUID.
    /// </summary>
    private void FixData(IHdDataRepository dataRepository, int revision, Dictionary<Guid, Guid> fixedIds)
    {
        // Matches the revision number, two underscores, then two GUID-shaped tokens each followed
        // by the separator; history statistics files are filtered out below.
        var regexString = $@"{revision}__(\w){{8}}-(\w){{4}}-(\w){{4}}-(\w){{4}}-(\w){{12}}{HdConstants.FileNameSeparator}(\w){{8}}-(\w){{4}}-(\w){{4}}-(\w){{4}}-(\w){{12}}{HdConstants.FileNameSeparator}";
        var configRegex = new Regex(regexString);

        var allDataFileNames = dataRepository
            .FilesArchive.GetFilesList(MeasurementDataFileDefinition.MeasurementDataFileName).Where(f =>
                configRegex.IsMatch(f) && !f.Contains(HdConstants.HistoryStatisticsExtension)).ToList();

        foreach (var dataFileName in allDataFileNames)
        {
            // Stays Guid.Empty unless a mapping is applied. TryGetValue also sets it to Guid.Empty
            // on a miss, so an empty value below means nothing was written and the file is not
            // renamed.
            var idWithFix = Guid.Empty;
            if (dataRepository.FilesArchive.TryOpenFile(dataFileName, out var stream, out _))
            {
                using var configStream = stream;
                // leaveOpen is true, so disposing the reader and writer does not close the stream;
                // configStream owns it.
                using var br = new BinaryReader(stream, Encoding.ASCII, true);
                using var bw = new BinaryWriter(stream, Encoding.ASCII, true);

                // This pass reads the GUID at offset 24, then seeks back to the same offset so the
                // replacement is written over it in place.
                stream.Seek(24, SeekOrigin.Begin);
                if (HdHelper.TryDeserializeGuid(br, out var currentId))
                {
                    if (fixedIds.TryGetValue(currentId, out idWithFix))
                    {
                        stream.Seek(24, SeekOrigin.Begin);
                        HdHelper.SerializeGuid(bw, idWithFix);
                    }
                    else
                    {
                        _logger.Trace("USOBGN-DR Updater: Id not matching any fixed one", Array.Empty<object>());
                    }
                }
            }

            // Reached after the using block has disposed the stream, so the move happens only once
            // the file is closed.
            if (Guid.Empty.Equals(idWithFix))
            {
                continue;
            }

            var extension = Path.GetExtension(dataFileName);
            var directory = Path.GetDirectoryName(dataFileName) ?? string.Empty;
            var fileNameWithFix = Path.GetFileNameWithoutExtension(dataFileName).Split($"{HdConstants.FileNameSeparator}");
            if (fileNameWithFix is null)
            {
                throw new InvalidOperationException("Null Value after Split() should not happen");
            }

            // Index 2 must exist: a name that splits into fewer than three parts throws
            // IndexOutOfRangeException.
            fileNameWithFix[2] = idWithFix.ToString("D");
            var newFileName = directory + HdConstants.FileNamePathSeparator + string.Join(HdConstants.FileNameSeparator, fileNameWithFix) + extension;
            dataRepository.FilesArchive.MoveFile(dataFileName, newFileName);

            // The variable-size part is looked up by the original name, after the main file has
            // already been moved. Its returned name is split and rejoined as is, without adding a
            // directory or handling an extension.
            if (StructuralUpdaterHelper.TryFindDataFileVariableSizePart(dataRepository, directory,
                    Path.GetFileName(dataFileName), out var variableSizePartFileName))
            {
                fileNameWithFix = variableSizePartFileName.Split($"{HdConstants.FileNameSeparator}");
                fileNameWithFix[2] = idWithFix.ToString("D");
                newFileName = string.Join(HdConstants.FileNameSeparator, fileNameWithFix);

                dataRepository.FilesArchive.MoveFile(variableSizePartFileName, newFileName);
            }
        }
    }

    /// <summary>
    /// Event files are not renamed; only the GUID in each row is replaced in place.
    /// </summary>
    private void FixEvents(IHdDataRepository dataRepository, int revision, Dictionary<Guid, Guid> fixedIds)
    {
        // Matches the revision number, two underscores, one GUID-shaped token and the separator.
        var regexString = $@"{revision}__\w{{8}}-\w{{4}}-\w{{4}}-\w{{4}}-\w{{12}}{HdConstants.FileNameSeparator}";
        var configRegex = new Regex(regexString);

        var allEventFileNames = dataRepository
            .FilesArchive.GetFilesList(Hd.HdEventsFiles.FileDefinition.FileName).Where(f =>
                configRegex.IsMatch(f) && !f.Contains(HdConstants.HistoryStatisticsExtension)).ToList();

        foreach (var eventFileName in allEventFileNames)
        {
            if (dataRepository.FilesArchive.TryOpenFile(eventFileName, out var stream, out _))
            {
                using var configStream = stream;
                using var br = new BinaryReader(stream, Encoding.ASCII, true);
                using var bw = new BinaryWriter(stream, Encoding.ASCII, true);

                // The file's first GUID identifies its event type and selects the header and row
                // sizes.
                if (HdHelper.TryDeserializeGuid(br, out var fileTypeId))
                {
                    var eventHeaderSize = _eventHeaderSizePerFileType[fileTypeId];
                    var rowSize = _eventRowSizePerFileType[fileTypeId];

                    // Counts whole rows after the header and drops a trailing partial row. For
                    // length 252, header 44 and rows of 66: (252 − 208 % 66 − 44) / 66 = (252 − 10
                    // − 44) / 66 = 3. A file shorter than its header gives a negative remainder in
                    // C#: for length 30 it is (30 + 14 − 44) / 66 = 0 rows.
                    var rowsLength = (stream.Length - (stream.Length - eventHeaderSize) % rowSize - eventHeaderSize) / rowSize;
                    stream.Seek(eventHeaderSize, SeekOrigin.Begin);
                    for (var k = 0; k < rowsLength; k++)
                    {
                        // Reads the GUID at byte 8 of each row; row k = 2 with header 44 and rows
                        // of 66 is read at 44 + 132 + 8 = 184.
                        var sessionIdPosition = eventHeaderSize + k * rowSize + 8;
                        stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                        if (HdHelper.TryDeserializeGuid(br, out var currentId))
                        {
                            if (fixedIds.TryGetValue(currentId, out var idWithFix))
                            {
                                stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                                HdHelper.SerializeGuid(bw, idWithFix);
                                // Every iteration seeks explicitly, so the loop never depends on
                                // where the previous read or write left the position.
                                continue;
                            }

                            // An unmapped GUID is kept as it is and only trace-logged.
                            _logger.Trace("USOBVM-DR Updater: Id not matching any fixed one", Array.Empty<object>());
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Performs the same in-place row rewrite as FixEvents, but state files have one fixed layout,
    /// so no type GUID is read or looked up.
    /// </summary>
    private void FixStates(IHdDataRepository dataRepository, int revision, Dictionary<Guid, Guid> fixedIds)
    {
        var regexString = $@"{revision}__\w{{8}}-\w{{4}}-\w{{4}}-\w{{4}}-\w{{12}}{HdConstants.FileNameSeparator}";
        var configRegex = new Regex(regexString);

        var allStateFileNames = dataRepository
            .FilesArchive.GetFilesList(Hd.HdStatesFiles.FileDefinition.FileName).Where(f =>
                configRegex.IsMatch(f)).ToList();

        foreach (var stateFileName in allStateFileNames)
        {
            if (dataRepository.FilesArchive.TryOpenFile(stateFileName, out var stream, out _))
            {
                using var configStream = stream;
                using var br = new BinaryReader(stream, Encoding.ASCII, true);
                using var bw = new BinaryWriter(stream, Encoding.ASCII, true);

                const int eventHeaderSize = STATE_HEADER_SIZE;
                const int eventRowSize = COMMON_EVENT_ROW_SIZE_PART;
                // Uses the same whole-row count as FixEvents, with a header of 44 and rows of 64.
                var rowsLength = (stream.Length - (stream.Length - eventHeaderSize) % eventRowSize - eventHeaderSize) / eventRowSize;
                stream.Seek(eventHeaderSize, SeekOrigin.Begin);
                for (var k = 0; k < rowsLength; k++)
                {
                    // Reads the GUID at byte 16 of each row; row k = 1 is read at 44 + 64 + 16 =
                    // 124.
                    var sessionIdPosition = eventHeaderSize + k * COMMON_EVENT_ROW_SIZE_PART + 16;
                    stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                    if (HdHelper.TryDeserializeGuid(br, out var currentId))
                    {
                        if (fixedIds.TryGetValue(currentId, out var idWithFix))
                        {
                            stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                            HdHelper.SerializeGuid(bw, idWithFix);
                            continue;
                        }

                        _logger.Trace("USOBWR-DR Updater: Id not matching any fixed one", Array.Empty<object>());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs once across all revisions. It rewrites row GUIDs in each matching analysis-parameter
    /// file, then renames any file whose name segment 1 is a mapped GUID, together with its
    /// variable-size part.
    /// </summary>
    private void FixAnalysisParameters(IHdDataRepository dataRepository, Dictionary<Guid, Guid> fixedIds)
    {
        // Matches "Sets", the separator, a GUID-shaped token and the separator again.
        var configRegex = new Regex($@"Sets{HdConstants.FileNameSeparator}(\w){{8}}-(\w){{4}}-(\w){{4}}-(\w){{4}}-(\w){{12}}{HdConstants.FileNameSeparator}");

        var allAnalysisParameterFileNames = dataRepository.FilesArchive.GetFilesList(HdConstants.AnalysisParameterFolderName)
            .Where(f => configRegex.IsMatch(f) && !f.Contains(HdConstants.HistoryStatisticsExtension)).ToList();

        foreach (var analysisParameterFileName in allAnalysisParameterFileNames)
        {
            if (dataRepository.FilesArchive.TryOpenFile(analysisParameterFileName, out var stream, out _))
            {
                using var configStream = stream;
                using var br = new BinaryReader(stream, Encoding.ASCII, true);
                using var bw = new BinaryWriter(stream, Encoding.ASCII, true);
                // Both tables must know the leading type GUID. Otherwise the rows are left
                // untouched and an error is logged, but the rename step below still runs.
                if (HdHelper.TryDeserializeGuid(br, out var fileTypeId) && _analysisParametersHeaderSizePerFileType.TryGetValue(fileTypeId, out var analysisParametersHeaderSize) &&
                    _analysisParametersRowSizePerFileType.TryGetValue(fileTypeId, out var analysisParametersRowSize))
                {
                    // Uses the same whole-row count. A phasor file of 331 bytes gives (331 − 307 %
                    // 60 − 24) / 60 = (331 − 7 − 24) / 60 = 5 rows.
                    var rowsLength = (stream.Length - (stream.Length - analysisParametersHeaderSize) % analysisParametersRowSize -
                                      analysisParametersHeaderSize) / analysisParametersRowSize;
                    stream.Seek(analysisParametersHeaderSize, SeekOrigin.Begin);
                    for (var k = 0; k < rowsLength; k++)
                    {
                        // Reads the GUID at byte 8 of each row, as in event files.
                        var sessionIdPosition = analysisParametersHeaderSize + k * analysisParametersRowSize + 8;
                        stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                        if (HdHelper.TryDeserializeGuid(br, out var currentRowId))
                        {
                            if (fixedIds.TryGetValue(currentRowId, out var rowIdWithFix))
                            {
                                stream.Seek(sessionIdPosition, SeekOrigin.Begin);
                                HdHelper.SerializeGuid(bw, rowIdWithFix);
                                continue;
                            }

                            _logger.Trace("USOBTF-DR Updater: Id not matching any fixed one", Array.Empty<object>());
                        }
                    }
                }
                else
                {
                    _logger.Error("USOBLN-DR Updater: Unknown file type ? Check the UsingObjects", Array.Empty<object>());
                }
            }

            // Update Id in file name
            var extension = Path.GetExtension(analysisParameterFileName);
            // Renaming depends only on the name, so it happens even when the file could not be
            // opened or its type was unknown.
            var directory = Path.GetDirectoryName(analysisParameterFileName) ?? string.Empty;
            var fileNameParts = Path.GetFileNameWithoutExtension(analysisParameterFileName).Split($"{HdConstants.FileNameSeparator}");
            if (fileNameParts is null)
            {
                throw new InvalidOperationException("Null Value after Split() should not happen");
            }

            // Segment 1 of the name holds the ID. Analysis-parameter names use the unbraced "D"
            // format, like data and counter names.
            if (Guid.TryParse(fileNameParts[1], out var currentId) && fixedIds.TryGetValue(currentId, out var idWithFix))
            {
                fileNameParts[1] = idWithFix.ToString("D");
                var newFileName = directory + HdConstants.FileNamePathSeparator + string.Join(HdConstants.FileNameSeparator, fileNameParts) + extension;
                dataRepository.FilesArchive.MoveFile(analysisParameterFileName, newFileName);

                // The lookup uses the analysis-parameter folder and the original file name. Only
                // segment 1 of the returned name changes; its other parts are kept.
                if (StructuralUpdaterHelper.TryFindAnalysisParameterFileVariableSizePart(dataRepository, HdConstants.AnalysisParameterFolderName,
                        Path.GetFileName(analysisParameterFileName),
                        out var variableSizePartFileName))
                {
                    fileNameParts = variableSizePartFileName.Split($"{HdConstants.FileNameSeparator}");
                    fileNameParts[1] = idWithFix.ToString("D");
                    newFileName = string.Join(HdConstants.FileNameSeparator, fileNameParts);

                    dataRepository.FilesArchive.MoveFile(variableSizePartFileName, newFileName);
                }
            }
            else
            {
                // A name whose segment 1 is not a mapped GUID stays as it is.
                _logger.Error("USOBSD-DR Unknown Id ?", Array.Empty<object>());
            }
        }
    }

    /// <summary>
    /// Replaces mapped sourceId attributes in each duration-counter XML file and always re-saves
    /// the file with a recomputed hash. It then renames the file when name segment 1 is a mapped
    /// GUID.
    /// </summary>
    private void FixDurationCounters(IHdDataRepository dataRepository, Dictionary<Guid, Guid> fixedIds)
    {
        // The prefix group is optional, so any name containing the extension matches, with or
        // without the prefix.
        var configRegex = new Regex(
            $@"(_timeCounterMetadata{HdConstants.FileNameSeparator})?{HdConstants.DurationCounterExtension}"); // use new regex to also include the old

        var allDurationCounterXmlFileNames = dataRepository.FilesArchive.GetFilesList(HdConstants.DurationCounterExtension)
            .Where(f => configRegex.IsMatch(f) && !f.Contains(HdConstants.HistoryStatisticsExtension)).ToList();

        foreach (var durationCounterXmlFileName in allDurationCounterXmlFileNames)
        {
            if (dataRepository.FilesArchive.TryOpenFile(durationCounterXmlFileName, out var stream, out _))
            {
                using var configStream = stream;
                using var sr = new StreamReader(stream, Encoding.UTF8);
                using var sw = new StreamWriter(stream, Encoding.UTF8);
                var document = new XmlDocument();
                document.Load(sr);

                // The absolute path selects only a root element named DurationCounter;
                // DurationCounter elements nested deeper are not visited.
                var nodeList = document.SelectNodes("/DurationCounter");
                if (nodeList is not null)
                {
                    foreach (XmlNode? node in nodeList)
                    {
                        // The attribute changes only when it is present, parses as a GUID and has
                        // a mapping.
                        if (node?.Attributes?["sourceId"] is XmlAttribute { } sourceIdAttribute && Guid.TryParse(sourceIdAttribute.Value, out var currentSourceId) && fixedIds.TryGetValue(currentSourceId, out var fixedSourceId))
                        {
                            sourceIdAttribute.Value = fixedSourceId.ToString("D");
                        }
                    }
                }

                // The hash is reset and the file rewritten even when no attribute changed.
                StructureUpdaterManager.ResetHash(document, "DurationCounterHash");
                // Write the document to the stream
                stream.Position = 0;
                // Truncating after rewinding makes the saved document replace all of the old
                // bytes.
                stream.SetLength(0);
                var settings = new XmlWriterSettings { OmitXmlDeclaration = false, Encoding = Encoding.UTF8, Indent = true };
                // The inner block disposes the XmlWriter first, flushing into sw; sw and the
                // stream are disposed afterwards with the enclosing scope.
                using (var writer = XmlWriter.Create(sw, settings))
                {
                    document.Save(writer);
                }
            }

            // Update Id in file name
            var extension = Path.GetExtension(durationCounterXmlFileName);
            // The rename is built from the name alone, after the stream above has been closed.
            var directory = Path.GetDirectoryName(durationCounterXmlFileName) ?? string.Empty;
            var fileNameParts = Path.GetFileNameWithoutExtension(durationCounterXmlFileName).Split($"{HdConstants.FileNameSeparator}");
            if (fileNameParts is null)
            {
                throw new InvalidOperationException("Null Value after Split() should not happen");
            }

            // Segment 1 holds the ID, as in analysis-parameter names. A name without a separator
            // splits into one part, so this index throws.
            if (Guid.TryParse(fileNameParts[1], out var currentId) && fixedIds.TryGetValue(currentId, out var idWithFix))
            {
                fileNameParts[1] = idWithFix.ToString("D");
                var newFileName = directory + HdConstants.FileNamePathSeparator + string.Join(HdConstants.FileNameSeparator, fileNameParts) + extension;
                dataRepository.FilesArchive.MoveFile(durationCounterXmlFileName, newFileName);
            }
            else
            {
                // A name without a mapped GUID in segment 1 is logged and keeps its name.
                _logger.Error("USOBLD-DR Unknown Id ?", Array.Empty<object>());
            }
        }
    }

    #endregion
}
