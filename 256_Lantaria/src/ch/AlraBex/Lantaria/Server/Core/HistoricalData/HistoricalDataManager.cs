/*
 * Serves historical data queries by passing each call to the storage manager's data access object.
 * Filter arguments are checked for null first, and any exception from storage is logged and then
 * rethrown unchanged. The component depends on the configuration and storage components. Its
 * lifecycle hooks do no work, and start always reports success.
 */
namespace ch.AlraBex.Lantaria.Server.Core.HistoricalData;

using System;
using System.Collections.Generic;
using Lantaria.Common.Configuration.Filters.Data;
using Lantaria.Common.Configuration.Range;
using Lantaria.Server.Common;

/// <summary>
///  Implements <see cref="IHistoricalDataManager"/>.
/// </summary>
public class HistoricalDataManager : CoreComponent, IHistoricalDataManager
{
    /// <summary>
    /// Static, so one logger is shared by every instance.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HistoricalDataManager));
    /// <summary>
    /// Set once in the constructor and never null afterwards; every query reads through its
    /// DataAccess property.
    /// </summary>
    private readonly IStorageManager _storageManager;


    /// <inheritdoc />
    public override ComponentIdentifier ComponentId
    {
        get => ComponentIdentifierProvider.HistoricalDataManager;
    }


    /// <inheritdoc />
    public override IEnumerable<ComponentIdentifier> ComponentsDependencies
    {
        get;
    } = new[]
    {
        ComponentIdentifierProvider.ConfigurationManager,
        ComponentIdentifierProvider.StorageManager
    };


    /// <summary>
    ///     Initializes a new instance of the <see cref="HistoricalDataManager" /> class.
    /// </summary>
    /// <param name="storageManager">A <see cref="IStorageManager" /> instance.</param>
    /// <exception cref="ArgumentNullException">Argument <paramref name="storageManager" /> is <see langword="null" />.</exception>
    public HistoricalDataManager(IStorageManager storageManager)
    {
        _storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
    }


    /// <inheritdoc />
    public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
    {
        // The discard exists only for the null check, so a null filter fails before storage is
        // touched.
        _ = dataFilter ?? throw new ArgumentNullException(nameof(dataFilter));

        // Only exceptions raised while obtaining the sequence are logged here; if it is evaluated
        // lazily, errors during enumeration bypass this catch.
        try
        {
            return _storageManager.DataAccess.GetDataAvailability(dataFilter);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            // A bare throw keeps the original exception type and stack trace for the caller.
            throw;
        }
    }


    /// <inheritdoc />
    public bool TryGetDataRange(out TimeRange dataRange)
    {
        try
        {
            // There is no argument to validate; the storage call assigns dataRange, and on an
            // exception the caller never sees it.
            return _storageManager.DataAccess.TryGetDataRange(out dataRange);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }


    /// <inheritdoc />
    public long GetDataCount(DataFilter filter)
    {
        _ = filter ?? throw new ArgumentNullException(nameof(filter));

        try
        {
            return _storageManager.DataAccess.GetDataCount(filter);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }


    /// <inheritdoc />
    public IDataReader GetDataReader(DataFilter filter,
                                     bool headerOnly)
    {
        _ = filter ?? throw new ArgumentNullException(nameof(filter));

        try
        {
            // headerOnly is passed through unchanged, and failures while reading from the returned
            // reader fall outside this try block.
            return _storageManager.DataAccess.GetDataReader(filter, headerOnly);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            throw;
        }
    }


    /// <inheritdoc />
    protected override void OnInitialize()
    {
        // Nothing to do.
    }


    /// <inheritdoc />
    protected override void OnUninitialize()
    {
        // Nothing to do.
    }


    /// <inheritdoc />
    protected override bool OnStart()
    {
        // Nothing needs opening, so start reports success at once.
        return true;
    }


    /// <inheritdoc />
    protected override void OnStop()
    {
        // Nothing to do.
    }
}
