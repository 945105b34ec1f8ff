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
    public class PhysicalQuantityPane : XtraUserControl
    {
        private static readonly object NoConversionItem = new object();

        private readonly TableLayoutPanel m_tableLayoutPanel;
        private readonly ComboBox m_comboBoxUnit;
        private readonly ComboBox m_comboBoxRectifier;
        private readonly CheckBox m_checkBoxFsd;
        private PhysicalQuantity m_physicalQuantity;
        private bool m_updating;

        public event EventHandler UnitChanged;

        public event EventHandler RectifierFamilyChanged;

        public event EventHandler IsInFsdChanged;

        public event EventHandler IsNoConversionChanged;

        public PhysicalQuantityPane()
        {
            m_comboBoxUnit = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, DisplayMember = nameof(Lantaria.Unit.Symbol) };
            m_comboBoxRectifier = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            m_comboBoxRectifier.Format += (sender, e) => e.Value = e.ListItem == NoConversionItem ? Resources.PlotPropertiesRectifierNoConversion : (e.ListItem as RectifierFamily)?.Name;
            m_checkBoxFsd = new CheckBox { Text = Resources.QuantityFSD, AutoSize = true };
            m_tableLayoutPanel = new TableLayoutPanel { ColumnCount = 2, RowCount = 3, Dock = DockStyle.Fill, AutoSize = true };
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanel.Controls.Add(new Label { Text = Resources.ColumnCaptionUnit, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_comboBoxUnit, 1, 0);
            m_tableLayoutPanel.Controls.Add(new Label { Text = Resources.ColumnCaptionRectifier, AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            m_tableLayoutPanel.Controls.Add(m_comboBoxRectifier, 1, 1);
            m_tableLayoutPanel.Controls.Add(m_checkBoxFsd, 1, 2);
            Controls.Add(m_tableLayoutPanel);
            Size = new Size(300, 80);

            m_comboBoxUnit.SelectedIndexChanged += OnComboBoxUnitSelectedIndexChanged;
            m_comboBoxRectifier.SelectedIndexChanged += OnComboBoxRectifierSelectedIndexChanged;
            m_checkBoxFsd.CheckedChanged += OnCheckBoxFsdCheckedChanged;
        }

        public PhysicalQuantity PhysicalQuantity
        {
            get { return m_physicalQuantity; }
            set
            {
                m_physicalQuantity = value;
                Unit selectedUnit = Unit;
                Update(() =>
                {
                    m_comboBoxUnit.Items.Clear();
                    if (m_physicalQuantity != null)
                    {
                        m_comboBoxUnit.Items.AddRange(m_physicalQuantity.Units.Cast<object>().ToArray());
                    }
                    m_comboBoxUnit.SelectedItem = selectedUnit;
                });
            }
        }

        public Unit Unit
        {
            get { return m_comboBoxUnit.SelectedItem as Unit; }
            set { Update(() => m_comboBoxUnit.SelectedItem = value); }
        }

        public IEnumerable<RectifierFamily> AvailableRectifierFamilies
        {
            get { return m_comboBoxRectifier.Items.OfType<RectifierFamily>().ToList(); }
            set
            {
                object selected = m_comboBoxRectifier.SelectedItem;
                Update(() =>
                {
                    m_comboBoxRectifier.Items.Clear();
                    m_comboBoxRectifier.Items.Add(NoConversionItem);
                    if (value != null)
                    {
                        m_comboBoxRectifier.Items.AddRange(value.Cast<object>().ToArray());
                    }
                    m_comboBoxRectifier.SelectedItem = selected;
                    m_comboBoxRectifier.Enabled = m_comboBoxRectifier.Items.Count > 1;
                });
            }
        }

        public RectifierFamily RectifierFamily
        {
            get { return m_comboBoxRectifier.SelectedItem as RectifierFamily; }
            set
            {
                Update(() =>
                {
                    if (value == null)
                    {
                        if (m_comboBoxRectifier.SelectedItem != NoConversionItem)
                        {
                            m_comboBoxRectifier.SelectedIndex = -1;
                        }
                        return;
                    }
                    if (!m_comboBoxRectifier.Items.Contains(value))
                    {
                        m_comboBoxRectifier.Items.Add(value);
                    }
                    m_comboBoxRectifier.SelectedItem = value;
                });
            }
        }

        public bool IsNoConversion
        {
            get { return m_comboBoxRectifier.SelectedItem == NoConversionItem; }
            set
            {
                Update(() =>
                {
                    if (value)
                    {
                        if (!m_comboBoxRectifier.Items.Contains(NoConversionItem))
                        {
                            m_comboBoxRectifier.Items.Insert(0, NoConversionItem);
                        }
                        m_comboBoxRectifier.SelectedItem = NoConversionItem;
                    }
                    else if (m_comboBoxRectifier.SelectedItem == NoConversionItem)
                    {
                        m_comboBoxRectifier.SelectedIndex = -1;
                    }
                });
            }
        }

        public bool IsInFsd
        {
            get { return m_checkBoxFsd.Checked; }
            set
            {
                Update(() =>
                {
                    m_checkBoxFsd.Checked = value;
                    m_comboBoxUnit.Enabled = !value;
                });
            }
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

        private void OnComboBoxUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                UnitChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnComboBoxRectifierSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_updating)
            {
                return;
            }
            if (IsNoConversion)
            {
                IsNoConversionChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                IsNoConversionChanged?.Invoke(this, EventArgs.Empty);
                RectifierFamilyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnCheckBoxFsdCheckedChanged(object sender, EventArgs e)
        {
            m_comboBoxUnit.Enabled = !m_checkBoxFsd.Checked;
            if (!m_updating)
            {
                IsInFsdChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
