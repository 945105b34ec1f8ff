/*
 * Keeps a registry of file reader factories in three nested dictionaries: the repository content
 * identifier Guid, then the DataType, then the file Version. RegisterFactory creates any missing
 * inner dictionary before adding the factory. TryGetFactory walks the same three levels and
 * returns false with a null factory at the first key it cannot find.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;

/// <summary>
/// Factory to get a reader for any supported data file
/// </summary>
public class HdDataFilesReaderFactoryManager
{
    #region Fields

    /// <summary>
    /// The outer key is the factory's DataRepositoryContentIdentifier.Identifier, and the innermost
    /// dictionary holds one factory per version.
    /// </summary>
    private readonly Dictionary<Guid, Dictionary<DataType, Dictionary<Version, IHdDataFilesReaderFactory>>> _factories = new();

    #endregion

    public void RegisterFactory(IHdDataFilesReaderFactory factory)
    {
        if (!_factories.TryGetValue(factory.DataRepositoryContentIdentifier.Identifier, out var dataTypeFormatterDefinition))
        {
            dataTypeFormatterDefinition = new Dictionary<DataType, Dictionary<Version, IHdDataFilesReaderFactory>>();
            _factories.Add(factory.DataRepositoryContentIdentifier.Identifier, dataTypeFormatterDefinition);
        }

        if (!dataTypeFormatterDefinition.TryGetValue(factory.DataType, out var versionFormaters))
        {
            versionFormaters = new Dictionary<Version, IHdDataFilesReaderFactory>();
            dataTypeFormatterDefinition.Add(factory.DataType, versionFormaters);
        }
        
        // Dictionary.Add throws ArgumentException if a factory with the same identifier, data type
        // and version is already registered, so a duplicate fails instead of replacing the first
        // one; inner dictionaries created just before the throw stay in place.
        versionFormaters.Add(factory.Version, factory);
    }

    /// <summary>
    /// The version must match exactly under Version equality; for example, a factory registered for
    /// new Version(1, 0) is not found with new Version(1, 0, 0), because the build parts differ (-1
    /// against 0).
    /// </summary>
    public bool TryGetFactory(Guid dataRepositoryContentIdentifier, DataType dataType, Version version, out IHdDataFilesReaderFactory factory)
    {
        if (!_factories.TryGetValue(dataRepositoryContentIdentifier, out Dictionary<DataType, Dictionary<Version, IHdDataFilesReaderFactory>> dataTypeFormatterDefinition))
        {
            factory = null;
            return false;
        }
        
        if (!dataTypeFormatterDefinition.TryGetValue(dataType, out Dictionary<Version, IHdDataFilesReaderFactory> versionFormaters))
        {
            factory = null;
            return false;
        }

        return versionFormaters.TryGetValue(version, out factory);
    }
}
