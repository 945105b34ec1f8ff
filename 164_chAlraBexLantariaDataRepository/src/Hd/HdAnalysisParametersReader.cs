/*
 * Reads analysis-parameter items from a files archive through a files mapping. Each read looks up
 * the file mapping for a configuration node, picks a reader builder through
 * HdAnalysisParametersProvider.GetFileReaderBuilder from the mapping's file type identifier, and
 * opens a file reader that receives a lock created for that node. Every file reader is disposed
 * once reading ends. Single-item and per-node reads run to completion, while reads per type are
 * produced lazily.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using AnalysisParameter = ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using IAnalysisParameterItem = ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.IAnalysisParameterItem;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

public abstract class HdAnalysisParametersReader : IAnalysisParametersReader
{
    /// <summary>
    /// All three dependencies are required. A null argument throws ArgumentNullException, naming
    /// that argument.
    /// </summary>
    protected HdAnalysisParametersReader(IFilesArchive filesArchive, IFilesLocker<AnalysisParameterLockIdentifier> filesLocker, IHdAnalysisParametersFilesMapping filesMapping)
    {
        _filesArchive = filesArchive ?? throw new ArgumentNullException("filesArchive");
        _filesLocker = filesLocker ?? throw new ArgumentNullException("filesLocker");
        _filesMapping = filesMapping ?? throw new ArgumentNullException("filesMapping");
    }

    /// <summary>
    /// Reads at most one item: the reader is created with the definition id as a filter, and the
    /// first TryRead result is returned. The type argument takes no part in the lookup. When the
    /// node has no mapping, the out item is null and the result is false.
    /// </summary>
    public bool TryRead(AnalysisParameter.AnalysisParameterType type, Guid configurationNodeId, Guid definitionId, out IAnalysisParameterItem analysisParameterItem)
    {
        IHdAnalysisParametersFileReader fileReader;
        if (TryGetSubDataReader(configurationNodeId, definitionId, out fileReader))
        {
            bool result;
            using (fileReader)
            {
                result = fileReader.TryRead(out analysisParameterItem);
            }
            return result;
        }
        analysisParameterItem = null;
        return false;
    }

    /// <summary>
    /// Reads every item of the node's file eagerly into a list, so the reader is closed before
    /// returning. A node with no mapping gives an empty list, not null.
    /// </summary>
    public IEnumerable<IAnalysisParameterItem> Read(Guid configurationNodeId)
    {
        List<IAnalysisParameterItem> list = new List<IAnalysisParameterItem>();
        IHdAnalysisParametersFileReader fileReader;
        if (TryGetSubDataReader(configurationNodeId, out fileReader))
        {
            using (fileReader)
            {
                IAnalysisParameterItem item;
                while (fileReader.TryRead(out item))
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Runs lazily as an iterator. Each file reader is opened only while the caller enumerates, and
    /// the using block disposes it even if enumeration stops early. Unknown types or types without
    /// mappings yield nothing.
    /// </summary>
    public IEnumerable<IAnalysisParameterItem> ReadAll(AnalysisParameter.AnalysisParameterType analysisParameterType)
    {
        IHdAnalysisParametersFileDefinition fileDefinition;
        IEnumerable<IHdFileMapping> fileMappings;
        if (HdAnalysisParametersProvider.AvailableAnalysisParametersFilesDefinitionByAnalysisParameterType.TryGetValue(analysisParameterType, out fileDefinition) && _filesMapping.TryGetFilesMappings(fileDefinition.FileContentIdentifier.Identifier, out fileMappings))
        {
            foreach (IHdFileMapping fileMapping in fileMappings)
            {
                Guid configurationNodeId;
                // Mappings whose node id cannot be resolved are skipped silently.
                if (_filesMapping.TryGetConfigurationNodeId(fileMapping, out configurationNodeId))
                {
                    IHdAnalysisParametersFileReader fileReader;
                    if (TryCreateFileReader(fileMapping, configurationNodeId, out fileReader))
                    {
                        using (fileReader)
                        {
                            IAnalysisParameterItem item;
                            while (fileReader.TryRead(out item))
                            {
                                yield return item;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves the single file mapping of one node, unlike the per-type lookup in ReadAll, which
    /// returns several.
    /// </summary>
    private bool TryGetFileMappings(Guid configurationNodeId, out IHdFileMapping fileMapping)
    {
        return _filesMapping.TryGetFileMappings(configurationNodeId, out fileMapping);
    }

    private bool TryGetSubDataReader(Guid configurationNodeId, Guid definitionId, out IHdAnalysisParametersFileReader fileReader)
    {
        IHdFileMapping fileMappings;
        if (TryGetFileMappings(configurationNodeId, out fileMappings))
        {
            return TryCreateFileReader(fileMappings, configurationNodeId, definitionId, out fileReader);
        }
        fileReader = null;
        return false;
    }

    private bool TryGetSubDataReader(Guid configurationNodeId, out IHdAnalysisParametersFileReader fileReader)
    {
        IHdFileMapping fileMappings;
        if (TryGetFileMappings(configurationNodeId, out fileMappings))
        {
            return TryCreateFileReader(fileMappings, configurationNodeId, out fileReader);
        }
        fileReader = null;
        return false;
    }

    /// <summary>
    /// Always returns true. A missing builder surfaces as the ArgumentException from
    /// GetFileReaderBuilder rather than as false.
    /// </summary>
    private bool TryCreateFileReader(IHdFileMapping fileMapping, Guid configurationNodeId, Guid definitionId, out IHdAnalysisParametersFileReader analysisParametersReader)
    {
        analysisParametersReader = HdAnalysisParametersProvider.GetFileReaderBuilder(fileMapping.FileTypeIdentifier).CreateReader(fileMapping, _filesArchive, _filesLocker.CreateLock(new AnalysisParameterLockIdentifier(configurationNodeId)), new Guid?(configurationNodeId), new Guid?(definitionId));
        return true;
    }

    private bool TryCreateFileReader(IHdFileMapping fileMapping, Guid configurationNodeId, out IHdAnalysisParametersFileReader analysisParametersReader)
    {
        // Passing null as the definition id creates a reader without the definition filter, which
        // Read and ReadAll use to walk every item.
        analysisParametersReader = HdAnalysisParametersProvider.GetFileReaderBuilder(fileMapping.FileTypeIdentifier).CreateReader(fileMapping, _filesArchive, _filesLocker.CreateLock(new AnalysisParameterLockIdentifier(configurationNodeId)), new Guid?(configurationNodeId), null);
        return true;
    }

    private readonly IFilesArchive _filesArchive;

    private readonly IFilesLocker<AnalysisParameterLockIdentifier> _filesLocker;

    private readonly IHdAnalysisParametersFilesMapping _filesMapping;
}
