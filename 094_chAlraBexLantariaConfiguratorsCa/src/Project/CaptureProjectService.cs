/*
 * Manages one capture project at a time: creating it, opening it from a file or data-interface
 * source, saving, closing, and applying or reverting its changes against an active configuration.
 * Each operation runs inside MonitoredTask.ExecuteTask. Create and open first close the current
 * project if CanClose allows. Each then sets the inherited Status, recomputes the pending-changes
 * flag and publishes a global configuration event. Shared state is _project, Status and the
 * singleton UndoRedoManager, whose history is disabled and cleared on close and re-enabled after a
 * successful create or open. Saving may ask for credentials through the dialog service before
 * anything is written.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Core.Project;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Wpf.Dialogs.LoginDialog;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using ICaptureProject = Lantaria.Configurators.Capture.Services.Definitions.Project.ICaptureProject;
using ConfigurationClosedGlobalEvent = ch.AlraBex.Lantaria.Configurators.Infrastructure.ConfigurationClosedGlobalEvent;
using ConfigurationCreatedGlobalEvent = ch.AlraBex.Lantaria.Configurators.Infrastructure.ConfigurationCreatedGlobalEvent;
using ConfigurationOpenedGlobalEvent = ch.AlraBex.Lantaria.Configurators.Infrastructure.ConfigurationOpenedGlobalEvent;
using ConfigurationSavedGlobalEvent = ch.AlraBex.Lantaria.Configurators.Infrastructure.ConfigurationSavedGlobalEvent;
using ConfigurationSavingGlobalEvent = ch.AlraBex.Lantaria.Configurators.Infrastructure.ConfigurationSavingGlobalEvent;


namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Project
{
	/// <summary>
	/// The Capture Project Service class
	/// </summary>
	public class CaptureProjectService : ProjectService<CaptureProject>, ICaptureProjectService
	{
		/// <summary>
		/// The Dialog service
		/// </summary>
		private readonly IDialogService _dialogService;

		/// <summary>
		/// The project
		/// </summary>
		private CaptureProject _project;

		/// <summary>
		/// The _is pending changes to apply to active configuration
		/// </summary>
		private bool _isPendingChangesToApplyToActiveConfiguration;

		/// <summary>
		/// The Is pending changes to apply to active configuration changed
		/// </summary>
		public event EventHandler<ICaptureProjectService, EventArgs<bool>> IsPendingChangesToApplyToActiveConfigurationChanged;

		/// <summary>
		/// The Project
		/// </summary>
		public override CaptureProject Project => _project;

		/// <summary>
		/// The Project
		/// </summary>
		ICaptureProject ICaptureProjectService.Project => _project;

		/// <summary>
		/// Gets a value indicating whether IsPendingChangesToApplyToActiveConfiguration
		/// </summary>
		public bool IsPendingChangesToApplyToActiveConfiguration
		{
			get => _isPendingChangesToApplyToActiveConfiguration;
			private set
			{
				_isPendingChangesToApplyToActiveConfiguration = value;

				// The event fires on every assignment, even when the value is unchanged, so
				// subscribers are notified after each recomputation.
				IsPendingChangesToApplyToActiveConfigurationChanged?.Invoke(this, new EventArgs<bool>(value));
			}
		}

		public CaptureProjectService(IDialogService dialogService, IUndoRedoService undoRedoService)
			: base(undoRedoService)
		{
			_dialogService = dialogService;
		}

		/// <inheritdoc/>
		public override async Task CreateAsync()
		{
			await MonitoredTask.ExecuteTask(() =>
			{
				// Close clears undo history, publishes the closed event and nulls _project before
				// the new project is built.
				if (CanClose())
				{
					Close();
				}

				//Create the new Project
				_project = new CaptureProject();

				//Create the active project
				Status = ProjectStatus.Modified;

				// Runs after _project and Status are set, because it reads the new project's
				// configuration source.
				UpdateIsPendingChangesToApplyToActiveConfiguration();

				// Published only after the new project and its status are in place, so handlers
				// that read Project see the new one.
				ConfigurationCreatedGlobalEvent.Instance.Publish();

				// Continue new undo/redo tracking with blank history.
				UndoRedoManager.Instance.IsTracking = true;
			}, nameof(CreateAsync));
		}

		/// <inheritdoc/>
		public override async Task<bool> OpenAsync(FileProjectConfigurationSource projectConfigurationSource)
		{
			// Checked before any work, so a null source leaves the current project open and
			// untouched.
			if (projectConfigurationSource == null)
			{
				throw new ArgumentNullException(nameof(projectConfigurationSource));
			}

			await MonitoredTask.ExecuteTask(() =>
			{
				if (CanClose())
				{
					Close();
				}

				//Load Project and check if Project was considered Activated
				_project = CaptureProject.Load(projectConfigurationSource,
					out var hasBeenActivated);

				//Update Project status
				Status = hasBeenActivated ? ProjectStatus.Modified : ProjectStatus.Opened;

				// Load reports hasBeenActivated; when true, the status is Modified rather than
				// Opened, which lets CanApplyChanges return true even with no pending version
				// difference.
				UpdateIsPendingChangesToApplyToActiveConfiguration();

				ConfigurationOpenedGlobalEvent.Instance.Publish();

				// Continue new undo/redo tracking with blank history.
				UndoRedoManager.Instance.IsTracking = true;
			}, nameof(OpenAsync));

			// Returns true whenever the monitored task completes; this overload has no failure
			// result.
			return true;
		}

		public override async Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource, ConfigurationStatus configurationStatus)
		{
			if (projectConfigurationSource == null)
			{
				throw new ArgumentNullException(nameof(projectConfigurationSource));
			}

			IEnumerable<ResultInfo> results = null;

			// results is filled by Load inside the lambda. A non-empty list is treated as errors:
			// the project is still assigned, but Status, the pending flag and undo tracking are
			// not updated and no opened event is published.
			await MonitoredTask.ExecuteTask(() =>
			{
				if (CanClose())
				{
					Close();
				}

				//Load Project
				_project = CaptureProject.Load(projectConfigurationSource, configurationStatus, out results);

				//If there are no errors
				if (!results.Any())
				{
					//Update Project status
					Status = ProjectStatus.Opened;

					UpdateIsPendingChangesToApplyToActiveConfiguration();

					ConfigurationOpenedGlobalEvent.Instance.Publish();

					// Continue new undo/redo tracking with blank history.
					UndoRedoManager.Instance.IsTracking = true;
				}
			}, nameof(OpenAsync));

			// An empty sequence means the open succeeded; callers inspect the entries otherwise.
			return results;
		}

		public Task<IEnumerable<ResultInfo>> OpenAsync(DataInterfaceProjectConfigurationSource projectConfigurationSource)
		{
			// Opens the current configuration, as opposed to another ConfigurationStatus.
			return OpenAsync(projectConfigurationSource, ConfigurationStatus.Current);
		}

		/// <inheritdoc/>
		public override async Task SaveAsync()
		{
			if (!Project.CanSave())
			{
				throw new InvalidOperationException($"{nameof(SaveAsync)} Cannot save current Project");
			}
			// Saves back to the project's own source through SaveAsAsync, so the status check and
			// access validation apply here too.
			await SaveAsAsync(_project.ConfigurationSource);
		}

		/// <inheritdoc/>
		public override async Task SaveAsAsync(IProjectConfigurationSource projectConfigurationSource)
		{
			// Only Opened or Modified projects can be saved; Closed throws, and any other status
			// value throws ArgumentOutOfRangeException.
			switch (Status)
			{
				case ProjectStatus.Closed:
					throw new InvalidOperationException(
						$"{nameof(SaveAsAsync)} Cannot save a closed project");
				case ProjectStatus.Opened:
				case ProjectStatus.Modified:
					{
						//Execute Save
						await MonitoredTask.ExecuteTask(() =>
						{

							if (!ValidateAccess(projectConfigurationSource))
							{
								// On denied access the method returns quietly: no events, Status
								// stays as it was, and the awaited task still completes normally.
								return;
							}

							// Published before Save, so its handlers run before the project is
							// written.
							ConfigurationSavingGlobalEvent.Instance.Publish();

							_project.Save(projectConfigurationSource);

							//Update Project status
							Status = ProjectStatus.Opened;

							// Saving can change the source's version information, so the pending
							// flag is recomputed afterwards.
							UpdateIsPendingChangesToApplyToActiveConfiguration();

							ConfigurationSavedGlobalEvent.Instance.Publish();
						}, nameof(SaveAsAsync));
						break;
					}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <inheritdoc/>
		public override async Task CloseAsync()
		{
			switch (Status)
			{
				case ProjectStatus.Closed:
					// Closing an already closed project is a no-op.
					break;
				case ProjectStatus.Opened:
				case ProjectStatus.Modified:
					await MonitoredTask.ExecuteTask(Close, nameof(CloseAsync));
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <inheritdoc />
		public async Task ApplyChangesAsync()
		{
			await MonitoredTask.ExecuteTask(() =>
			{
				_project.ApplyChanges();

				// Applying changes the active configuration, so the pending flag is recomputed.
				UpdateIsPendingChangesToApplyToActiveConfiguration();
			}, nameof(ApplyChangesAsync));
		}

		/// <inheritdoc />
		public bool CanApplyChanges()
		{
			// True when the project is Modified, or Opened with pending changes, and the project
			// itself allows it; e.g. Opened with no pending changes returns false without calling
			// Project.CanApplyChanges.
			return (Status == ProjectStatus.Modified
					|| (IsPendingChangesToApplyToActiveConfiguration && Status == ProjectStatus.Opened))
					&& Project.CanApplyChanges();
		}

		/// <inheritdoc />
		public async Task RevertToActiveConfigurationAsync()
		{
			await MonitoredTask.ExecuteTask(() =>
			{
				_project.RevertToActiveConfiguration();

				// Reverting brings the current configuration back to the active one, so the flag
				// is recomputed.
				UpdateIsPendingChangesToApplyToActiveConfiguration();
			}, nameof(RevertToActiveConfigurationAsync));
		}

		/// <inheritdoc />
		public bool CanRevertToActiveConfiguration()
		{
			// Same status rule as CanApplyChanges, combined with the project's own revert check.
			return (Status == ProjectStatus.Modified
					|| (IsPendingChangesToApplyToActiveConfiguration && Status == ProjectStatus.Opened))
					&& Project.CanRevertToActiveConfiguration();
		}

		private void Close()
		{
			// Close undo/redo tracking.
			UndoRedoManager.Instance.IsTracking = false;
			// History is emptied before the project closes; tracking is turned on again only by a
			// successful create or open.
			UndoRedoManager.Instance.Clear();

			_project.Close();

			//Close the project
			Status = ProjectStatus.Closed;

			// _project is still set here, so the flag is computed from the closing project's
			// source.
			UpdateIsPendingChangesToApplyToActiveConfiguration();

			ConfigurationClosedGlobalEvent.Instance.Publish();

			// Nulled last, so closed-event handlers can still reach the project through Project.
			_project = null;
		}

		private void UpdateIsPendingChangesToApplyToActiveConfiguration()
		{
			// Update only if current project has an active configuration (not a LANTARIA legacy DI-project)
			if (Project?.ConfigurationSource is IActivableProjectConfigurationSource activableConfigurationSource)
			{
				// The active and current version infos of the same source are compared by their
				// LastModification values.
				var activeSettingsConfVersion = activableConfigurationSource.ActiveConfigurationVersionInfo;
				var currentSettingsConfVersion = activableConfigurationSource.CurrentConfigurationVersionInfo;
				// Differing timestamps mean the current configuration has edits not yet applied;
				// e.g. current modified later than active gives true, equal timestamps give false.
				IsPendingChangesToApplyToActiveConfiguration =
					currentSettingsConfVersion.LastModification != activeSettingsConfVersion.LastModification;
			}
			else
			{
				// Also covers a null project, as after Close.
				IsPendingChangesToApplyToActiveConfiguration = false;
			}
		}

		/// <summary>
		/// Validates the access of a project configuration.
		/// </summary>
		/// <param name="projectConfigurationSource">The project configuration source to validate.</param>
		/// <returns>
		///   <c>true</c>, if the project configuration does not need validation or is granted with modification privileges; otherwise <c>false</c>.
		/// </returns>
		private bool ValidateAccess(IProjectConfigurationSource projectConfigurationSource)
		{
			// Access is first tried with the demo credentials; the login dialog appears only when
			// those are rejected by a source that needs validation.
			if (projectConfigurationSource is IProjectConfigurationSourceWithAuthentication
				{
					NeedsValidateAccess: true
				} projectConfigurationSourceWithAuthentication
				&& !projectConfigurationSourceWithAuthentication.ValidateAccess(LoginDialogViewModel.DemoUsername,
					LoginDialogViewModel.DemoPassword))
			{
				// The dialog fixes the username to the demo name as read-only and checks each
				// entered pair through the source's own ValidateAccess.
				var result = _dialogService.ShowCustomDialog(new LoginDialogViewModel(
				(username, password) => projectConfigurationSourceWithAuthentication.ValidateAccess(username, password))
				{
					IsUsernameReadonly = true,
					Username = LoginDialogViewModel.DemoUsername
				}, null);

				// A null dialog result, such as a dismissed dialog, counts as denied.
				return result != null && result.Value;
			}

			// Sources without authentication, or not needing validation, are always allowed.
			return true;
		}
	}
}
