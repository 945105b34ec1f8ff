/*
 * Drives the plot properties dialog through a base controller that keeps a list of
 * sub-controllers. The list starts with the general pane's controller and grows as axis tabs and
 * their panes are built. ApplyChanges, UpdateGui and CheckErrors are passed to every
 * sub-controller in list order, and focus goes to the first one that reports errors. A
 * reader-writer lock guards the list: loops over it take the read lock, while adding, removing,
 * clearing axis tabs and disposing take the write lock. Axis tabs are torn down and rebuilt when
 * the general pane's grouping type or Y axis mode changes, and after the dialog's changes are
 * applied while the model is in OnePerCurve mode.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using DevExpress.XtraTab;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Client.Series;

    /// <summary>
    /// Subclasses build their axis tabs in AddAxisTabs, using the AddAxisTab and CreatePane helpers
    /// so that each pane's controller is registered; RebuildAxisTabs calls AddAxisTabs after
    /// clearing the old tabs.
    /// </summary>
    public abstract class PlotPropertiesController : IPlotPropertiesController
    {
        /// <summary>
        /// Padding on all four sides of every axis tab, plain tab and value-axis sub tab created
        /// here.
        /// </summary>
        protected internal const Int32 AXIS_TAB_PADDING = 10;

        private readonly PlotPropertiesDialog m_propertiesDialog;
        private readonly Plot m_plot;
        /// <summary>
        /// Kept in registration order and seeded with the general pane's controller, so that
        /// controller is visited before any axis controller unless it has been removed.
        /// </summary>
        private readonly List<IPlotPropertiesController> m_subControllers;
        /// <summary>
        /// Recursion is allowed because ClearAxisTabs holds the write lock while calling
        /// RemoveSubController, which enters it again; without SupportsRecursion that nested
        /// EnterWriteLock would throw LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim m_subControllersLock;

        protected PlotPropertiesController(Plot plot, PlotPropertiesDialog propertiesDialog)
        {
            if (plot == null)
            {
                throw new ArgumentNullException("plot");
            }

            if (propertiesDialog == null)
            {
                throw new ArgumentNullException("propertiesDialog");
            }

            m_plot = plot;
            m_propertiesDialog = propertiesDialog;
            m_subControllersLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

            // The general pane's controller must be a GeneralPlotPropertiesController: any other
            // type makes this cast throw InvalidCastException, and the grouping and Y axis mode
            // events hooked below exist only on that type.
            var generalPaneController = (GeneralPlotPropertiesController)m_propertiesDialog.GeneralTab.Pane.Controller;
            m_subControllers = new List<IPlotPropertiesController>
                                    {
                                        generalPaneController
                                    };
            RegisterGeneralPaneControllerEvents(generalPaneController);

            // Dispose removes this handler again, so a disposed controller no longer reacts to the
            // dialog's ChangesApplied event.
            m_propertiesDialog.ChangesApplied += OnChangesApplied;
        }

        protected PlotPropertiesDialog PropertiesDialog
        {
            get
            {
                return m_propertiesDialog;
            }
        }

        /// <summary>
        /// This returns the live list, not a copy, so callers that iterate it should hold
        /// SubControllersLock the way the methods here do.
        /// </summary>
        protected IEnumerable<IPlotPropertiesController> SubControllers
        {
            get
            {
                return m_subControllers;
            }
        }

        protected ReaderWriterLockSlim SubControllersLock
        {
            get
            {
                return m_subControllersLock;
            }
        }

        public Plot Plot
        {
            get
            {
                return m_plot;
            }
        }

        /// <summary>
        /// Both selections are read from the general pane's current state, which can differ from
        /// the plot model's applied values; OnChangesApplied reads the model's own YAxisMode
        /// instead.
        /// </summary>
        public GroupingType SelectedGroupingType
        {
            get
            {
                return m_propertiesDialog.GeneralTab.Pane.GroupingType;
            }
        }

        public YAxisMode SelectedYAxisMode
        {
            get
            {
                return m_propertiesDialog.GeneralTab.Pane.YAxisMode;
            }
        }

        /// <summary>
        /// Uses the Y axis mode chosen in the dialog, keeps only axes with at least one dimension
        /// whose type is not Machine, and returns an array snapshot of the result.
        /// </summary>
        public IEnumerable<Axis> GetValidAxes()
        {
            var currentYAxisMode = SelectedYAxisMode;
            return m_plot.PlotViewModel.PlotModel
                .GetAxes(currentYAxisMode)
                .Where(a => a.Dimensions.Any() && !Equals(a.SeriesDimensionType, SeriesDimensionType.Machine))
                .ToArray();
        }

        public virtual void ApplyChanges()
        {
            m_subControllersLock.EnterReadLock();
            try
            {
                // Data command processing is paused while the sub-controllers apply their changes
                // one after another.
                m_plot.PlotViewModel.PlotModel.PauseDataCommandProcessing();
                try
                {
                    foreach (var controller in m_subControllers)
                    {
                        controller.ApplyChanges();
                    }
                }
                finally
                {
                    // Resuming in finally keeps processing from staying paused if a
                    // sub-controller's ApplyChanges throws.
                    m_plot.PlotViewModel.PlotModel.ResumeDataCommandProcessing();
                }
            }
            finally
            {
                m_subControllersLock.ExitReadLock();
            }

            // The error list is refreshed only after the read lock is released and processing has
            // resumed.
            m_plot.PlotViewModel.PlotModel.ErrorManager.RefreshErrorListAndNotify(true);
        }

        public void UpdateGui()
        {
            m_subControllersLock.EnterReadLock();
            try
            {
                foreach (var controller in m_subControllers)
                {
                    controller.UpdateGui();
                }
            }
            finally
            {
                m_subControllersLock.ExitReadLock();
            }
        }

        public Boolean CheckErrors()
        {
            var hasErrors = false;

            m_subControllersLock.EnterReadLock();
            try
            {
                foreach (var subController in m_subControllers)
                {
                    // The non-short-circuit |= calls CheckErrors on every sub-controller; for
                    // example, results of false, true and false give true, and all three calls
                    // still run.
                    hasErrors |= subController.CheckErrors();
                }
            }
            finally
            {
                m_subControllersLock.ExitReadLock();
            }

            return hasErrors;
        }

        public void SetFocusToFirstFieldWithError()
        {
            m_subControllersLock.EnterReadLock();
            try
            {
                // Where is evaluated lazily and the loop breaks after the first match, so
                // CheckErrors runs only on sub-controllers up to the first one that reports
                // errors, starting with the general pane.
                foreach (var subController in m_subControllers.Where(subController => subController.CheckErrors()))
                {
                    if (m_propertiesDialog.GeneralTab.Pane.Controller == subController)
                    {
                        m_propertiesDialog.SetPaneActive(
                            m_propertiesDialog.GeneralTab.Pane);
                    }
                    else
                    {
                        // SingleOrDefault throws if two axis panes share this controller and
                        // yields null if none owns it; in that case null is passed on to
                        // SetPaneActive.
                        var pane = m_propertiesDialog.GetTabs<PlotPropertiesAxisTab>()
                            .SelectMany(t => t.AxisPanes)
                            .SingleOrDefault(p => p.Controller == subController);
                        m_propertiesDialog.SetPaneActive(
                            pane as PlotPropertiesPane);
                    }

                    subController.SetFocusToFirstFieldWithError();

                    break;
                }
            }
            finally
            {
                m_subControllersLock.ExitReadLock();
            }
        }

        public void RebuildAxisTabs()
        {
            //Prevent that we jump back to the general tab
            //in case the axis tab was selected before.

            var selectedTabIndexBefore = m_propertiesDialog.SelectedTabIndex;
            // Old axis controllers are removed and disposed before AddAxisTabs creates the new
            // ones, and UpdateAxesPanesGui then fills the new panes.
            ClearAxisTabs();

            AddAxisTabs();
            UpdateAxesPanesGui();

            // A value of -1 means no tab was selected. Otherwise the index is restored by
            // position, so the same slot is reselected even if the number of axis tabs has
            // changed.
            if (selectedTabIndexBefore > -1)
            {
                m_propertiesDialog.SelectedTabIndex = selectedTabIndexBefore;
            }
        }

        public virtual void Dispose()
        {
            // Each link is checked for null before the general pane's handlers are unhooked.
            if (m_propertiesDialog != null && 
                m_propertiesDialog.GeneralTab != null &&
                m_propertiesDialog.GeneralTab.Pane.Controller != null)
            {
                UnregisterGeneralPaneControllerEvents((GeneralPlotPropertiesController)
                                                      m_propertiesDialog.GeneralTab.Pane.Controller);
            }

            if (m_subControllers != null)
            {
                m_subControllersLock.EnterWriteLock();
                try
                {
                    // The general pane's controller is in this list, so it is disposed here
                    // together with the axis controllers.
                    foreach (var controller in m_subControllers)
                    {
                        controller.Dispose();
                    }
                }
                finally
                {
                    m_subControllersLock.ExitWriteLock();
                }
                
            }

            if (m_propertiesDialog != null)
            {
                m_propertiesDialog.ChangesApplied -= OnChangesApplied;
            }
        }

        protected abstract void AddAxisTabs();

        protected abstract void AddPlotSpecificGeneralPane();

        protected PlotPropertiesAxisTab AddAxisTab(AxisId axisId)
        {
            // Axis ids without a title mapping in GetAxisIdText throw NotSupportedException here,
            // before any tab is added.
            return AddAxisTab(GetAxisIdText(axisId));
        }

        protected PlotPropertiesAxisTab AddAxisTab(String title)
        {
            var tab = new PlotPropertiesAxisTab
                          {
                              Padding = new Padding(AXIS_TAB_PADDING),
                              Text = title
                          };
            m_propertiesDialog.AddTab(tab);
            return tab;
        }

        /// <summary>
        /// This adds a plain XtraTabPage rather than a PlotPropertiesAxisTab, so ClearAxisTabs,
        /// which collects tabs by the PlotPropertiesAxisTab type, does not pick it up.
        /// </summary>
        protected XtraTabPage AddTab(String title)
        {
            var tab = new XtraTabPage
            {
                Padding = new Padding(AXIS_TAB_PADDING),
                Text = title
            };
            m_propertiesDialog.AddTab(tab);
            return tab;
        }

        protected void AddSubController(IPlotPropertiesController subController)
        {
            m_subControllersLock.EnterWriteLock();
            try
            {
                m_subControllers.Add(subController);

                // The hook runs while the write lock is held. A thread that already holds only the
                // read lock cannot call this method, because ReaderWriterLockSlim does not allow a
                // read lock to be upgraded to a write lock.
                HandleSubControllerAdded(subController);
            }
            finally
            {
                m_subControllersLock.ExitWriteLock();
            }
        }

        protected void RemoveSubController(IPlotPropertiesController subController)
        {
            m_subControllersLock.EnterWriteLock();
            try
            {
                // List.Remove returns false for a controller that is not in the list, and the
                // removal hook below still runs in that case.
                m_subControllers.Remove(subController);

                HandleSubControllerRemoved(subController);
            }
            finally
            {
                m_subControllersLock.ExitWriteLock();
            }
        }

        protected void UpdateAxesPanesGui()
        {
            m_subControllersLock.EnterReadLock();
            try
            {
                // Only AxisPaneController instances are refreshed; the general pane and any other
                // sub-controller types are skipped.
                foreach (var axisController in m_subControllers.OfType<AxisPaneController>())
                {
                    axisController.UpdateGui();
                }
            }
            finally
            {
                m_subControllersLock.ExitReadLock();
            }
        }

        protected PlotPropertiesAxisPane CreatePaneWithDimensionSelection(
            PlotPropertiesAxisTab axisTab,
            IEnumerable<AxisPropertiesItem> axisPropertiesItems)
        {
            //Make a union of all dimension types in the
            //axis positions

            var dimensionTypesList = new List<SeriesDimensionType>();

            foreach (var groupAxis in axisPropertiesItems)
            {
                // Builds an ordered union with no duplicates; for example, axes yielding [T1, T2]
                // and then [T2, T3] give [T1, T2, T3].
                m_plot.PlotViewModel.PlotModel.GetAllDimensionTypesForAxis(groupAxis.AxisPositionGroup)
                    .Where(t => !dimensionTypesList.Contains(t))
                    .ForEach(dimensionTypesList.Add);
            }

            var axisPane = new PlotPropertiesAxisPane(
                this,
                m_plot,
                axisPropertiesItems,
                dimensionTypesList);

            //Set the given pane to the given tab

            axisTab.Control = axisPane;
            // The pane's controller is registered so that apply, validation and focus requests
            // reach it, and ClearAxisTabs can find it later through axisTab.Control.
            AddSubController(axisPane.Controller);

            return axisPane;
        }

        protected IEnumerable<PlotPropertiesAxisPane> CreatePanesForValueAxes(
            PlotPropertiesAxisTab axisTab,
            IEnumerable<AxisPropertiesItem> axisPropertiesItems)
        {
            var axisPanes = new List<PlotPropertiesAxisPane>();

            // If any item is not a ValueAxisPropertiesItem, nothing is created: the tab is left
            // untouched and an empty list is returned.
            if (axisPropertiesItems.All(a => a is ValueAxisPropertiesItem))
            {
                // Both queries are deferred and run again on each Count, Any, FirstOrDefault or
                // enumeration, so axisPropertiesItems must be safe to enumerate more than once.
                var groups = from a in axisPropertiesItems.Cast<ValueAxisPropertiesItem>()
                             where a.PhysicalQuantity != null && a.SeriesDimensionType != null
                             group a by a.PhysicalQuantity;

                // Items with no physical quantity but with a dimension type in EngineeringUnits
                // mode are collected for one shared pane with the PaneTitleFSD title.
                var fsAxes = from a in axisPropertiesItems.Cast<ValueAxisPropertiesItem>()
                             where a.PhysicalQuantity == null 
                                && a.SeriesDimensionType != null
                                && ( a.ValueMode.Equals(ValueMode.EngineeringUnits)
                                     || a.ValueMode.Equals(ValueMode.EngineeringUnits))
                             select a;

                // For example, two quantity groups plus at least one such item give 3 sub tabs; a
                // total of 0 leaves the tab without a pane.
                var panesTotal = groups.Count() + (fsAxes.Any() ? 1 : 0);

                if (panesTotal == 1)
                {
                    //Just one tab -> We add directly the axis pane without a sub tab

                    var group = groups.FirstOrDefault();

                    // In the single-pane case the pane receives all axisPropertiesItems, including
                    // those the two queries filtered out, and the quantity is null when the single
                    // pane comes from the engineering-units group.
                    var axisPane = new PlotPropertiesAxisPane(
                        this,
                        m_plot,
                        axisPropertiesItems,
                        group == null ? null : group.Key);

                    axisTab.Control = axisPane;
                    AddSubController(axisPane.Controller);

                    axisPanes.Add(axisPane);
                }
                else if (panesTotal > 1)
                {
                    //More than 1 tab -> We add an XtraTabControl as axis tab

                    var axisTabControl = new XtraTabControl();
                    axisTab.Control = axisTabControl;
                    // Sub tabs are ordered by quantity name, and the engineering-units sub tab is
                    // always added last.
                    foreach (var group in groups.OrderBy(g => g.Key.Name))
                    {
                        var axisPane = new PlotPropertiesAxisPane(
                            this,
                            m_plot,
                            group,
                            group.Key);

                        var subTabPage = new PlotPropertiesAxisSubTab
                        {
                            Text = group.Key.Name,
                            Pane = axisPane,
                            Padding = new Padding(AXIS_TAB_PADDING)
                        };

                        axisTabControl.TabPages.Add(subTabPage);
                        AddSubController(axisPane.Controller);

                        axisPanes.Add(axisPane);
                    }

                    if (fsAxes.Any())
                    {
                        var axisPane = new PlotPropertiesAxisPane(
                            this,
                            m_plot,
                            fsAxes,
                            (PhysicalQuantity)null);


                        var subTabPage = new PlotPropertiesAxisSubTab
                        {
                            Text = Resources.PaneTitleFSD,
                            Pane = axisPane,
                            Padding = new Padding(AXIS_TAB_PADDING)
                        };

                        axisTabControl.TabPages.Add(subTabPage);
                        AddSubController(axisPane.Controller);

                        axisPanes.Add(axisPane);
                    }
                }
            }

            return axisPanes;
        }

        /// <summary>
        /// Both hooks do nothing here and are called while the write lock is held, including when
        /// ClearAxisTabs triggers the removal hook.
        /// </summary>
        protected virtual void HandleSubControllerAdded(IPlotPropertiesController controller)
        {
        }

        protected virtual void HandleSubControllerRemoved(IPlotPropertiesController controller)
        {
        }

        /// <summary>
        /// Runs before RebuildAxisTabs, so a subclass can update its state before AddAxisTabs
        /// creates the new tabs.
        /// </summary>
        protected virtual void HandleGeneralPaneGroupingTypeChanged()
        {
        }

        private void ClearAxisTabs()
        {
            m_subControllersLock.EnterWriteLock();
            try
            {
                // The write lock is held for the whole teardown; RemoveSubController enters it
                // again, which the recursive lock policy allows.
                foreach (var tab in m_propertiesDialog.GetTabs<PlotPropertiesAxisTab>())
                {
                    //Clear the content of this tab

                    if (tab.Control is XtraTabControl)
                    {
                        var tabControl = (XtraTabControl)tab.Control;
                        foreach (var subTab in tabControl.TabPages.OfType<PlotPropertiesAxisSubTab>())
                        {
                            var controller = subTab.Pane.Controller;
                            if (m_subControllers.Contains(controller))
                            {
                                RemoveSubController(controller);
                            }
                            // Each controller is disposed even if it was never registered, so
                            // panes created without AddSubController are still released.
                            controller.Dispose();
                        }
                        // Only PlotPropertiesAxisSubTab pages are disposed above; Clear then
                        // removes every page, including pages of other types.
                        tabControl.TabPages.Clear();
                    }
                    else if (tab.Control is IPlotPropertiesAxisPane && tab.Control is PlotPropertiesPane)
                    {
                        //Clear the controller

                        var controller = ((PlotPropertiesPane)tab.Control).Controller;
                        if (m_subControllers.Contains(controller))
                        {
                            RemoveSubController(controller);
                        }
                        controller.Dispose();
                    }

                    //Actual clear
                    
                    tab.Control = null;
                }

                m_propertiesDialog.RemoveAllTabs<PlotPropertiesAxisTab>();
            }
            finally
            {
                m_subControllersLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Gives the title for the axis tab; any AxisId other than the five listed throws
        /// NotSupportedException.
        /// </summary>
        private static String GetAxisIdText(AxisId axisId)
        {
            switch (axisId)
            {
                case AxisId.CartesianX:
                    return Resources.PlotPropertiesTabAxisCartesianX;
                case AxisId.CartesianY:
                    return Resources.PlotPropertiesTabAxisCartesianY;
                case AxisId.CartesianZ:
                    return Resources.PlotPropertiesTabAxisCartesianZ;
                case AxisId.PolarAmplitude:
                    return Resources.PlotPropertiesTabAxisRadial;
                case AxisId.PolarAngle:
                    return Resources.PlotPropertiesTabAxisAngular;
                default:
                    throw new NotSupportedException(String.Format("Axis {0} is not supported", axisId));
            }
        }

        private void RegisterGeneralPaneControllerEvents(GeneralPlotPropertiesController generalPaneController)
        {
            generalPaneController.GroupingTypeChanged += OnGeneralPaneGroupingTypeChanged;
            generalPaneController.YAxisModeChanged += OnGeneralPaneYAxisModeChanged;
        }

        private void UnregisterGeneralPaneControllerEvents(GeneralPlotPropertiesController generalPaneController)
        {
            generalPaneController.GroupingTypeChanged -= OnGeneralPaneGroupingTypeChanged;
            generalPaneController.YAxisModeChanged -= OnGeneralPaneYAxisModeChanged;
        }

        private void OnChangesApplied(object sender, EventArgs e)
        {
            // Changes are applied first, and then the plot model is told that its zoom
            // smart-loader constraints changed.
            ApplyChanges();
            m_plot.PlotViewModel.PlotModel.HandleZoomSmartLoaderConstraintsChanged();

            // The model's applied YAxisMode is checked here, not the dialog's selection; the axis
            // tabs are rebuilt only in OnePerCurve mode, and the rebuild goes through the dialog's
            // InvokeIfRequired.
            if (m_plot.PlotViewModel.PlotModel.YAxisMode == YAxisMode.OnePerCurve)
            {
                m_propertiesDialog.InvokeIfRequired(RebuildAxisTabs);
            }
        }

        private void OnGeneralPaneYAxisModeChanged(object sender, EventArgs e)
        {
            RebuildAxisTabs();
        }

        private void OnGeneralPaneGroupingTypeChanged(object sender, EventArgs e)
        {
            HandleGeneralPaneGroupingTypeChanged();
            RebuildAxisTabs();
        }
    }
}
