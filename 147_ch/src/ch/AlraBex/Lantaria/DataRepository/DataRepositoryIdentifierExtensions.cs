/*
 * Extension methods that each open the repository for an identifier through DataRepositoryProvider
 * with MetaDataOnlyAccess set, run one action or check on it, and dispose it in a finally block.
 * They differ in how failures reach the caller: the update and the active-configuration check turn
 * exceptions into false, the readability check reports them through an error object, and the
 * up-to-date check lets them propagate.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Properties;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using Common.Configuration;
  using Threading;

  /// <summary>
  /// Some extensions for <see cref="IDataRepositoryIdentifier"/>.
  /// </summary>
  public static class DataRepositoryIdentifierExtensions
  {
    /// <summary>
    /// Shared logger, used only by UpdateDataRepository to record a failed update.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(DataRepositoryIdentifierExtensions).Name);

    /// <summary>
    /// Updates the data repository.
    /// </summary>
    /// <param name="dataRepositoryIdentifier">The data Repository identifier.</param>
    public static bool UpdateDataRepository(this IDataRepositoryIdentifier dataRepositoryIdentifier)
    {
      // Declared outside the try so the finally can dispose it; it stays null when
      // GetDataRepository throws, which the null-conditional dispose allows for.
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(dataRepositoryIdentifier, out dataRepository, new DataRepositoryOptions {MetaDataOnlyAccess = true});
        var backgroundWorkerUpdater = dataRepository.GetBackgroundWorkerUpdater();

        var manualResetEvent = new ManualResetEvent(false);
        EventHandler<CompletionProgressChangedEventArgs> onCompleted = (sender, completionProgressChangedEventArgs) => manualResetEvent.Set();
        // The handler is attached before RunAsync so a worker that finishes at once still sets the
        // event; WaitOne then blocks the calling thread until that signal arrives.
        backgroundWorkerUpdater.RunWorkerCompleted += onCompleted;

        backgroundWorkerUpdater.RunAsync();
        manualResetEvent.WaitOne();

        backgroundWorkerUpdater.RunWorkerCompleted -= onCompleted;
        backgroundWorkerUpdater.Dispose();

        // Reached only after the worker signalled completion; true reports that, and the
        // completion event arguments are not examined.
        return true;
      }
      catch (Exception ex)
      {
        // Any exception from opening, running or waiting ends here, so callers get false instead
        // of an exception.
        _logger.Error(ex, @"There was a problem during data repository update. For more information check the log file. Affected file:" + dataRepositoryIdentifier.DataRepositoryName);
        return false;
      }
      finally
      {
        dataRepository?.Dispose();
      }
    }

    /// <summary>
    /// Checks if the data repository is up to date.
    /// </summary>
    /// <param name="dataRepositoryIdentifier">The data Repository identifier.</param>
    /// <param name="isDataRepositoryTooRecent">[out] True if the data repository is more recent.</param>
    /// <returns><see langword="true"/> if update is required</returns>
    public static bool IsDataRepositoryUpToDate(this IDataRepositoryIdentifier dataRepositoryIdentifier, out bool isDataRepositoryTooRecent)
    {
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(dataRepositoryIdentifier, out dataRepository, new DataRepositoryOptions {MetaDataOnlyAccess = true});
        IEnumerable<IDataRepositoryUpdaterDescriptor> updateDescription;

        // Returns the negation of IsUpdateRequired, so true means no update is required. The
        // update descriptors are discarded, and exceptions from opening or checking propagate
        // after disposal.
        return !dataRepository.IsUpdateRequired(out updateDescription, out isDataRepositoryTooRecent);
      }
      finally
      {
        dataRepository?.Dispose();
      }
    }
    
    /// <summary>
    /// Determine if the data repository is readable
    /// </summary>
    /// <param name="dataRepositoryIdentifier">The data Repository identifier.</param>
    /// <param name="errorInfos">Errors found on the repository (if corrupted)</param>
    /// <returns><see langword="true"/> if the repository is not corrupted</returns>
    public static bool IsDataRepositoryReadable(this IDataRepositoryIdentifier dataRepositoryIdentifier, out DataRepositoryIdentifierErrorInfos errorInfos)
    {
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(dataRepositoryIdentifier, out dataRepository, new DataRepositoryOptions { MetaDataOnlyAccess = true });
        // CheckIfCorrupted reports damage by throwing; returning normally means readable, with
        // errorInfos left null.
        dataRepository.CheckIfCorrupted();
        errorInfos = null;
        return true;
      }
      catch (ApplicationException applicationException)
      {
        // An ApplicationException keeps its own message as ErrorMessage.
        errorInfos = new DataRepositoryIdentifierErrorInfos(applicationException);
        return false;
      }
      catch (Exception ex)
      {
        // Any other exception, including ArgumentNullException or NotSupportedException from the
        // provider, is kept but its message is replaced with the localized unknown-error text.
        errorInfos = new DataRepositoryIdentifierErrorInfos(ex) { ErrorMessage = Resources.DataRepository_UnknownError};
        return false;
      }
      finally
      {
        dataRepository?.Dispose();
      }
    }

    public static bool ContainsActiveConfiguration(this IDataRepositoryIdentifier dataRepositoryIdentifier)
    {
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(dataRepositoryIdentifier, out dataRepository, new DataRepositoryOptions { MetaDataOnlyAccess = true });
        // True only if an active configuration is found; the found information itself is
        // discarded.
        return dataRepository.ConfigurationAccess.GetReader().TryGetActiveConfigurationInformation(out _);
      }
      catch(ApplicationException)
      {
        // Both catch branches return false, so any failure to open or read counts as no active
        // configuration.
        return false;
      }
      catch (Exception)
      {
        return false;
      }
      finally
      {
        dataRepository?.Dispose();
      }
    }
  }
}
