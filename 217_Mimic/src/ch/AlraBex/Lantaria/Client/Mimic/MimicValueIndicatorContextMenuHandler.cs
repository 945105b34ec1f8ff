/*
 * Builds, fills and runs the plot context menu for a mimic value indicator. ShowContextMenu
 * records the clicked component, creates the plot commands on the first call only, and then
 * rebuilds the menu from the indicator's data entity and the entities linked to it.
 * UpdateContextMenu walks the link graph through GetLinkedDataEntities and stores the chosen
 * entity in each added command's Tag. A click runs that Tag's action, AddSeriesToPlot, which opens
 * a live plot in a modal dialog whose open-in-Vision action repeats the request against a remote
 * Vision service on a background task. While the dialog is open, m_currentSeriesDocument holds the
 * plot so that active configuration changes reach it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;
using ObvaFen.Plot.Winform;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    /// <summary>
    /// Class that handles the Context menu for the Mimic value indicators
    /// </summary>
    public class MimicValueIndicatorContextMenuHandler : BaseMimicContextMenuHandler
    {
        #region Private constants

        // The length definition of the interval
        private const int INTERVAL_VARIABLES = 1;
        /// <summary>
        /// Passed unchanged, together with INTERVAL_VARIABLES and the two durations below, into
        /// SetTimeRangeLiveDataAdvancedRequest when a series is opened in Vision.
        /// </summary>
        private const int INTERVAL_OTHER = 1;

        #endregion

        #region Private static readonly fields

        // The time interval for variables provided as "Properties/Settings"
        private static readonly Duration m_durationVariables =
            new Duration(30.0, DurationUnit.Second);

        // The time interval for other than variables provided as "Properties/Settings"
        private static readonly Duration m_durationOther =
            new Duration(1.0, DurationUnit.Second);

        // The logger
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(11920));

        #endregion

        #region Private fields

        // The context menu
        private NContextMenu m_ctxValueIndicator;

        // The commands
        private NCommand m_nCommandShowTrendPlot;
        /// <summary>
        /// Each command is created once by InitializeContextMenuItems and reused every time the
        /// menu is shown. Its Tag holds a MimicValueIndicatorContextMenuCommandData whose
        /// DataEntity is overwritten each time the command is added back to the menu.
        /// </summary>
        private NCommand m_nCommandShowBodePlot;
        private NCommand m_nCommandShowPolarPlot;
        private NCommand m_nCommandShowWaveformPlot;
        private NCommand m_nCommandShowSpectrumPlot;
        private NCommand m_nCommandShowWaterfallCascadePlot;
        private NCommand m_nCommandShowSpectrogramPlot;
        private NCommand m_nCommandShowOrbitPlot;
        private NCommand m_nCommandShowCorbitPlot;
        private NCommand m_nCommandShowFullSpectrumPlot;
        private NCommand m_nCommandShowShaftCenterlinePlot;

        // Indicates if the context menu is initialized.
        private bool m_isContextMenuInitialized;

        /// <summary>
        /// Set only while the modal dialog opened by AddSeriesToPlot is showing, so that
        /// OnActiveConfigurationChanged can forward configuration changes to that plot. It is null
        /// at all other times.
        /// </summary>
        private ISeriesDocument m_currentSeriesDocument;
        #endregion

        #region Public properties

        /// <summary>
        /// The NContextMenu
        /// </summary>
        public override NContextMenu ContextMenu
        {
            get
            {
                // The menu is created lazily on first access, so the CommandClick subscription is
                // attached here once and removed again in Dispose.
                if (m_ctxValueIndicator == null)
                {
                    m_ctxValueIndicator = new NContextMenu
                    {
                        // Show the menu below/left.
                        MenuOptions = { ColumnOnLeft = false },
                        ImageList = null
                    };

                    // Every command in this menu goes through this one handler, which dispatches
                    // on the command's Tag rather than on the command instance.
                    m_ctxValueIndicator.CommandClick += OnContextMenuCommandClick;
                }

                return m_ctxValueIndicator;
            }
        }

        /// <summary>
        /// The value indicator for which the context menu is called.
        /// </summary>
        private MimicValueIndicator ValueIndicator => CurrentComponent as MimicValueIndicator;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a new <see cref="T:ch.AlraBex.Lantaria.Client.Mimic.MimicValueIndicatorContextMenuHandler" />.
        /// </summary>
        public MimicValueIndicatorContextMenuHandler()
        {
            // The singleton's event keeps a reference to this instance until Dispose removes the
            // handler, so every handler that is created needs to be disposed.
            MimicCoreManager.Instance.ActiveConfigurationChanged += OnActiveConfigurationChanged;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Shows the context menu
        /// </summary>
        /// <param name="component">the component over which the context menu original has been called</param>
        /// <param name="location">the location of the mouse</param>
        /// <param name="area">the area of the component where the context menu original has been called</param>
        public override void ShowContextMenu(IMimicComponent component, Point location, MimicDocumentArea area)
        {
            // This is set first because the ValueIndicator property and the later Show call both
            // read CurrentComponent.
            CurrentComponent = component;

            if (!m_isContextMenuInitialized)
            {
                // Commands are built on the first call only. Later calls reuse them and only
                // rebind their data entities in UpdateContextMenu.
                InitializeContextMenuItems();
            }

            // The result is null when the component is not a MimicValueIndicator or when its
            // configuration node is not an IDataEntity. In both cases the check below returns
            // without showing a menu.
            var dataEntity = ValueIndicator?.CurrentConfigurationNode as IDataEntity;

            if (dataEntity == null ||
                !ValueIndicator.IsRunning) // no context menu shown for paused indicators
            {
                return;
            }

            UpdateContextMenu(dataEntity);
            // The command list has just been rebuilt for this entity, so the menu shows only the
            // plots that can be drawn for it.
            ContextMenu.Show(CurrentComponent, location);
        }

        /// <summary>
        /// Disposes the instance
        /// </summary>
        public override void Dispose()
        {
            // Unsubscribes
            MimicCoreManager.Instance.ActiveConfigurationChanged -= OnActiveConfigurationChanged;

            // This is null when the ContextMenu property was never read, and then there is nothing
            // to detach or dispose.
            if (m_ctxValueIndicator != null)
            {
                m_ctxValueIndicator.CommandClick -= OnContextMenuCommandClick;
                m_ctxValueIndicator.Dispose();
            }

            base.Dispose();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Initializes the context menu entries
        /// </summary>
        internal void InitializeContextMenuItems()
        {
            // Every command gets AddSeriesToPlot as its action. The third argument is the document
            // type system name that is later looked up by DocumentTypeManager.GetDocumentType.
            m_nCommandShowTrendPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowTrendPlot, AddSeriesToPlot, StringTable.Get(16159));
            m_nCommandShowBodePlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowBodePlot, AddSeriesToPlot, StringTable.Get(15578));
            m_nCommandShowPolarPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowPolarPlot, AddSeriesToPlot, StringTable.Get(15498));
            // beginGroup starts a new visual group in the menu at the waveform, orbit and shaft
            // centerline commands.
            m_nCommandShowWaveformPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowWaveformPlot, AddSeriesToPlot, StringTable.Get(15217), beginGroup: true);
            m_nCommandShowSpectrumPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowSpectrumPlot, AddSeriesToPlot, StringTable.Get(14245));
            m_nCommandShowWaterfallCascadePlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowWaterfallCascadePlot, AddSeriesToPlot, StringTable.Get(13895));
            m_nCommandShowSpectrogramPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowSpectrogramPlot, AddSeriesToPlot, StringTable.Get(14048));
            m_nCommandShowOrbitPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowOrbitPlot, AddSeriesToPlot, StringTable.Get(14032), beginGroup: true);
            m_nCommandShowCorbitPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowCorbitPlot, AddSeriesToPlot, StringTable.Get(14022));
            m_nCommandShowFullSpectrumPlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowFullSpectrumPlot, AddSeriesToPlot, StringTable.Get(14245));
            m_nCommandShowShaftCenterlinePlot = CreateCommand(Properties.Resources.MimicValueIndicator_ContextCommandShowShaftCenterlinePlot, AddSeriesToPlot, StringTable.Get(14011), beginGroup: true);
            // Initialize this flag at the end of the function so that the function is called only once.
            m_isContextMenuInitialized = true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Updates the context  menu.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        private void UpdateContextMenu(IDataEntity dataEntity)
        {
            // ShowContextMenu already returns on a null entity before calling this, so the check
            // only matters for other callers.
            if (dataEntity == null ||
                ContextMenu == null)
            {
                return;
            }

            // clear all the commands
            m_ctxValueIndicator.Commands.Clear();

            // The trend plot is offered for every entity and is bound to the indicator's own
            // entity, not to a linked one.
            AddNCommandToContextMenu(m_nCommandShowTrendPlot, dataEntity);

            // Only phasor and vector entities get these plots, and Bode also needs a speed
            // reference. For example, a vector entity without a speed reference gets trend and
            // polar but no Bode.
            if (dataEntity.DataType == DataType.Phasor ||
                dataEntity.DataType == DataType.Vector)
            {
                if (dataEntity.SpeedReference != null)
                {
                    AddNCommandToContextMenu(m_nCommandShowBodePlot, dataEntity);
                }

                AddNCommandToContextMenu(m_nCommandShowPolarPlot, dataEntity);
            }

            // One traversal collects every active linked entity that could back a later command,
            // and each search below takes the first match of a narrower kind. Spectrum and
            // waveform entities qualify only from the indicator's processing block, while orbit,
            // full spectrum and Cartesian vector entities qualify from any block.
            var linkedDataEntities = GetLinkedDataEntities(dataEntity, de => de.IsActive &&
                ((de is ISpectrumDataEntity && dataEntity.ProcessingBlock == de.ProcessingBlock) ||
                 (de is IWaveformDataEntity && dataEntity.ProcessingBlock == de.ProcessingBlock) ||
                 de is IOrbitDataEntity ||
                 (de is ISpectrumDataEntity spectrum && spectrum.IsFullSpectrum) ||
                 (de is IVectorDataEntity && de.DataType == DataType.Cartesian)));

            // The first waveform in depth-first discovery order wins when several linked waveforms
            // exist.
            var waveformDataEntity = linkedDataEntities.FirstOrDefault(de => de.DataType == DataType.Waveform);

            if (waveformDataEntity != null)
            {
                AddNCommandToContextMenu(m_nCommandShowWaveformPlot, waveformDataEntity);
            }

            // The same spectrum entity backs three commands: spectrum, waterfall cascade and
            // spectrogram.
            var spectrumDataEntity = linkedDataEntities.FirstOrDefault(de => de is ISpectrumDataEntity &&
                                                                             dataEntity.ProcessingBlock == de.ProcessingBlock);

            if (spectrumDataEntity != null)
            {
                AddNCommandToContextMenu(m_nCommandShowSpectrumPlot, spectrumDataEntity);
                AddNCommandToContextMenu(m_nCommandShowWaterfallCascadePlot, spectrumDataEntity);
                AddNCommandToContextMenu(m_nCommandShowSpectrogramPlot, spectrumDataEntity);
            }

            // Orbit and corbit plots share the first orbit entity that was found.
            var orbitDataEntity = linkedDataEntities.FirstOrDefault(de => de.DataType == DataType.Orbit);

            if (orbitDataEntity != null)
            {
                AddNCommandToContextMenu(m_nCommandShowOrbitPlot, orbitDataEntity);
                AddNCommandToContextMenu(m_nCommandShowCorbitPlot, orbitDataEntity);
            }

            // A full spectrum from another processing block can match here, because the filter
            // above admits full spectra regardless of block.
            var fullSpectrumDataEntity =
                         linkedDataEntities.FirstOrDefault(de => de is ISpectrumDataEntity &&
                                                                 ((ISpectrumDataEntity)de).IsFullSpectrum);

            if (fullSpectrumDataEntity != null)
            {
                AddNCommandToContextMenu(m_nCommandShowFullSpectrumPlot, fullSpectrumDataEntity);
            }

            // Cartesian entities were admitted only as IVectorDataEntity, so this picks the first
            // Cartesian vector found.
            var shaftCenterlineDataEntity = linkedDataEntities.FirstOrDefault(de => de.DataType == DataType.Cartesian);

            if (shaftCenterlineDataEntity != null)
            {
                AddNCommandToContextMenu(m_nCommandShowShaftCenterlinePlot, shaftCenterlineDataEntity);
            }
        }

        /// <summary>
        /// Gets all data entities linked to a data entity that match a filter.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <param name="filter">Filter return only the data entity that match this predicate.</param>
        /// <returns>The matched data entities</returns>
        private static IEnumerable<IDataEntity> GetLinkedDataEntities(IDataEntity dataEntity, Predicate<IDataEntity> filter)
        {
            // entities receives the matches in discovery order, and alreadyTreatedEntities records
            // the visited nodes so that cycles in the link graph end.
            var entities = new List<IDataEntity>();
            var alreadyTreatedEntities = new List<IDataEntity>();
            GetLinkedDataEntities(dataEntity, alreadyTreatedEntities, entities, filter);

            return entities;
        }

        /// <summary>
        /// Gets all data entities linked to a data entity that match a filter.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <param name="alreadyTreatedEntities">The data entities that where treated. </param>
        /// <param name="entities">The entities.</param>
        /// <param name="filter">Filter return only the data entity that match this predicate.</param>
        private static void GetLinkedDataEntities(IDataEntity dataEntity, ICollection<IDataEntity> alreadyTreatedEntities, ICollection<IDataEntity> entities, Predicate<IDataEntity> filter)
        {
            // Each entity is expanded once, which stops endless recursion when links point back,
            // for example when A links to B and B links to A.
            if (alreadyTreatedEntities.Contains(dataEntity))
            {
                return;
            }

            // The entity is marked before its links are followed, so a link that leads back to it
            // returns immediately.
            alreadyTreatedEntities.Add(dataEntity);

            // Both link kinds are followed from every entity reached, so the walk can move from
            // same-node links into associated configuration entities and back again.
            foreach (DataEntityLink linkType in new [] {DataEntityLink.SameNode, DataEntityLink.AssociateConfigurationEntities})
            {
                // Links are fetched without filtering, so entities that fail the filter are still
                // traversed and can lead to matching ones.
                foreach (var linkedDataEntity in dataEntity.GetLinkedDataEntities<IDataEntity>(linkType, (IDataEntity e) => true))
                {
                    if (filter(linkedDataEntity))
                    {
                        // The filter runs before the visited check in the recursive call, so an
                        // entity reached through two links can be added twice. The FirstOrDefault
                        // lookups in UpdateContextMenu give the same result either way.
                        entities.Add(linkedDataEntity);
                    }

                    // The walk is depth-first: everything reachable from this entity is visited
                    // before the next sibling link.
                    GetLinkedDataEntities(linkedDataEntity, alreadyTreatedEntities, entities, filter);
                }
            }
        }

        /// <summary>
        /// Adds the command to the context menu
        /// </summary>
        /// <param name="nCommand">The command</param>
        /// <param name="dataEntity">The original data entity</param>
        private void AddNCommandToContextMenu(NCommand nCommand, IDataEntity dataEntity)
        {
            // Only commands built by CreateCommand carry this Tag type, so a null command or any
            // other Tag throws.
            if (!(nCommand?.Properties?.Tag is MimicValueIndicatorContextMenuCommandData))
            {
                throw new ArgumentException(StringTable.Get(13991));
            }

            if (dataEntity == null)
            {
                throw new ArgumentException(StringTable.Get(13982));
            }

            ((MimicValueIndicatorContextMenuCommandData) nCommand.Properties.Tag).DataEntity = dataEntity;
            // The entity bound just above is what OnContextMenuCommandClick later passes to the
            // action, so the most recent UpdateContextMenu decides which entity a click plots.
            m_ctxValueIndicator.Commands.Add(nCommand);
        }

        /// <summary>
        /// Creates a command
        /// </summary>
        /// <param name="title">The title of the command.</param>
        /// <param name="action">The action to execute upon the click of the command.</param>
        /// <param name="documentSystemName">The document system name</param>
        /// <param name="beginGroup">if set to <c>true</c> group box around this item.</param>
        /// <returns></returns>
        private static NCommand CreateCommand(string title, Action<IDataEntity, string> action, string documentSystemName, bool beginGroup = false)
        {
            // The Tag pairs the click action with the document type name. Its DataEntity starts as
            // null and is filled in by AddNCommandToContextMenu.
            return new NCommand {Properties = new NCommandProperties {Text = title, BeginGroup = beginGroup, Tag = new MimicValueIndicatorContextMenuCommandData(action, documentSystemName)}};
        }

        /// <summary>
        /// Adds a series to plot.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <param name="documentTypeSystemName">Name of the document type system.</param>
        private void AddSeriesToPlot(IDataEntity dataEntity, string documentTypeSystemName)
        {
            MimicCoreManager mimicCoreManager = MimicCoreManager.Instance;

            PlotDataManager plotDataManager = mimicCoreManager.PlotDataManager;

            // An unknown system name throws, and OnContextMenuCommandClick catches the exception,
            // logs it and shows it.
            IDocumentType documentType = DocumentTypeManager.GetDocumentType(documentTypeSystemName);

            if (documentType == null)
            {
                throw new InvalidOperationException(StringTable.Get(13971) + documentTypeSystemName);
            }

            // This check comes after the type lookup, so an unknown type throws even when
            // disconnected. A disconnected source otherwise opens nothing and shows no message.
            if (MimicCoreManager.Instance.DataSources.ConnectionState == DataSourcesConnectionState.NotConnected)
            {
                return;
            }

            // No existing names are passed, so the new name is derived from the document type name
            // alone.
            var documentName = NamingHelper.GetNewName(documentType.Name, Enumerable.Empty<string>());
            var model = documentType.CreateInstance(documentName) as SeriesDocumentModel;

            if (model == null)
            {
                throw new InvalidOperationException(StringTable.Get(13574) + documentTypeSystemName);
            }

            // The model is marked as live data before it is registered and before any view is
            // built for it.
            model.IsLiveData = true;

            if (model is ISeriesDocumentModelWithElapsedTime modelWithElapsedTime)
            {
                // Only models that support elapsed time are affected, and for them elapsed time is
                // turned off.
                modelWithElapsedTime.ElapsedTimeEnabled = false;
            }

            // The model is registered before its view model is created, because the factory below
            // receives the same plotDataManager.
            plotDataManager.RegisterSeriesDocumentModel(model, false);

            // The same factory, chosen by the model's type id, creates both the view model and
            // then the UI instance from it.
            var documentViewModel = DocumentFactoryManager.GetDocumentFactory(model.Type.Id).CreateInstance(plotDataManager, model, mimicCoreManager, false, ChannelIdentificationDisplayModeDefinition.Auto);
            if (documentViewModel == null)
            {
                throw new InvalidOperationException(StringTable.Get(11834));
            }

            documentViewModel.IsDisplayed = true;

            var document = DocumentFactoryManager.GetDocumentFactory(model.Type.Id).CreateUIInstance(documentViewModel) as ISeriesDocument;

            // OpenInVisionAction captures the same entity and type name, so the form can hand the
            // same plot request to AddSeriesToPlotInRemoteVision.
            var seriesDocumentContainerForm = new PlotContainerForm
            {
                Text = documentName,
                ShowInTaskbar = false,
                SeriesDocument = document,
                OpenInVisionAction = () => AddSeriesToPlotInRemoteVision(dataEntity, documentTypeSystemName)
            };

            // Add series
            plotDataManager.AddEntities(new [] {dataEntity.Identifier}, model);

            // The field is held only for the dialog's lifetime. ShowDialog blocks until the form
            // closes, and then the field is cleared.
            m_currentSeriesDocument = document;

            // The first open application form is used as the owner of the modal dialog.
            seriesDocumentContainerForm.ShowDialog(Application.OpenForms[0]);

            m_currentSeriesDocument = null;
        }

        /// <summary>
        /// Adds a series to plot.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <param name="documentTypeSystemName">Name of the document type system.</param>
        private void AddSeriesToPlotInRemoteVision(IDataEntity dataEntity, string documentTypeSystemName)
        {
            // A null provider means that no Vision connection is available, so the error is logged
            // and shown and nothing is sent.
            var visionService = VisionConnectionManager.GetProvider();

            if (visionService == null)
            {
                var errorMessage = Properties.Resources.ConnectionToVisionFailed;
                _logger.Error(errorMessage);
                LantariaMessageBox.ShowError(errorMessage);
                return;
            }

            // We use a MonitoredTask so that an eventual exception will be logged.
            MonitoredTask.ExecuteTask(delegate
            {
                // The service calls run inside the monitored task, and any failure is caught and
                // logged there without a message to the user.
                DocumentInfo plotDocument = null;
                try
                {
                    var visionDocuments = visionService.GetActiveViewDocuments()?.Documents;
                    if (visionDocuments != null)
                    {
                        foreach (var visionDocument in visionDocuments)
                        {
                            // The first document in the active view with a matching type is
                            // reused, so repeated requests add series to one plot instead of
                            // opening new ones.
                            if (visionDocument.TypeSystemName == documentTypeSystemName)
                            {
                                plotDocument = visionDocument;
                                break;
                            }
                        }
                    }

                    // A new document is added to the active view only when no matching one exists,
                    // and its returned id is used.
                    var plotId = plotDocument?.Id ?? visionService.AddDocumentToActiveView(new AddDocumentToActiveViewRequest(documentTypeSystemName)).DocumentId;
                    visionService.AddSeriesToDocument(new AddSeriesToDocumentRequest(plotId, dataEntity.Identifier));
                    // The live time range is set to 30 seconds for variables and 1 second for
                    // other data, with both interval lengths at 1.
                    visionService.SetTimeRangeLiveDataAdvanced(new SetTimeRangeLiveDataAdvancedRequest(m_durationVariables, m_durationOther, INTERVAL_VARIABLES, INTERVAL_OTHER));
                    visionService.BringApplicationToFront();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, StringTable.Get(16225));
                }
            }, StringTable.Get(12003));
        }
        #endregion

        #region Events handling

        /// <summary>
        /// Is called when a command is clicked on the context menu.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CommandEventArgs" /> instance containing the event data.</param>
        private static void OnContextMenuCommandClick(object sender, CommandEventArgs e)
        {
            // Clicks on commands without this Tag type are ignored.
            if (!(e.Command?.Properties.Tag is MimicValueIndicatorContextMenuCommandData commandData))
            {
                return;
            }

            try
            {
                // DataEntity was bound by the most recent UpdateContextMenu, and every command
                // built here runs AddSeriesToPlot.
                commandData.Action(commandData.DataEntity, commandData.DocumentSystemName);
            }
            catch (Exception exception)
            {
                // Exceptions from the action, including those thrown by AddSeriesToPlot, are
                // logged and shown to the user here instead of propagating out of the event.
                _logger.Error(exception);
                LantariaMessageBox.ShowUnhandledError(exception);
            }
        }

        private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
        {
            // Only a plot currently open in the modal dialog receives the change. With no dialog
            // open, the event has no effect.
            m_currentSeriesDocument?.HandleActiveConfigurationChanged();
        }

        #endregion

        #region MimicValueIndicatorContextMenuCommandData class

        /// <summary>
        /// Per-command state stored in the NCommand Tag: a fixed action and document type name,
        /// plus an entity that is rebound on every menu update.
        /// </summary>
        private class MimicValueIndicatorContextMenuCommandData
        {
            public Action<IDataEntity, string> Action { get; }

            public string DocumentSystemName { get; }

            public IDataEntity DataEntity { get; set; }

            /// <summary>
            /// The public constructor always starts with no entity, and the private constructor
            /// performs the assignments.
            /// </summary>
            public MimicValueIndicatorContextMenuCommandData(Action<IDataEntity, string> action, string documentSystemName) : this(null, action, documentSystemName)
            {
            }

            private MimicValueIndicatorContextMenuCommandData(IDataEntity dataEntity, Action<IDataEntity, string> action, string documentSystemName)
            {
                DataEntity = dataEntity;
                Action = action;
                DocumentSystemName = documentSystemName;
            }
        }

        #endregion
    }
}
