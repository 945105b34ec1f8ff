using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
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
			this.Execute((Action)SaveInitialLayout, _logger);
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
			this.Execute((Action)PrintToFileAsync, _logger);
		}

		private void OnSubItemPlotGetItemData(object sender, EventArgs e)
		{
			PlotMenuClosure plotMenuClosure = new PlotMenuClosure();
			plotMenuClosure.owner = this;
			plotMenuClosure.seriesDocument = GetActiveDocument<SeriesDocument>();
			if (plotMenuClosure.seriesDocument != null)
			{
				this.Execute((Action)plotMenuClosure.UpdatePlotMenu, _logger);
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
			this.Execute((Action)UpdateMainCommands, _logger);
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

		private void LoadFiles(IEnumerable<string> files)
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
