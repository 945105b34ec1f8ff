/*
 * Specialises the plot properties dialog for table plots. It builds a
 * TablePlotPropertiesController for the plot, exposes it through the Controller override, then
 * calls Initialize so the controller fills the GUI. It can also select a tab by physical quantity
 * or by pane, and it disposes the controller together with the dialog.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class TablePlotPropertiesDialog : PropertiesDialog
	{
		private readonly TablePlotPropertiesController m_tablePropertiesController;

		private IContainer components;

		public override IPlotPropertiesController Controller
		{
			get { return m_tablePropertiesController; }
		}

		public TablePlotPropertiesDialog()
		{
			InitializeComponent();
		}

		public TablePlotPropertiesDialog(TablePlot tablePlot)
			: base(tablePlot)
		{
			// The controller must be assigned before Initialize, because Initialize reads
			// Controller. The base constructor has already set the title and model subscription by
			// this point.
			m_tablePropertiesController = new TablePlotPropertiesController(tablePlot, this);

			Initialize();
		}

		public void SetTabActive(PhysicalQuantity physicalQuantity)
		{
			var physicalQuantityTabs = m_xtraTabControl.TabPages.OfType<TablePlotPropertiesPhysicalQuantityTab>();
			if (physicalQuantityTabs.Any())
			{
				// With no quantity tabs nothing happens. If tabs exist but none match, First
				// throws InvalidOperationException.
				m_xtraTabControl.SelectedTabPage = physicalQuantityTabs.First(p => p.Pane.PhysicalQuantity == physicalQuantity);
			}
		}

		public void SetPaneActive(IPlotPropertiesPane pane)
		{
			if (pane is TablePlotPhysicalQuantityPane)
			{
				// Single throws unless exactly one tab holds this pane. Pane types other than the
				// two checked here leave the selection unchanged.
				var physicalQuantityTab = m_xtraTabControl.TabPages.OfType<TablePlotPropertiesPhysicalQuantityTab>().Single(t => t.Pane == pane);
				m_xtraTabControl.SelectedTabPage = physicalQuantityTab;

				return;
			}

			if (pane is PlotPropertiesGeneralPane)
			{
				var generalTab = m_xtraTabControl.TabPages.OfType<PlotPropertiesGeneralTab>().Single();
				m_xtraTabControl.SelectedTabPage = generalTab;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (m_tablePropertiesController != null)
			{
				m_tablePropertiesController.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TablePlotPropertiesDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 572);
			this.Name = "_TablePlotPropertiesDialog";
			this.Text = "PlotPropertiesParameterDialog";
			this.ResumeLayout(false);
		}
	}
}
