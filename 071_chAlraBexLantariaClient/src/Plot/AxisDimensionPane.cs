using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class AxisDimensionPane : XtraUserControl
    {
        private readonly TableLayoutPanel m_tableLayoutPanel;
        private readonly ComboBox m_comboBoxDimensionType;
        private readonly ComboBox m_comboBoxUnit;
        private bool m_updating;

        public event EventHandler DimensionTypeChanged;

        public event EventHandler UnitChanged;

        public AxisDimensionPane()
        {
            m_comboBoxDimensionType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = nameof(SeriesDimensionType.Name) };
            m_comboBoxUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = nameof(Lantaria.Unit.Symbol) };
            m_tableLayoutPanel = new TableLayoutPanel { ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill, AutoSize = true };
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.Controls.Add(new Label { Text = Resources.CaptionDimension, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_comboBoxDimensionType, 1, 0);
            m_tableLayoutPanel.Controls.Add(new Label { Text = Resources.ColumnCaptionUnit, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            m_tableLayoutPanel.Controls.Add(m_comboBoxUnit, 1, 1);
            Controls.Add(m_tableLayoutPanel);
            Size = new Size(300, 55);

            m_comboBoxDimensionType.SelectedIndexChanged += OnComboBoxDimensionTypeSelectedIndexChanged;
            m_comboBoxUnit.SelectedIndexChanged += OnComboBoxUnitSelectedIndexChanged;
        }

        public IEnumerable<SeriesDimensionType> AvailableDimensionTypes
        {
            get { return m_comboBoxDimensionType.Items.Cast<SeriesDimensionType>().ToList(); }
            set
            {
                SeriesDimensionType selected = DimensionType;
                Update(() =>
                {
                    m_comboBoxDimensionType.Items.Clear();
                    if (value != null)
                    {
                        m_comboBoxDimensionType.Items.AddRange(value.Cast<object>().ToArray());
                    }
                    m_comboBoxDimensionType.SelectedItem = selected;
                });
            }
        }

        public SeriesDimensionType DimensionType
        {
            get { return m_comboBoxDimensionType.SelectedItem as SeriesDimensionType; }
            set
            {
                Update(() =>
                {
                    if (value != null && !m_comboBoxDimensionType.Items.Contains(value))
                    {
                        m_comboBoxDimensionType.Items.Add(value);
                    }
                    m_comboBoxDimensionType.SelectedItem = value;
                    FillUnits();
                });
            }
        }

        public Unit Unit
        {
            get { return m_comboBoxUnit.SelectedItem as Unit; }
            set { Update(() => m_comboBoxUnit.SelectedItem = value); }
        }

        private void FillUnits()
        {
            Unit selectedUnit = Unit;
            m_comboBoxUnit.Items.Clear();
            SeriesDimensionType dimensionType = DimensionType;
            if (dimensionType != null)
            {
                m_comboBoxUnit.Items.AddRange(dimensionType.PhysicalQuantities.SelectMany(q => q.Units).Distinct().Cast<object>().ToArray());
            }
            m_comboBoxUnit.SelectedItem = selectedUnit;
        }

        private void Update(Action action)
        {
            bool updating = m_updating;
            m_updating = true;
            try
            {
                action();
            }
            finally
            {
                m_updating = updating;
            }
        }

        private void OnComboBoxDimensionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_updating)
            {
                return;
            }
            Update(FillUnits);
            DimensionTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnComboBoxUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                UnitChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
