/*
 * Keeps an angular-distance axis pane, through its nested dimension pane, in step with a list of
 * value axis property items and a fixed list of offered series dimension types. UpdateGui shows
 * the offered types and the one dimension type the items share. Handlers for dimension-type and
 * unit changes in the nested pane write the choice back into every item. ApplyChanges sets the
 * pane's dimension type on the plot model for each valid item's axis group, applies the item, and
 * logs all dimension changes in one user-action entry. The constructor subscribes to the nested
 * pane's events and Dispose unsubscribes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class AngularDistanceAxisPaneController : AxisPaneControllerBase
    {
        #region Private fields

        private readonly PlotPropertiesAngularDistanceAxisPane m_pane;
        private readonly List<ValueAxisPropertiesItem> m_axisPropertiesItems;
        /// <summary>
        /// Copied in the constructor, so the pane offers this list even if the caller's sequence
        /// changes later.
        /// </summary>
        private readonly List<SeriesDimensionType> m_dimensionTypes;

        #endregion

        #region Construction and Destruction

        public AngularDistanceAxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot,
                                                    PlotPropertiesAngularDistanceAxisPane pane, 
                                                    IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems,
                                                    IEnumerable<SeriesDimensionType> dimensionTypes)
                                : base(plotPropertiesController, plot)
        {
            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_pane = pane;
            // The List constructor throws ArgumentNullException when dimensionTypes is null.
            m_dimensionTypes = new List<SeriesDimensionType>(dimensionTypes);
            m_axisPropertiesItems = axisPropertiesItems.ToList();
            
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
            // Collects one entry per applied item, so N valid items log the chosen type N times in
            // a single line.
            List<string> dimensionChanges = new List<string>();
            foreach (var item in m_axisPropertiesItems.Where(a => a.IsValid()))
            {
                if (m_dimensionTypes != null)
                {
                    dimensionChanges.Add($"{m_pane.AxisDimensionPane.DimensionType}");
                    // The plot model receives the pane's current type, not the item's stored type,
                    // for that item's axis position group.
                    m_plot.PlotViewModel.PlotModel.SetDimensionTypeForAxis(item.AxisPositionGroup, m_pane.AxisDimensionPane.DimensionType);
                }
                item.ApplyProperties();
            }
            // No log entry is written when no item was valid.
            if (dimensionChanges.Any())
            {
                // For example, two valid items with type T produce one entry of the form "model:
                // T, T".
                UserActionLogger.Log(nameof(AngularDistanceAxisPaneController), "{0}: {1}", m_plot.PlotViewModel.PlotModel, string.Join(", ", dimensionChanges));
            }
        }

        public override void UpdateGui()
        {
            if (m_axisPropertiesItems.Count == 0)
            {
                return;
            }

            // As in the angular pane, every item must share one unit, or the pane refuses to show
            // them.
            if (m_axisPropertiesItems.GroupBy(i => i.Unit).Count() != 1)
            {
                throw new InvalidOperationException("For the time being, only support for one physical quantity for the angular axis in GUI.");
            }

            m_pane.AxisDimensionPane.AvailableDimensionTypes = m_dimensionTypes;
            // Items with a null type are ignored. Single throws InvalidOperationException when the
            // remaining items have no type or more than one distinct type; for example, T, null, T
            // gives T, while T, U throws.
            m_pane.AxisDimensionPane.DimensionType = m_axisPropertiesItems.Where(a=>a.SeriesDimensionType != null).Select(a => a.SeriesDimensionType).Distinct().Single();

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
            // Only value items are accepted; any other kind throws ArgumentException.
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

        private void RegisterPaneEvents()
        {
            if (m_pane == null)
            {
                return;
            }

            // Subscribes to the nested AxisDimensionPane, so Dispose must unsubscribe from that
            // same instance.
            m_pane.AxisDimensionPane.DimensionTypeChanged += OnAxisDimensionPaneDimensionTypeChanged;
            m_pane.AxisDimensionPane.UnitChanged += OnAxisDimensionPaneUnitChanged;
        }

        private void UnregisterPaneEvents()
        {
            if (m_pane == null)
            {
                return;
            }

            m_pane.AxisDimensionPane.DimensionTypeChanged -= OnAxisDimensionPaneDimensionTypeChanged;
            m_pane.AxisDimensionPane.UnitChanged -= OnAxisDimensionPaneUnitChanged;
        }
        private void OnAxisDimensionPaneUnitChanged(object sender, EventArgs e)
        {
            foreach (var axisPropertiesItem in m_axisPropertiesItems)
            {
                // A unit chosen in the pane overwrites every item's unit, which keeps them in the
                // single group that UpdateGui requires.
                axisPropertiesItem.Unit = m_pane.AxisDimensionPane.Unit;
            }
        }

        private void OnAxisDimensionPaneDimensionTypeChanged(object sender, EventArgs e)
        {
            // The chosen type must carry exactly one physical quantity; otherwise Single throws
            // before any item is changed.
            var physicalQuantity = m_pane.AxisDimensionPane.DimensionType.PhysicalQuantities.Single();
            foreach (var axisPropertiesItem in m_axisPropertiesItems)
            {
                axisPropertiesItem.SeriesDimensionType = m_pane.AxisDimensionPane.DimensionType;
                axisPropertiesItem.PhysicalQuantity = physicalQuantity;
                // Changing the type resets each item's unit to the default unit of the new
                // quantity, discarding the earlier unit choice.
                axisPropertiesItem.Unit = physicalQuantity.DefaultUnit;
            }
        }

        #endregion
    }
}
