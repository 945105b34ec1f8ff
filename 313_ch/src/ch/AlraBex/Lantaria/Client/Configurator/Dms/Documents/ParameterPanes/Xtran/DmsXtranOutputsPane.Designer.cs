namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
	using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
	using DevExpress.XtraEditors;
	using System.ComponentModel;
	using System.Windows.Forms;

	[ToolboxItem(false)]
	public partial class DmsXtranOutputsPane : ParameterBasePane
	{
		private System.ComponentModel.IContainer components;
		private SplitContainerControl m_spliter;
		private GroupControl m_grpDiscreteOutputs;
		private GroupControl m_grpAnalogOutputs;
		private DmsXtranRelaysPane m_pnlDiscreteOutputs;
		private DmsXtranAnalogOutputsPane m_pnlAnalogOutputs;

		public DmsXtranOutputsPane()
		{
			this.InitializeComponent();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			this.m_spliter.SplitterPosition = this.Height / 2;
		}

		/// <summary>
		///  Registers all Controls in Pane to allow text box contents to be committed to property descriptors
		/// </summary>
		protected override void RegisterControls()
		{
		}

		/// <summary>
		///  Setups pane after node change
		/// </summary>
		protected override void OnNodeChanged()
		{
			this.m_pnlDiscreteOutputs.Node = this.Node;
			this.m_pnlAnalogOutputs.Node = this.Node;
		}
	}
}
