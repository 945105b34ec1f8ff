/*
 * A DevExpress user control that edits, for one physical quantity of a table plot, the display
 * unit, the rectifier family or "no conversion", the full-display-range mode, and manual or
 * automatic decimal formatting. Property setters fill the two combo lists and recompute which rows
 * are visible, while the editor change handlers wired in the designer part forward each edit as
 * one or two pane events for the controller built in the constructor. Setting PhysicalQuantity
 * before AvailableRectifierFamilies matters, because the rectifier list is only rebuilt by the
 * latter and reads the quantity to decide whether to offer "no conversion". CheckErrors validates
 * only the decimal count.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class TablePlotPhysicalQuantityPane : DevExpress.XtraEditors.XtraUserControl, IPlotPropertiesPane
    {
        #region "IPlotPropertiesPane members"

        /// <summary>
        /// Created once in the constructor with this pane and the properties item, and never
        /// replaced.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPlotPropertiesController Controller
        {
            get { return _controller; }
        }

        /// <summary>
        /// The events below are raised only by the private Notify methods, which the editor change
        /// handlers call; a setter that changes an editor raises them through that editor's own
        /// change event.
        /// </summary>
        public event EventHandler IsInFullDisplayRangeChanged;

        public event EventHandler UnitChanged;

        public event EventHandler RectifierFamilyChanged;

        public event EventHandler IsNoConversionChanged;

        public event EventHandler IsDefaultUnitChanged;

        public event EventHandler NumberOfDisplayedDecimalsChanged;

        public event EventHandler NumberManualFormattingEnabledChanged;

        #endregion

        #region "public members"

        /// <summary>
        /// Gets or sets <see cref="PhysicalQuantity"/>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lantaria.PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return _physicalQuantity;
            }

            set
            {
                // Skips the rebuild when the same quantity is assigned again; otherwise the unit
                // list would be cleared and refilled for no change.
                if (value == _physicalQuantity)
                {
                    return;
                }

                _physicalQuantity = value;
                // The label, then the unit list, then visibility: SetControlState must run after
                // PopulateUnits because it reads the unit item count.
                UpdateQuantityText();
                PopulateUnits();
                SetControlState();
            }
        }

        /// <summary>
        /// Gets or sets <see cref="Unit"/>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lantaria.Unit Unit
        {
            get
            {
                // No selection, or a non-image item, reads as null, the same result the setter
                // treats as "default unit".
                if (!(m_imageComboBoxEditUnit.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem))
                {
                    return null;
                }

                // For the default entry, Value is the resource string, not a Unit, so the "as"
                // cast also yields null there.
                return ((m_imageComboBoxEditUnit.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value as Lantaria.Unit);
            }
            set
            {
                // Without a quantity the unit list is empty, so any requested unit is dropped and
                // the selection cleared.
                if (_physicalQuantity == null)
                {
                    m_imageComboBoxEditUnit.SelectedItem = null;
                    return;
                }

                // search wether item is already defined
                
                if (value == null)
                {
                    // default unit
                    m_imageComboBoxEditUnit.SelectedItem = m_imageComboBoxEditUnit.Properties.Items.GetItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesDefaultUnit);

                    // default unit is always in accessible, do not try to add it
                    return;
                }

                // other unit
                var item = m_imageComboBoxEditUnit.Properties.Items.GetItem(value);
                // A unit outside the quantity's preferred units is appended with its symbol as
                // caption, so it can still be shown and selected.
                if (item == null)
                {
                    // add item
                    item =  new DevExpress.XtraEditors.Controls.ImageComboBoxItem(value.Symbol, value);
                    m_imageComboBoxEditUnit.Properties.Items.Add(item);
                }

                m_imageComboBoxEditUnit.SelectedItem = item;
            }
        }

        /// <summary>
        /// Gets or sets list of available <see cref="RectifierFamily"/>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<Lantaria.RectifierFamily> AvailableRectifierFamilies
        {
            get
            {
                return _availableRectifierFamilies;
            }

            set
            {
                // ToArray takes a copy, so later changes to the caller's sequence do not reach the
                // list; a null value throws from ToArray before anything is changed.
                _availableRectifierFamilies = value.ToArray();
                PopulateRectifiers();
                SetControlState();
            }
        }

        /// <summary>
        /// Gets or sets choosed <see cref="RectifierFamily"/>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Lantaria.RectifierFamily RectifierFamily
        {
            get
            {
                // An empty or non-image selection reads as null, which IsNoConversion also counts
                // as "no conversion".
                if (!(m_imageComboBoxEditRectifier.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem))
                {
                    return null;
                }

                return (m_imageComboBoxEditRectifier.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value as Lantaria.RectifierFamily;
            }
            set
            {
                // no conversion
                if (value == null)
                {
                    // Null maps to the "no conversion" entry, found by its value, which is the
                    // resource string itself.
                    m_imageComboBoxEditRectifier.SelectedItem = m_imageComboBoxEditRectifier.Properties.Items.GetItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesRectifierNoConversion);
                    return;
                }

                var item = m_imageComboBoxEditRectifier.Properties.Items.GetItem(value);
                // Only families passed through AvailableRectifierFamilies can be selected; any
                // other family throws rather than being added.
                if (item == null)
                {
                    throw new InvalidOperationException("Can not select raw value");
                }

                m_imageComboBoxEditRectifier.SelectedItem = item;
            }
        }

        /// <summary>
        /// Gets choosed <see cref="RectifierFamily"/>
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsNoConversion
        {
            get
            {
                // True when nothing is selected or the selected item is the "no conversion" entry;
                // a selected family gives false.
                return !(m_imageComboBoxEditRectifier.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem)
                    ||
                    m_imageComboBoxEditRectifier.SelectedItem == m_imageComboBoxEditRectifier.Properties.Items.GetItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesRectifierNoConversion);
            }
        }

        /// <summary>
        /// Gets whether default unit is choosed
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDefaultUnit
        {
            get
            {
                // Same rule as IsNoConversion, applied to the unit list and its "default unit"
                // entry.
                return !(m_imageComboBoxEditUnit.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem)
                    ||
                    m_imageComboBoxEditUnit.SelectedItem == m_imageComboBoxEditUnit.Properties.Items.GetItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesDefaultUnit);
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInFullDisplayRange
        {
            get
            {
                return m_checkEditFsd.Checked;
            }
            set
            {
                // Changing Checked fires the checkbox handler, which updates visibility and raises
                // IsInFullDisplayRangeChanged; the label text is refreshed only here.
                m_checkEditFsd.Checked = value;
                UpdateQuantityText();
                SetControlState();
            }
        }

        /// <summary>
        /// Gets or sets number of decimals
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberOfDisplayedDecimals
        {
            get
            {
                // The spin edit holds a decimal; the cast drops any fraction, so 2.7 would read as
                // 2.
                return (int)m_spinEditDecimals.Value;
            }
            set
            {
                // Assigning a new value fires ValueChanged and so
                // NumberOfDisplayedDecimalsChanged; no range check is made here, that is left to
                // CheckErrors.
                m_spinEditDecimals.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets CheckEdit "number manually"
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NumberManualFormattingEnabled
        {
            get
            {
                return m_checkEditManual.Checked;
            }
            set
            {
                // Both radio buttons share RadioGroupIndex 1, and both are set explicitly so that
                // false selects "auto" instead of leaving neither checked.
                m_checkEditManual.Checked = value;
                m_checkEditAuto.Checked = !value;
            }
        }

        #endregion

        #region "Construction and Destruction"

        /// <summary>
        /// Throws on null before InitializeComponent, so no child controls are created for a pane
        /// that cannot be built.
        /// </summary>
        public TablePlotPhysicalQuantityPane(PhysicalQuantityPropertiesItem physicalQuantityPropertiesItem)
        {
            // The following checks is included in the controller, but to ensure that exception is thrown before messing in initialize components

            if (physicalQuantityPropertiesItem == null)
            {
                throw new ArgumentNullException("physicalQuantityPropertiesItem");
            }

            // Required for Windows Form Designer support
            InitializeComponent();

            // create controller
            _controller = new PhysicalQuantityTablePlotPropertiesController(this, physicalQuantityPropertiesItem);

            // icon
            m_labelControlAutoHelpIcon.Appearance.Image = System.Drawing.SystemIcons.Question.ToBitmap().ResizeImage(16, 16);

            // init lists
            _availableRectifierFamilies = new Lantaria.RectifierFamily[] { };

            // With no quantity and an empty rectifier array, this hides the full-display-range
            // checkbox and both combo rows until data is assigned.
            SetControlState();
            // Forces creation of the control, its handle and its child controls now rather than
            // when the pane is first shown.
            CreateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region "IPlotPropertiesPane members"
        
        /// <summary>
        /// Check errors
        /// </summary>
        /// <returns>true if control has errors, false otherwise</returns>
        /// <remarks>
        /// Error are also displayed next to each field.
        /// </remarks>
        public bool CheckErrors()
        {
            // Example: manual mode with 16 decimals sets the error text and returns true; 0 to 15
            // inclusive, or automatic mode with any value, clears it and returns false.
            var numberOfDecimals = this.NumberOfDisplayedDecimals;
            _spinEditDecimalsErrorText = this.NumberManualFormattingEnabled
                && (numberOfDecimals < 0 || this.NumberOfDisplayedDecimals > 15)
                    ? Lantaria.Client.Plot.Properties.Resources.PlotPropertiesPhysicalQuantityPane_Error_InvalidNumberOfDisplayedDecimals
                    : string.Empty;
            // Storing the text on the editor shows the error next to the field and is what
            // SetFocusToFirstFieldWithError tests.
            m_spinEditDecimals.ErrorText = _spinEditDecimalsErrorText;

            return !string.IsNullOrEmpty(_spinEditDecimalsErrorText);
        }

        /// <summary>
        /// Focus on first control with error
        /// </summary>
        public void SetFocusToFirstFieldWithError()
        {
            // Only the decimal field can carry an error, so it is the only one that can take
            // focus.
            if (!string.IsNullOrEmpty(m_spinEditDecimals.ErrorText))
            {
                m_spinEditDecimals.Focus();
            }
        }

        #endregion

        #region "private members"

        /// <summary>
        /// Populates unit list using <see cref="PhysicalQuantity"/>
        /// </summary>
        /// <remarks>
        /// Preserves actual selected unit if possible
        /// </remarks>
        private void PopulateUnits()
        {
            // clear articles
            m_imageComboBoxEditUnit.Properties.Items.Clear();
            // A null quantity leaves the list empty, which SetControlState then uses to hide the
            // unit label and combo.
            if (_physicalQuantity == null)
            {
                return;
            }

            // populate units
            // set "Default unit"
            // switch array to collection to change content
            m_imageComboBoxEditUnit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesDefaultUnit, Lantaria.Client.Plot.Properties.Resources.PlotPropertiesDefaultUnit));
            // The default entry comes first, with the resource string as both caption and value so
            // GetItem can find it by that string; the preferred units follow in the quantity's
            // order.
            m_imageComboBoxEditUnit.Properties.Items.AddRange(_physicalQuantity.PreferredUnits.Select(u => { return new DevExpress.XtraEditors.Controls.ImageComboBoxItem(u.Symbol, u); }).ToArray());
        }

        /// <summary>
        /// Populates rectifer list using <see cref="AvailableRectifierFamilies"/>
        /// </summary>
        /// <remarks>
        /// Preserves actual selected unit if possible
        /// </remarks>
        private void PopulateRectifiers()
        {
            // clear articles
            m_imageComboBoxEditRectifier.Properties.Items.Clear();
            // The Phase quantity gets no "no conversion" entry, so a Phase plot can select only a
            // real rectifier family.
            if (this.PhysicalQuantity != Lantaria.SystemUnitsProvider.PhysicalQuantities.Phase)
            {
                m_imageComboBoxEditRectifier.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lantaria.Client.Plot.Properties.Resources.PlotPropertiesRectifierNoConversion, Lantaria.Client.Plot.Properties.Resources.PlotPropertiesRectifierNoConversion));
            }

            // With no families only the "no conversion" entry remains, and SetControlState hides
            // the whole rectifier row anyway.
            if (_availableRectifierFamilies.Length == 0)
            {
                return;
            }

            // Families are added in name order, with the name as caption and the family object as
            // the value that the RectifierFamily getter returns.
            m_imageComboBoxEditRectifier.Properties.Items.AddRange(
                    _availableRectifierFamilies
                        .OrderBy(r => r.Name)
                        .Select(r => { return new DevExpress.XtraEditors.Controls.ImageComboBoxItem(r.Name, r); })
                        .ToArray()
                );
        }

        private void UpdateQuantityText()
        {
            // The action reads the fields when it runs, so it shows the state at that moment, not
            // the state at the call.
            Action action = () =>
            {
                // The full-scale text shows in full-scale mode when there is a quantity. Otherwise
                // the quantity name, or an empty text, is shown.
                if (IsInFullDisplayRange && _physicalQuantity != null)
                {
                    m_labelControlQuantityValue.Text = Lantaria.Client.Plot.Properties.Resources.QuantityFSD;
                }
                else
                {
                    m_labelControlQuantityValue.Text = _physicalQuantity == null ? string.Empty : _physicalQuantity.Name;
                }
            };

            // Both the PhysicalQuantity and IsInFullDisplayRange setters call this, so the label
            // follows either change.
            this.BeginInvokeInMainThread(action);
        }

        /// <summary>
        /// Control state
        /// </summary>
        private void SetControlState()
        {
            // Example: with a quantity set and the checkbox checked, the checkbox stays visible
            // while the unit and rectifier rows are hidden; unchecking shows each row that has
            // entries.
            var isInFsd = m_checkEditFsd.Checked;

            // The full-display-range checkbox is offered only when there is a quantity.
            m_checkEditFsd.Visible = _physicalQuantity != null;
            m_labelControlUnit.Visible = !isInFsd && m_imageComboBoxEditUnit.Properties.Items.Count > 0;
            m_imageComboBoxEditUnit.Visible = !isInFsd && m_imageComboBoxEditUnit.Properties.Items.Count > 0;
            // The rectifier row depends on the family array, not the item count, because the list
            // may hold only the "no conversion" entry.
            m_labelControlRectifier.Visible = !isInFsd && _availableRectifierFamilies.Length != 0;
            m_imageComboBoxEditRectifier.Visible = !isInFsd && _availableRectifierFamilies.Length != 0;
        }


        /// <summary>
        /// Raise <see cref="IsInFullDisplayRangeChanged"/>
        /// </summary>
        private void NotifyIsInFsdChanged()
        {
            // Raised after SetControlState, so handlers see the updated row visibility.
            if (IsInFullDisplayRangeChanged != null)
            {
                IsInFullDisplayRangeChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Raise <see cref="UnitChanged"/>
        /// Raise <see cref="IsDefaultUnitChanged"/>
        /// </summary>
        private void NotifyUnitChanged()
        {
            // One unit selection change affects both Unit and IsDefaultUnit, so both events are
            // raised together, UnitChanged first.
            if (UnitChanged != null)
            {
                UnitChanged(this, EventArgs.Empty);
            }

            if (IsDefaultUnitChanged != null)
            {
                IsDefaultUnitChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raise <see cref="RectifierFamilyChanged"/>
        /// Raise <see cref="IsNoConversionChanged"/>
        /// </summary>
        private void NotifyRectifierFamilyChanged()
        {
            // Both RectifierFamily and IsNoConversion derive from the same selection, so one
            // change raises both events.
            if (RectifierFamilyChanged != null)
            {
                RectifierFamilyChanged(this, EventArgs.Empty);
            }

            if (IsNoConversionChanged != null)
            {
                IsNoConversionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raise <see cref="NumberOfDisplayedDecimalsChanged"/>
        /// </summary>
        private void NotifyNumberOfDisplayedDecimalsChanged()
        {
            if (NumberOfDisplayedDecimalsChanged != null)
            {
                NumberOfDisplayedDecimalsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raise <see cref="NumberManualFormattingEnabledChanged"/>
        /// </summary>
        private void NotifyNumberManualFormattingEnabledChanged()
        {
            if (NumberManualFormattingEnabledChanged != null)
            {
                NumberManualFormattingEnabledChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region "private event handlers"

        /// <summary>
        /// Runs for user clicks and for the IsInFullDisplayRange setter alike.
        /// </summary>
        private void OnCheckEditFsdCheckedChanged(object sender, EventArgs e)
        {
            SetControlState();
            NotifyIsInFsdChanged();
        }

        /// <summary>
        /// Gère le changement de l'unité
        /// </summary>
        private void OnImageComboBoxEditUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            NotifyUnitChanged();
        }

        private void OnImageComboBoxEditRectifierSelectedIndexChanged(object sender, EventArgs e)
        {
            NotifyRectifierFamilyChanged();
        }

        private void OnCheckEditManualCheckedChanged(object sender, EventArgs e)
        {
            // The spin edit starts disabled in the designer and is enabled only while "manual" is
            // checked; the auto radio has no handler, because it changes together with this one.
            m_spinEditDecimals.Enabled = m_checkEditManual.Checked;
            NotifyNumberManualFormattingEnabledChanged();
        }

        private void OnSpinEditDecimalValueChanged(object sender, EventArgs e)
        {
            NotifyNumberOfDisplayedDecimalsChanged();
        }

        #endregion

        #region "private fields"

        /// <summary>
        /// Last result of CheckErrors; empty means the decimal count is valid.
        /// </summary>
        private string _spinEditDecimalsErrorText;
        /// <summary>
        /// Set only through the PhysicalQuantity property, whose setter keeps the unit list and
        /// label in step with it.
        /// </summary>
        private Lantaria.PhysicalQuantity _physicalQuantity;
        /// <summary>
        /// Never null: starts empty in the constructor and is replaced by a copy in the
        /// AvailableRectifierFamilies setter.
        /// </summary>
        private Lantaria.RectifierFamily[] _availableRectifierFamilies;

        private readonly PhysicalQuantityTablePlotPropertiesController _controller;

        #endregion
    }
}
