/*
 * Offers one combo box for choosing a data series from a caller-supplied list, sorted by Rank and
 * captioned through a HierarchicalNameManager tied to the current ConfigurationView. Assigning
 * AvailableSeries copies the list, re-registers it with the name manager and rebuilds the combo,
 * and assigning ConfigurationView rebuilds the captions. The Series property reads or sets the
 * combo selection, and selection changes raise SeriesChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Required for component designer support")]
    public class SeriesPane : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds a copy of the last assigned list; it starts empty, and the combo is always built
        /// from it.
        /// </summary>
        private IDataSeries[] _availableSeries;
        private ConfigurationView _configurationView;
        private readonly HierarchicalNameManager _hierarchicalNameManager;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl m_labelControlSeries;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditSeries;

        public SeriesPane()
        {
            InitializeComponent();
            _availableSeries = Array.Empty<IDataSeries>();
            _configurationView = ConfigurationView.Hardware;
            // The name manager starts with the same Hardware view as the field; the
            // ConfigurationView setter updates both together.
            _hierarchicalNameManager = new HierarchicalNameManager(
                _configurationView,
                "<->",
                SeriesBase.NameHierarchyDefaultHiddenTypes,
                false,
                true);
        }

        public event EventHandler<SeriesPane, EventArgs> SeriesChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IDataSeries> AvailableSeries
        {
            get => _availableSeries;
            set
            {
                // Copies the sequence, so the combo ignores later changes to the caller's
                // collection; null throws.
                _availableSeries = value.ToArray();

                // Clearing the manager first means captions are computed only against the series
                // now available.
                _hierarchicalNameManager.RemoveAllHierarchicalObjects();
                _hierarchicalNameManager.AddHierarchicalObjects(_availableSeries);

                FillSeriesCombo();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDataSeries Series
        {
            get
            {
                // Returns null when no item is selected or when the item's value is not an
                // IDataSeries.
                ImageComboBoxItem item = m_comboBoxEditSeries.SelectedItem as ImageComboBoxItem;
                if (item == null)
                {
                    return null;
                }
                return item.Value as IDataSeries;
            }
            set =>
                this.InvokeIfRequired(() =>
                {
                    if (value == null)
                    {
                        m_comboBoxEditSeries.SelectedItem = null;
                        return;
                    }
                    // Matches items by the series they hold, so only a series from AvailableSeries
                    // can be selected. Any other series throws, and null clears the selection.
                    ImageComboBoxItem seriesItem = m_comboBoxEditSeries.Properties.Items.GetItem(value);
                    if (seriesItem == null)
                    {
                        throw new InvalidOperationException("series item could not be found");
                    }
                    m_comboBoxEditSeries.SelectedItem = seriesItem;
                });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigurationView ConfigurationView
        {
            get => _configurationView;
            set
            {
                // There is no equality check, so every assignment, even of the same view, rebuilds
                // the combo items.
                _configurationView = value;
                _hierarchicalNameManager.ConfigurationView = value;
                FillSeriesCombo();
            }
        }

        private void FillSeriesCombo()
        {
            this.InvokeIfRequired(() =>
            {
                m_comboBoxEditSeries.Properties.Items.Clear();
                // Items are sorted by ascending Rank, and OrderBy is stable, so series with equal
                // Rank keep their order from AvailableSeries. For example, A, B and C with ranks
                // 2, 1 and 2 appear as B, A, C.
                m_comboBoxEditSeries.Properties.Items.AddRange(_availableSeries
                    .OrderBy(s => s.Rank)
                    .Select(s =>
                        new ImageComboBoxItem(_hierarchicalNameManager.GetNameSpecificPart(s.HierarchicalNamedNode, NamingOptions.All), s)).ToArray());
            });
        }

        private void NotifySeriesChanged()
        {
            SeriesChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Event callbacks

        /// <summary>
        /// Forwards each combo selection change to the SeriesChanged subscribers.
        /// </summary>
        private void OnComboBoxEditSeriesSelectedIndexChanged(object sender, EventArgs e)
        {
            NotifySeriesChanged();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one auto-sized row: the label sized to its text, the combo filling the middle
        /// column, and an empty 20 pixel column. The combo's SelectedIndexChanged is wired to the
        /// callback that raises SeriesChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelControlSeries = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_comboBoxEditSeries = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.m_comboBoxEditSeries.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelControlSeries
            // 
            this.m_labelControlSeries.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlSeries.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlSeries.Name = "m_labelControlSeries";
            this.m_labelControlSeries.Size = new System.Drawing.Size(33, 13);
            this.m_labelControlSeries.TabIndex = 0;
            this.m_labelControlSeries.Text = "Series";
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlSeries, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_comboBoxEditSeries, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(453, 26);
            this.m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // m_comboBoxEditSeries
            // 
            this.m_comboBoxEditSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_comboBoxEditSeries.Location = new System.Drawing.Point(42, 3);
            this.m_comboBoxEditSeries.Name = "m_comboBoxEditSeries";
            this.m_comboBoxEditSeries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditSeries.Size = new System.Drawing.Size(388, 20);
            this.m_comboBoxEditSeries.TabIndex = 5;
            this.m_comboBoxEditSeries.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxEditSeriesSelectedIndexChanged);
            // 
            // SeriesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "SeriesPane";
            this.Size = new System.Drawing.Size(453, 26);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.m_comboBoxEditSeries.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
