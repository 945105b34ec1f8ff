/*
 * Runs an update of an HDA data repository as a background wizard step, and skips the step when
 * the repository reports no update is needed. CreateBackgroundWorker opens and connects an
 * HdaDataInterface and hands it to the update worker. HandleBackgroundWorkerCompleted then
 * disposes that interface. Skip runs its own separate check that opens the repository for metadata
 * only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Hda;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Common.WizardPages
{
	public class DataManagementHdaUpdateProgressWizardControl : DataManagementOperationProgressWizardControl
	{
		private readonly DataRepositorySourceOptions _dataRepositorySourceOptions;

		/// <summary>
		/// Shared between CreateBackgroundWorker, which creates it, and
		/// HandleBackgroundWorkerCompleted, which disposes it.
		/// </summary>
		private IDataInterface _dataInterface;
		private IContainer components;
		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		protected override string ProgressPageErrorMessage => Properties.Resource.HdaUpdateErrorMessage;
		protected override bool LogProgress => false;

		/// <summary>
		/// Worked out again on every read, so each read opens and disposes the repository once.
		/// </summary>
		public override bool Skip => IsHdaUpToDate();

		public DataManagementHdaUpdateProgressWizardControl(DataRepositorySourceOptions sourceOptions)
			: base(Properties.Resource.HdaStatisticSourcecUpdateProgress_ShortDescription)
		{
			// Only HDA source options are accepted; anything else fails before any state is
			// stored.
			if (!sourceOptions.SourceType.Equals(HdaDataRepositoryIdentifier.DataRepositoryType))
			{
				throw new ArgumentException("layout type must be DataRepositoryType." /* !!! TR: invariant */);
			}

			_dataRepositorySourceOptions = sourceOptions;

			InitializeComponent();
		}
		protected override IBackgroundWorker CreateBackgroundWorker()
		{
			// The identifier carries only the start file path; its other two arguments are null.
			_dataInterface = new HdaDataInterface(
				new HdaDataInterfaceIdentifier(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier.StartFilePath, null, null));

			// Connected here so the worker gets a ready interface wrapped in a one-element array.
			_dataInterface.Connect();

			return new DataInterfacesUpdateBackgroundWorker(new[] { _dataInterface });
		}

		protected override void HandleBackgroundWorkerCompleted()
		{
			base.HandleBackgroundWorkerCompleted();

			// Null-conditional because the field is still null if CreateBackgroundWorker never
			// ran.
			_dataInterface?.Dispose();
		}
		/// <summary>
		/// Opens the repository with metadata-only access and returns the negation of
		/// IsUpdateRequired, discarding both out values. Any exception is logged and gives false,
		/// so the page is shown rather than skipped.
		/// </summary>
		private bool IsHdaUpToDate()
		{
			IDataRepository hdaDataRepository = null;
			try
			{
				DataRepositoryProvider.GetDataRepository(_dataRepositorySourceOptions.SourceDataRepositoryIdentifier, out hdaDataRepository,
						new DataRepositoryOptions
						{
							MetaDataOnlyAccess = true
						});
				return !hdaDataRepository.IsUpdateRequired(out IEnumerable<IDataRepositoryUpdaterDescriptor> _, out bool _);
			}
			catch (Exception e)
			{
				_logger.Error(e);
				return false;
			}
			finally
			{
				// Runs on success and on failure; stays null if GetDataRepository threw before
				// assigning it.
				hdaDataRepository?.Dispose();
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

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
