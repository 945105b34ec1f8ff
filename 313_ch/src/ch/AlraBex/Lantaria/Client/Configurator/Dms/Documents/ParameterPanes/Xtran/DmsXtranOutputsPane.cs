/*
 * Builds the pane's layout: a split container holding the relays pane and the analog outputs pane
 * in two panels, each wrapped in a group box.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
	using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
	using DevExpress.XtraEditors;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class DmsXtranOutputsPane
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout stays suspended while the children are added and sized, then resumes once; OnLoad
		/// later replaces the initial splitter position of 189 with half the pane's height.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_spliter = new DevExpress.XtraEditors.SplitContainerControl();
			this.m_grpDiscreteOutputs = new DevExpress.XtraEditors.GroupControl();
			this.m_pnlDiscreteOutputs = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran.DmsXtranRelaysPane();
			this.m_grpAnalogOutputs = new DevExpress.XtraEditors.GroupControl();
			this.m_pnlAnalogOutputs = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran.DmsXtranAnalogOutputsPane();
			((System.ComponentModel.ISupportInitialize)(this.m_spliter)).BeginInit();
			this.m_spliter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpDiscreteOutputs)).BeginInit();
			this.m_grpDiscreteOutputs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpAnalogOutputs)).BeginInit();
			this.m_grpAnalogOutputs.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_spliter
			// 
			this.m_spliter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_spliter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.m_spliter.Horizontal = false;
			this.m_spliter.Location = new System.Drawing.Point(10, 10);
			this.m_spliter.Name = "m_spliter";
			this.m_spliter.Panel1.Controls.Add(this.m_grpDiscreteOutputs);
			this.m_spliter.Panel1.Text = "Panel1";
			this.m_spliter.Panel2.Controls.Add(this.m_grpAnalogOutputs);
			this.m_spliter.Panel2.Text = "Panel2";
			this.m_spliter.Size = new System.Drawing.Size(621, 378);
			this.m_spliter.SplitterPosition = 189;
			this.m_spliter.TabIndex = 0;
			this.m_spliter.Text = "splitContainerControl1";
			// 
			// m_grpDiscreteOutputs
			// 
			this.m_grpDiscreteOutputs.Controls.Add(this.m_pnlDiscreteOutputs);
			this.m_grpDiscreteOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpDiscreteOutputs.Location = new System.Drawing.Point(0, 0);
			this.m_grpDiscreteOutputs.Name = "m_grpDiscreteOutputs";
			this.m_grpDiscreteOutputs.Size = new System.Drawing.Size(621, 189);
			this.m_grpDiscreteOutputs.TabIndex = 0;
			this.m_grpDiscreteOutputs.Text = "ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran.Discrete" +
    "Alarms";
			// 
			// m_pnlDiscreteOutputs
			// 
			this.m_pnlDiscreteOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlDiscreteOutputs.Location = new System.Drawing.Point(2, 22);
			this.m_pnlDiscreteOutputs.Name = "m_pnlDiscreteOutputs";
			this.m_pnlDiscreteOutputs.Node = null;
			this.m_pnlDiscreteOutputs.Size = new System.Drawing.Size(617, 165);
			this.m_pnlDiscreteOutputs.TabIndex = 0;
			// 
			// m_grpAnalogOutputs
			// 
			this.m_grpAnalogOutputs.Controls.Add(this.m_pnlAnalogOutputs);
			this.m_grpAnalogOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpAnalogOutputs.Location = new System.Drawing.Point(0, 0);
			this.m_grpAnalogOutputs.Name = "m_grpAnalogOutputs";
			this.m_grpAnalogOutputs.Size = new System.Drawing.Size(621, 184);
			this.m_grpAnalogOutputs.TabIndex = 0;
			this.m_grpAnalogOutputs.Text = "ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran.AnalogOu" +
    "tputChannels";
			// 
			// m_pnlAnalogOutputs
			// 
			this.m_pnlAnalogOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pnlAnalogOutputs.Location = new System.Drawing.Point(2, 22);
			this.m_pnlAnalogOutputs.Name = "m_pnlAnalogOutputs";
			this.m_pnlAnalogOutputs.Node = null;
			this.m_pnlAnalogOutputs.Size = new System.Drawing.Size(617, 160);
			this.m_pnlAnalogOutputs.TabIndex = 0;
			// 
			// DmsXtranOutputsPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_spliter);
			this.Name = "DmsXtranOutputsPane";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.Size = new System.Drawing.Size(641, 398);
			((System.ComponentModel.ISupportInitialize)(this.m_spliter)).EndInit();
			this.m_spliter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_grpDiscreteOutputs)).EndInit();
			this.m_grpDiscreteOutputs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_grpAnalogOutputs)).EndInit();
			this.m_grpAnalogOutputs.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
