/*
 * Base for axis pane controllers in the plot properties dialog. It holds the owning properties
 * controller and the plot, and leaves GUI refresh, applying changes, error checks and item
 * bookkeeping to subclasses. Its protected helpers merge several value axis properties items into
 * one shared pane: rectifier families are reduced to a common choice, and min/max values are
 * widened to cover every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class AxisPaneControllerBase : IAxisPaneController, IPlotPropertiesController, IDisposable
    {
        protected readonly PlotPropertiesController m_plotPropertiesController;
        protected readonly Plot m_plot;

        public abstract void ApplyChanges();

        public abstract void UpdateGui();

        public abstract bool CheckErrors();

        /// <summary>
        /// Calls GetAxisPropertiesItems on every access, so callers see the subclass's current
        /// items rather than a snapshot.
        /// </summary>
        public IEnumerable<AxisPropertiesItem> AxisPropertiesItems => GetAxisPropertiesItems();

        protected abstract IEnumerable<AxisPropertiesItem> GetAxisPropertiesItems();

        public abstract void SetFocusToFirstFieldWithError();

        public abstract void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem);

        public abstract void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem);

        public abstract void ClearAllAxisPropertiesItems();

        protected AxisPaneControllerBase(PlotPropertiesController plotPropertiesController, Plot plot)
        {
            // Both arguments are checked here, so subclasses can use m_plotPropertiesController
            // and m_plot without null checks.
            if (plotPropertiesController == null)
                throw new ArgumentNullException(nameof(plotPropertiesController));
            if (plot == null)
                throw new ArgumentNullException(nameof(plot));

            m_plotPropertiesController = plotPropertiesController;
            m_plot = plot;
        }

        public abstract void Dispose();

        protected void UpdateRectifier(IEnumerable<ValueAxisPropertiesItem> valueAxisPropertiesItems,
            PhysicalQuantityPane physicalQuantityPane)
        {
            // Items whose AvailableRectifierFamilies is null are filtered out before the helper
            // combines the remaining collections.
            var availableRectifierFamilies = RectifierHelper.GetAvailableRectifierFamilies(
                valueAxisPropertiesItems.Where(i => i.AvailableRectifierFamilies != null).Select(i => i.AvailableRectifierFamilies)
            );

            physicalQuantityPane.AvailableRectifierFamilies = availableRectifierFamilies;

            //If no rectifier is available, or one of the properties items have a null rectifier
            if (!availableRectifierFamilies.Any() || valueAxisPropertiesItems.Any(a => a.RectifierFamily == null))
            {
                // The pane shows no rectifier if none is available or if any item has no rectifier
                // of its own.
                physicalQuantityPane.RectifierFamily = null;
            }
            else
            {
                // At this point no item has a null RectifierFamily, so Equals can be called on
                // each. A family is shown only if all items agree: for example, A and A gives A,
                // while A and B gives null.
                var firstRectifierFamily = valueAxisPropertiesItems.First().RectifierFamily;

                physicalQuantityPane.RectifierFamily = valueAxisPropertiesItems.All(a => a.RectifierFamily.Equals(firstRectifierFamily))
                    ? firstRectifierFamily
                    : null;
            }
        }

        protected void SetValueRangeMinValue(IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems, PlotPropertiesValueAxisRangePane pane)
        {
            // Only Manual and FullDisplayRange set MinValue; any other mode leaves it unchanged.
            // The lowest minimum wins: manual minimums 0 and -5 give -5.
            switch (pane.MinScaleMode)
            {
                case ScaleMode.Manual:
                    pane.MinValue = axisPropertiesItems.Min(a => a.ManualRange.Min);
                    break;
                case ScaleMode.FullDisplayRange:
                    pane.MinValue = axisPropertiesItems.Min(a => a.FullDisplayRange.Min);
                    break;
            }
        }

        protected void SetValueRangeMaxValue(IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems, PlotPropertiesValueAxisRangePane pane)
        {
            // This mirrors the minimum logic, taking the highest maximum so the pane covers every
            // item: full ranges ending at 10 and 20 give 20.
            switch (pane.MaxScaleMode)
            {
                case ScaleMode.Manual:
                    pane.MaxValue = axisPropertiesItems.Max(a => a.ManualRange.Max);
                    break;
                case ScaleMode.FullDisplayRange:
                    pane.MaxValue = axisPropertiesItems.Max(a => a.FullDisplayRange.Max);
                    break;
            }
        }
    }
}
