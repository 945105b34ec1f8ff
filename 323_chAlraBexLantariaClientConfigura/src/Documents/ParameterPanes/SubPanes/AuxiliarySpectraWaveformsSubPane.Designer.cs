using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Controls;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.SubPanes
{
	partial class AuxiliarySpectraWaveformsSubPane
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private TableLayoutPanel m_masterTableLayout;
		private XmcWaveformDataEntitySetup m_grbWaveformDataEntitySetup;
		private XmcDynamicAveragingSetup m_grbDynamicAveragingSetup;
		private XmcSpectrumDataEntitySetup m_grbSpectrumDataEntitySetup;
		private NGroupBox m_grpAcquisitionSetup;
		private TableLayoutPanel m_tableAcquisitionSetup;
		private Label m_lblUpdateRate;
		private LantariaTimeSpanBox m_tsbUpdateRate;
		private XmcDemodulationProcessingBlockSetup _xmcDemodulationProcessingBlockSetup;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( AuxiliarySpectraWaveformsSubPane ) );
			m_masterTableLayout = new TableLayoutPanel();
			m_grbWaveformDataEntitySetup = new XmcWaveformDataEntitySetup();
			m_grbDynamicAveragingSetup = new XmcDynamicAveragingSetup();
			m_grbSpectrumDataEntitySetup = new XmcSpectrumDataEntitySetup();
			_xmcDemodulationProcessingBlockSetup = new XmcDemodulationProcessingBlockSetup();
			m_grpAcquisitionSetup = new NGroupBox();
			m_tableAcquisitionSetup = new TableLayoutPanel();
			m_lblUpdateRate = new Label();
			m_tsbUpdateRate = new LantariaTimeSpanBox();
			m_masterTableLayout.SuspendLayout();
			m_grpAcquisitionSetup.SuspendLayout();
			m_tableAcquisitionSetup.SuspendLayout();
			SuspendLayout();
			// 
			// m_masterTableLayout
			// 
			resources.ApplyResources( m_masterTableLayout, "m_masterTableLayout" );
			m_masterTableLayout.Controls.Add( m_grbWaveformDataEntitySetup, 0, 0 );
			m_masterTableLayout.Controls.Add( m_grbDynamicAveragingSetup, 0, 1 );
			m_masterTableLayout.Controls.Add( m_grbSpectrumDataEntitySetup, 0, 2 );
			m_masterTableLayout.Controls.Add( _xmcDemodulationProcessingBlockSetup, 0, 3 );
			m_masterTableLayout.Controls.Add( m_grpAcquisitionSetup, 0, 4 );
			m_masterTableLayout.Name = "m_masterTableLayout";
			// 
			// m_grbWaveformDataEntitySetup
			// 
			resources.ApplyResources( m_grbWaveformDataEntitySetup, "m_grbWaveformDataEntitySetup" );
			m_grbWaveformDataEntitySetup.Name = "m_grbWaveformDataEntitySetup";
			// 
			// m_grbDynamicAveragingSetup
			// 
			resources.ApplyResources( m_grbDynamicAveragingSetup, "m_grbDynamicAveragingSetup" );
			m_grbDynamicAveragingSetup.Name = "m_grbDynamicAveragingSetup";
			// 
			// m_grbSpectrumDataEntitySetup
			// 
			resources.ApplyResources( m_grbSpectrumDataEntitySetup, "m_grbSpectrumDataEntitySetup" );
			m_grbSpectrumDataEntitySetup.Name = "m_grbSpectrumDataEntitySetup";
			m_grbSpectrumDataEntitySetup.ShowComputedAtMinSpeedField = false;
			// 
			// _xmcDemodulationProcessingBlockSetup
			// 
			resources.ApplyResources( _xmcDemodulationProcessingBlockSetup, "_xmcDemodulationProcessingBlockSetup" );
			_xmcDemodulationProcessingBlockSetup.Name = "_xmcDemodulationProcessingBlockSetup";
			// 
			// m_grpAcquisitionSetup
			// 
			resources.ApplyResources( m_grpAcquisitionSetup, "m_grpAcquisitionSetup" );
			m_grpAcquisitionSetup.Controls.Add( m_tableAcquisitionSetup );
			m_grpAcquisitionSetup.Name = "m_grpAcquisitionSetup";
			m_grpAcquisitionSetup.TabStop = false;
			// 
			// m_tableAcquisitionSetup
			// 
			resources.ApplyResources( m_tableAcquisitionSetup, "m_tableAcquisitionSetup" );
			m_tableAcquisitionSetup.Controls.Add( m_lblUpdateRate, 0, 0 );
			m_tableAcquisitionSetup.Controls.Add( m_tsbUpdateRate, 1, 0 );
			m_tableAcquisitionSetup.Name = "m_tableAcquisitionSetup";
			// 
			// m_lblUpdateRate
			// 
			resources.ApplyResources( m_lblUpdateRate, "m_lblUpdateRate" );
			m_lblUpdateRate.Name = "m_lblUpdateRate";
			// 
			// m_tsbUpdateRate
			// 
			resources.ApplyResources( m_tsbUpdateRate, "m_tsbUpdateRate" );
			m_tsbUpdateRate.Name = "m_tsbUpdateRate";
			m_tsbUpdateRate.UseMilliseconds = false;
			m_tsbUpdateRate.UseSeconds = false;
			m_tsbUpdateRate.Value = TimeSpan.Parse( "00:00:00" );
			// 
			// AuxiliarySpectraWaveformsSubPane
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( m_masterTableLayout );
			Name = "AuxiliarySpectraWaveformsSubPane";
			m_masterTableLayout.ResumeLayout( false );
			m_masterTableLayout.PerformLayout();
			m_grpAcquisitionSetup.ResumeLayout( false );
			m_tableAcquisitionSetup.ResumeLayout( false );
			m_tableAcquisitionSetup.PerformLayout();
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
