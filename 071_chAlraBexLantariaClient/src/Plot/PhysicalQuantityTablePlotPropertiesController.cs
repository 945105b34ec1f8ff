/*
 * Keeps the physical-quantity settings of a table plot in step between a properties item and its
 * pane. The constructor subscribes to seven pane change events, and each handler copies the one
 * changed pane value straight into the item, so the item holds the edited state before anything is
 * applied. Dispose removes the same seven subscriptions. UpdateGui fills the pane from the item,
 * showing no unit when the default unit is chosen and deciding whether a rectifier family is
 * shown. ApplyChanges commits by calling the item's ApplyProperties, and validation and focus
 * handling go to the pane.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>Handles the <see cref="TablePlotPhysicalQuantityPane" />.</summary>
    public class PhysicalQuantityTablePlotPropertiesController : IPlotPropertiesController
    {
        /// <summary>
        /// NotNull is only an analysis hint; the constructor's checks enforce it at run time.
        /// </summary>
        [NotNull] private readonly TablePlotPhysicalQuantityPane _pane;

        [NotNull] private readonly PhysicalQuantityPropertiesItem _physicalQuantityPropertiesItem;

        /// <summary />
        public PhysicalQuantityTablePlotPropertiesController(
            [NotNull] TablePlotPhysicalQuantityPane pane,
            [NotNull] PhysicalQuantityPropertiesItem physicalQuantityPropertiesItem)
        {
            if (pane == null) { throw new ArgumentNullException(nameof(pane)); }
            if (physicalQuantityPropertiesItem == null) { throw new ArgumentNullException(nameof(physicalQuantityPropertiesItem)); }

            _pane = pane;
            _physicalQuantityPropertiesItem = physicalQuantityPropertiesItem;

            // Subscribing here is paired with UnregisterPaneEvents in Dispose. A controller that
            // is never disposed stays subscribed to the pane.
            RegisterPaneEvents();
        }

        #region IPlotPropertiesController Members

        /// <see cref="IPlotPropertiesController.ApplyChanges"/>
        public void ApplyChanges()
        {
            // Skips the commit when the pane has no created handle, so edits already copied into
            // the item by the event handlers stay uncommitted.
            if (!_pane.IsHandleCreated)
            {
                return;
            }

            _physicalQuantityPropertiesItem.ApplyProperties();
        }

        /// <see cref="IPlotPropertiesController.UpdateGui"/>
        public void UpdateGui()
        {
            Action action = () =>
            {
                // The quantity, display range and number formatting are copied as they are. Unit
                // and rectifier go through their helpers, which can show null instead of the
                // item's value.
                _pane.PhysicalQuantity = _physicalQuantityPropertiesItem.PhysicalQuantity;
                UpdateUnit();
                UpdateRectifier();
                _pane.IsInFullDisplayRange = _physicalQuantityPropertiesItem.IsInFullDisplayRange;
                _pane.NumberManualFormattingEnabled = _physicalQuantityPropertiesItem.NumberManualFormattingEnabled;
                _pane.NumberOfDisplayedDecimals = _physicalQuantityPropertiesItem.NumberOfDisplayedDecimals;
            };
            _pane.InvokeIfRequired(action);
        }

        /// <see cref="IPlotPropertiesController.CheckErrors"/>
        public bool CheckErrors()
        {
            return _pane.CheckErrors();
        }

        /// <see cref="IPlotPropertiesController.SetFocusToFirstFieldWithError"/>
        public void SetFocusToFirstFieldWithError()
        {
            _pane.SetFocusToFirstFieldWithError();
        }

        #endregion

        #region IDisposable Members

        /// <summary />
        public void Dispose()
        {
            UnregisterPaneEvents();
        }

        #endregion

        /// <summary>
        /// Each handler added here must be removed in UnregisterPaneEvents with the same method
        /// group, or the pane keeps a reference to this controller.
        /// </summary>
        private void RegisterPaneEvents()
        {
            _pane.UnitChanged += OnPaneUnitChanged;
            _pane.IsInFullDisplayRangeChanged += OnPaneIsInFullDisplayRangeChanged;
            _pane.RectifierFamilyChanged += OnPaneRectifierFamilyChanged;
            _pane.IsNoConversionChanged += OnPaneIsNoConversionChanged;
            _pane.IsDefaultUnitChanged += OnPaneIsDefaultUnitChanged;
            _pane.NumberManualFormattingEnabledChanged += OnPaneNumberManualFormattingEnabledChanged;
            _pane.NumberOfDisplayedDecimalsChanged += OnPaneNumberOfDisplayedDecimalsChanged;
        }

        private void UnregisterPaneEvents()
        {
            _pane.UnitChanged -= OnPaneUnitChanged;
            _pane.IsInFullDisplayRangeChanged -= OnPaneIsInFullDisplayRangeChanged;
            _pane.RectifierFamilyChanged -= OnPaneRectifierFamilyChanged;
            _pane.IsNoConversionChanged -= OnPaneIsNoConversionChanged;
            _pane.IsDefaultUnitChanged -= OnPaneIsDefaultUnitChanged;
            _pane.NumberManualFormattingEnabledChanged -= OnPaneNumberManualFormattingEnabledChanged;
            _pane.NumberOfDisplayedDecimalsChanged -= OnPaneNumberOfDisplayedDecimalsChanged;
        }

        private void UpdateRectifier()
        {
            IEnumerable<RectifierFamily> rectifierFamilies = _physicalQuantityPropertiesItem.AvailableRectifierFamilies;
            _pane.AvailableRectifierFamilies = rectifierFamilies;
            // An empty family list, or one with any null entry, clears the shown family. For
            // example, the list {null} gives null.
            if (rectifierFamilies.Any() == false || rectifierFamilies.Any(a => a == null))
            {
                _pane.RectifierFamily = null;
            }
            else
            {
                // Otherwise the item's family is shown when a conversion is selected
                // (IsNoConversion false) or when the quantity is Phase. For example, Phase with
                // IsNoConversion true still shows the family, while any other quantity with no
                // conversion clears it.
                _pane.RectifierFamily = _physicalQuantityPropertiesItem.IsNoConversion == false || _physicalQuantityPropertiesItem.PhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Phase ? _physicalQuantityPropertiesItem.RectifierFamily : null;
            }
        }

        private void UpdateUnit()
        {
            // A null unit in the pane stands for the default unit, so a specific unit is shown
            // only when IsDefaultUnit is false.
            _pane.Unit = _physicalQuantityPropertiesItem.IsDefaultUnit == false ? _physicalQuantityPropertiesItem.Unit : null;
        }

        private void OnPaneIsInFullDisplayRangeChanged(object sender, EventArgs e)
        {
            // Each handler copies a single pane value into the item without checking it;
            // committing is left to ApplyChanges.
            _physicalQuantityPropertiesItem.IsInFullDisplayRange = _pane.IsInFullDisplayRange;
        }

        private void OnPaneUnitChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.Unit = _pane.Unit;
        }

        private void OnPaneIsNoConversionChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.IsNoConversion = _pane.IsNoConversion;
        }

        private void OnPaneIsDefaultUnitChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.IsDefaultUnit = _pane.IsDefaultUnit;
        }

        private void OnPaneRectifierFamilyChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.RectifierFamily = _pane.RectifierFamily;
        }

        private void OnPaneNumberOfDisplayedDecimalsChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.NumberOfDisplayedDecimals = _pane.NumberOfDisplayedDecimals;
        }

        private void OnPaneNumberManualFormattingEnabledChanged(object sender, EventArgs e)
        {
            _physicalQuantityPropertiesItem.NumberManualFormattingEnabled = _pane.NumberManualFormattingEnabled;
        }
    }
}
