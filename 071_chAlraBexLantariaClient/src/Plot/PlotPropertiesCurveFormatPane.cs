namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public partial class PlotPropertiesCurveFormatPane : DevExpress.XtraEditors.XtraUserControl
    {
        public event EventHandler CurveFormatChanged;

        private readonly CurveFormatPaneController m_controller;

        /// <summary>
        /// The curve format to apply to all curves. This value is no longer bound in the designer but only on code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CurveFormat CurveFormat
        {
            get
            {
                // Throws if nothing is selected (SelectedItem is null) or the selected item is not
                // an ImageComboBoxItem; the value stored on each item is always a CurveFormat.
                return (CurveFormat)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)this.m_comboBoxEditCurveFormat.SelectedItem).Value;
            }

            set
            {
                this.InvokeIfRequired(() =>
                {
                    // GetItem looks up the item whose Value equals the given curve format, so this
                    // depends on FillCurveFormatCombo having added one item per enum value.
                    var item = this.m_comboBoxEditCurveFormat.Properties.Items.GetItem(value);
                    if (item == null)
                    {
                        throw new InvalidOperationException($"The curve format combo box doesn't contain any item for value {value}.");
                    }

                    // Setting SelectedItem to a different item raises SelectedIndexChanged, so
                    // assigning this property from code also fires CurveFormatChanged.
                    this.m_comboBoxEditCurveFormat.SelectedItem = item;
                });
            }
        }

        /// <summary>
        /// The text to show in separator that must be added before this pane in the landing pane.
        /// </summary>
        public string SeparatorText
        {
            get
            {
                return Properties.Resources.PlotPropertiesSeparatorFormat;
            }
        }

        /// <summary>
        /// The controller linked to this pane.
        /// </summary>
        public IPlotPropertiesController Controller
        {
            get
            {
                return m_controller;
            }
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="axisPropertiesItems">The scheme items that describes the scheme to initialize the axis properties pane with.</param>
        /// <param name="plotPropertiesController">The proprerties controller that manages this pane.</param>
        public PlotPropertiesCurveFormatPane(IEnumerable<AxisPropertiesItem> axisPropertiesItems, IPlotPropertiesController plotPropertiesController)
        {
            InitializeComponent();
            // The combo must be filled before the controller is created, because the controller
            // receives this pane and may read or set CurveFormat.
            FillCurveFormatCombo();
            m_controller = new CurveFormatPaneController(this, axisPropertiesItems, plotPropertiesController);
        }

        /// <summary>
        /// Clears and re-fills the curve format combo.
        /// </summary>
        private void FillCurveFormatCombo()
        {
            this.InvokeIfRequired(() =>
            {
                // Clearing first keeps a refill from duplicating items.
                this.m_comboBoxEditCurveFormat.Properties.Items.Clear();
                // One item per declared enum value, in the enum's declaration order, shown by its
                // localized name.
                foreach (CurveFormat curveFormat in Enum.GetValues(typeof(CurveFormat)))
                {
                    this.m_comboBoxEditCurveFormat.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(curveFormat.ToLocalizedString(), curveFormat));
                }
            });
        }

        /// <summary>
        /// Notify that the curve format has changed.
        /// </summary>
        private void NotifyCurveFormatChanged()
        {
            // Raised for every selection change, including those made from code.
            CurveFormatChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnComboBoxEditCurveFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            NotifyCurveFormatChanged();
        }
    }
}
