using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement;

public partial class CopyFormatManager
{
    /// <summary>
    /// For each repository type, Item1 holds the formats it can export and Item2 the formats it can
    /// import.
    /// </summary>
    private readonly Dictionary<DataRepositoryType, Tuple<IEnumerable<CopyFormat>, IEnumerable<CopyFormat>>>
        _dataRepositoryTypeCompatibleFormats =
            new();

#region Properties

    /// <summary>
    /// Gets the singleton instance of the <see cref="CopyFormatManager"/>.
    /// </summary>
    public static CopyFormatManager Instance { get; } = new();

    /// <summary>
    /// Gets the singleton instance of the <see cref="BackgroundWorkerFactory"/>.
    /// </summary>
    public static BackgroundWorkerFactory BackgroundWorkerFactory { get; } = new();

    #endregion

#region Methods

    /// <summary>
    ///  Registers the export and import formats that are compatible with the specified data repository type.
    /// </summary>
    /// <param name="dataRepositoryType">The data repository type.</param>
    /// <param name="compatibleExportFormats">The compatible export formats.</param>
    /// <param name="compatibleImportFormats">The compatible import formats.</param>
    /// <exception cref="ArgumentException">Formats are already registered for the specified repository type.</exception>
    public void RegisterRepositoryFormat(DataRepositoryType dataRepositoryType,
        IEnumerable<CopyFormat> compatibleExportFormats, IEnumerable<CopyFormat> compatibleImportFormats)
    {
        // Each type can be registered only once; a second registration throws instead of replacing
        // the first.
        if (_dataRepositoryTypeCompatibleFormats.ContainsKey(dataRepositoryType))
        {
            throw new ArgumentException(Properties.Resources.CopyFormatManager_RegisterRepositoryFormat_Duplicate,
                nameof(dataRepositoryType));
        }

        _dataRepositoryTypeCompatibleFormats[dataRepositoryType] =
            new Tuple<IEnumerable<CopyFormat>, IEnumerable<CopyFormat>>(compatibleExportFormats,
                compatibleImportFormats);
    }

    /// <summary>
    /// Both types must be registered, or an ArgumentException is thrown. The result is the
    /// highest-priority format the source can export and the destination can import, or null when
    /// they share none. Intersect matches formats by Id. On equal priority, the earlier format in
    /// the source export list wins, because the ordering is stable.
    /// </summary>
    public CopyFormat ChooseCopyFormat(DataRepositoryType sourceRepositoryType,
        DataRepositoryType destinationRepositoryType)
    {
        if (!_dataRepositoryTypeCompatibleFormats.TryGetValue(sourceRepositoryType, out var sourceFormats)
            || !_dataRepositoryTypeCompatibleFormats.TryGetValue(destinationRepositoryType, out var destinationFormats))
        {
            throw new ArgumentException();
        }

        return sourceFormats.Item1.Intersect(destinationFormats.Item2).OrderByDescending(f => f.Priority)
            .FirstOrDefault();
    }

    public Tuple<IEnumerable<CopyFormat>, IEnumerable<CopyFormat>> GetCompatibleFormats(
        DataRepositoryType repositoryType) => _dataRepositoryTypeCompatibleFormats[repositoryType];

    #endregion
}
