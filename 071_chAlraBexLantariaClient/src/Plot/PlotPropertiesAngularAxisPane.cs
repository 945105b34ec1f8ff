/*
 * Edits an angular axis's phase unit, its rectifier family and whether its origin sits at the
 * probe location, using DevExpress editors in a table layout. The full constructor builds the
 * editors, fills the unit list from the preferred phase units, then creates an
 * AngularAxisPaneController bound to this pane and calls UpdateGui. The properties read and write
 * editor state directly. Edits leave through three events raised by the editors' change handlers.
 * AvailableRectifierFamilies must be set before RectifierFamily takes a non-null value, because
 * that setter only finds items already in the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot {
	public class PlotPropertiesAngularAxisPane : PlotPropertiesPane, IPlotPropertiesAxisPane {
		// Fields
		private readonly AngularAxisPaneController m_controller;
        /// <summary>
        /// Stays null until AvailableRectifierFamilies is set; FillRectifierCombo reads Length, so
        /// it may run only after that setter stores a value here.
        /// </summary>
        private RectifierFamily[] m_availableRectifierFamilies;
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlQuantity;
        private LabelControl m_labelControlUnit;
        private LabelControl m_labelControlRectifier;
        private LabelControl m_labelControlQuantityValue;
        private ImageComboBoxEdit m_imageComboBoxEditUnit;
        private ImageComboBoxEdit m_imageComboBoxEditRectifier;
        private CheckEdit m_checkEditOriginAtProbeLocation;
        private LabelControl m_labelControlSeparator;

        #region Events...

        public event EventHandler UnitChanged;
        public event EventHandler RectifierFamilyChanged;
        public event EventHandler OriginAtProbeLocationChanged;
        #endregion
        #region Properties...

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OriginAtProbeLocation {
            get { return m_checkEditOriginAtProbeLocation.Checked; }
            set { m_checkEditOriginAtProbeLocation.Checked = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Unit Unit {
            // Yields null when nothing is selected or the selected item's value is not a Unit.
            get {
                return (m_imageComboBoxEditUnit.SelectedItem is ImageComboBoxItem item) ?
                    item.Value as Unit
                    : null;
            }
            // A unit missing from the preferred list is appended with its symbol as caption before
            // being selected, so the list grows by one instead of failing; null clears the
            // selection.
            set {
                if (value == null) {
                    m_imageComboBoxEditUnit.SelectedItem = null;
                } else {
                    var item = m_imageComboBoxEditUnit.Properties.Items.GetItem(value);
                    if (item == null) {
                        item = new ImageComboBoxItem(value.Symbol, value);
                        m_imageComboBoxEditUnit.Properties.Items.Add(item);
                    }

                    m_imageComboBoxEditUnit.SelectedItem = item;
                }
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<RectifierFamily> AvailableRectifierFamilies {
            get { return m_availableRectifierFamilies; }
            set {
                // ToArray keeps a fixed copy of the sequence, so later changes to the caller's
                // source do not alter the combo; a null value throws here.
                m_availableRectifierFamilies = value.ToArray();
                FillRectifierCombo();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RectifierFamily RectifierFamily {
            get {
                return (m_imageComboBoxEditRectifier.SelectedItem is ImageComboBoxItem item) ?
                    item.Value as RectifierFamily
                    : null;
            }
			// Null falls back to the first entry, the alphabetically first family name; a family
			// absent from the combo throws, unlike the Unit setter, which appends.
			set {
                if (value == null) {
                    m_imageComboBoxEditRectifier.SelectedIndex = 0;
                } else {
                    var item = m_imageComboBoxEditRectifier.Properties.Items.GetItem(value);
                    if (item == null) {
                        throw new InvalidOperationException("Configured rectifier not found.");
					}

                    m_imageComboBoxEditRectifier.SelectedItem = item;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override IPlotPropertiesController Controller {
			get { return m_controller; }
		}

        /// <summary>
        /// Explicit interface member that returns the same controller under the axis-pane
        /// interface.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IAxisPaneController IPlotPropertiesAxisPane.Controller {
			get { return m_controller; }
		}

        #endregion
        #region Methods...

        /// <summary>
        /// The parameterless constructor leaves m_controller null, so Controller returns null until
        /// the other constructor is used.
        /// </summary>
        public PlotPropertiesAngularAxisPane() {
			InitializeComponent();

            FillUnitCombo();
        }
        public PlotPropertiesAngularAxisPane(PlotPropertiesController plotPropertiesController, Plot plot, IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems)
			: this() {

			// Runs after InitializeComponent and FillUnitCombo, so UpdateGui finds the editors
			// built and the unit items present.
			m_controller = new AngularAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems);
			m_controller.UpdateGui();
		}

        private void FillUnitCombo() {
            m_imageComboBoxEditUnit.Properties.Items.Clear();
            m_imageComboBoxEditUnit.Properties.Items.AddRange(SystemUnitsProvider.PhysicalQuantities.Phase.PreferredUnits.Select(u => new ImageComboBoxItem(u.Symbol, u)).ToArray());
        }

        private void FillRectifierCombo() {
            m_imageComboBoxEditRectifier.Properties.Items.Clear();
            // With no families, the combo is left empty and AddRange is skipped.
            if (m_availableRectifierFamilies.Length == 0) {
                return;
            }
			
            // Items are ordered by Name, and the combo also has Sorted set, so index 0 is the
            // first name alphabetically.
            m_imageComboBoxEditRectifier.Properties.Items.AddRange(
                                    m_availableRectifierFamilies.OrderBy(r => r.Name)
                                        .Select(r => new ImageComboBoxItem(r.Name, r)).ToArray());
        }
        /// <summary>
        /// Each Notify method checks for subscribers first, because invoking a null event would
        /// throw.
        /// </summary>
        private void NotifyUnitChanged() {
            if (UnitChanged != null) {
                UnitChanged(this, EventArgs.Empty);
            }
        }
        private void NotifyRectifierFamilyChanged() {
            if (RectifierFamilyChanged != null) {
                RectifierFamilyChanged(this, EventArgs.Empty);
            }
        }
        private void NotifyOriginAtProbeLocationChanged() {
            if (OriginAtProbeLocationChanged != null) {
                OriginAtProbeLocationChanged(this, EventArgs.Empty);
            }
        }

        private void OnImageComboBoxEditUnitSelectedIndexChanged(object sender, EventArgs e) {
            NotifyUnitChanged();
        }

        private void OnImageComboBoxEditRectifierSelectedIndexChanged(object sender, EventArgs e) {
            NotifyRectifierFamilyChanged();
        }

        private void OnCheckEditOriginAtProbeLocationCheckedChanged(object sender, EventArgs e) {
            NotifyOriginAtProbeLocationChanged();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Four columns: indent, label, a 160-pixel editor column and a filler. Row 3 takes the
        /// remaining height, which pushes the separator (row 4) and the checkbox (row 5) to the
        /// bottom.
        /// </summary>
        private void InitializeComponent() {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_imageComboBoxEditRectifier = new ImageComboBoxEdit();
            m_imageComboBoxEditUnit = new ImageComboBoxEdit();
            m_labelControlQuantity = new LabelControl();
            m_labelControlUnit = new LabelControl();
            m_labelControlRectifier = new LabelControl();
            m_labelControlQuantityValue = new LabelControl();
            m_checkEditOriginAtProbeLocation = new CheckEdit();
            m_labelControlSeparator = new LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)m_imageComboBoxEditRectifier.Properties).BeginInit();
            ((ISupportInitialize)m_imageComboBoxEditUnit.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditOriginAtProbeLocation.Properties).BeginInit();
            SuspendLayout();
            //
            // m_tableLayoutPanelMain
            //
            m_tableLayoutPanelMain.ColumnCount = 4;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_imageComboBoxEditRectifier, 2, 2);
            m_tableLayoutPanelMain.Controls.Add(m_imageComboBoxEditUnit, 2, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlQuantity, 1, 0);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlUnit, 1, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlRectifier, 1, 2);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlQuantityValue, 2, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditOriginAtProbeLocation, 1, 5);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlSeparator, 0, 4);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.RowCount = 6;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.Size = new Size(462, 320);
            m_tableLayoutPanelMain.TabIndex = 1;
            //
            // m_imageComboBoxEditRectifier
            //
            m_imageComboBoxEditRectifier.Dock = DockStyle.Fill;
            m_imageComboBoxEditRectifier.Location = new Point(75, 48);
            m_imageComboBoxEditRectifier.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_imageComboBoxEditRectifier.Properties.AutoComplete = true;
            m_imageComboBoxEditRectifier.Properties.Sorted = true;
            m_imageComboBoxEditRectifier.Size = new Size(154, 20);
            m_imageComboBoxEditRectifier.TabIndex = 2;
            m_imageComboBoxEditRectifier.SelectedIndexChanged += OnImageComboBoxEditRectifierSelectedIndexChanged;
            //
            // m_imageComboBoxEditUnit
            //
            m_imageComboBoxEditUnit.Dock = DockStyle.Fill;
            m_imageComboBoxEditUnit.Location = new Point(75, 22);
            m_imageComboBoxEditUnit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_imageComboBoxEditUnit.Size = new Size(154, 20);
            m_imageComboBoxEditUnit.TabIndex = 1;
            m_imageComboBoxEditUnit.SelectedIndexChanged += OnImageComboBoxEditUnitSelectedIndexChanged;
            //
            // m_labelControlQuantity
            //
            m_labelControlQuantity.Anchor = AnchorStyles.Left;
            m_labelControlQuantity.Location = new Point(23, 3);
            m_labelControlQuantity.Size = new Size(46, 13);
            m_labelControlQuantity.TabIndex = 1;
            //
            // m_labelControlUnit
            //
            m_labelControlUnit.Anchor = AnchorStyles.Left;
            m_labelControlUnit.Location = new Point(23, 25);
            m_labelControlUnit.Size = new Size(23, 13);
            m_labelControlUnit.TabIndex = 2;
            //
            // m_labelControlRectifier
            //
            m_labelControlRectifier.Anchor = AnchorStyles.Left;
            m_labelControlRectifier.Location = new Point(23, 51);
            m_labelControlRectifier.Size = new Size(44, 13);
            m_labelControlRectifier.TabIndex = 3;
            //
            // m_labelControlQuantityValue
            //
            m_labelControlQuantityValue.Anchor = AnchorStyles.Left;
            m_labelControlQuantityValue.Location = new Point(75, 3);
            m_labelControlQuantityValue.Size = new Size(29, 13);
            m_labelControlQuantityValue.TabIndex = 6;
            //
            // m_checkEditOriginAtProbeLocation
            //
            m_tableLayoutPanelMain.SetColumnSpan(m_checkEditOriginAtProbeLocation, 3);
            m_checkEditOriginAtProbeLocation.Dock = DockStyle.Fill;
            m_checkEditOriginAtProbeLocation.Location = new Point(23, 298);
            m_checkEditOriginAtProbeLocation.Size = new Size(436, 19);
            m_checkEditOriginAtProbeLocation.TabIndex = 3;
            m_checkEditOriginAtProbeLocation.CheckedChanged += OnCheckEditOriginAtProbeLocationCheckedChanged;
            //
            // m_labelControlSeparator
            //
            m_labelControlSeparator.AutoSizeMode = LabelAutoSizeMode.None;
            m_tableLayoutPanelMain.SetColumnSpan(m_labelControlSeparator, 4);
            m_labelControlSeparator.Dock = DockStyle.Fill;
            m_labelControlSeparator.LineLocation = LineLocation.Center;
            m_labelControlSeparator.LineOrientation = LabelLineOrientation.Horizontal;
            m_labelControlSeparator.LineVisible = true;
            m_labelControlSeparator.Location = new Point(3, 278);
            m_labelControlSeparator.Size = new Size(456, 13);
            m_labelControlSeparator.TabIndex = 10;
            //
            // PlotPropertiesAngularAxisPane
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Size = new Size(462, 320);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)m_imageComboBoxEditRectifier.Properties).EndInit();
            ((ISupportInitialize)m_imageComboBoxEditUnit.Properties).EndInit();
            ((ISupportInitialize)m_checkEditOriginAtProbeLocation.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
