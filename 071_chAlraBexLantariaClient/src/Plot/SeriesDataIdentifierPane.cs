/*
 * Shows one combo box for choosing a series from a list the caller supplies, with captions built
 * by a HierarchicalNameManager that follows the current ConfigurationView. Assigning
 * AvailableDataIdentifiers copies the list, re-registers it with the name manager and rebuilds the
 * combo, and changing ConfigurationView rebuilds the captions. Selection changes in the combo
 * raise SelectedDataIdentifierChanged.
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
    public class SeriesDataIdentifierPane : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds a copy of the last assigned list and starts empty, so the combo can be filled
        /// before any list arrives.
        /// </summary>
        private ISeries[] _availableDataIdentifiers;
        private ConfigurationView _configurationView;
        private readonly HierarchicalNameManager _hierarchicalNameManager;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditData;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl m_labelControlMeasurement;

        public SeriesDataIdentifierPane()
        {
            InitializeComponent();
            _configurationView = ConfigurationView.Hardware;
            _availableDataIdentifiers = Array.Empty<ISeries>();
            // The name manager starts with the same Hardware view as the field, and the
            // ConfigurationView setter keeps the two in step.
            _hierarchicalNameManager = new HierarchicalNameManager(
                _configurationView,
                "<->",
                SeriesBase.NameHierarchyDefaultHiddenTypes,
                false,
                true);
        }

        public event EventHandler<SeriesDataIdentifierPane, EventArgs> SelectedDataIdentifierChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<ISeries> AvailableDataIdentifiers
        {
            get => _availableDataIdentifiers;
            set
            {
                // ToArray copies the sequence, so later changes to the caller's collection do not
                // reach the combo; a null value throws here.
                _availableDataIdentifiers = value.ToArray();

                // The manager is emptied before the new list is added, so captions come only from
                // the current series.
                _hierarchicalNameManager.RemoveAllHierarchicalObjects();
                _hierarchicalNameManager.AddHierarchicalObjects(_availableDataIdentifiers);

                FillDataIdentifiersCombo();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISeries SelectedDataIdentifierWrapper
        {
            // Null when nothing is selected or when the selected item's value is not an ISeries.
            get => (m_comboBoxEditData.SelectedItem as ImageComboBoxItem)?.Value as ISeries;
            set =>
                this.InvokeIfRequired(() =>
                {
                    if (value == null)
                    {
                        m_comboBoxEditData.SelectedItem = null;
                        return;
                    }
                    // Items are looked up by the series they carry, so a series missing from
                    // AvailableDataIdentifiers throws, while null simply clears the selection.
                    ImageComboBoxItem dataItem = m_comboBoxEditData.Properties.Items.GetItem(value);
                    if (dataItem == null)
                    {
                        throw new InvalidOperationException("Data Identifier item could not be found");
                    }
                    m_comboBoxEditData.SelectedItem = dataItem;
                });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigurationView ConfigurationView
        {
            get => _configurationView;
            set
            {
                // Skips the rebuild when the view is unchanged.
                if (Equals(_configurationView, value))
                {
                    return;
                }

                _configurationView = value;
                _hierarchicalNameManager.ConfigurationView = value;
                FillDataIdentifiersCombo();
            }
        }

        /// <summary>
        /// Replaces all items with one per available series, in list order, each captioned with the
        /// name manager's NamingOptions.All name and keyed by the series itself.
        /// </summary>
        private void FillDataIdentifiersCombo()
        {
            this.InvokeIfRequired(() =>
            {
                m_comboBoxEditData.Properties.Items.Clear();
                m_comboBoxEditData.Properties.Items.AddRange(_availableDataIdentifiers
                    .Select(s =>
                        new ImageComboBoxItem(_hierarchicalNameManager.GetNameSpecificPart(s.HierarchicalNamedNode, NamingOptions.All), s)).ToArray());
            });
        }

        private void NotifySelectedDataIdentifierChanged()
        {
            SelectedDataIdentifierChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Event callbacks

        private void OnComboBoxEditDataSelectedIndexChanged(object sender, EventArgs e)
        {
            NotifySelectedDataIdentifierChanged();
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
        /// Lays out one row in three columns: the label sized to its content, the combo filling the
        /// remaining width, and an empty 20 pixel column. The combo's SelectedIndexChanged is wired
        /// to the callback that raises the event.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_comboBoxEditData = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlMeasurement = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)this.m_comboBoxEditData.Properties).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_comboBoxEditData
            // 
            this.m_comboBoxEditData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_comboBoxEditData.Location = new System.Drawing.Point(78, 3);
            this.m_comboBoxEditData.Name = "m_comboBoxEditData";
            this.m_comboBoxEditData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditData.Size = new System.Drawing.Size(352, 20);
            this.m_comboBoxEditData.TabIndex = 5;
            this.m_comboBoxEditData.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxEditDataSelectedIndexChanged);
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlMeasurement, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_comboBoxEditData, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(453, 26);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_labelControlMeasurement
            // 
            this.m_labelControlMeasurement.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlMeasurement.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlMeasurement.Name = "m_labelControlMeasurement";
            this.m_labelControlMeasurement.Size = new System.Drawing.Size(69, 13);
            this.m_labelControlMeasurement.TabIndex = 0;
            this.m_labelControlMeasurement.Text = "Measurement";
            // 
            // SeriesDataIdentifierPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "SeriesDataIdentifierPane";
            this.Size = new System.Drawing.Size(453, 26);
            ((System.ComponentModel.ISupportInitialize)this.m_comboBoxEditData.Properties).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
