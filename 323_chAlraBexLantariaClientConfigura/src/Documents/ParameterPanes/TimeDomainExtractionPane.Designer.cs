using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
	partial class TimeDomainExtractionPane
	{
		/// <summary>
		///   Required designer variable.
		/// </summary>
		private IContainer components;

		private TableLayoutPanel m_tlpProcessingBlock;
		private NGroupBox nGroupBox3;
		private TableLayoutPanel m_tlpExtraction;
		private LantariaComboBox m_cbxRectifier;
		private Label m_lblState;
		private Label m_lblRectifier;
		private Label m_lblName;
		private LantariaTextBox m_txtName;
		private NGroupBox m_grpProcessingBlock;
		private XmcStaticDataEntitiesSetup m_variableSetup;
		private XmcSamplingSettingsRemainder m_samplingSettings;
		private LantariaEnabledDisabledBox m_edbState;
		private TableLayoutPanel m_tlpRight;
		private TableLayoutPanel m_tlpLeft;

		#region Component Designer generated code

		/// <summary>
		///   Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( TimeDomainExtractionPane ) );
			m_tlpProcessingBlock = new TableLayoutPanel();
			nGroupBox3 = new NGroupBox();
			m_tlpExtraction = new TableLayoutPanel();
			m_tlpRight = new TableLayoutPanel();
			m_edbState = new LantariaEnabledDisabledBox();
			m_lblState = new Label();
			m_tlpLeft = new TableLayoutPanel();
			m_lblName = new Label();
			m_cbxRectifier = new LantariaComboBox();
			m_txtName = new LantariaTextBox();
			m_lblRectifier = new Label();
			m_grpProcessingBlock = new NGroupBox();
			m_samplingSettings = new XmcSamplingSettingsRemainder();
			m_variableSetup = new XmcStaticDataEntitiesSetup();
			m_tlpProcessingBlock.SuspendLayout();
			nGroupBox3.SuspendLayout();
			m_tlpExtraction.SuspendLayout();
			m_tlpRight.SuspendLayout();
			m_tlpLeft.SuspendLayout();
			m_grpProcessingBlock.SuspendLayout();
			SuspendLayout();
			// 
			// m_tlpProcessingBlock
			// 
			resources.ApplyResources( m_tlpProcessingBlock, "m_tlpProcessingBlock" );
			m_tlpProcessingBlock.Controls.Add( nGroupBox3, 0, 1 );
			m_tlpProcessingBlock.Controls.Add( m_grpProcessingBlock, 0, 0 );
			m_tlpProcessingBlock.Controls.Add( m_variableSetup, 0, 2 );
			m_tlpProcessingBlock.Name = "m_tlpProcessingBlock";
			// 
			// nGroupBox3
			// 
			nGroupBox3.Controls.Add( m_tlpExtraction );
			resources.ApplyResources( nGroupBox3, "nGroupBox3" );
			nGroupBox3.Name = "nGroupBox3";
			nGroupBox3.TabStop = false;
			// 
			// m_tlpExtraction
			// 
			resources.ApplyResources( m_tlpExtraction, "m_tlpExtraction" );
			m_tlpExtraction.Controls.Add( m_tlpRight, 2, 0 );
			m_tlpExtraction.Controls.Add( m_tlpLeft, 0, 0 );
			m_tlpExtraction.Name = "m_tlpExtraction";
			// 
			// m_tlpRight
			// 
			resources.ApplyResources( m_tlpRight, "m_tlpRight" );
			m_tlpRight.Controls.Add( m_edbState, 1, 0 );
			m_tlpRight.Controls.Add( m_lblState, 0, 0 );
			m_tlpRight.Name = "m_tlpRight";
			// 
			// m_edbState
			// 
			resources.ApplyResources( m_edbState, "m_edbState" );
			m_edbState.Name = "m_edbState";
			m_edbState.Value = false;
			// 
			// m_lblState
			// 
			resources.ApplyResources( m_lblState, "m_lblState" );
			m_lblState.Name = "m_lblState";
			// 
			// m_tlpLeft
			// 
			resources.ApplyResources( m_tlpLeft, "m_tlpLeft" );
			m_tlpLeft.Controls.Add( m_lblName, 0, 0 );
			m_tlpLeft.Controls.Add( m_cbxRectifier, 1, 1 );
			m_tlpLeft.Controls.Add( m_txtName, 1, 0 );
			m_tlpLeft.Controls.Add( m_lblRectifier, 0, 1 );
			m_tlpLeft.Name = "m_tlpLeft";
			// 
			// m_lblName
			// 
			resources.ApplyResources( m_lblName, "m_lblName" );
			m_lblName.Name = "m_lblName";
			// 
			// m_cbxRectifier
			// 
			resources.ApplyResources( m_cbxRectifier, "m_cbxRectifier" );
			m_cbxRectifier.DropDownWidth = 0;
			m_cbxRectifier.Editable = false;
			m_cbxRectifier.FieldReadOnly = false;
			m_cbxRectifier.ImageList = null;
			m_cbxRectifier.Name = "m_cbxRectifier";
			m_cbxRectifier.SelectedIndex = -1;
			m_cbxRectifier.SelectedItem = null;
			m_cbxRectifier.SelectedValue = null;
			m_cbxRectifier.Sorted = true;
			m_cbxRectifier.UseAutoDropDownWidth = true;
			m_cbxRectifier.UseAutoFill = true;
			m_cbxRectifier.ValueChanged += new BindableValueChangedHandler( OnRectifierValueChanged );
			// 
			// m_txtName
			// 
			resources.ApplyResources( m_txtName, "m_txtName" );
			m_txtName.FieldReadOnly = false;
			m_txtName.InformationMessage = "";
			m_txtName.IsForwardNavigation = false;
			m_txtName.Name = "m_txtName";
			m_txtName.NavigationName = null;
			m_txtName.ReadOnly = false;
			m_txtName.ShowNavigation = false;
			m_txtName.UseSystemPasswordChar = false;
			// 
			// m_lblRectifier
			// 
			resources.ApplyResources( m_lblRectifier, "m_lblRectifier" );
			m_lblRectifier.Name = "m_lblRectifier";
			// 
			// m_grpProcessingBlock
			// 
			m_grpProcessingBlock.Controls.Add( m_samplingSettings );
			resources.ApplyResources( m_grpProcessingBlock, "m_grpProcessingBlock" );
			m_grpProcessingBlock.Name = "m_grpProcessingBlock";
			m_grpProcessingBlock.TabStop = false;
			// 
			// m_samplingSettings
			// 
			resources.ApplyResources( m_samplingSettings, "m_samplingSettings" );
			m_samplingSettings.Name = "m_samplingSettings";
			// 
			// m_variableSetup
			// 
			resources.ApplyResources( m_variableSetup, "m_variableSetup" );
			m_variableSetup.ExtractionProcessing = null;
			m_variableSetup.Name = "m_variableSetup";
			// 
			// TimeDomainExtractionPane
			// 
			resources.ApplyResources( this, "$this" );
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add( m_tlpProcessingBlock );
			MinimumSize = new Size( DEFAULT_MIN_WIDTH, 922 );
			Name = "TimeDomainExtractionPane";
			m_tlpProcessingBlock.ResumeLayout( false );
			nGroupBox3.ResumeLayout( false );
			m_tlpExtraction.ResumeLayout( false );
			m_tlpRight.ResumeLayout( false );
			m_tlpRight.PerformLayout();
			m_tlpLeft.ResumeLayout( false );
			m_tlpLeft.PerformLayout();
			m_grpProcessingBlock.ResumeLayout( false );
			ResumeLayout( false );
		}

		#endregion
	}
}
