/*
 * Main window of the event viewer. It opens or creates a project from the command line, the menus
 * or the data-source wizard, and shows that project's event list as a single tabbed document.
 * While a project is open, `_uiProjectManager` is non-null, and `CloseProject` must succeed before
 * another project is opened or created. The core manager drives the title, the button states and
 * the configuration prompts through events this form subscribes to. Items arriving in the event
 * list's collection as Live are turned into tray alerts, and acknowledged or removed items are
 * taken back out. The data-source manager dialog adds and removes data interfaces on the running
 * project, stopping and restarting the data manager around the change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Base;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Forms;
using ch.AlraBex.Lantaria.Client.Documents.EventList;
using ch.AlraBex.Lantaria.Client.EventViewer.DataHandling;
using ch.AlraBex.Lantaria.Client.EventViewer.Events.Tray;
using ch.AlraBex.Lantaria.Client.EventViewer.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Options;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Utility;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
	using Resources = ch.AlraBex.Lantaria.Client.EventViewer.Properties.Resources;
	using CommonResources = ch.AlraBex.Lantaria.Client.Winform.CommonResources;

	/// <summary>
	/// Hosts the bar manager, the tabbed document manager, the tray icon and the alert control
	/// built in `InitializeComponent`, and links them to the `EventViewerCoreManager` singleton.
	/// </summary>
	public class MainForm : LantariaMainForm
	{
		/// <summary>
		/// Extension of project files. `OnLoad` compares it with the lower-cased extension of the
		/// command-line file, and the save dialog uses it as its default extension.
		/// </summary>
		private const string PROJECT_EXTENSION = ".vsevtvi";
		/// <summary>
		/// Maximum width of the data-source tooltip built in `OnBarManagerHighlightedLinkChanged`.
		/// </summary>
		private const int TOOLTIP_MAX_WIDTH = 1000;
		/// <summary>
		/// File name handed once to `ClientAccessHistory` in the static constructor; the recently
		/// opened projects are recorded through that history.
		/// </summary>
		private const string HISTORY_FILENAME = "EventViewerProjectHistory.xml";

		/// <summary>
		/// Passed to `JoinWithNewLineXMore`, which limits how many unconnected data interfaces are
		/// listed in the connection error text.
		/// </summary>
		private const int MAX_LISTED_DATA_INTERFACES = 5;

		private const string LOG_SOURCE = "Client.EventViewer.MainForm";

		#region Member fields

		/// <summary>
		/// Snapshot of the bar layout taken at form load. `ResetBarManagerItemsLayout` restores it
		/// when an opened project leaves duplicate item IDs.
		/// </summary>
		private MemoryStream _initialBarManagerItems;
		/// <summary>
		/// Non-null while a project is open, and used across the form as the "project opened" test.
		/// `CloseProject` disposes it and sets it back to null.
		/// </summary>
		private UIProjectManager _uiProjectManager;

		private readonly EventViewerCoreManager _coreManager;
		/// <summary>
		/// The single event-list document, set by `OpenEventListDocument`. `CloseEventListDocument`
		/// and `CollectionOnItemsAdded` read its controller.
		/// </summary>
		private EventListDocument _eventListDocument;

		/// <summary>
		/// Document whose pop-up menu items are currently linked into the Tools menu. It is set on
		/// activation and cleared when the project closes.
		/// </summary>
		private EventListDocument _activeDocument;

		/// <summary>
		/// Window title from the designer, captured before any project name is added;
		/// `SetApplicationTitle` builds every title from it.
		/// </summary>
		private readonly string _baseApplicationName;
		/// <summary>
		/// Path given on the command line, or null when the parameterless constructor is used;
		/// `OnLoad` reads it once.
		/// </summary>
		private readonly string _commandLineArgument;
		private readonly TrayEventController _trayEventController;
		private static readonly Logger _logger;

		#endregion

		#region Constructors

		/// <summary>
		/// Runs once before any instance, so the project history is configured before a `MainForm`
		/// can touch it.
		/// </summary>
		static MainForm()
		{
			_logger = LoggerProvider.GetLogger("EventViewer.MainForm");

			ClientAccessHistory.Instance.ConfigureInstance(HISTORY_FILENAME);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MainForm"/> class.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// Read after `InitializeComponent`, so this is the designer title.
			_baseApplicationName = Text;
			Icon = Resources.LantariaEventViewer;

			_coreManager = EventViewerCoreManager.Instance;
			// The core manager calls back into this form whenever it needs the active
			// configuration, so loading shows the progress form and any error prompts owned by
			// this window.
			_coreManager.DataInterfaceActiveConfigurationLoader = LoadActiveConfigurationFromDataInterfaceWithProgressForm;
			// The status bar item reads its connection state from the core manager.
			m_barItemDataSourceConnectionStatus.DataProvider = _coreManager;

			// Matched by `UnregisterCoreManagerEvents` in `Dispose`, because the core manager is a
			// shared instance that outlives the handlers.
			RegisterCoreManagerEvents();

			m_documentManager.View.DocumentActivated += OnDocumentActivated;

			// The tray controller shares the designer's notify icon and alert control; all tray
			// pop-ups go through it.
			_trayEventController = new TrayEventController(this, m_notifyIcon, m_alertControl);
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so every field is set up before the
		/// argument is stored.
		/// </summary>
		public MainForm(string commandLineArgument)
			: this()
		{
			_commandLineArgument = commandLineArgument;
			_logger.Information("Command line argument: " + _commandLineArgument);
		}

		#endregion

		#region LantariaMainForm overrides

		protected override void OnLoad(EventArgs e)
		{
			// `base.OnLoad` raises `Load`, so `OnMainFormLoad` saves the initial bar layout before
			// any command-line project can change the bars.
			base.OnLoad(e);

			// No project is open yet, so this disables the save, close and data-source buttons.
			SetControlsState();

			Application.DoEvents();   // Workaround so that the main form appears before other windows

			try
			{
				if (!string.IsNullOrEmpty(_commandLineArgument))
				{
					// Lower-casing makes `.VSEVTVI` and `.vsevtvi` match the same case. Paths that
					// do not exist are ignored without a message.
					var extension = Path.GetExtension(_commandLineArgument)?.ToLower();

					if (extension != null && File.Exists(_commandLineArgument))
					{
						switch (extension)
						{
							case PROJECT_EXTENSION:

								_logger.Information(LOG_SOURCE, "OnLoad - Open event viewer project: '{0}'", _commandLineArgument);
								try
								{
									OpenProjectWithErrorHandling(_commandLineArgument);
								}
								catch (ArgumentException)
								{
									LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
								}

								break;

							// A data interface file given directly starts a new project containing
							// only that interface, skipping the wizard.
							case ".vshda":

								_logger.Information(LOG_SOURCE, "OnLoad - Try to load data interface for file: '{0}'", _commandLineArgument);
								try
								{
									// A null result means no provider recognised the file; the
									// user gets the invalid-format message.
									var dataInterface = DataInterfaceProvider.Create(_commandLineArgument);
									if (dataInterface == null)
									{
										_logger.Information(LOG_SOURCE, "OnLoad - No data interface could be loaded for the file: '{0}'", _commandLineArgument);
										LantariaMessageBox.ShowError(this, Resources.Error, Resources.Error_InvalidFormatException);
									}
									else
									{
										try
										{
											// `CreateNewProject` throws `ApplicationException`
											// when none of the interfaces could connect. That
											// exception is shown here as an invalid-format error.
											CreateNewProject(new[] { dataInterface });
										}
										catch (ApplicationException)
										{
											LantariaMessageBox.ShowError(this, Resources.Error, Resources.Error_InvalidFormatException);
										}
									}
								}
								catch (Exception ex) when (ex is ApplicationException || ex is InvalidOperationException)
								{
									LantariaMessageBox.ShowError(this, Resources.Error, Resources.Error_FailToLoadDataInterfaceProvider + Environment.NewLine + Environment.NewLine + ex.Message);
								}

								break;
						}
					}
				}
			}
			catch (ArgumentException)
			{
				LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
			}

			// Brings the main window to the front once command-line handling has finished.
			Activate();
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			// The core manager is unsubscribed and disposed whatever `disposing` is. A failure is
			// only logged, so the base dispose still runs.
			try
			{
				if (_coreManager != null)
				{
					UnregisterCoreManagerEvents();

					_coreManager.Dispose();
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error while disposing the core manager.");
			}

			if (disposing)
			{
				// Managed components and the tray controller are released only on an explicit
				// dispose.
				components?.Dispose();

				_trayEventController.Dispose();
			}

			base.Dispose(disposing);
		}

		private void SaveInitialBarManagerItemsLayout()
		{
			// A fresh stream is allocated on every call. If there is no bar manager it stays
			// empty.
			_initialBarManagerItems = new MemoryStream();

			if (m_barManager != null)
			{
				// `ForceInitialize` makes the bar manager build its items, so the saved layout
				// contains them.
				m_barManager.ForceInitialize();
				m_barManager.SaveLayoutToStream(_initialBarManagerItems);
			}
		}

		private void ResetBarManagerItemsLayout()
		{
			if (_initialBarManagerItems != null && m_barManager != null)
			{
				// Rewinds the stream, because saving left its position at the end. Without a
				// snapshot this does nothing.
				_initialBarManagerItems.Position = 0;
				m_barManager.RestoreFromStream(_initialBarManagerItems);
			}
		}

		#region Callback Management

		/// <summary>
		/// Called when [main form load].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnMainFormLoad(object sender, EventArgs e)
		{
			// Wired to `Load` in the designer. It runs inside `base.OnLoad`, ahead of the rest of
			// the `OnLoad` override.
			UserActionLogger.Log(LOG_SOURCE, nameof(OnMainFormLoad));

			this.InvokeIfRequired(SaveInitialBarManagerItemsLayout);
		}

		/// <summary>
		/// Registers the core manager events
		/// </summary>
		private void RegisterCoreManagerEvents()
		{
			// The six subscriptions here must stay in step with the six removals in
			// `UnregisterCoreManagerEvents`.
			if (_coreManager != null)
			{
				_coreManager.ActiveConfigurationChanged += OnActiveConfigurationChanged;
				_coreManager.ProjectCreated += OnProjectCreated;
				_coreManager.ProjectSaved += OnProjectSaved;
				_coreManager.ProjectClosed += OnProjectClosed;
				_coreManager.ProjectOpened += OnProjectOpened;
				_coreManager.DataInterfacesRequireUpdate += OnCoreManagerDataInterfacesRequireUpdate;
			}
		}

		/// <summary>
		/// Unregisters the core manager events
		/// </summary>
		private void UnregisterCoreManagerEvents()
		{
			if (_coreManager != null)
			{
				_coreManager.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
				_coreManager.ProjectCreated -= OnProjectCreated;
				_coreManager.ProjectSaved -= OnProjectSaved;
				_coreManager.ProjectClosed -= OnProjectClosed;
				_coreManager.ProjectOpened -= OnProjectOpened;
				_coreManager.DataInterfacesRequireUpdate -= OnCoreManagerDataInterfacesRequireUpdate;
			}
		}

		#endregion

		#region Project handling

		/// <summary>
		/// Opens the project.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <exception cref="System.ArgumentNullException">fileName</exception>
		private void OpenProject(string fileName)
		{
			// Opens a project file: closes the current project (with a save prompt), handles
			// read-only files, opens the file, checks the remote-access license, records history
			// and shows the event list. Returning early at any step leaves no document shown.
			if (fileName == null)
			{
				throw new ArgumentNullException(nameof(fileName));
			}

			// Stops if the user cancels the save prompt of the project still open.
			if (_uiProjectManager != null && !CloseProject())
			{
				return;
			}

			this.InvokeIfRequired(
				() =>
				{
					using (new MouseMessageFilter(this))
					{
						// A new UI project manager is built for every open, wrapping a new
						// `ProjectManager` over the shared core manager.
						_uiProjectManager = new UIProjectManager(m_documentManager,
																 m_barManager,
																 new ProjectManager(_coreManager));

						// For a read-only file the user may open a copy. `realProjectFile` keeps
						// the real path, so history and the version update refer to it and not to
						// the copy.
						string realProjectFile = null;
						if (UIProjectManager.IsReadOnly(fileName))
						{
							if (LantariaMessageBox.ShowQuestionYesNo(this, Resources.OpenProjectFileReadOnlyTitle,
																string.Format(Resources.OpenProjectFileReadOnlyText, fileName)) == DialogResult.Yes)
							{
								realProjectFile = fileName;
								fileName = _uiProjectManager.CreateReadOnlyCopy(fileName);
							}
							else
							{
								return;
							}
						}

						// A false result from `UpdateVersion` ends the open without any document
						// being added.
						if (_uiProjectManager.UpdateVersion(fileName, realProjectFile))
						{
							var errorDescription = new StringBuilder();

							// `TryOpen` may fill `errorDescription` and still succeed; those
							// messages are shown further down, after the open completes.
							if (!_uiProjectManager.TryOpen(fileName, errorDescription))
							{
								return;
							}

							// Projects with remote connections need the remote-access feature.
							// Without it, the project just opened is closed again.
							if (!_coreManager.AreConnectionsLocal && !LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess))
							{
								LantariaMessageBox.ShowError(CommonResources.InvalidRemoteAccessPermissionTitle, CommonResources.InvalidRemoteAccessPermissionText);
								CloseProject();
								return;
							}

							// Switches back from the copy to the real path, so the history records
							// the file the user chose.
							fileName = string.IsNullOrWhiteSpace(realProjectFile) ? fileName : realProjectFile;

							// Save the project file as recently opened
							ClientAccessHistory.Instance.TouchProject(new FileEntry(fileName));

							// Non-fatal open problems are logged and shown, but the project stays
							// open.
							if (errorDescription.Length > 0)
							{
								_logger.Error(errorDescription.ToString());
								LantariaMessageBox.ShowError(this, errorDescription.ToString());
							}

							SetApplicationTitle();

							//Check for duplicate IDs
							if (!IsValidBarManager())
							{
								ResetBarManagerItemsLayout();
							}

							OpenEventListDocument();
						}
					}
				});
		}

		/// <summary>
		/// Collects the ID of every submenu and of each item linked under it, and fails if any ID
		/// appears twice. With the designer's menus the IDs are File 0 with items 16, 4, 15, 26,
		/// 33, 22, 17, 18, 2; Tools 20 with 24, 21; and Help 1 with 31, 30, 3, so there are no
		/// duplicates. An item linked under two submenus would count twice.
		/// </summary>
		private bool IsValidBarManager()
		{
			List<int> allIds = new List<int>();
			foreach (var item in m_barManager.Items.OfType<BarSubItem>())
			{
				allIds.Add(item.Id);
				foreach (BarItemLink subItem in item.ItemLinks)
				{
					allIds.Add(subItem.Item.Id);
				}
			}

			return !allIds.GroupBy(n => n).Any(c => c.Count() > 1);
		}

		/// <summary>
		/// Sets the application title.
		/// </summary>
		private void SetApplicationTitle()
		{
			// Builds the title as name, optional read-only suffix, then " - " and the base title.
			// An empty project name gives only the base title. A modified project then gets
			// `TitleUnsavedPrefix` appended at the end, so for a read-only project "Plant" the
			// title is "Plant", the suffix, " - ", the base title and the marker.
			this.InvokeIfRequired(
				() =>
				{
					if (_uiProjectManager != null && _coreManager.Project != null)
					{
						Text = string.IsNullOrEmpty(_coreManager.Project.Name)
								   ? _baseApplicationName
								   : (_uiProjectManager.ReadOnly
										  ? _coreManager.Project.Name + " " + Resources.TitleReadOnlySuffix
										  : _coreManager.Project.Name) + " - " + _baseApplicationName;
					}
					else
					{
						Text = _baseApplicationName;
					}

					var coreManager = _coreManager;
					if (coreManager?.Project != null)
					{
						if (coreManager.Project.IsModified)
						{
							Text += Resources.TitleUnsavedPrefix;
						}
					}
				});
		}

		/// <summary>
		/// Sets the controls state.
		/// </summary>
		private void SetControlsState()
		{
			this.InvokeIfRequired(
				() =>
				{
					// Uses the same open-project test as `SetApplicationTitle`: both a UI project
					// manager and a core project must exist.
					bool isProjectOpened = _uiProjectManager != null && _coreManager.Project != null;

					m_btnSaveProject.Enabled = isProjectOpened;
					m_btnSaveProjectAs.Enabled = isProjectOpened;
					m_btnNewEventList.Enabled = isProjectOpened;
					m_btnCloseProject.Enabled = isProjectOpened;

					m_barButtonItemDataSourceManager.Enabled = isProjectOpened;
				});
		}

		/// <summary>
		/// Opens the project.
		/// </summary>
		private void OpenProject()
		{
			// Menu variant: closes the current project first, so the path-based `OpenProject`
			// later finds nothing open and does not prompt again.
			if (CloseProject())
			{
				this.InvokeIfRequired(
					() =>
					{
						using (var dialog = new OpenFileDialog
											{
												Filter = Resources.EventVierwerProjectFileFilter
											})
						{
							if (dialog.ShowDialog() == DialogResult.OK)
							{
								UserActionLogger.Log("Client.Vision.MainForm", "OpenFileDialog - Open Project File: '{0}'", dialog.FileName);
								// Goes through the error-handling wrapper, so a bad file produces
								// a message instead of an unhandled exception.
								OpenProjectWithErrorHandling(dialog.FileName);
							}
						}
					});
			}
		}

		private void OpenProjectWithErrorHandling(string fileName)
		{
			// Runs the open inside `ExecuteTask`. Argument and format errors get the generic
			// invalid-project message; any other exception shows its own message. All three are
			// logged.
			this.ExecuteTask(() =>
				{
					try
					{
						OpenProject(fileName);
					}
					catch (ArgumentException ex)
					{
						this.InvokeIfRequired(() =>
							{
								_logger.Error(ex);

								LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
							});
					}
					catch (FormatException ex)
					{
						this.InvokeIfRequired(() =>
							{
								_logger.Error(ex);

								LantariaMessageBox.ShowError(this, Resources.Error, Resources.InvalidProjectFile);
							});
					}
					catch (Exception ex)
					{
						this.InvokeIfRequired(() =>
							{
								_logger.Error(ex);

								LantariaMessageBox.ShowError(this, ex.Message);
							});
					}
				}, _logger, $"{LOG_SOURCE} - {nameof(OpenProjectWithErrorHandling)}", false);
		}

		/// <summary>
		/// Wizard variant: with no interfaces given, `CreateNewProject` asks the user through
		/// `GuiDataInterfaceCreatorWizard`.
		/// </summary>
		private void CreateNewProject()
		{
			CreateNewProject(null);
		}

		/// <summary>
		/// Creates the new project.
		/// </summary>
		/// <exception cref="System.ApplicationException"></exception>
		private void CreateNewProject(IEnumerable<IDataInterface> dataInterfaces, string projectName = null)
		{
			if (CloseProject())
			{
				// A `return` inside the lambda only leaves the lambda, so cancellation and license
				// refusal are carried out through this flag.
				bool mustReturn = false;
				this.InvokeIfRequired(
					() =>
					{
						if (dataInterfaces == null)
						{
							using (var creatorWizard = new GuiDataInterfaceCreatorWizard())
							{
								if (creatorWizard.ShowDialog(this) != DialogResult.OK)
								{
									mustReturn = true;
									return;
								}

								dataInterfaces = creatorWizard.CreatedDataInterfaces;
							}
						}

						// Without the remote-access feature, any non-local interface rejects the
						// whole creation before a project manager is built.
						if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess))
						{
							if (dataInterfaces.Any(i => !i.IsLocal))
							{
								LantariaMessageBox.ShowError(CommonResources.InvalidRemoteAccessPermissionTitle, CommonResources.InvalidRemoteAccessPermissionText);
								mustReturn = true;
							}
						}
					});

				if (mustReturn)
				{
					return;
				}

				try
				{
					// Built before the data interfaces are added, as the comment further down
					// explains.
					_uiProjectManager = new UIProjectManager(m_documentManager,
															 m_barManager,
															 new ProjectManager(_coreManager));

					// Adds every given interface and removes none, starting from an empty project.
					_coreManager.AddRemoveDataInterfaces(dataInterfaces, Enumerable.Empty<IDataInterface>());

					// A PartiallyConnected state only reports the interfaces that are not yet connected
					// and then carries on. NotConnected undoes the data interfaces and the project
					// manager and throws. Every other state proceeds silently.
					switch (_coreManager.DataSources.ConnectionState)
					{
						case DataSourcesConnectionState.PartiallyConnected:
						case DataSourcesConnectionState.NotConnected:
							{
								var errallDesc = new List<string>();
								// Lists each interface that is not Connected, using its display
								// name and localised state text.
								foreach (var item in _coreManager.DataInterfaceFacade.DataInterfaces)
								{
									if (item.ConnectionState.State != ConnectedObjectConnectionState.Connected)
									{
										errallDesc.Add(item.DisplayName + ": " + item.ConnectionState.LocalizedText);
									}
								}

								if (_coreManager.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
								{
									// The interfaces and the project manager are released before
									// throwing. The exception then passes the catch below, which
									// rethrows it after its `finally` has run.
									_coreManager.ClearDataInterfaces();
									_uiProjectManager.Dispose();

									throw new ApplicationException(Resources.DataInterfaceConnectionFailed + Environment.NewLine + Environment.NewLine + errallDesc.JoinWithNewLineXMore(MAX_LISTED_DATA_INTERFACES));
								}

								LantariaMessageBox.ShowError(Resources.DataInterfaceConnectionFailed + Environment.NewLine + Environment.NewLine + errallDesc.JoinWithNewLineXMore(MAX_LISTED_DATA_INTERFACES));
							}
							break;
					}

					// AddRemoveDataInterfaces() may invalidate any data interface file previously opened in this project. Therefore _uiProjectManager
					// must be created and initialized _before_ AddRemoveDataInterfaces() is called.

					// Use the given project name if there is one
					if (projectName == null)
					{
						_uiProjectManager.CreateNew();
					}
					else
					{
						_uiProjectManager.CreateNew(projectName);
					}

					OpenEventListDocument();
				}
				catch (Exception ex)
				{
					try
					{
						if (ex is LantariaCommunicationException || ex is System.Net.Sockets.SocketException)
						{
							LantariaMessageBox.ShowError(Resources.IPC_ConnectionErrorMessage);
						}
						else if (ex is LicenseException)
						{
							LantariaMessageBox.ShowError(ex.Message);
						}
						else
						{
							throw;
						}
					}
					finally
					{
						this.InvokeIfRequired(() =>
							{
								_uiProjectManager.Close();
							});

						CloseProject();
					}
				}
			}
		}

		/// <summary>
		/// Saves the project.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="System.InvalidOperationException">The project has not been created</exception>
		private bool SaveProject()
		{
			if (_uiProjectManager == null)
			{
				throw new InvalidOperationException("The project has not been created");
			}

			// A project never saved, or opened as a read-only copy, goes to Save As, so a copy is
			// never written over the path it came from.
			if (string.IsNullOrEmpty(_uiProjectManager.FileName) || _uiProjectManager.ReadOnly)
			{
				return SaveProjectAs();
			}

			using (new MouseMessageFilter(this))
			{
				// Save project
				try
				{
					// The core manager is given the file name before the save writes the project.
					_coreManager.SetProjectFileName(_uiProjectManager.FileName);
					_uiProjectManager.Save();

					// Save the project file as recently opened
					ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
				}
				catch (IOException e)
				{
					// I/O and access errors are shown with the target file name and logged, and
					// the method returns false.
					LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, _uiProjectManager.FileName));
					_logger.Error(e, "Failed to save the project");

					return false;
				}
				catch (UnauthorizedAccessException e)
				{
					LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, _uiProjectManager.FileName));
					_logger.Error(e, "Error while trying to save the project");

					return false;
				}

				// Log information
				UserActionLogger.Log(LOG_SOURCE, "SaveProject - Save Project File: '{0}'", _uiProjectManager.FileName);

				return true;
			}
		}

		/// <summary>
		/// Saves the project as.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="System.InvalidOperationException">The project has not been created</exception>
		private bool SaveProjectAs()
		{
			if (_coreManager.Project == null)
			{
				return false;
			}

			using (var dialog = new SaveFileDialog
								{
									Filter = Resources.EventVierwerProjectFileFilter,
									AddExtension = true,
									DefaultExt = PROJECT_EXTENSION,
									FileName = _coreManager.Project.Name
								})
			{
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// Checked only after the dialog closes with OK, so the exception escapes to
					// the `Execute` caller.
					if (_uiProjectManager == null)
					{
						throw new InvalidOperationException("The project has not been created");
					}

					// Start a wait cursor
					using (new MouseMessageFilter(this))
					{
						string filename = dialog.FileName;

						// Log information
						UserActionLogger.Log(LOG_SOURCE, "SaveFileDialog - Save Project File: '{0}'", filename);

						// Save project		
						try
						{
							_uiProjectManager.SaveAs(filename);

							// Save the project file as recently opened
							ClientAccessHistory.Instance.TouchProject(new FileEntry(_uiProjectManager.FileName));
						}
						catch (IOException e)
						{
							LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, filename));
							_logger.Error(e, "Failed to save the project as");

							return false;
						}
						catch (UnauthorizedAccessException e)
						{
							LantariaMessageBox.ShowError(Resources.Error, string.Format(Resources.ErrorMessage_Save, filename));
							_logger.Error(e, "Error while trying to save the project");

							return false;
						}
					}
				}
				else
					return false;
			}

			return true;
		}

		/// <summary>
		/// Closes the project.
		/// </summary>
		/// <returns>
		/// <see langword="true"/> if the project could be closed; <see langword="false"/> otherwise
		/// </returns>
		private bool CloseProject(bool closeWithoutSaving = false)
		{
			if (_uiProjectManager == null)
			{
				return true;
			}

			// Throw away all data sources on close project
			using (new MouseMessageFilter(this))
			{
				var doClose = false;

				if (closeWithoutSaving)
				{
					doClose = true;
				}
				else
				{
					// The prompt is shown inside `InvokeIfRequired`, and its answer is passed back
					// through the captured local.
					this.InvokeIfRequired(() =>
						{
							doClose = AskForSavingIfNeeded();
						});
				}

				if (doClose)
				{
					try
					{
						// Stops the data manager before the document goes, if it is running.
						if (_coreManager?.EventViewerDataManager != null && _coreManager.EventViewerDataManager.Started)
						{
							_coreManager.EventViewerDataManager.Stop();
						}

						// The document's items leave the tools menu while the document is still open.
						RemoveActiveDocumentMenuItems();
						CloseEventListDocument();
					}
					catch (Exception e)
					{
						_logger.Error(e, "Error while stopping dataManager.");
					}

					// Closes and disposes the UI project, then clears both fields, so later calls
					// see no open project.
					try
					{
						// Close project in UI
						_uiProjectManager.Close();
						_uiProjectManager.Dispose();
						_uiProjectManager = null;
						_activeDocument = null;
					}
					catch (NullReferenceException)
					{
						// Tried to close an undefined project. We can safely ignore this exception.
					}

					SetControlsState();

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Loads the active configuration from <see cref="IDataInterface"/> with progress form.
		/// </summary>
		/// <returns>The configuration we just loaded.</returns>
		private Common.Configuration.LantariaConfiguration LoadActiveConfigurationFromDataInterfaceWithProgressForm()
		{
			try
			{
				LoadingConfigurationProgressForm form = null;
				this.InvokeIfRequired(() =>
					{
						// The form is constructed inside `InvokeIfRequired`; it is disposed the
						// same way in `finally`.
						form = new LoadingConfigurationProgressForm();
					});

				try
				{
					form.StartPosition = FormStartPosition.CenterParent;
					IEnumerable<ResultInfo> results = null;

					var configurationProvider = _coreManager.ConfigurationProvider;
					// The delegate runs when the form is shown, and `out results` fills the
					// captured local that is checked after the dialog closes.
					form.Action = () => configurationProvider.GetActiveConfiguration(out results);
					form.Operations = configurationProvider.GettingConfigurationOperations.ToArray();

					// Show the progress form, wait for the loading to complete, then hide it automatically.
					this.InvokeIfRequired(() => form.ShowDialog(this));
					var configuration = form.Configuration;

					// No configuration means either a loading failure, which is rethrown to the
					// outer catch, or a user cancel, which returns null.
					if (configuration == null)
					{
						// Nothing was loaded.
						if (form.LoadingException != null)
						{
							// There was an error during the configuration loading, so we will rethrow it here.
							throw form.LoadingException;
						}

						// User cancelled on purpose.
						return null;
					}

					// A configuration was loaded.
					if (results.Any(r => r.Result == Result.Error))
					{
						// Some results where failed. Validation is considered failed so the user is asked to take an action
						var dialogResult = DialogResult.Cancel;
						this.InvokeIfRequired(() =>
							{
								dialogResult = LantariaMessageBox.ShowErrorYesNo(this, Resources.LoadingConfigurationTitle,
																			string.Format(Resources.LoadingConfigurationWarningMessage,
																						  string.Join(
																								  Environment.NewLine,
																								  results.Where(r => r.Result == Result.Error).Select(r => "- " + r.Message).ToArray())));
							});

						if (dialogResult != DialogResult.Yes)
						{
							// user wants to abort the operation
							// we return null to give no results
							return null;
						}
					}

					// If validation succeeded or user does't mind some errors.
					return configuration;
				}
				finally
				{
					this.InvokeIfRequired(() =>
						{
							form.Dispose();
						});
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Unknown error during configuration change treatment.");

				this.InvokeIfRequired(() =>
					{
						LantariaMessageBox.ShowError(this, Resources.LoadingConfigurationTitle, string.Format(Resources.LoadingConfigurationUnknownError, ex.Message));
					});
				return null;
			}
		}

		/// <summary>
		/// Ask for saving if needed.
		/// </summary>
		/// <returns></returns>
		private bool AskForSavingIfNeeded()
		{
			if (_uiProjectManager != null)
			{
				if (_coreManager.Project?.IsModified == true)
				{
					switch (LantariaMessageBox.ShowQuestionYesNoCancel(this, Resources.SaveProjectConfirmationTitle, Resources.SaveProjectConfirmationMessage))
					{
						case DialogResult.Yes:
							return SaveProject();

						case DialogResult.No:
							return true;

						default:
							return false;
					}
				}
			}

			return true;
		}

		#endregion

		#region Event List document

		/// <summary>
		/// Builds the event-list document for the core manager's controller and connects its
		/// collection to the tray. It throws if no controller exists yet.
		/// </summary>
		private void OpenEventListDocument()
		{
			var eventListController = _coreManager.EventListController;

			if (eventListController == null)
			{
				throw new InvalidOperationException("The event list controller is not initialized");
			}

			this.InvokeIfRequired(() =>
				{
					try
					{
						// The tab text is the name from the controller's definition, and the
						// document fills its tab.
						_eventListDocument = new EventListDocument(eventListController)
						{
							Dock = DockStyle.Fill,
							Text = eventListController.Definition.Name
						};

						// Each subscription made here is removed in `CloseEventListDocument`.
						eventListController.DisplayPopupChanged += OnControllerDisplayPopupChanged;
						// Items already in the collection are passed as Historical.
						// HandleItemAdded only raises tray events for Live, so existing items
						// produce no pop-ups.
						HandleItemAdded(eventListController.Collection, false, new ItemsEventArgs<ILantariaEventItem>(eventListController.Collection, EventType.Historical));

						eventListController.Collection.ItemsAdded += CollectionOnItemsAdded;
						eventListController.Collection.ItemsUpdated += OnCollectionItemsUpdated;
						eventListController.Collection.ItemsRemoved += CollectionOnItemsRemoved;
						eventListController.AcknowledgmentDone += OnEventListControllerEventAcknowledgmentDone;

						// Layout is suspended while the document is added. `ResumeLayout` is in
						// `finally`, so it runs even when building the document throws.
						SuspendLayout();
						m_documentManager.View.AddDocument(_eventListDocument);
					}
					finally
					{
						ResumeLayout();
					}
				});
		}

		/// <summary>
		/// Removes this document's tray events and subscriptions, then closes its tab. It does
		/// nothing when no document was ever opened.
		/// </summary>
		private void CloseEventListDocument()
		{
			if (_eventListDocument == null)
			{
				return;
			}

			var eventListController = _eventListDocument.Controller;

			this.InvokeIfRequired(() =>
				{
					try
					{
						// Tabs are created with `AllowClose` false in the designer. It is switched
						// on only for this programmatic close and restored in `finally`.
						m_documentManager.View.DocumentProperties.AllowClose = true;

						// Tray events of every item in the collection are removed before the
						// handlers are detached.
						HandleItemRemoved(eventListController.Collection);

						eventListController.DisplayPopupChanged -= OnControllerDisplayPopupChanged;
						eventListController.Collection.ItemsAdded -= CollectionOnItemsAdded;
						eventListController.Collection.ItemsRemoved -= CollectionOnItemsRemoved;
						eventListController.Collection.ItemsUpdated -= OnCollectionItemsUpdated;
						eventListController.AcknowledgmentDone -= OnEventListControllerEventAcknowledgmentDone;


						SuspendLayout();
						m_documentManager.View.Controller.Close(m_documentManager.GetDocument(_eventListDocument));
					}
					finally
					{
						m_documentManager.View.DocumentProperties.AllowClose = false;
						ResumeLayout();
					}
				});
		}

		#endregion

		#region Action handler

		/// <summary>
		/// Called when [new project click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnNewProjectClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log(LOG_SOURCE, nameof(OnNewProjectClick));
			this.ExecuteTask(CreateNewProject, _logger, $"{LOG_SOURCE} - {nameof(OnNewProjectClick)}", false);
		}

		/// <summary>
		/// Called when [open project click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnOpenProjectClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log(LOG_SOURCE, "OpenProjectClick");
			this.ExecuteTask(OpenProject, _logger, $"{LOG_SOURCE} - {nameof(OnOpenProjectClick)}", false);
		}

		/// <summary>
		/// Called when [save project click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnSaveProjectClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log(LOG_SOURCE, nameof(OnSaveProjectClick));
			this.Execute(SaveProject, _logger);
		}

		/// <summary>
		/// Called when [save as project click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnSaveAsProjectClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log(LOG_SOURCE, "OnSaveProjectAsClick");
			this.Execute(SaveProjectAs, _logger);
		}

		/// <summary>
		/// Called when [exit click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnExitClick(object sender, ItemClickEventArgs e)
		{
			// Exits the whole application; the form's dispose then releases the core manager.
			Application.Exit();
		}

		/// <summary>
		/// Called when [login click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnLoginClick(object sender, ItemClickEventArgs e)
		{
		}

		private void OnOptionsClick(object sender, ItemClickEventArgs e)
		{
			this.Execute(() =>
				{
					// Opens the settings dialog on its first pane, owned by this form.
					using (var settingsDialog = new SettingsDialog())
					{
						settingsDialog.SetFirstPaneActive();
						settingsDialog.ShowDialog(this);
					}
				}, _logger);
		}

		/// <summary>
		/// Called when [save debug information].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnSaveDebugInformation(object sender, ItemClickEventArgs e)
		{
			// The save logic lives in `SaveDebugInfo`; the form is passed as owner.
			SaveDebugInfo.Save(this);
		}

		/// <summary>
		/// Called when [contents click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnContentsClick(object sender, ItemClickEventArgs e)
		{
			this.Execute(() =>
				{
					// The help file path comes from `LantariaEnvironment`.
					LantariaHelp.HandleOnHelpActionAsked(new Actions.HelpAction { FilePath = LantariaEnvironment.Instance.GetFilePath(LantariaEnvironment.SpecialFile.HelpFile) });
				}, _logger);
		}

		/// <summary>
		/// Called when [about click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnAboutClick(object sender, ItemClickEventArgs e)
		{
			// Shown through `Execute`, so any exception is passed to the logger.
			this.Execute(() => LantariaMessageBox.ShowDialogCentered(new AboutBox(Resources.AboutBox_ApplicationName, true)), _logger);
		}

		#endregion

		/// <summary>
		/// Called when [close project click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnCloseProjectClick(object sender, ItemClickEventArgs e)
		{
			UserActionLogger.Log(LOG_SOURCE, nameof(OnCloseProjectClick));
			// Runs inside `ExecuteTask`; the save prompt may still appear through `CloseProject`.
			this.ExecuteTask(() =>
				{
					CloseProject();
				}, _logger, $"{LOG_SOURCE} - {nameof(OnCloseProjectClick)}", false);
		}

		private void OnCollectionItemsUpdated(EventItemCollection sender, ItemsEventArgs<ILantariaEventItem> args)
		{
			// Updated items are forwarded with their own event type and never with a pop-up. Only
			// updates reported as Live reach the tray.
			HandleItemAdded(args.Items, false, new ItemsEventArgs<ILantariaEventItem>(args.Items, args.EventType));
		}

		/// <summary>
		/// Acknowledged events are withdrawn from the tray.
		/// </summary>
		private void OnEventListControllerEventAcknowledgmentDone(EventListController sender, AcknowledgmentDoneEvent args)
		{
			HandleItemRemoved(args.Events);
		}

		private void OnControllerDisplayPopupChanged(EventListController sender, EventArgs args)
		{
			if (sender.DisplayPopup)
			{
				// Re-enabling pop-ups passes Historical, which HandleItemAdded does not turn
				// into tray events. Disabling them removes every tray event of the list.
				HandleItemAdded(sender.Collection.Items, false, new ItemsEventArgs<ILantariaEventItem>(sender.Collection.Items, EventType.Historical));
			}
			else
			{
				HandleItemRemoved(sender.Collection);
			}
		}

		/// <summary>
		/// Items removed from the collection lose their tray events.
		/// </summary>
		private void CollectionOnItemsRemoved(EventItemCollection sender, ItemsEventArgs<ILantariaEventItem> args)
		{
			HandleItemRemoved(args.Items);
		}

		/// <summary>
		/// The pop-up choice comes from the current document's definition. `args` keeps the
		/// collection's event type, so only Live additions reach the tray.
		/// </summary>
		private void CollectionOnItemsAdded(EventItemCollection sender, ItemsEventArgs<ILantariaEventItem> args)
		{
			HandleItemAdded(args.Items, _eventListDocument.Controller.Definition.DisplayPopup, args);
		}

		private void HandleItemAdded(IEnumerable<ILantariaEventItem> items, bool mustDisplayPopup, ItemsEventArgs<ILantariaEventItem> args)
		{
			// Only Live items become tray events. A null args adds nothing.
			if (args != null && args.EventType == EventType.Live)
			{
				// `ToArray` takes a snapshot, so changes to the source during the loop do not
				// break enumeration.
				foreach (var item in items.ToArray())
				{
					_trayEventController.AddEvent(TrayEvent.Create(item), mustDisplayPopup);
				}
			}
		}

		/// <summary>
		/// Builds a `TrayEvent` for each item and passes it to `TryRemoveEvent`, iterating over a
		/// snapshot. Used on acknowledgment, removal, pop-up disabling and document close.
		/// </summary>
		private void HandleItemRemoved(IEnumerable<ILantariaEventItem> items)
		{
			foreach (var item in items.ToArray())
			{
				_trayEventController.TryRemoveEvent(TrayEvent.Create(item), true);
			}
		}

		#endregion

		/// <summary>
		/// Shared by the created and opened events: refreshes buttons and title, then follows the
		/// new project's modified and name changes.
		/// </summary>
		private void HandleProjectOpened()
		{
			SetControlsState();
			SetApplicationTitle();
			RegisterCoreProject();
		}

		/// <summary>
		/// Unsubscribes from the closing project first, then closes every alert and resets the
		/// title under a wait cursor.
		/// </summary>
		private void HandleProjectClosed()
		{
			UnregisterCoreProject();
			using (new WaitCursor(this))
			{
				_trayEventController.CloseAllAlerts();
				SetApplicationTitle();
			}
		}

		/// <summary>
		/// Turns each matching info into a result and shows the result box only when at least one
		/// is not Information. For example, Information and Warning results show the box; results
		/// that are all Information show nothing.
		/// </summary>
		private void HandleActiveConfigurationChanged(IEnumerable<ConfigurationNodeMatchingInfo> configurationNodeMatchingInfos)
		{
			// produce a list of Result objects to that it can be displayed by the GUI
			// NOTE: Don't need AsParallel as this is not performance critical, it's just
			// cleaner coding.
			if (configurationNodeMatchingInfos.Any())
			{
				// Each matching info is turned into a result. The box is only shown when at least
				// one result is not Information.
				var resultInfos = configurationNodeMatchingInfos.Select(m => m.GetResultInfo());
				if (resultInfos.Any(r => r.Result != Result.Information))
				{
					// Only show the result box if there is at least one result that
					// is not perfect.
					this.InvokeIfRequired(
						() =>
						{
							LantariaMessageBox.ShowResult(this, resultInfos.All(r => r.Result == Result.Information) ? Resources.ConfigurationMatchingResultDescriptionAllOK : Resources.ConfigurationMatchingResultDescription, resultInfos);
						});
				}
			}
		}

		/// <summary>
		/// Throws on null arguments. Otherwise the helper runs the update, asking the core manager
		/// for an updater for each data interface.
		/// </summary>
		private void HandleDataInterfaceRequiresUpdate(DataInterfacesUpdateEventArgs eventArgs)
		{
			if (eventArgs == null)
			{
				throw new ArgumentNullException(nameof(eventArgs));
			}

			DataInterfaceUpdateHelper.PerformDataInterfacesUpdate(this, d => _coreManager.GetDataInterfacesUpdater(d), eventArgs);
		}

		/// <summary>
		/// Keeps the title in step with the project's modified flag and name. It does nothing when
		/// there is no core project.
		/// </summary>
		private void RegisterCoreProject()
		{
			if (_coreManager?.Project == null)
			{
				return;
			}

			_coreManager.Project.ModifiedStatusChanged += OnCoreProjectModifiedStatusChanged;
			_coreManager.Project.NameChanged += OnProjectNameChanged;
		}

		/// <summary>
		/// Must run while the core project is still set, otherwise the handlers stay attached.
		/// </summary>
		private void UnregisterCoreProject()
		{
			if (_coreManager?.Project == null)
			{
				return;
			}

			_coreManager.Project.ModifiedStatusChanged -= OnCoreProjectModifiedStatusChanged;
			_coreManager.Project.NameChanged -= OnProjectNameChanged;
		}

		#region CoreManager event handlers

		/// <summary>
		/// Called when [active configuration changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="ch.AlraBex.Lantaria.Client.Core.ActiveConfigurationChangedEventArgs"/> instance containing the event data.</param>
		private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
		{
			this.Execute(() =>
				{
					HandleActiveConfigurationChanged(args.ConfigurationNodeMatchingInfos);
				}, _logger);
		}

		/// <summary>
		/// Called when [project created].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnProjectCreated(ICoreProjectManager sender, EventArgs args)
		{
			this.Execute(HandleProjectOpened, _logger);
		}

		/// <summary>
		/// Called when [project saved].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnProjectSaved(ICoreProjectManager sender, EventArgs args)
		{
			this.Execute(SetApplicationTitle, _logger);
		}

		/// <summary>
		/// Called when [project closed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnProjectClosed(ICoreProjectManager sender, EventArgs args)
		{
			this.Execute(HandleProjectClosed, _logger);
		}

		/// <summary>
		/// Called when [project opened].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnProjectOpened(ICoreProjectManager sender, EventArgs args)
		{
			this.Execute(HandleProjectOpened, _logger);
		}

		/// <summary>
		/// Called when the data interfaces require an update.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="DataInterfacesUpdateEventArgs"/> instance containing the event data.</param>
		private void OnCoreManagerDataInterfacesRequireUpdate(ICoreProjectManager sender, DataInterfacesUpdateEventArgs args)
		{
			this.Execute(() =>
				{
					HandleDataInterfaceRequiresUpdate(args);
				}, _logger);
		}

		/// <summary>
		/// Called when [modified status changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnCoreProjectModifiedStatusChanged(ICoreProject sender, EventArgs args)
		{
			this.Execute(SetApplicationTitle, _logger);
		}

		/// <summary>
		/// Called when project name changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnProjectNameChanged(ICoreProject sender, EventArgs args)
		{
			this.Execute(SetApplicationTitle, _logger);
		}

		#endregion

		#region Main form overrides

		/// <summary>
		/// Called when [document activated].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs"/> instance containing the event data.</param>
		private void OnDocumentActivated(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentEventArgs e)
		{
			if (e.Document.Control is EventListDocument doc)
			{
				// Add the document's menu items to the tools menu
				RemoveActiveDocumentMenuItems();
				_activeDocument = doc;
				foreach (BarItemLink link in _activeDocument.PopupMenuItems)
				{
					link.Item.Id = m_barManager.GetNewItemId();
					m_mnuTools.ItemLinks.Add(link.Item, link.BeginGroup);
				}
			}

		}

		/// <summary>
		/// Removes the active document's menu items from the tools menu.
		/// </summary>
		private void RemoveActiveDocumentMenuItems()
		{
			// The field is copied into a local first, so the lambda works on the document captured
			// here even if the field changes.
			var document = _activeDocument;
			if (document == null)
			{
				return;
			}

			this.InvokeIfRequired(() =>
				{
					foreach (BarItemLink link in document.PopupMenuItems)
					{
						// Matches by item, and takes a snapshot because links are removed while
						// the collection is walked.
						foreach (var toolLink in m_mnuTools.ItemLinks.Cast<BarItemLink>().Where(l => l.Item == link.Item).ToArray())
						{
							m_mnuTools.ItemLinks.Remove(toolLink);
						}
					}
				});
		}

		/// <summary>
		/// Called when [document manager popup menu].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
		private void OnDocumentManagerPopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
		{
			// Suppresses the tab header context menu of the document view.
			e.Cancel = true;
		}


		/// <summary>
		/// Called when [notify icon mouse click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		private void OnNotifyIconMouseClick(object sender, MouseEventArgs e)
		{
			// Only a right click opens the tray menu, and only once the window handle exists.
			if ((e.Button == MouseButtons.Right) && IsHandleCreated)
			{
				m_popupMenuSystray.ShowPopup(MousePosition);
			}
		}

		/// <summary>
		/// Called when [show application item click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnShowApplicationItemClick(object sender, ItemClickEventArgs e)
		{
			_trayEventController.ShowApplication();
		}

		/// <summary>
		/// Called when [exit item click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
		private void OnExitItemClick(object sender, ItemClickEventArgs e)
		{
			// Exit from the tray goes through the tray controller, not `Application.Exit`.
			_trayEventController.ExitApplication();
		}

		/// <summary>
		/// Called when [control alert click].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="AlertClickEventArgs"/> instance containing the event data.</param>
		private void OnControlAlertClick(object sender, AlertClickEventArgs e)
		{
			// Clicking an alert brings the application window back, as the tray Show item does.
			_trayEventController.ShowApplication();
		}

		#endregion

		/// <summary>
		/// When the form is being resized
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Arguments</param>
		private void OnFormResize(object sender, EventArgs e)
		{
			if (_activeDocument != null)
			{
				// The active document is told whether the window is minimised; no document means
				// nothing to update.
				bool isMinimized = WindowState == FormWindowState.Minimized;
				_activeDocument.SetControlStateOnMinimize(isMinimized);
			}
		}

		/// <summary>
		/// Rebuilds the connection-status tooltip on every hover, with one HTML entry per data
		/// source sorted by name (sources "B" and "A" list A first). With no data sources the
		/// tooltip is cleared.
		/// </summary>
		private void OnBarManagerHighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
		{
			if (e.Link == null || e.Link.Item != m_barItemDataSourceConnectionStatus)
			{
				return;
			}

			// The view model is disposed right after the tip is built, so only the rendered
			// strings remain.
			using (var m_dataSourceManagerViewModel = new DataSourceManagerViewModel(this, _coreManager.DataInterfaceFacade))
			{
				if (!m_dataSourceManagerViewModel.DataSources.Any())
				{
					e.Link.Item.SuperTip = null;
					return;
				}

				var tip = new SuperToolTip { MaxWidth = TOOLTIP_MAX_WIDTH };
				foreach (var ds in m_dataSourceManagerViewModel.DataSources.OrderBy(s => s.Name))
				{
					tip.Items.Add($"<b>{ds.Name}</b><br>{ds.Status}<br>{ds.Location}");
				}
				e.Link.Item.SuperTip = tip;
			}
		}

		/// <summary>
		/// Lets the user edit the project's data interfaces, then applies only the difference.
		/// </summary>
		private void OnDataSourceManagerClick(object sender, ItemClickEventArgs e)
		{
			IEnumerable<IDataInterface> selectedDataInterfaces;
			using (var model = new DataSourceManagerViewModel(this, _coreManager.DataInterfaceFacade))
			{
				using (var form = new DataSourceManagerForm(model))
				{
					if (form.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}

					// Read after OK and before the model is disposed.
					selectedDataInterfaces = model.DataSources.Select(s => s.DataInterface).ToArray();
				}
			}

			// Compares against the core manager's list. With current {X, Y} and selection {Y, Z},
			// Z is added and X is removed; an unchanged set returns here.
			var dataInterfacesToAdd = selectedDataInterfaces.Where(i => !_coreManager.DataInterfaces.Contains(i)).ToArray();
			var dataInterfacesToRemove = _coreManager.DataInterfaces.Where(i => !selectedDataInterfaces.Contains(i)).ToArray();

			if (!dataInterfacesToAdd.Any() && !dataInterfacesToRemove.Any())
			{
				return;
			}

			// The license check looks only at added interfaces, so removing remote ones is always
			// possible.
			if (!LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)LantariaProductInfoParser.LantariaFeature.RemoteAccess))
			{
				if (dataInterfacesToAdd.Any(i => !i.IsLocal))
				{
					LantariaMessageBox.ShowError(CommonResources.InvalidRemoteAccessPermissionTitle, CommonResources.InvalidRemoteAccessPermissionText);
					return;
				}
			}

			this.ExecuteTask(() =>
				{
					using (new MouseMessageFilter(this))
					{
						var dataManager = _coreManager.EventViewerDataManager;
						try
						{
							// The data manager is stopped with `false` around the change.
							// Afterwards `Start` runs whenever it exists and is not started, on
							// success and after either kind of failure, so a manager that was
							// stopped beforehand also ends up started.
							if (dataManager != null && dataManager.Started)
							{
								dataManager.Stop(false);
							}

							_coreManager.AddRemoveDataInterfaces(dataInterfacesToAdd, dataInterfacesToRemove);

							if (dataManager != null && !dataManager.Started)
							{
								dataManager.Start();
							}
						}
						catch (ApplicationException ex)
						{
							this.InvokeIfRequired(() =>
								{
									LantariaMessageBox.ShowError(ex.Message);
								});

							_logger.Error(ex, "Error when adding/removing data sources");
							if (dataManager != null && !dataManager.Started)
							{
								dataManager.Start();
							}
						}
						catch (Exception ex)
						{
							this.InvokeIfRequired(() =>
								{
									LantariaMessageBox.ShowError(Resources.Error, Resources.UnknownErrorAddRemoveDataSources);
								});

							_logger.Error(ex, "Unknown error when adding/removing data sources");
							if (dataManager != null && !dataManager.Started)
							{
								dataManager.Start();
							}
						}
					}
				}, _logger, $"{LOG_SOURCE} - AddRemoveDataSources", false);
		}

		#region Designer

		/// <summary>
		/// Designer-created components. `m_mnuTools` also receives document items at runtime, and
		/// `m_documentManager` hosts the single event-list tab.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlTop;
		private BarManager m_barManager;
		private Bar m_barStandard;
		private Bar m_barMainMenu;
		private BarSubItem m_mnuFile;
		private BarSubItem m_mnuHelp;
		private Bar m_barStatus;
		private BarAndDockingController m_barAndDockingController;
		private BarButtonItem m_btnExit;
		private BarButtonItem m_btnContents;
		private BarButtonItem m_btnAbout;
		private ImageList m_imageList;
		private BarButtonItem m_btnOpenProject;
		private DockManager m_dockingManager;
		private BarButtonItem m_btnNewProject;
		private BarButtonItem m_btnSaveProject;
		private BarButtonItem m_btnNewEventList;
		private BarButtonItem m_btnCloseEventList;
		private BarSubItem m_mnuTools;
		private BarButtonItem m_btnLogin;
		private DocumentManager m_documentManager;
		private TabbedView m_documentsTabbedView;
		private BarButtonItem m_btnCloseProject;
		private BarButtonItem m_btnOptions;
		private BarButtonItem m_btnSaveProjectAs;
		private DataSourceConnectionStatusBarItem m_barItemDataSourceConnectionStatus;
		private NotifyIcon m_notifyIcon;
		private AlertControl m_alertControl;
		private PopupMenu m_popupMenuSystray;
		private BarButtonItem m_barButtonItemShowApplication;
		private BarButtonItem m_barButtonItemExit;
		private BarButtonItem m_btnSaveDebugInfo;
		private ToolTipController m_toolTipController;
		private BarButtonItem m_barButtonItemDataSourceManager;
		private PopupMenu m_popupMenuDataSources;

		/// <summary>
		/// Builds the bars, menus, tray icon and alert control with fixed item IDs and `MaxItemId`
		/// 34, shows the splash screen while the form initialises, and wires `Load`, `Resize` and
		/// the click handlers. It also keeps the New Event List, Close Event List and Login items
		/// hidden, and creates tabs with close and float disabled.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var splashScreenManager = new SplashScreenManager(this, typeof(EventViewerSplashScreen), true, true);
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			m_barManager = new BarManager(components);
			m_barStandard = new Bar();
			m_btnNewProject = new BarButtonItem();
			m_btnOpenProject = new BarButtonItem();
			m_btnSaveProject = new BarButtonItem();
			m_btnNewEventList = new BarButtonItem();
			m_btnCloseEventList = new BarButtonItem();
			m_btnLogin = new BarButtonItem();
			m_barMainMenu = new Bar();
			m_mnuFile = new BarSubItem();
			m_btnSaveProjectAs = new BarButtonItem();
			m_barButtonItemDataSourceManager = new BarButtonItem();
			m_btnCloseProject = new BarButtonItem();
			m_btnExit = new BarButtonItem();
			m_mnuTools = new BarSubItem();
			m_btnOptions = new BarButtonItem();
			m_mnuHelp = new BarSubItem();
			m_btnContents = new BarButtonItem();
			m_btnSaveDebugInfo = new BarButtonItem();
			m_btnAbout = new BarButtonItem();
			m_barStatus = new Bar();
			m_barItemDataSourceConnectionStatus = new DataSourceConnectionStatusBarItem();
			m_barAndDockingController = new BarAndDockingController(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			m_dockingManager = new DockManager(components);
			m_imageList = new ImageList(components);
			m_barButtonItemShowApplication = new BarButtonItem();
			m_barButtonItemExit = new BarButtonItem();
			m_toolTipController = new ToolTipController(components);
			m_documentManager = new DocumentManager(components);
			m_documentsTabbedView = new TabbedView(components);
			m_notifyIcon = new NotifyIcon(components);
			m_alertControl = new AlertControl(components);
			m_popupMenuSystray = new PopupMenu(components);
			m_popupMenuDataSources = new PopupMenu(components);
			((System.ComponentModel.ISupportInitialize)m_barManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_barAndDockingController).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_dockingManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_documentManager).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_documentsTabbedView).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_popupMenuSystray).BeginInit();
			((System.ComponentModel.ISupportInitialize)m_popupMenuDataSources).BeginInit();
			SuspendLayout();
			// 
			// splashScreenManager
			// 
			splashScreenManager.ClosingDelay = 2000;
			// 
			// m_barManager
			// 
			m_barManager.AllowCustomization = false;
			m_barManager.AllowQuickCustomization = false;
			m_barManager.AllowShowToolbarsPopup = false;
			m_barManager.Bars.AddRange(new Bar[] { m_barStandard, m_barMainMenu, m_barStatus });
			m_barManager.Categories.AddRange(new BarManagerCategory[]
			{
				new BarManagerCategory("File", new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2")),
				new BarManagerCategory("Tools", new Guid("978a40a0-326b-4cf9-9e2f-5fd0680b2dd4")),
				new BarManagerCategory("Hidden", new Guid("6fb47275-f55a-4246-980a-804cc8e75352"), false)
			});
			m_barManager.Controller = m_barAndDockingController;
			m_barManager.DockControls.Add(barDockControlTop);
			m_barManager.DockControls.Add(barDockControlBottom);
			m_barManager.DockControls.Add(barDockControlLeft);
			m_barManager.DockControls.Add(barDockControlRight);
			m_barManager.DockManager = m_dockingManager;
			m_barManager.Form = this;
			m_barManager.Images = m_imageList;
			m_barManager.Items.AddRange(new BarItem[]
			{
				m_mnuFile,
				m_btnOpenProject,
				m_btnExit,
				m_mnuHelp,
				m_btnContents,
				m_btnAbout,
				m_btnSaveProject,
				m_btnNewProject,
				m_btnNewEventList,
				m_btnCloseEventList,
				m_mnuTools,
				m_btnLogin,
				m_btnCloseProject,
				m_btnOptions,
				m_btnSaveProjectAs,
				m_barItemDataSourceConnectionStatus,
				m_barButtonItemShowApplication,
				m_barButtonItemExit,
				m_btnSaveDebugInfo,
				m_barButtonItemDataSourceManager
			});
			m_barManager.MainMenu = m_barMainMenu;
			m_barManager.MaxItemId = 34;
			m_barManager.StatusBar = m_barStatus;
			m_barManager.ToolTipController = m_toolTipController;
			m_barManager.HighlightedLinkChanged += OnBarManagerHighlightedLinkChanged;
			// 
			// m_barStandard
			// 
			m_barStandard.BarName = "Tools";
			m_barStandard.DockCol = 0;
			m_barStandard.DockRow = 1;
			m_barStandard.DockStyle = BarDockStyle.Top;
			m_barStandard.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_btnNewProject),
				new LinkPersistInfo(m_btnOpenProject),
				new LinkPersistInfo(m_btnSaveProject),
				new LinkPersistInfo(m_btnNewEventList, true),
				new LinkPersistInfo(m_btnCloseEventList),
				new LinkPersistInfo(m_btnLogin, true)
			});
			m_barStandard.OptionsBar.AllowQuickCustomization = false;
			m_barStandard.OptionsBar.DrawDragBorder = false;
			m_barStandard.OptionsBar.MultiLine = true;
			m_barStandard.OptionsBar.UseWholeRow = true;
			m_barStandard.Text = "Standard";
			// 
			// m_btnNewProject
			// 
			m_btnNewProject.Caption = "&New Project...";
			m_btnNewProject.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnNewProject.Id = 16;
			m_btnNewProject.ImageIndex = 0;
			m_btnNewProject.ItemShortcut = new BarShortcut(Keys.Control | Keys.N);
			m_btnNewProject.Name = "m_btnNewProject";
			m_btnNewProject.ItemClick += OnNewProjectClick;
			// 
			// m_btnOpenProject
			// 
			m_btnOpenProject.Caption = "&Open Project...";
			m_btnOpenProject.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnOpenProject.Id = 4;
			m_btnOpenProject.ImageIndex = 1;
			m_btnOpenProject.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
			m_btnOpenProject.Name = "m_btnOpenProject";
			m_btnOpenProject.ItemClick += OnOpenProjectClick;
			// 
			// m_btnSaveProject
			// 
			m_btnSaveProject.Caption = "&Save Project";
			m_btnSaveProject.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnSaveProject.Id = 15;
			m_btnSaveProject.ImageIndex = 2;
			m_btnSaveProject.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
			m_btnSaveProject.Name = "m_btnSaveProject";
			m_btnSaveProject.ItemClick += OnSaveProjectClick;
			// 
			// m_btnNewEventList
			// 
			m_btnNewEventList.Caption = "New Event &List";
			m_btnNewEventList.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnNewEventList.Id = 17;
			m_btnNewEventList.ImageIndex = 3;
			m_btnNewEventList.ItemShortcut = new BarShortcut(Keys.Control | Keys.T);
			m_btnNewEventList.Name = "m_btnNewEventList";
			m_btnNewEventList.Visibility = BarItemVisibility.Never;
			m_btnNewEventList.ItemClick += OnNewProjectClick;
			// 
			// m_btnCloseEventList
			// 
			m_btnCloseEventList.Caption = "Close Event List";
			m_btnCloseEventList.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnCloseEventList.Id = 18;
			m_btnCloseEventList.ImageIndex = 4;
			m_btnCloseEventList.Name = "m_btnCloseEventList";
			m_btnCloseEventList.Visibility = BarItemVisibility.Never;
			// 
			// m_btnLogin
			// 
			m_btnLogin.Caption = "&Login...";
			m_btnLogin.CategoryGuid = new Guid("978a40a0-326b-4cf9-9e2f-5fd0680b2dd4");
			m_btnLogin.Id = 21;
			m_btnLogin.ImageIndex = 5;
			m_btnLogin.Name = "m_btnLogin";
			m_btnLogin.Visibility = BarItemVisibility.Never;
			m_btnLogin.ItemClick += OnLoginClick;
			// 
			// m_barMainMenu
			// 
			m_barMainMenu.BarName = "Main menu";
			m_barMainMenu.DockCol = 0;
			m_barMainMenu.DockRow = 0;
			m_barMainMenu.DockStyle = BarDockStyle.Top;
			m_barMainMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_mnuFile),
				new LinkPersistInfo(m_mnuTools),
				new LinkPersistInfo(m_mnuHelp)
			});
			m_barMainMenu.OptionsBar.AllowQuickCustomization = false;
			m_barMainMenu.OptionsBar.DrawDragBorder = false;
			m_barMainMenu.OptionsBar.MultiLine = true;
			m_barMainMenu.OptionsBar.UseWholeRow = true;
			m_barMainMenu.Text = "Main menu";
			// 
			// m_mnuFile
			// 
			m_mnuFile.Caption = "&File";
			m_mnuFile.CategoryGuid = new Guid("6fb47275-f55a-4246-980a-804cc8e75352");
			m_mnuFile.Id = 0;
			m_mnuFile.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_btnNewProject),
				new LinkPersistInfo(m_btnOpenProject),
				new LinkPersistInfo(m_btnSaveProject),
				new LinkPersistInfo(m_btnSaveProjectAs),
				new LinkPersistInfo(m_barButtonItemDataSourceManager),
				new LinkPersistInfo(m_btnCloseProject),
				new LinkPersistInfo(m_btnNewEventList, true),
				new LinkPersistInfo(m_btnCloseEventList),
				new LinkPersistInfo(m_btnExit, true)
			});
			m_mnuFile.Name = "m_mnuFile";
			// 
			// m_btnSaveProjectAs
			// 
			m_btnSaveProjectAs.Caption = "Save Project &As...";
			m_btnSaveProjectAs.Id = 26;
			m_btnSaveProjectAs.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.S);
			m_btnSaveProjectAs.Name = "m_btnSaveProjectAs";
			m_btnSaveProjectAs.ItemClick += OnSaveAsProjectClick;
			// 
			// m_barButtonItemDataSourceManager
			// 
			m_barButtonItemDataSourceManager.Caption = "Data Source Manager...";
			m_barButtonItemDataSourceManager.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_barButtonItemDataSourceManager.Id = 33;
			m_barButtonItemDataSourceManager.Name = "m_barButtonItemDataSourceManager";
			m_barButtonItemDataSourceManager.ItemClick += OnDataSourceManagerClick;
			// 
			// m_btnCloseProject
			// 
			m_btnCloseProject.Caption = "&Close Project";
			m_btnCloseProject.Id = 22;
			m_btnCloseProject.Name = "m_btnCloseProject";
			m_btnCloseProject.ItemClick += OnCloseProjectClick;
			// 
			// m_btnExit
			// 
			m_btnExit.Caption = "E&xit";
			m_btnExit.CategoryGuid = new Guid("a27cc7e8-d686-4738-87c6-1bf137b321d2");
			m_btnExit.Id = 2;
			m_btnExit.Name = "m_btnExit";
			m_btnExit.ItemClick += OnExitClick;
			// 
			// m_mnuTools
			// 
			m_mnuTools.Caption = "&Tools";
			m_mnuTools.CategoryGuid = new Guid("6fb47275-f55a-4246-980a-804cc8e75352");
			m_mnuTools.Id = 20;
			m_mnuTools.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_btnOptions),
				new LinkPersistInfo(m_btnLogin)
			});
			m_mnuTools.Name = "m_mnuTools";
			// 
			// m_btnOptions
			// 
			m_btnOptions.Caption = "&Options...";
			m_btnOptions.Id = 24;
			m_btnOptions.Name = "m_btnOptions";
			m_btnOptions.ItemClick += OnOptionsClick;
			// 
			// m_mnuHelp
			// 
			m_mnuHelp.Caption = "&Help";
			m_mnuHelp.CategoryGuid = new Guid("6fb47275-f55a-4246-980a-804cc8e75352");
			m_mnuHelp.Id = 1;
			m_mnuHelp.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_btnContents),
				new LinkPersistInfo(m_btnSaveDebugInfo, true),
				new LinkPersistInfo(m_btnAbout, true)
			});
			m_mnuHelp.Name = "m_mnuHelp";
			// 
			// m_btnContents
			// 
			m_btnContents.Caption = "&Contents";
			m_btnContents.CategoryGuid = new Guid("6fb47275-f55a-4246-980a-804cc8e75352");
			m_btnContents.Id = 31;
			m_btnContents.ImageIndex = 6;
			m_btnContents.ItemShortcut = new BarShortcut(Keys.F1);
			m_btnContents.Name = "m_btnContents";
			m_btnContents.ItemClick += OnContentsClick;
			// 
			// m_btnSaveDebugInfo
			// 
			m_btnSaveDebugInfo.Caption = "&Save Diagnostic Information...";
			m_btnSaveDebugInfo.Id = 30;
			m_btnSaveDebugInfo.Name = "m_btnSaveDebugInfo";
			m_btnSaveDebugInfo.ItemClick += OnSaveDebugInformation;
			// 
			// m_btnAbout
			// 
			m_btnAbout.Caption = "&About CymeDor Event Viewer";
			m_btnAbout.CategoryGuid = new Guid("6fb47275-f55a-4246-980a-804cc8e75352");
			m_btnAbout.Id = 3;
			m_btnAbout.Name = "m_btnAbout";
			m_btnAbout.ItemClick += OnAboutClick;
			// 
			// m_barStatus
			// 
			m_barStatus.BarName = "Status bar";
			m_barStatus.CanDockStyle = BarCanDockStyle.Bottom;
			m_barStatus.DockCol = 0;
			m_barStatus.DockRow = 0;
			m_barStatus.DockStyle = BarDockStyle.Bottom;
			m_barStatus.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_barItemDataSourceConnectionStatus)
			});
			m_barStatus.OptionsBar.AllowQuickCustomization = false;
			m_barStatus.OptionsBar.DrawDragBorder = false;
			m_barStatus.OptionsBar.UseWholeRow = true;
			m_barStatus.Text = "Status bar";
			// 
			// m_barItemDataSourceConnectionStatus
			// 
			m_barItemDataSourceConnectionStatus.Alignment = BarItemLinkAlignment.Right;
			m_barItemDataSourceConnectionStatus.ButtonStyle = BarButtonStyle.DropDown;
			m_barItemDataSourceConnectionStatus.Caption = "All data sources disconnected";
			m_barItemDataSourceConnectionStatus.DataProvider = null;
			m_barItemDataSourceConnectionStatus.DropDownControl = m_popupMenuDataSources;
			m_barItemDataSourceConnectionStatus.Glyph = (Image)resources.GetObject("m_barItemDataSourceConnectionStatus.Glyph");
			m_barItemDataSourceConnectionStatus.Id = 27;
			m_barItemDataSourceConnectionStatus.Name = "m_barItemDataSourceConnectionStatus";
			m_barItemDataSourceConnectionStatus.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			// 
			// m_barAndDockingController
			// 
			m_barAndDockingController.PropertiesBar.DefaultGlyphSize = new Size(16, 16);
			m_barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new Size(32, 32);
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Size = new Size(684, 53);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 452);
			barDockControlBottom.Size = new Size(684, 27);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 53);
			barDockControlLeft.Size = new Size(0, 399);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(684, 53);
			barDockControlRight.Size = new Size(0, 399);
			// 
			// m_dockingManager
			// 
			m_dockingManager.Controller = m_barAndDockingController;
			m_dockingManager.Form = this;
			m_dockingManager.MenuManager = m_barManager;
			m_dockingManager.TopZIndexControls.AddRange(new string[]
			{
				"DevExpress.XtraBars.BarDockControl",
				"DevExpress.XtraBars.StandaloneBarDockControl",
				"System.Windows.Forms.StatusBar",
				"DevExpress.XtraBars.Ribbon.RibbonStatusBar",
				"DevExpress.XtraBars.Ribbon.RibbonControl"
			});
			// 
			// m_imageList
			// 
			m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
			m_imageList.TransparentColor = Color.Transparent;
			m_imageList.Images.SetKeyName(0, "NewFolderHS.png");
			m_imageList.Images.SetKeyName(1, "openHS.png");
			m_imageList.Images.SetKeyName(2, "saveHS.png");
			m_imageList.Images.SetKeyName(3, "NewDocumentHS.png");
			m_imageList.Images.SetKeyName(4, "DeleteHS.png");
			m_imageList.Images.SetKeyName(5, "lock.png");
			// 
			// m_barButtonItemShowApplication
			// 
			m_barButtonItemShowApplication.Caption = "Show";
			m_barButtonItemShowApplication.Id = 28;
			m_barButtonItemShowApplication.Name = "m_barButtonItemShowApplication";
			m_barButtonItemShowApplication.ItemClick += OnShowApplicationItemClick;
			// 
			// m_barButtonItemExit
			// 
			m_barButtonItemExit.Caption = "Exit";
			m_barButtonItemExit.Id = 29;
			m_barButtonItemExit.Name = "m_barButtonItemExit";
			m_barButtonItemExit.ItemClick += OnExitItemClick;
			// 
			// m_toolTipController
			// 
			m_toolTipController.AllowHtmlText = true;
			m_toolTipController.ToolTipType = ToolTipType.SuperTip;
			// 
			// m_documentManager
			// 
			m_documentManager.BarAndDockingController = m_barAndDockingController;
			m_documentManager.MdiParent = this;
			m_documentManager.MenuManager = m_barManager;
			m_documentManager.View = m_documentsTabbedView;
			m_documentManager.ViewCollection.AddRange(new BaseView[] { m_documentsTabbedView });
			// 
			// m_documentsTabbedView
			// 
			m_documentsTabbedView.DocumentGroupProperties.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
			m_documentsTabbedView.DocumentProperties.AllowClose = false;
			m_documentsTabbedView.DocumentProperties.AllowFloat = false;
			m_documentsTabbedView.PopupMenuShowing += OnDocumentManagerPopupMenuShowing;
			// 
			// m_notifyIcon
			// 
			m_notifyIcon.Icon = (System.Drawing.Icon)resources.GetObject("m_notifyIcon.Icon");
			m_notifyIcon.Text = "Event Viewer";
			m_notifyIcon.Visible = true;
			m_notifyIcon.MouseClick += OnNotifyIconMouseClick;
			// 
			// m_alertControl
			// 
			m_alertControl.AllowHtmlText = true;
			m_alertControl.AppearanceText.Options.UseTextOptions = true;
			m_alertControl.AppearanceText.TextOptions.WordWrap = WordWrap.Wrap;
			m_alertControl.AutoFormDelay = 5000;
			m_alertControl.FormDisplaySpeed = AlertFormDisplaySpeed.Slow;
			m_alertControl.ShowPinButton = false;
			m_alertControl.ShowToolTips = false;
			m_alertControl.AlertClick += OnControlAlertClick;
			// 
			// m_popupMenuSystray
			// 
			m_popupMenuSystray.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_barButtonItemShowApplication),
				new LinkPersistInfo(m_barButtonItemExit)
			});
			m_popupMenuSystray.Manager = m_barManager;
			m_popupMenuSystray.Name = "m_popupMenuSystray";
			// 
			// m_popupMenuDataSources
			// 
			m_popupMenuDataSources.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(m_barButtonItemDataSourceManager)
			});
			m_popupMenuDataSources.Manager = m_barManager;
			m_popupMenuDataSources.Name = "m_popupMenuDataSources";
			// 
			// MainForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(684, 479);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			IsMdiContainer = true;
			MinimumSize = new Size(650, 500);
			Name = "MainForm";
			Text = "CymeDor Event Viewer";
			Resize += OnFormResize;
			Load += OnMainFormLoad;
			((System.ComponentModel.ISupportInitialize)m_barManager).EndInit();
			((System.ComponentModel.ISupportInitialize)m_barAndDockingController).EndInit();
			((System.ComponentModel.ISupportInitialize)m_dockingManager).EndInit();
			((System.ComponentModel.ISupportInitialize)m_documentManager).EndInit();
			((System.ComponentModel.ISupportInitialize)m_documentsTabbedView).EndInit();
			((System.ComponentModel.ISupportInitialize)m_popupMenuSystray).EndInit();
			((System.ComponentModel.ISupportInitialize)m_popupMenuDataSources).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

	}
}
