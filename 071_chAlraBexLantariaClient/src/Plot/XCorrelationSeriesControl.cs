using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class XCorrelationSeriesControl : XtraUserControl
    {
        private readonly ComboBox m_comboBoxXSeries;
        private CorrelationPlotModel m_plotModel;
        private bool m_applyingModel;

        public XCorrelationSeriesControl()
        {
            m_comboBoxXSeries = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill,
                DisplayMember = nameof(IDataSeries.Name)
            };
            m_comboBoxXSeries.DropDown += OnComboBoxXSeriesDropDown;
            m_comboBoxXSeries.SelectionChangeCommitted += OnComboBoxXSeriesSelectionChangeCommitted;
            Controls.Add(m_comboBoxXSeries);
            Size = new Size(162, 20);
        }

        public Control ParentControl { get; set; }

        public CorrelationPlotModel PlotModel
        {
            get { return m_plotModel; }
            set
            {
                m_plotModel = value;
                ApplyModelToView();
            }
        }

        public void ApplyModelToView()
        {
            m_applyingModel = true;
            try
            {
                m_comboBoxXSeries.Items.Clear();
                if (m_plotModel == null)
                {
                    return;
                }

                var candidates = m_plotModel.Series.OfType<IDataSeries>()
                                            .Where(s => s.DataIdentifier is DataEntitySeriesDataIdentifier && !(s.DataIdentifier is YCorrelationSeriesDataIdentifier))
                                            .ToArray();
                m_comboBoxXSeries.Items.AddRange(candidates.Cast<object>().ToArray());
                m_comboBoxXSeries.SelectedItem = candidates.FirstOrDefault(s => ((DataEntitySeriesDataIdentifier)s.DataIdentifier).Id == m_plotModel.XSeriesDataIdentifierId);
            }
            finally
            {
                m_applyingModel = false;
            }
        }

        private void OnComboBoxXSeriesDropDown(object sender, EventArgs e)
        {
            ApplyModelToView();
        }

        private void OnComboBoxXSeriesSelectionChangeCommitted(object sender, EventArgs e)
        {
            if (m_applyingModel || m_plotModel == null || !(m_comboBoxXSeries.SelectedItem is IDataSeries series))
            {
                return;
            }

            Guid id = ((DataEntitySeriesDataIdentifier)series.DataIdentifier).Id;
            if (id != m_plotModel.XSeriesDataIdentifierId)
            {
                m_plotModel.SetXCorrelationData(id);
            }
        }
    }
}
