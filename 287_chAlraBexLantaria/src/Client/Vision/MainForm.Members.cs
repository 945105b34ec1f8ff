using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraBars.Docking;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Print;
using DevExpress.XtraBars.Docking2010;
using ch.AlraBex.Lantaria.Utility;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using ObvaFen.Plot.Winform.Documents;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	public partial class MainForm
	{
		public MainForm()
			: this(null)
		{
		}

		public MainForm(string commandLineArgument)
		{
			_commandLineArgument = commandLineArgument;
			_container = PrismContainer.CreateContainer();
			_mainViewModel = new MainViewModel(this, _container);
			m_projectExplorerControl = new ProjectExplorerControl(_mainViewModel.ProjectExplorerControlViewModel);
			_treeHardwareView = new ConfigurationTreeControl(_mainViewModel.TreeHardwareControlViewModel);
			_treeMachineryView = new ConfigurationTreeControl(_mainViewModel.TreeMachineryControlViewModel);
			InitializeComponent();
			_baseApplicationName = Text;
			_treeHardwareView.Dock = DockStyle.Fill;
			controlContainer1.Controls.Add(_treeHardwareView);
			_treeMachineryView.Dock = DockStyle.Fill;
			controlContainer2.Controls.Add(_treeMachineryView);
		}

		public void Initialize()
		{
			lock (_initializationLock)
			{
				if (_isInitialized)
				{
					return;
				}
				_mainViewModel.TimeRangeModeInitialized += OnMainViewModelTimeRangeModeInitialized;
				_mainViewModel.DocumentLayoutViewModelAdded += OnDocumentLayoutViewModelAdded;
				_mainViewModel.DocumentLayoutViewModelRemoved += OnDocumentLayoutViewModelRemoved;
				_mainViewModel.DocumentLayoutsViewModelsInitialized += OnMainViewModelDocumentLayoutsViewModelsInitialized;
				_mainViewModel.Initialize();
				_mainViewModel.CoreManager.DataInterfaceActiveConfigurationLoader = LoadActiveConfigurationFromDataInterfaceWithProgressForm;
				RegisterCoreManagerEvents();
				RegisterDataManagerEvents();
				_documentAndDockPanelManager = new DocumentAndDockPanelManager(m_dockManager);
				RegisterDocumentAndDockPanelManagerEvents();
				_clipboardController = new ClipboardController();
				RegisterClipboardControllerEvents();
				_viewMenuController = new ViewMenuController(m_barSubItemView, this);
				_documentMenuController = new DocumentMenuController(m_barSubItemWindow, _documentAndDockPanelManager);
				_fullScreenModeController = new FullScreenModeController(this, m_barManager, new DockPanel[] { m_dockPanelHardwareView, m_dockPanelMachineryView, m_dockPanelProjectExplorer, m_dockPanelTimeRange }, m_dockManager);
				RegisterHardwareViewEvents();
				RegisterMachineryViewEvents();
				InitializeHardwareViewContextMenuItems();
				InitializeMachineryViewContextMenuItems();
				InitializePlottingCommands();
				InitializeHelpActions();
				InitializeHelpButtonItems();
				LantariaSingletonSettingsBase<GraphicalSettings>.Instance.SettingChanged += OnGraphicalSettingsChanged;
				_mainViewModel.StartVisionService();
				_isInitialized = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			DisposeClosure disposeClosure = new DisposeClosure();
			disposeClosure.owner = this;
			disposeClosure.disposing = disposing;
			disposeClosure.DisposeResources();
		}

		private void BaseDispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private Task ForcePlotsDrawing(bool propagateToAllDocuments)
		{
			ForcePlotsDrawingClosure forcePlotsDrawingClosure = new ForcePlotsDrawingClosure();
			forcePlotsDrawingClosure.owner = this;
			forcePlotsDrawingClosure.print = propagateToAllDocuments;
			return Task.Run(forcePlotsDrawingClosure.ForcePlotsDrawing);
		}

		private void OnMainFormLoad(object sender, EventArgs e)
		{
			this.Execute(SaveInitialLayout, _logger);
		}

		private void OnAboutClick(object sender, ItemClickEventArgs e)
		{
			this.Execute(() => LantariaMessageBox.ShowDialogCentered(new AboutBox(Properties.Resources.AboutBox_ApplicationName, false)), _logger);
		}

		private void OnBarButtonItemSaveDebugInfoItemClick(object sender, ItemClickEventArgs e)
		{
			SaveDebugInfo.Save(this);
		}

		private void OnBarButtonItemExportViewClick(object sender, ItemClickEventArgs e)
		{
			this.Execute(PrintToFileAsync, _logger);
		}

		private void OnSubItemPlotGetItemData(object sender, EventArgs e)
		{
			PlotMenuClosure plotMenuClosure = new PlotMenuClosure();
			plotMenuClosure.owner = this;
			plotMenuClosure.seriesDocument = GetActiveDocument<SeriesDocument>();
			if (plotMenuClosure.seriesDocument != null)
			{
				this.Execute(plotMenuClosure.UpdatePlotMenu, _logger);
			}
		}

		private void OnAlertControlFormLoad(object sender, AlertFormLoadEventArgs e)
		{
			e.AlertForm.Icon = Icon;
		}

		private void AddDocumentLayout(IDocumentLayout documentLayout)
		{
			Guid id = documentLayout.DocumentLayoutViewModel.Id;
			m_documentLayouts[id] = documentLayout;
			AddDocumentManager(id, documentLayout.Documents);
			NotifyDocumentLayoutAdded(documentLayout);
		}

		private void CloseAllDocuments()
		{
			foreach (DocumentManager documentManager in _documentManagers.Values)
			{
				documentManager.View.Controller.CloseAll();
			}
			foreach (UserControl documentManagerContainer in _documentManagerContainers.Values)
			{
				Controls.Remove(documentManagerContainer);
			}
			_documentManagerContainers.Clear();
			_documentManagers.Clear();
			foreach (IDocumentLayout documentLayout in m_documentLayouts.Values.ToArray())
			{
				NotifyDocumentLayoutRemoved(documentLayout);
				documentLayout.Dispose();
			}
			m_documentLayouts.Clear();
			ActiveDocumentLayout = null;
		}

		private void EnableIdlePolling()
		{
			Application.Idle -= OnApplicationIdle;
			Application.Idle += OnApplicationIdle;
		}

		private void DisableIdlePolling()
		{
			Application.Idle -= OnApplicationIdle;
		}

		private void OnApplicationIdle(object sender, EventArgs e)
		{
			this.Execute(UpdateMainCommands, _logger);
		}

		private void ClearTitleText()
		{
			SetApplicationTitle();
		}

		private async Task HandleCreateReport()
		{
			await ForcePlotsDrawing(true);
			PrintManager.Instance.PrintToFile(ActiveDocumentLayout, _mainViewModel.CoreManager?.Project?.Name ?? string.Empty);
		}

		public void LoadFiles(IEnumerable<string> files)
		{
			IDataInterface[] dataInterfaces = files.Select(DataInterfaces.Factory.DataInterfaceProvider.Create).Where(i => i != null).ToArray();
			if (!dataInterfaces.Any())
			{
				return;
			}
			if (_uiProjectManager == null)
			{
				this.ExecuteTask(() => CreateNewProject(dataInterfaces), _logger, "Creating a project");
			}
			else
			{
				this.ExecuteTask(() => _mainViewModel.SetDataSources(_mainViewModel.CoreManager.DataInterfaces.Concat(dataInterfaces).ToArray()), _logger, "Adding data sources");
			}
		}

		private IEnumerable<ISeriesDocument> GetAllSeriesDocumentsOfActiveDocumentLayout()
		{
			return GetAllSeriesDocuments();
		}

		private IEnumerable<ISeriesDocument> GetSeriesDocumentsToExport()
		{
			SeriesDocument activeDocument = GetActiveDocument<SeriesDocument>();
			return activeDocument != null ? new ISeriesDocument[] { activeDocument } : new ISeriesDocument[0];
		}

		private void SetDataToNewPlot(SeriesDocumentModel seriesDocumentModel, Dictionary<DataType, IEnumerable<Guid>> dataIdentifierByDataType, AddDataToExternalDocumentRequestType requestType)
		{
			HashSet<Guid> ids = new HashSet<Guid>(dataIdentifierByDataType.Values.SelectMany(v => v));
			ILantariaEntity[] entities = seriesDocumentModel.Series.Select(s => s.DataIdentifier).OfType<IEntitySeriesDataIdentifier>().Where(i => i.Ids.Any(ids.Contains)).SelectMany(i => _mainViewModel.CoreManager.PlotDataManager.GetEntitiesForSeriesEntityDataIdentifier(i)).Distinct().ToArray();
			_mainViewModel.CreateSeriesDocumentForEntities(entities);
		}
	}
}
