/*
 * Wizard page that runs the HDF repository update on a background worker and shows its progress
 * through the base progress page. The constructor accepts only HDF source options.
 * CreateBackgroundWorker opens the repository with full access, keeps it in a field and returns
 * the repository's own updater worker. When the worker completes, the base handling runs first and
 * then the held repository is disposed. Skip opens a separate metadata-only repository to ask
 * whether an update is required, so the page is bypassed when the HDF is already current.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages;

public class DataManagementHdfUpdateProgressWizardControl : DataManagementOperationProgressWizardControl
{
    private readonly DataRepositorySourceOptions _dataRepositorySourceOptions;

    /// <summary>
    /// Set by CreateBackgroundWorker and disposed in HandleBackgroundWorkerCompleted; it is null
    /// until the worker is created, which the null-conditional dispose allows for.
    /// </summary>
    private IDataRepository _dataRepository;

    private System.ComponentModel.IContainer components;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataManagementHdfUpdateProgressWizardControl));

    #region Constructor, private member
    /// <summary>
    /// HDF data update progress page for the update HDF statistics wizard control.
    /// </summary>
    /// <param name="sourceOptions">The source options for the update HDF file wizard control.</param>
    /// <exception cref="ArgumentException">DataRepository source type is not HDF.</exception>
    public DataManagementHdfUpdateProgressWizardControl(DataRepositorySourceOptions sourceOptions)
      : base(Properties.Resource.HdfStatisticSourcecUpdateProgress_ShortDescription)
    {
      // Rejects non-HDF sources before anything is stored, so every later repository call uses an
      // HDF identifier.
      if (!sourceOptions.SourceType.Equals(ch.AlraBex.Lantaria.DataRepository.Hdf.HdfDataRepositoryIdentifier.DataRepositoryType))
      {
        throw new ArgumentException("DataRepository source type is not HDF.");
      }
      _dataRepositorySourceOptions = sourceOptions;
      InitializeComponent();
    }
    #endregion

    #region Overrides
    protected override ch.AlraBex.Lantaria.Threading.IBackgroundWorker CreateBackgroundWorker()
    {
      // MetaDataOnlyAccess is false here, unlike the check in IsHdfUpToDate; the repository is
      // kept in a field because the returned worker comes from it and it has to stay open until
      // completion.
      DataRepositoryProvider.GetDataRepository(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier, out _dataRepository, new DataRepositoryOptions {MetaDataOnlyAccess = false});
      return _dataRepository.GetBackgroundWorkerUpdater();
    }

    protected override string ProgressPageErrorMessage => ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties.Resource.HdfUpdateErrorMessage;

    protected override bool LogProgress => false;

    protected override void HandleBackgroundWorkerCompleted()
    {
      base.HandleBackgroundWorkerCompleted();
      // Runs after the base completion handling, so the repository is released only once the
      // finished worker has been processed.
      _dataRepository?.Dispose();
    }

    /// <summary>
    /// Each read of Skip opens and disposes a repository.
    /// </summary>
    public override bool Skip => IsHdfUpToDate();

    /// <summary>
    /// Determines if the update wizard control needs to be shown. The HDF already needs to exist.
    /// </summary>
    private bool IsHdfUpToDate()
    {
      IDataRepository dataRepository = null;
      try
      {
        DataRepositoryProvider.GetDataRepository(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier, out dataRepository,
          new DataRepositoryOptions {MetaDataOnlyAccess = true});
        // The two out values are discarded and only the flag counts: if an update is required this
        // returns false and the page is shown.
        return !dataRepository.IsUpdateRequired(out _, out _);
      }
      catch (Exception exception)
      {
        _logger.Error(exception);
        // On any failure the page is not skipped, so the update is still offered; the error is
        // only logged.
        return false;
      }
      finally
      {
        // Runs in every outcome; dataRepository is still null if GetDataRepository threw before
        // assigning it.
        dataRepository?.Dispose();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      AutoScaleMode = AutoScaleMode.Font;
    }
}
