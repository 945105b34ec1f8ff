using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Winform;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using ObvaFen.Plot.Winform.Documents;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	public partial class MainForm
	{
		private sealed partial class DragDropClosure
		{
			public MainForm mq;

			public Func<ILantariaEntity, bool> mr;

			public Action ms;

			public SeriesDocument seriesDocument;

			public DragDropArgs dragDropArgs;
		}

		private void HandleSeriesDocumentDataAreaDragEnter(SeriesDocument seriesDocument, DragEventArgs args)
		{
			args.Effect = seriesDocument != null && args.Data.GetData(typeof(DragDropArgs)) is DragDropArgs dragDropArgs && dragDropArgs.ConfigurationNodes.OfType<ILantariaEntity>().Any(e => seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.IsDataTypeSupported(e.DataType)) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void HandleSeriesDocumentDataAreaDragDrop(SeriesDocument seriesDocument, DragEventArgs args)
		{
			if (seriesDocument == null || !(args.Data.GetData(typeof(DragDropArgs)) is DragDropArgs dragDropArgs))
			{
				return;
			}
			DragDropClosure dragDropClosure = new DragDropClosure();
			dragDropClosure.mq = this;
			dragDropClosure.seriesDocument = seriesDocument;
			dragDropClosure.dragDropArgs = dragDropArgs;
			this.ExecuteTask(dragDropClosure.AddDroppedEntities, _logger, "DragDrop");
		}

		private void HandlePlotMousePossibleActionsChanged(MousePossibleActionEventArgs args)
		{
			UpdatePlotMenuAndToolbar(GetActiveDocument<SeriesDocument>());
		}

		private void HandleTablePlotMouseEnterDataCell(TablePlot tablePlot, SeriesDataIdentifierEventArgs args)
		{
			SetConfigurationTreesHighlightedEntities((args.DataIdentifier as IEntitySeriesDataIdentifier)?.Ids ?? Enumerable.Empty<Guid>());
		}

		private void HandleTablePlotMouseLeftDataCell()
		{
			UpdateConfigurationTreesHighlightedEntities();
		}

		private void HandleConfigurationTreeMouseEnteredConfigurationNode(ConfigurationTreeControl configurationTree, EventArgs<ConfigurationTreeNode> args)
		{
			if (configurationTree != null && args.Data?.ConfigurationNode != null)
			{
				SetConfigurationTreesHighlightedEntities(PlotDataManager.GetEntities(args.Data.ConfigurationNode, configurationTree == _treeHardwareView ? ConfigurationView.Hardware : ConfigurationView.Machinery).OfType<IConfigurationNode>().Select(n => n.Id));
			}
		}

		private void HandleConfigurationTreeMouseLeftConfigurationNode()
		{
			UpdateConfigurationTreesHighlightedEntities();
		}

		private void HandleConfigurationTreeMouseEnteredDataEntitiesGridNode(ConfigurationTreeControl configurationTree, EventArgs<EntityGroupGridItem> args)
		{
			if (configurationTree != null && args.Data != null)
			{
				SetConfigurationTreesHighlightedEntities(args.Data.Entities.OfType<IConfigurationNode>().Select(n => n.Id));
			}
		}

		private void HandleConfigurationTreeMouseMovesOverDataEntitiesGridNode(ConfigurationTreeControl configurationTree, EventArgs<EntityGroupGridItem> args)
		{
			HandleConfigurationTreeMouseEnteredDataEntitiesGridNode(configurationTree, args);
		}

		private void HandleConfigurationTreeMouseLeftDataEntitiesGridNode()
		{
			UpdateConfigurationTreesHighlightedEntities();
		}

		private void HandleActiveConfigurationTreeControlChanged(ConfigurationTreeControl activeConfigurationTreeControl)
		{
			_mainViewModel.HandleActiveConfigurationTreeControlChanged(activeConfigurationTreeControl == _treeHardwareView ? ConfigurationView.Hardware : ConfigurationView.Machinery);
		}

		private void HandleTabbedViewPopupMenuShowing(DXPopupMenu menu)
		{
			if (GetActiveDocument<SeriesDocument>() != null)
			{
				menu.Items.Add(new DXMenuItem(Properties.Resources.TabbedViewRenameMenuItem, OnMenuItemRenameClick));
			}
		}

		private void RenameActiveDocument()
		{
			DocumentModel documentModel = GetActiveDocument<SeriesDocument>()?.SeriesDocumentViewModel.SeriesDocumentModel;
			if (documentModel == null)
			{
				return;
			}
			IEnumerable<string> restrictedPlotNames = CurrentProject.ActiveDocumentsLayoutModel.DocumentModels.Where(dm => dm != documentModel).Select(dm => dm.Name);
			RenameDialog renameDialog = new RenameDialog(documentModel.Name, PlotNameValidator.RegularExpression, PlotNameValidator.ErrorText, restrictedPlotNames, Properties.Resources.PlotRename_UniqueError);
			if (renameDialog.ShowDialog(this) == DialogResult.OK)
			{
				documentModel.Name = renameDialog.Name;
			}
		}

		private void HandleGraphicalSettingsChanged()
		{
			foreach (Control seriesDocument in GetAllSeriesDocumentsOfAllViews().OfType<Control>())
			{
				seriesDocument.Refresh();
			}
		}

		private bool IsMinDimensionRespected(SizingSide sizingSide, int width, int height, DockPanel panel)
		{
			if (panel == null)
			{
				return true;
			}
			switch (sizingSide)
			{
				case SizingSide.Left:
				case SizingSide.Right:
					return width >= panel.MinimumSize.Width;
				default:
					return height >= panel.MinimumSize.Height;
			}
		}

		private void SetConfigurationTreesHighlightedEntities(IEnumerable<Guid> entityIds)
		{
			List<Guid> ids = entityIds.ToList();
			_treeHardwareView.HighlightedEntityIds = ids;
			_treeMachineryView.HighlightedEntityIds = ids;
		}
	}
}
