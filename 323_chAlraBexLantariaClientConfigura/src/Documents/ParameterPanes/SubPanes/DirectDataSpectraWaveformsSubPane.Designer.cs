using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.SubPanes
{
	partial class DirectDataSpectraWaveformsSubPane
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private TableLayoutPanel m_masterTableLayout;
		private XmcWaveformDataEntitySetup m_grbWaveformDataEntitySetup;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( DirectDataSpectraWaveformsSubPane ) );
			m_masterTableLayout = new TableLayoutPanel();
			m_grbWaveformDataEntitySetup = new XmcWaveformDataEntitySetup();
			m_masterTableLayout.SuspendLayout();
			SuspendLayout();
			// 
			// m_masterTableLayout
			// 
			resources.ApplyResources( m_masterTableLayout, "m_masterTableLayout" );
			m_masterTableLayout.Controls.Add( m_grbWaveformDataEntitySetup, 0, 0 );
			m_masterTableLayout.Name = "m_masterTableLayout";
			// 
			// m_grbWaveformDataEntitySetup
			// 
			resources.ApplyResources( m_grbWaveformDataEntitySetup, "m_grbWaveformDataEntitySetup" );
			m_grbWaveformDataEntitySetup.DisplaySize = false;
			m_grbWaveformDataEntitySetup.Name = "m_grbWaveformDataEntitySetup";
			// 
			// DirectDataSpectraWaveformsSubPane
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( m_masterTableLayout );
			MinimumSize = new Size( 679, 436 );
			Name = "DirectDataSpectraWaveformsSubPane";
			m_masterTableLayout.ResumeLayout( false );
			m_masterTableLayout.PerformLayout();
			ResumeLayout( false );
			PerformLayout();
		}

		#endregion
	}
}
