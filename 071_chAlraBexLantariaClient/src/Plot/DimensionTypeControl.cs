using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class DimensionTypeControl : XtraUserControl
    {
        private readonly ComboBox m_comboBoxDimensionType;
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(DimensionTypeControl));
        private Plot m_plot;
        private bool m_applyingModel;

        public DimensionTypeControl()
        {
            m_comboBoxDimensionType = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill,
                DisplayMember = nameof(SeriesDimensionType.Name)
            };
            m_comboBoxDimensionType.SelectedIndexChanged += OnComboBoxDimensionTypeSelectedIndexChanged;
            Controls.Add(m_comboBoxDimensionType);
            Size = new Size(100, 20);
        }

        public AxisId AxisId { get; set; }

        public SubAreaComponentType SubAreaComponentType { get; set; }

        public Control ParentControl { get; set; }

        public Plot Plot
        {
            get { return m_plot; }
            set
            {
                m_plot = value;
                if (m_plot != null)
                {
                    ApplyModelToView();
                }
            }
        }

        public void ApplyModelToView()
        {
            PlotModel plotModel = m_plot?.PlotViewModel?.PlotModel;
            if (plotModel == null)
            {
                return;
            }

            List<SeriesDimensionType> dimensionTypes = plotModel.GetAllDimensionTypesForAxis(AxisId, SubAreaComponentType).ToList();
            SeriesDimensionType selected = plotModel.GetConfigurableDimensionTypeForAxis(AxisId, SubAreaComponentType);

            m_applyingModel = true;
            try
            {
                m_comboBoxDimensionType.Items.Clear();
                m_comboBoxDimensionType.Items.AddRange(dimensionTypes.Cast<object>().ToArray());
                m_comboBoxDimensionType.SelectedItem = selected;
                m_comboBoxDimensionType.Enabled = dimensionTypes.Count > 1;
            }
            finally
            {
                m_applyingModel = false;
            }
        }

        private void OnComboBoxDimensionTypeSelectedIndexChanged(object sender, EventArgs e)
        {
            SeriesDimensionType dimensionType = m_comboBoxDimensionType.SelectedItem as SeriesDimensionType;
            if (m_applyingModel || m_plot == null || dimensionType == null)
            {
                return;
            }

            UserActionLogger.Log(nameof(DimensionTypeControl), "Dimension type changed.", new object[] { m_plot.Name, AxisId, dimensionType.SystemName });

            m_plot.ExecuteTask(ParentControl,
                               () => m_plot.PlotViewModel.PlotModel.SetDimensionTypeForAxis(AxisId, dimensionType, SubAreaComponentType),
                               _logger,
                               "Changing the dimension type of the axis.",
                               true,
                               null);
        }
    }
}
