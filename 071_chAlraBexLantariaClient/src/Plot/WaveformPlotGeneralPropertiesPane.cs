/*
 * Wraps the waveform pane's baseline combo box as a typed BaselineMode property, lets callers hide
 * the baseline controls, and creates a controller for a waveform plot. The combo is filled by a
 * shared utility during construction, so BaselineMode can be read and set once the parameterless
 * constructor returns.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public partial class WaveformPlotGeneralPropertiesPane : PlotPropertiesPane
	{
		
		private bool m_supportsBaseline = true;
		private readonly WaveformPlotGeneralPropertiesController m_controller;

		public override IPlotPropertiesController Controller
		{
			get
			{
				return m_controller;
			}
		}

		public BaselineMode BaselineMode
		{
			// Reads the selected ImageComboBoxItem and casts its stored Value back to the enum.
			get { return (BaselineMode) ((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value; }
			set
			{
				var baselineComboItem = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
				// A mode with no matching item in the filled list gives null and throws instead of
				// leaving the selection unchanged.
				if (baselineComboItem == null)
				{
					throw new InvalidOperationException("An entry for baseline mode {0} could not be found in combo box.");
				}
				m_imageComboBoxEditBaseline.SelectedItem = baselineComboItem;
			}
		

		}

		public bool SupportsBaseLine
		{
			get { return m_supportsBaseline; }
			set
			{
				// Visibility changes only on a real change of value; the field starts at true to
				// match the controls being visible after initialization.
				if (m_supportsBaseline != value)
				{
					m_supportsBaseline = value;
					m_labelControlBaseline.Visible = m_supportsBaseline;
					m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
				}
			}
		}

		

        public WaveformPlotGeneralPropertiesPane()
		{
			InitializeComponent();

			InitializeBaselineCombo();


		}

		public WaveformPlotGeneralPropertiesPane(WaveformPlot waveformPlot)
			: this()
		{
			m_controller = new WaveformPlotGeneralPropertiesController(waveformPlot, this);
		}

		private void InitializeBaselineCombo()
		{
			PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
		}
	}
}
