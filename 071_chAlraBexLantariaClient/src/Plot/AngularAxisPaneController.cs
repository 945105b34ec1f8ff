/*
 * Keeps an angular-axis properties pane in step with a list of value axis property items. The
 * constructor copies the items and subscribes to the pane's unit, rectifier family and
 * origin-at-probe-location events, and Dispose unsubscribes them. UpdateGui pushes the items'
 * shared state and the plot model's origin flag into the pane. The pane's unit and rectifier
 * handlers copy the edited value back into every item, and ApplyChanges commits the valid items.
 * An origin-at-probe-location edit is not written to the items; it is raised again as this
 * controller's own event, carrying the pane's current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;



namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class AngularAxisPaneController : AxisPaneControllerBase
    {
        #region Private fields

        /// <summary>
        /// Pane shown to the user; it is never null after construction because the constructor
        /// rejects null.
        /// </summary>
        private readonly PlotPropertiesAngularAxisPane m_pane;
        /// <summary>
        /// The controller's own copy of the items, so Add, Remove and Clear change this list and
        /// not the caller's sequence.
        /// </summary>
        private readonly List<ValueAxisPropertiesItem> m_axisPropertiesItems;

        #endregion

        #region Public events

        /// <summary>
        /// Raised when the pane's origin flag changes; its argument is the pane's flag, read at the
        /// moment the event is raised.
        /// </summary>
        public event EventHandler<AngularAxisPaneController, EventArgs<bool>> OriginAtProbeLocationChanged;

        #endregion

        #region Internal properties

        internal bool OriginAtProbeLocation => m_pane.OriginAtProbeLocation;

        #endregion

        #region Construction and Destruction

        public AngularAxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot, 
                                                PlotPropertiesAngularAxisPane pane, 
                                                IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems)
                                    : base(plotPropertiesController, plot)
        {
            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_pane = pane;
            // ToList throws ArgumentNullException when axisPropertiesItems is null, so a null
            // sequence is rejected as well.
            m_axisPropertiesItems = axisPropertiesItems.ToList();

            // Subscribes only after both fields are set, because the handlers read m_pane and
            // m_axisPropertiesItems.
            RegisterPaneEvents();
        }

        #endregion

        #region Protected methods

        protected override IEnumerable<AxisPropertiesItem> GetAxisPropertiesItems()
        {
            return m_axisPropertiesItems;
        }

        #endregion

        #region Public methods

        public override void ApplyChanges()
        {
            // Items whose IsValid returns false are skipped and their properties are not applied.
            foreach (var item in m_axisPropertiesItems.Where(a => a.IsValid()))
            {
                item.ApplyProperties();
            }
        }

        public override void UpdateGui()
        {
            // With no items there is nothing to show, and the pane keeps whatever values it had
            // before.
            if (m_axisPropertiesItems.Count == 0)
            {
                return;
            }

            // Every item must share one unit; for example, two items in one unit and a third in
            // another form two groups and throw.
            if (m_axisPropertiesItems.GroupBy(i => i.Unit).Count() != 1)
            {
                throw new InvalidOperationException("For the time being, only support for one physical quantity for the angular axis in GUI.");
            }

            // The origin flag comes from the plot model, not from the items. The cast expects a
            // Circular2DPlotModel and throws InvalidCastException for any other model.
            m_pane.OriginAtProbeLocation = ((Circular2DPlotModel)m_plot.PlotViewModel.PlotModel).OriginAtProbeLocation;
            // Reading the first item is enough, because the check above guarantees that all units
            // are equal.
            m_pane.Unit = m_axisPropertiesItems[0].Unit;

            UpdateRectifier(m_axisPropertiesItems);
        }

        public override bool CheckErrors()
        {
            // This pane never reports validation errors, so the focus method below has nothing to
            // do.
            return false;
        }

        public override void SetFocusToFirstFieldWithError()
        {
        }

        public override void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            // Only value items are accepted; any other kind throws ArgumentException instead of
            // being ignored.
            if (!(axisPropertiesItem is ValueAxisPropertiesItem))
            {
                throw new ArgumentException("Adding item is not a ValueAxisPropertiesItem");
            }

            m_axisPropertiesItems.Add(axisPropertiesItem as ValueAxisPropertiesItem);
        }

        public override void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            if (!(axisPropertiesItem is ValueAxisPropertiesItem))
            {
                throw new ArgumentException("Removing item is not a ValueAxisPropertiesItem");
            }

            // List.Remove returns false and changes nothing when the item is not in the list.
            m_axisPropertiesItems.Remove(axisPropertiesItem as ValueAxisPropertiesItem);
        }

        public override void ClearAllAxisPropertiesItems()
        {
            m_axisPropertiesItems.Clear();
        }

        public override void Dispose()
        {
            UnregisterPaneEvents();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Offers the rectifier families available across all items, and preselects one only when
        /// every item already uses that same family.
        /// </summary>
        private void UpdateRectifier(IEnumerable<ValueAxisPropertiesItem> valueAxisPropertiesItems)
        {
            var availableRectifierFamilies =
                RectifierHelper.GetAvailableRectifierFamilies(
                   valueAxisPropertiesItems.Select(i => i.AvailableRectifierFamilies));

            m_pane.AvailableRectifierFamilies = availableRectifierFamilies;

            // If no family is available, or any item has no family, the pane shows no selection.
            if (!availableRectifierFamilies.Any() || 
                 valueAxisPropertiesItems.Any(a => a.RectifierFamily == null))
            {
                m_pane.RectifierFamily = null;
            }
            else
            {
                var rectifierFamily = valueAxisPropertiesItems.First().RectifierFamily;

                // For example, items with families A and A select A, while A and B show null.
                // Equals never runs on a null family here, because the branch above catches that
                // case.
                m_pane.RectifierFamily = valueAxisPropertiesItems.All(a => a.RectifierFamily.Equals(rectifierFamily))
                    ? rectifierFamily
                    : null;
            }
        }

        private void RegisterPaneEvents()
        {
            if (m_pane == null)
            {
                return;
            }

            m_pane.UnitChanged += OnPhysicalQuantityPaneUnitChanged;
            m_pane.RectifierFamilyChanged += OnPhysicalQuantityPaneRectifierFamilyChanged;
            m_pane.OriginAtProbeLocationChanged += OnPhysicalQuantityPaneOriginAtProbeLocationChanged;
        }

        private void UnregisterPaneEvents()
        {
            if (m_pane == null)
            {
                return;
            }

            m_pane.UnitChanged -= OnPhysicalQuantityPaneUnitChanged;
            m_pane.RectifierFamilyChanged -= OnPhysicalQuantityPaneRectifierFamilyChanged;
            m_pane.OriginAtProbeLocationChanged -= OnPhysicalQuantityPaneOriginAtProbeLocationChanged;
        }

        private void OnPhysicalQuantityPaneUnitChanged(object sender, EventArgs eventArgs)
        {
            // A unit chosen in the pane overwrites every item's unit, which keeps them in the
            // single group that UpdateGui requires.
            foreach (var axisPropertiesItem in m_axisPropertiesItems)
            {
                axisPropertiesItem.Unit = m_pane.Unit;
            }
        }

        private void OnPhysicalQuantityPaneRectifierFamilyChanged(object sender, EventArgs eventArgs)
        {
            foreach (var axisPropertiesItem in m_axisPropertiesItems)
            {
                // A null family from the pane is copied as it is, which clears the family on all
                // items.
                axisPropertiesItem.RectifierFamily = m_pane.RectifierFamily;
            }
        }

        private void OnPhysicalQuantityPaneOriginAtProbeLocationChanged(object sender, EventArgs eventArgs)
        {
            NotifyOriginAtProbeLocationChanged();
        }

        private void NotifyOriginAtProbeLocationChanged()
        {
            // The null-conditional call does nothing when there are no subscribers.
            OriginAtProbeLocationChanged?.Invoke(this, new EventArgs<bool>(m_pane.OriginAtProbeLocation));
        }

        #endregion
    }
}
