/*
 * Exposes the waterfall pane's two check boxes as boolean properties and pairs the pane with a
 * controller built from a waterfall plot. The plot constructor chains to the parameterless one, so
 * the controls exist and the help icon is ready before the controller receives the pane.
 */
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	public partial class WaterfallPlotGeneralPropertiesPane : PlotPropertiesPane
	{
		private readonly WaterfallPlotGeneralPropertiesController m_controller;

		public override IPlotPropertiesController Controller
		{
			get
			{
				return m_controller;
			}
		}

		public bool ShowPoints
		{
			get
			{
				return m_checkEditShowPoints.Checked;
			}
			set
			{
				m_checkEditShowPoints.Checked = value;
			}
		}

        public bool ProjectionsVisible
        {
            get
            {
                return m_checkEditProjections.Checked;
            }
            set
            {
                m_checkEditProjections.Checked = value;
            }
        }

		public WaterfallPlotGeneralPropertiesPane()
		{
			InitializeComponent();

			// The system question icon is scaled to 16 by 16 so it fits inside the 20-pixel help
			// icon cell and its fixed 20 by 20 label.
			m_labelControlPointsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
			m_labelControlPointsHelpIcon.ToolTip = Resources.PlotPropertiesGeneralPane_PointsAutomaticallyRemoved;
		}

		public WaterfallPlotGeneralPropertiesPane(WaterfallCascadePlot waterfallPlot)
			: this()
		{
			m_controller = new WaterfallPlotGeneralPropertiesController(waterfallPlot, this);
		}
	}
}
