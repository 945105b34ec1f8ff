/*
 * Attaches and detaches this form's handlers on series documents, their models, the document and
 * dock panel manager, the clipboard controller and the main view model, each through a
 * Register/Unregister pair whose bodies mirror each other so that each handler added with += is
 * later removed with -=. The "Active" pairs subscribe only to the mouse, series and external-data
 * events of a document, while the plain pairs subscribe to licensing, drag-and-drop and name
 * events. The rest loads the active configuration behind a modal progress form, tells every
 * document in every layout about a configuration change, decides whether a document may close,
 * chooses the next active document after one closes, disposes documents and restores the documents
 * of the active layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Forms;
using ObvaFen.Plot.Winform.Documents;
namespace ch.AlraBex.Lantaria.Client.Vision
{
	using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
	public partial class MainForm : LantariaMainForm, IDocumentSeriesProvider, IDocumentLayoutOwner, IVisionWinformApi, ILayoutOperationProvider
	{
		#region Private methods
		/// <summary>
		/// The two type tests run independently, so a document that matches both patterns gets both
		/// sets of handlers; a PlotDocument whose Plot is still null gets no plot handler.
		/// </summary>
		private void RegisterActiveSeriesDocumentEvents(SeriesDocument seriesDocument)
		{
			if (seriesDocument is TablePlotDocument tablePlotDocument)
			{
				tablePlotDocument.TablePlot.MouseEnterDataCell += OnTablePlotMouseEnterDataCell;
				tablePlotDocument.TablePlot.MouseLeftDataCell += OnTablePlotMouseLeftDataCell;
			}
			if (seriesDocument is PlotDocument { Plot: not null } plotDocument)
			{
				plotDocument.Plot.MousePossibleActionsChanged += OnPlotMousePossibleActionsChanged;
			}
		}
		/// <summary>
		/// Uses the same type tests as RegisterActiveSeriesDocumentEvents, so that it removes
		/// exactly the handlers that method added.
		/// </summary>
		private void UnregisterActiveSeriesDocumentEvents(SeriesDocument seriesDocument)
		{
			if (seriesDocument is TablePlotDocument tablePlotDocument)
			{
				tablePlotDocument.TablePlot.MouseEnterDataCell -= OnTablePlotMouseEnterDataCell;
				tablePlotDocument.TablePlot.MouseLeftDataCell -= OnTablePlotMouseLeftDataCell;
			}
			if (seriesDocument is PlotDocument { Plot: not null } plotDocument)
			{
				plotDocument.Plot.MousePossibleActionsChanged -= OnPlotMousePossibleActionsChanged;
			}
		}
		/// <summary>
		/// Null is ignored. Calling this twice for one document adds each handler twice, so each
		/// call needs exactly one matching UnregisterSeriesDocumentEvents.
		/// </summary>
		private void RegisterSeriesDocumentEvents(SeriesDocument seriesDocument)
		{
			if (seriesDocument == null) return;
			seriesDocument.IsLicensedChanged += OnIsLicensedChanged;
			seriesDocument.DataAreaDragEnter += OnSeriesDocumentDataAreaDragEnter;
			seriesDocument.DataAreaDragDrop += OnSeriesDocumentDataAreaDragDrop;
		}
		private void UnregisterSeriesDocumentEvents(SeriesDocument seriesDocument)
		{
			if (seriesDocument == null) return;
			seriesDocument.IsLicensedChanged -= OnIsLicensedChanged;
			seriesDocument.DataAreaDragEnter -= OnSeriesDocumentDataAreaDragEnter;
			seriesDocument.DataAreaDragDrop -= OnSeriesDocumentDataAreaDragDrop;
		}
		/// <summary>
		/// Only the name change is tracked here. DisposeDocument calls the matching unregister when
		/// the document goes away.
		/// </summary>
		private void RegisterSeriesDocumentModelEvents(SeriesDocumentModel seriesDocumentModel)
		{
			if (seriesDocumentModel == null) return;
			seriesDocumentModel.NameChanged += OnSeriesDocumentModelNameChanged;
		}
		private void UnregisterSeriesDocumentModelEvents(SeriesDocumentModel seriesDocumentModel)
		{
			if (seriesDocumentModel == null) return;
			seriesDocumentModel.NameChanged -= OnSeriesDocumentModelNameChanged;
		}
		/// <summary>
		/// Subscribes to the series collection and external-document requests of the active model,
		/// and to dimension-type changes only when the model is a PlotModel.
		/// </summary>
		private void RegisterActiveSeriesDocumentModelEvents(SeriesDocumentModel seriesDocumentModel)
		{
			if (seriesDocumentModel != null)
			{
				seriesDocumentModel.SeriesAdded += OnSeriesDocumentModelSeriesAdded;
				seriesDocumentModel.SeriesRemoved += OnSeriesDocumentModelSeriesRemoved;
				seriesDocumentModel.AllSeriesRemoved += OnSeriesDocumentModelAllSeriesRemoved;
				seriesDocumentModel.AddDataToExternalDocumentRequested += OnSeriesDocumentModelAddDataToExternalDocumentRequested;
				seriesDocumentModel.AddingDataToExternalDocumentRequested += OnSeriesDocumentModelAddingDataToExternalDocumentRequested;
				if (seriesDocumentModel is PlotModel plotModel)
				{
					plotModel.SeriesDimensionTypeChanged += OnPlotModelSeriesDimensionTypeChanged;
				}
			}
		}
		private void UnregisterActiveSeriesDocumentModelEvents(SeriesDocumentModel seriesDocumentModel)
		{
			if (seriesDocumentModel != null)
			{
				seriesDocumentModel.SeriesAdded -= OnSeriesDocumentModelSeriesAdded;
				seriesDocumentModel.SeriesRemoved -= OnSeriesDocumentModelSeriesRemoved;
				seriesDocumentModel.AllSeriesRemoved -= OnSeriesDocumentModelAllSeriesRemoved;
				seriesDocumentModel.AddDataToExternalDocumentRequested -= OnSeriesDocumentModelAddDataToExternalDocumentRequested;
				seriesDocumentModel.AddingDataToExternalDocumentRequested -= OnSeriesDocumentModelAddingDataToExternalDocumentRequested;
				if (seriesDocumentModel is PlotModel plotModel)
				{
					plotModel.SeriesDimensionTypeChanged -= OnPlotModelSeriesDimensionTypeChanged;
				}
			}
		}
		/// <summary>
		/// Does nothing while the manager field is null, so it is harmless to call before the
		/// manager exists.
		/// </summary>
		private void RegisterDocumentAndDockPanelManagerEvents()
		{
			if (_documentAndDockPanelManager == null) return;
			_documentAndDockPanelManager.ActiveDocumentChanged += OnDocumentAndDockPanelManagerActiveDocumentChanged;
			_documentAndDockPanelManager.DocumentClosing += OnDocumentAndDockPanelManagerDocumentClosing;
			_documentAndDockPanelManager.ActivePanelChanged += OnDocumentAndDockPanelManagerActivePanelChanged;
			_documentAndDockPanelManager.DocumentRemoved += OnDocumentAndDockPanelManagerDocumentRemoved;
		}
		private void UnregisterDocumentAndDockPanelManagerEvents()
		{
			if (_documentAndDockPanelManager == null) return;
			_documentAndDockPanelManager.ActiveDocumentChanged -= OnDocumentAndDockPanelManagerActiveDocumentChanged;
			_documentAndDockPanelManager.DocumentClosing -= OnDocumentAndDockPanelManagerDocumentClosing;
			_documentAndDockPanelManager.ActivePanelChanged -= OnDocumentAndDockPanelManagerActivePanelChanged;
			_documentAndDockPanelManager.DocumentRemoved -= OnDocumentAndDockPanelManagerDocumentRemoved;
		}
		/// <summary>
		/// Same null tolerance as the manager registration. The three events report changes in
		/// whether cut, copy and paste are possible.
		/// </summary>
		private void RegisterClipboardControllerEvents()
		{
			if (_clipboardController == null) return;
			_clipboardController.CanCutChanged += OnClipboardControllerCanCutChanged;
			_clipboardController.CanCopyChanged += OnClipboardControllerCanCopyChanged;
			_clipboardController.CanPasteChanged += OnClipboardControllerCanPasteChanged;
		}
		private void UnregisterClipboardControllerEvents()
		{
			if (_clipboardController == null) return;
			_clipboardController.CanCutChanged -= OnClipboardControllerCanCutChanged;
			_clipboardController.CanCopyChanged -= OnClipboardControllerCanCopyChanged;
			_clipboardController.CanPasteChanged -= OnClipboardControllerCanPasteChanged;
		}
		/// <summary>
		/// Unlike the other registrations there is no null check, so _mainViewModel must already be
		/// set or this throws.
		/// </summary>
		private void RegisterCoreManagerEvents()
		{
			_mainViewModel.CoreManagerActiveConfigurationChanged += OnActiveConfigurationChanged;
			_mainViewModel.CoreManagerProjectCreated += OnProjectCreated;
			_mainViewModel.CoreManagerProjectClosed += OnProjectClosed;
			_mainViewModel.CoreManagerBeforeProjectClosed += OnBeforeProjectClosed;
			_mainViewModel.CoreManagerProjectOpened += OnProjectOpened;
			_mainViewModel.CoreManagerDisplayedServerNameChanged += OnProjectDisplayedServerNameChanged;
			_mainViewModel.CoreManagerDataInterfacesRequireUpdate += OnCoreManagerDataInterfacesRequireUpdate;
			_mainViewModel.CoreManagerConnectionsChanged += OnCoreManagerConnectionsChanged;
		}
		private void UnregisterCoreManagerEvents()
		{
			_mainViewModel.CoreManagerActiveConfigurationChanged -= OnActiveConfigurationChanged;
			_mainViewModel.CoreManagerProjectCreated -= OnProjectCreated;
			_mainViewModel.CoreManagerProjectClosed -= OnProjectClosed;
			_mainViewModel.CoreManagerBeforeProjectClosed -= OnBeforeProjectClosed;
			_mainViewModel.CoreManagerProjectOpened -= OnProjectOpened;
			_mainViewModel.CoreManagerDisplayedServerNameChanged -= OnProjectDisplayedServerNameChanged;
			_mainViewModel.CoreManagerDataInterfacesRequireUpdate -= OnCoreManagerDataInterfacesRequireUpdate;
			_mainViewModel.CoreManagerConnectionsChanged -= OnCoreManagerConnectionsChanged;
		}
		/// <summary>
		/// Also requires a non-null _mainViewModel. Pair it with UnregisterDataManagerEvents in the
		/// same way as the core manager events.
		/// </summary>
		private void RegisterDataManagerEvents()
		{
			_mainViewModel.VisionDataManagerDataAcquisitionStartedStopped += OnDataManagerDataAcquisitionStartedStopped;
			_mainViewModel.VisionDataManagerBeginLoadingItems += OnDataManagerBeginLoadingItems;
			_mainViewModel.VisionDataManagerLoadItemsFinished += OnDataManagerLoadItemsFinished;
		}
		private void UnregisterDataManagerEvents()
		{
			_mainViewModel.VisionDataManagerDataAcquisitionStartedStopped -= OnDataManagerDataAcquisitionStartedStopped;
			_mainViewModel.VisionDataManagerBeginLoadingItems -= OnDataManagerBeginLoadingItems;
			_mainViewModel.VisionDataManagerLoadItemsFinished -= OnDataManagerLoadItemsFinished;
		}
		/// <summary>
		/// Returns the active configuration, or null on cancel, on error, or when the user declines
		/// a configuration that has error results. The form runs Action while it is shown modally
		/// and exposes Configuration and LoadingException afterwards. Any exception is logged,
		/// shown in an error box and turned into null.
		/// </summary>
		private Common.Configuration.LantariaConfiguration LoadActiveConfigurationFromDataInterfaceWithProgressForm()
		{
			try
			{
				DataInterfaces.Forms.LoadingConfigurationProgressForm form = null;
				// The form is built through InvokeIfRequired so that it is created on the UI
				// thread, where it is later shown.
				this.InvokeIfRequired(() =>
				{
					form = new DataInterfaces.Forms.LoadingConfigurationProgressForm();
				});
				try
				{
					form.StartPosition = FormStartPosition.CenterParent;
					IEnumerable<ResultInfo> results = null;
					var configurationProvider = _mainViewModel.CoreManager.ConfigurationProvider;
					// results is only assigned when the form runs this action, so the error check
					// below depends on the action having run.
					form.Action = () =>
					{
						return configurationProvider.GetActiveConfiguration(out results);
					};
					// Takes a snapshot of the provider's operations as an array for the form to
					// display.
					form.Operations = configurationProvider.GettingConfigurationOperations.ToArray();
					var dialogResult = this.InvokeIfRequired(() => form.ShowDialog(this));
					var configuration = form.Configuration;
					if (configuration == null)
					{
						// Rethrowing sends the loading failure to the outer catch, which logs and
						// reports it like any other error; with no exception, a missing
						// configuration simply yields null.
						if (form.LoadingException != null)
							throw form.LoadingException;
						else
							return null;
					}
					// Even a successfully loaded configuration is rejected unless the user answers
					// Yes when any result is an Error.
					if (results.Any(r => r.Result == Result.Error))
					{
						// Starts as Cancel, so anything other than an explicit Yes from the
						// question box returns null.
						DialogResult wantedDialogResult = DialogResult.Cancel;
						this.InvokeIfRequired(() => wantedDialogResult = LantariaMessageBox.ShowQuestionYesNo(this, Resources.Question_Title, Resources.GetConfigurationErrorsQuestion));
						if (wantedDialogResult != System.Windows.Forms.DialogResult.Yes)
							return null;
					}
					return configuration;
				}
				finally
				{
					// Runs on every path, including the early returns and the rethrow, so the
					// progress form never stays visible.
					this.InvokeIfRequired(() => form.Hide());
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "(unreadable)");
				this.InvokeIfRequired(() =>
				{
					// The user sees only the exception message, inserted into the resource text;
					// the full exception goes to the log.
					LantariaMessageBox.ShowError(this, Resources.Error_Title, string.Format(Resources.ErrorLoadingConfigurationTextOne, ex.Message));
				});
				return null;
			}
		}
		/// <summary>
		/// Lists the matching results that are not plain information, numbered from 1 (for example
		/// "1: first\n2: second"). resultInfos is a deferred query, so GetResultInfo runs again
		/// each time it is enumerated.
		/// </summary>
		private void HandleActiveConfigurationChanged(Common.Configuration.LantariaConfiguration previousConfiguration, Common.Configuration.LantariaConfiguration newConfiguration, IEnumerable<Common.Configuration.Matching.ConfigurationNodeMatchingInfo> configurationNodeMatchingInfos)
		{
			if (configurationNodeMatchingInfos.Any())
			{
				var resultInfos = configurationNodeMatchingInfos.Select(m => m.GetResultInfo());
				if (resultInfos.Any(r => r.Result != Result.Information))
				{
					// The index comes from the filtered sequence, so the numbers stay contiguous
					// even when informational results are skipped.
					this.InvokeIfRequired(() => LantariaMessageBox.ShowInformation(this, Resources.DataInterfaceConfigurationHaveBeenMatchedTitle, string.Format(Resources.DataInterfaceConfigurationHaveBeenMatchedText, string.Join("\n", resultInfos.Where(i => i.Result != Result.Information).Select((i, index) => $"{index + 1}: {i.Message}")))));
				}
			}
			// Documents are notified when there was no previous configuration, the Id differs, or
			// the Revision differs: same Id with revision 3 then 4 notifies, same Id and same
			// revision does nothing. newConfiguration must be non-null whenever
			// previousConfiguration is set.
			if (previousConfiguration == null || (!previousConfiguration.Id.Equals(newConfiguration.Id) || previousConfiguration.Revision != newConfiguration.Revision))
			{
				// Covers the documents of every layout, not just the active one, and shows a
				// single alert afterwards.
				m_documentLayouts.Values.SelectMany(v => v.Documents).ForEach(d =>
				{
					d.HandleActiveConfigurationChanged();
				});
				m_alertControl.Show(this, Text, Resources.DataInterfaceConfigurationChanged, Resources.LantariaVision);
			}
		}
		/// <summary>
		/// Returns whether closing may go ahead. A control that is not an IDocument, or whose model
		/// is not a DocumentModel, returns false. A model that needs no confirmation returns true,
		/// and otherwise only an OK answer to the question allows the close.
		/// </summary>
		private bool HandleDocumentClosing(BaseDocument document)
		{
			var documentModel = (document.Control as IDocument)?.ViewModel.Model as DocumentModel;
			if (documentModel == null)
			{
				return false;
			}
			if (!documentModel.IsConfirmationRequiredForClosing())
			{
				return true;
			}
			return (LantariaMessageBox.ShowQuestionOkCancel(this, Resources.ProjectExplorer_DeleteTitle, string.Format(Resources.ProjectExplorer_DeleteTextOne, documentModel.Name)) == DialogResult.OK);
		}
		private void HandleDocumentClosed(BaseDocument document)
		{
			// Documents that are not SeriesDocument instances, or that have no model, leave the
			// layout untouched.
			if (!(document.Control is SeriesDocument seriesDocument) || seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel == null)
			{
				return;
			}
			var seriesDocumentModel = seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel;
			// The model is removed before a successor is chosen, and the history lookup excludes
			// it by reference as well.
			_mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModel.RemoveDocumentModel(seriesDocumentModel);
			var layoutModel = _mainViewModel.CoreManager.Project.ActiveDocumentsLayoutModel;
			// A successor is only needed when the closed document was the active one.
			if (_documentAndDockPanelManager.ActiveDocument == document)
			{
				SeriesDocumentModel newActiveModel = null;
				if (_mainViewModel.ActiveSeriesDocumentModelsHistory.TryGetValue(layoutModel.Id, out var history))
				{
					// Takes the first history entry for this layout that is not the closed model.
					// For history [closed, B, C] this picks B; with no history, or only the closed
					// model, it picks null and no document becomes active.
					newActiveModel = history.FirstOrDefault(w => !ReferenceEquals(w, seriesDocumentModel));
				}
				layoutModel.ActiveDocumentModel = newActiveModel;
				// Refreshes the form's state for the newly chosen active model.
				HandleActiveDocumentChanged();
			}
		}
		private void DisposeDocument(ISeriesDocument document)
		{
			if (document == null)
			{
				return;
			}
			// Only SeriesDocument instances carry the handlers added by the non-active register
			// methods.
			if (document is SeriesDocument seriesDocument)
			{
				UnregisterSeriesDocumentEvents(seriesDocument);
				UnregisterSeriesDocumentModelEvents(seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel);
			}
			if (document.SeriesDocumentViewModel.Model is DocumentModel documentModel)
			{
				var projectViewModel = _mainViewModel.CoreManager.Project;
				// The Contains check means a model already removed by HandleDocumentClosed is not
				// removed a second time, and a missing project is tolerated.
				if (projectViewModel != null && projectViewModel.ActiveDocumentsLayoutModel.DocumentModels.Contains(documentModel))
				{
					projectViewModel.ActiveDocumentsLayoutModel.RemoveDocumentModel(documentModel);
				}
			}
			// Dispose is marshalled to the UI thread because the document is a control.
			this.InvokeIfRequired(document.Dispose);
		}
		private void LoadDocuments()
		{
			// With no active layout there is nothing to load.
			if (m_activeDocumentLayout == null)
				return;
			foreach (var item in m_activeDocumentLayout.Documents)
			{
				// Each document of the active layout is added through the temporary initial
				// document manager.
				AddBaseDocument(item, _temporaryInitialDocumentManager);
			}
		}
		private void SetActiveBaseDocument()
		{
			// Nothing changes when there is no active layout or when it has no active document
			// recorded.
			if (m_activeDocumentLayout?.ActiveDocument == null)
			{
				return;
			}
			// Maps the layout's active document to the manager's BaseDocument. If the manager
			// holds no match, the current active document stays as it is.
			var document = _documentAndDockPanelManager.GetDocument(m_activeDocumentLayout.ActiveDocument);
			if (document == null)
			{
				return;
			}
			_documentAndDockPanelManager.ActiveDocument = document;
		}
		#endregion Private methods
	}
}
