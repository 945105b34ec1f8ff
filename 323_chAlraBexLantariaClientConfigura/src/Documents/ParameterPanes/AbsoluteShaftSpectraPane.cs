/*
 * Lets a user edit one XmcDualShaftAbsoluteProcessingBlock, a block made of a relative and an
 * absolute sub-block. BindParameters fetches the block with GetObject and binds each sub-block's
 * name into the dual setup control. It then binds each sub-block's spectrum channel count, calls
 * the base binding, and finally binds the output id control. UnbindParameters removes the same
 * bindings in roughly the reverse order, using the same null guards. RegisterControls attaches
 * access roles to four editable controls.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Controls.Binding;
using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{

	/// <summary>
	/// Pane for absolute shaft spectra
	/// </summary>
	public class AbsoluteShaftSpectraPane : Common.Documents.ParameterPanes.ParameterBasePane
	{

		#region constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public AbsoluteShaftSpectraPane()
		{
			// Builds the control tree; sizes, texts and positions come from the resource file
			// through ApplyResources.
			InitializeComponent();
		}

		#endregion

		#region method overrides

		/// <summary>
		/// Bind the parameters
		/// </summary>
		protected override void BindParameters()
		{
			// The same block is fetched again in UnbindParameters, so the bindings made here can
			// be matched there.
			XmcDualShaftAbsoluteProcessingBlock lAbsoluteShaftSpectraBlock = GetObject<XmcDualShaftAbsoluteProcessingBlock>();
			// The dotted property paths reach through the parent block into each sub-block's Name.
			m_dpsProcessingBlockSetup.BindProcessingBlock1Name(lAbsoluteShaftSpectraBlock, "RelativeProcessingBlock.Name");
			m_dpsProcessingBlockSetup.BindProcessingBlock2Name(lAbsoluteShaftSpectraBlock, "AbsoluteProcessingBlock.Name");
			// The channel count is bound only when the sub-block and its principal processing both
			// exist; otherwise that text box stays unbound.
			if (lAbsoluteShaftSpectraBlock.RelativeProcessingBlock != null
			    && lAbsoluteShaftSpectraBlock.RelativeProcessingBlock.PrincipalProcessing != null)
			{
				Binder.Bind(lAbsoluteShaftSpectraBlock.RelativeProcessingBlock.PrincipalProcessing.Spectrum, "NrChannels", m_txtRelativeChannelSpectrum, true);
			}

			if (lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock != null
			    && lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock.PrincipalProcessing != null)
			{
				Binder.Bind(lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock.PrincipalProcessing.Spectrum, "NrChannels", m_txtAbsoluteChannelSpectrum, true);
			}

			// The base binding runs after the sub-block bindings and before the output id
			// bindings.
			base.BindParameters();

			// The output id box gets three bindings: OutputCommon goes to its enabled-state
			// object, and Name goes to both its disabled text and its enabled text.
			Binder.Bind(lAbsoluteShaftSpectraBlock, "OutputCommon", m_txtOutputId.EnabledBindableObj);
			Binder.Bind(lAbsoluteShaftSpectraBlock, "Name", m_txtOutputId.DisabledTextBindableObj, true);
			Binder.Bind(lAbsoluteShaftSpectraBlock, "Name", m_txtOutputId.EnabledTextBindableObj);
		}

		/// <summary>
		/// Unbinds all bindable objects from parameters
		/// </summary>
		protected override void UnbindParameters()
		{
			// Unbinding runs in roughly the reverse order of BindParameters: output id first, then
			// the base, then sub-block names and spectra.
			var lAbsoluteShaftSpectraBlock = GetObject<XmcDualShaftAbsoluteProcessingBlock>();

			// unbind output id
			Binder.Unbind(lAbsoluteShaftSpectraBlock, "OutputCommon", m_txtOutputId.EnabledBindableObj);
			// Unbind takes no fourth argument, even where the matching Bind call passed true.
			Binder.Unbind(lAbsoluteShaftSpectraBlock, "Name", m_txtOutputId.DisabledTextBindableObj);
			Binder.Unbind(lAbsoluteShaftSpectraBlock, "Name", m_txtOutputId.EnabledTextBindableObj);

			base.UnbindParameters();
			m_dpsProcessingBlockSetup.UnbindProcessingBlock1Name(lAbsoluteShaftSpectraBlock, "RelativeProcessingBlock.Name");
			m_dpsProcessingBlockSetup.UnbindProcessingBlock2Name(lAbsoluteShaftSpectraBlock, "AbsoluteProcessingBlock.Name");
			// These guards match the ones in BindParameters, so an unbind is attempted only where
			// a bind could have happened.
			if (lAbsoluteShaftSpectraBlock.RelativeProcessingBlock != null
			    && lAbsoluteShaftSpectraBlock.RelativeProcessingBlock.PrincipalProcessing != null)
			{
				Binder.Unbind(lAbsoluteShaftSpectraBlock.RelativeProcessingBlock.PrincipalProcessing.Spectrum, "NrChannels", m_txtRelativeChannelSpectrum);
			}
			if (lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock != null
			    && lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock.PrincipalProcessing != null)
			{
				Binder.Unbind(lAbsoluteShaftSpectraBlock.AbsoluteProcessingBlock.PrincipalProcessing.Spectrum, "NrChannels", m_txtAbsoluteChannelSpectrum);
			}
		}

		/// <summary>
		/// Registers the controls
		/// </summary>
		protected override void RegisterControls()
		{
			// All four controls are registered against this one block type, each with ReadWrite
			// binding.
			Type lObjectType = typeof(XmcDualShaftAbsoluteProcessingBlock);
			ControlsManager.RegisterControl(m_txtOutputName,   "Name",     lObjectType, Common.ControlsManagement.BindingType.ReadWrite,
				new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Configurator });
			ControlsManager.RegisterControl(m_txtDescription,  "Comment",  lObjectType, Common.ControlsManagement.BindingType.ReadWrite,
				new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Configurator });
			// State is the only control that also allows the Admin role; the other three allow
			// Configurator alone.
			ControlsManager.RegisterControl(m_edbState,        "State",    lObjectType, Common.ControlsManagement.BindingType.ReadWrite,
				new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Configurator, LantariaAccessRightsDefinitions.LantariaRole.Admin });
			ControlsManager.RegisterControl(m_txtOutputId,     "Id",       lObjectType, Common.ControlsManagement.BindingType.ReadWrite,
				new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Configurator });
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">Dispose the components</param>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows-Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbsoluteShaftSpectraPane));
			this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
			this.nSplitter1 = new Nevron.UI.WinForm.Controls.NSplitter();
			this.m_tblDescription = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tcMeasurementMode = new Nevron.UI.WinForm.Controls.NTabControl();
			this.m_tabPrincipal = new Nevron.UI.WinForm.Controls.NTabPage();
			this.m_gbAbsoluteShaftProcessing = new System.Windows.Forms.GroupBox();
			this.m_tblOrbitProcessing = new System.Windows.Forms.TableLayoutPanel();
			this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblOutputName = new System.Windows.Forms.Label();
			this.m_txtRelativeChannelSpectrum = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_txtOutputName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_lblRelativeChannelSpectrum = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblOutputId = new System.Windows.Forms.Label();
			this.m_txtOutputId = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
			this.m_txtAbsoluteChannelSpectrum = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
			this.m_lblOutputState = new System.Windows.Forms.Label();
			this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
			this.m_lblAbsoluteChannelSpectrum = new System.Windows.Forms.Label();
			this.m_dpsProcessingBlockSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDualProcessingBlockSetup();
			this.m_tblDescription.SuspendLayout();
			this.m_tblMain.SuspendLayout();
			this.m_tcMeasurementMode.SuspendLayout();
			this.m_tabPrincipal.SuspendLayout();
			this.m_gbAbsoluteShaftProcessing.SuspendLayout();
			this.m_tblOrbitProcessing.SuspendLayout();
			this.m_tlpLeft.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_txtDescription
			// 
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
			this.m_txtDescription.Value = "";
			// 
			// nSplitter1
			// 
			resources.ApplyResources(this.nSplitter1, "nSplitter1");
			this.nSplitter1.Name = "nSplitter1";
			this.nSplitter1.TabStop = false;
			// 
			// m_tblDescription
			// 
			resources.ApplyResources(this.m_tblDescription, "m_tblDescription");
			this.m_tblDescription.Controls.Add(this.m_lblDescription, 0, 0);
			this.m_tblDescription.Controls.Add(this.m_txtDescription, 0, 1);
			this.m_tblDescription.Name = "m_tblDescription";
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			// 
			// m_tblMain
			// 
			resources.ApplyResources(this.m_tblMain, "m_tblMain");
			this.m_tblMain.Controls.Add(this.m_tcMeasurementMode, 0, 1);
			this.m_tblMain.Controls.Add(this.m_dpsProcessingBlockSetup, 0, 0);
			this.m_tblMain.Name = "m_tblMain";
			// 
			// m_tcMeasurementMode
			// 
			this.m_tcMeasurementMode.Controls.Add(this.m_tabPrincipal);
			resources.ApplyResources(this.m_tcMeasurementMode, "m_tcMeasurementMode");
			this.m_tcMeasurementMode.Name = "m_tcMeasurementMode";
			this.m_tcMeasurementMode.Selectable = true;
			this.m_tcMeasurementMode.SelectedIndex = 0;
			this.m_tcMeasurementMode.TabFitMode = Nevron.UI.WinForm.Controls.TabFitMode.None;
			// 
			// m_tabPrincipal
			// 
			this.m_tabPrincipal.Controls.Add(this.m_gbAbsoluteShaftProcessing);
			resources.ApplyResources(this.m_tabPrincipal, "m_tabPrincipal");
			this.m_tabPrincipal.Name = "m_tabPrincipal";
			// 
			// m_gbAbsoluteShaftProcessing
			// 
			this.m_gbAbsoluteShaftProcessing.Controls.Add(this.m_tblOrbitProcessing);
			resources.ApplyResources(this.m_gbAbsoluteShaftProcessing, "m_gbAbsoluteShaftProcessing");
			this.m_gbAbsoluteShaftProcessing.Name = "m_gbAbsoluteShaftProcessing";
			this.m_gbAbsoluteShaftProcessing.TabStop = false;
			// 
			// m_tblOrbitProcessing
			// 
			resources.ApplyResources(this.m_tblOrbitProcessing, "m_tblOrbitProcessing");
			this.m_tblOrbitProcessing.Controls.Add(this.m_tlpLeft, 0, 0);
			this.m_tblOrbitProcessing.Controls.Add(this.tableLayoutPanel1, 2, 0);
			this.m_tblOrbitProcessing.Name = "m_tblOrbitProcessing";
			// 
			// m_tlpLeft
			// 
			resources.ApplyResources(this.m_tlpLeft, "m_tlpLeft");
			this.m_tlpLeft.Controls.Add(this.m_lblOutputName, 0, 0);
			this.m_tlpLeft.Controls.Add(this.m_txtRelativeChannelSpectrum, 1, 2);
			this.m_tlpLeft.Controls.Add(this.m_txtOutputName, 1, 0);
			this.m_tlpLeft.Controls.Add(this.m_lblRelativeChannelSpectrum, 0, 2);
			this.m_tlpLeft.Name = "m_tlpLeft";
			// 
			// m_lblOutputName
			// 
			resources.ApplyResources(this.m_lblOutputName, "m_lblOutputName");
			this.m_lblOutputName.Name = "m_lblOutputName";
			// 
			// m_txtRelativeChannelSpectrum
			// 
			resources.ApplyResources(this.m_txtRelativeChannelSpectrum, "m_txtRelativeChannelSpectrum");
			this.m_txtRelativeChannelSpectrum.FieldReadOnly = false;
			this.m_txtRelativeChannelSpectrum.InformationMessage = "";
			this.m_txtRelativeChannelSpectrum.IsForwardNavigation = false;
			this.m_txtRelativeChannelSpectrum.Name = "m_txtRelativeChannelSpectrum";
			this.m_txtRelativeChannelSpectrum.NavigationName = null;
			this.m_txtRelativeChannelSpectrum.ReadOnly = false;
			this.m_txtRelativeChannelSpectrum.ShowNavigation = false;
			this.m_txtRelativeChannelSpectrum.UseSystemPasswordChar = false;
			// 
			// m_txtOutputName
			// 
			resources.ApplyResources(this.m_txtOutputName, "m_txtOutputName");
			this.m_txtOutputName.FieldReadOnly = false;
			this.m_txtOutputName.InformationMessage = "";
			this.m_txtOutputName.IsForwardNavigation = false;
			this.m_txtOutputName.Name = "m_txtOutputName";
			this.m_txtOutputName.NavigationName = null;
			this.m_txtOutputName.ReadOnly = false;
			this.m_txtOutputName.ShowNavigation = false;
			this.m_txtOutputName.UseSystemPasswordChar = false;
			// 
			// m_lblRelativeChannelSpectrum
			// 
			resources.ApplyResources(this.m_lblRelativeChannelSpectrum, "m_lblRelativeChannelSpectrum");
			this.m_lblRelativeChannelSpectrum.Name = "m_lblRelativeChannelSpectrum";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.m_lblOutputId, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_txtOutputId, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_txtAbsoluteChannelSpectrum, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_lblOutputState, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_edbState, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblAbsoluteChannelSpectrum, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// m_lblOutputId
			// 
			resources.ApplyResources(this.m_lblOutputId, "m_lblOutputId");
			this.m_lblOutputId.Name = "m_lblOutputId";
			// 
			// m_txtOutputId
			// 
			resources.ApplyResources(this.m_txtOutputId, "m_txtOutputId");
			this.m_txtOutputId.EnabledToolTip = "";
			this.m_txtOutputId.Name = "m_txtOutputId";
			// 
			// m_txtAbsoluteChannelSpectrum
			// 
			resources.ApplyResources(this.m_txtAbsoluteChannelSpectrum, "m_txtAbsoluteChannelSpectrum");
			this.m_txtAbsoluteChannelSpectrum.FieldReadOnly = false;
			this.m_txtAbsoluteChannelSpectrum.InformationMessage = "";
			this.m_txtAbsoluteChannelSpectrum.IsForwardNavigation = false;
			this.m_txtAbsoluteChannelSpectrum.Name = "m_txtAbsoluteChannelSpectrum";
			this.m_txtAbsoluteChannelSpectrum.NavigationName = null;
			this.m_txtAbsoluteChannelSpectrum.ReadOnly = false;
			this.m_txtAbsoluteChannelSpectrum.ShowNavigation = false;
			this.m_txtAbsoluteChannelSpectrum.UseSystemPasswordChar = false;
			// 
			// m_lblOutputState
			// 
			resources.ApplyResources(this.m_lblOutputState, "m_lblOutputState");
			this.m_lblOutputState.Name = "m_lblOutputState";
			// 
			// m_edbState
			// 
			resources.ApplyResources(this.m_edbState, "m_edbState");
			this.m_edbState.Name = "m_edbState";
			this.m_edbState.Value = false;
			// 
			// m_lblAbsoluteChannelSpectrum
			// 
			resources.ApplyResources(this.m_lblAbsoluteChannelSpectrum, "m_lblAbsoluteChannelSpectrum");
			this.m_lblAbsoluteChannelSpectrum.Name = "m_lblAbsoluteChannelSpectrum";
			// 
			// m_dpsProcessingBlockSetup
			// 
			resources.ApplyResources(this.m_dpsProcessingBlockSetup, "m_dpsProcessingBlockSetup");
			this.m_dpsProcessingBlockSetup.Name = "m_dpsProcessingBlockSetup";
			// 
			// AbsoluteShaftSpectraPane
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tblMain);
			this.Controls.Add(this.nSplitter1);
			this.Controls.Add(this.m_tblDescription);
			this.MinimumSize = new System.Drawing.Size(700, 300);
			this.Name = "AbsoluteShaftSpectraPane";
			this.m_tblDescription.ResumeLayout(false);
			this.m_tblMain.ResumeLayout(false);
			this.m_tcMeasurementMode.ResumeLayout(false);
			this.m_tabPrincipal.ResumeLayout(false);
			this.m_gbAbsoluteShaftProcessing.ResumeLayout(false);
			this.m_tblOrbitProcessing.ResumeLayout(false);
			this.m_tlpLeft.ResumeLayout(false);
			this.m_tlpLeft.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
		/// <summary>
		/// This control shows the names of the relative and absolute sub-blocks together.
		/// </summary>
		private XmcDualProcessingBlockSetup m_dpsProcessingBlockSetup;
		private Nevron.UI.WinForm.Controls.NSplitter nSplitter1;
		private System.Windows.Forms.TableLayoutPanel m_tblDescription;
		private System.Windows.Forms.Label m_lblDescription;
		private System.Windows.Forms.TableLayoutPanel m_tblMain;
		private NTabControl m_tcMeasurementMode;
		private NTabPage m_tabPrincipal;
		private System.Windows.Forms.GroupBox m_gbAbsoluteShaftProcessing;
		private System.Windows.Forms.TableLayoutPanel m_tblOrbitProcessing;
		private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtOutputName;
		private System.Windows.Forms.Label m_lblOutputName;
		private System.Windows.Forms.Label m_lblRelativeChannelSpectrum;
		private System.Windows.Forms.Label m_lblOutputState;
		private System.Windows.Forms.Label m_lblAbsoluteChannelSpectrum;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtAbsoluteChannelSpectrum;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtRelativeChannelSpectrum;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
		/// <summary>
		/// This text box keeps separate bindable objects for its enabled state, its disabled text
		/// and its enabled text.
		/// </summary>
		private ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox m_txtOutputId;
		private System.Windows.Forms.Label m_lblOutputId;
	}
}
