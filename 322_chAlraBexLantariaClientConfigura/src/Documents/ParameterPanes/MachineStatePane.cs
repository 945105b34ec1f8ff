/*
 * An editor pane for a single OldMachineState object, covering its name, description, condition,
 * color and disabled flag. The constructor builds the controls, and RegisterControls ties each
 * editor to one property of the object. BindParameters gives the color picker the colors already
 * in use and gives the condition box the entities it may reference. UnbindParameters clears both
 * again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Conditions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Controls;
using DevExpress.XtraEditors.Controls;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	public class MachineStatePane : ParameterBasePane
	{
		private IContainer components = null;
		private NUIPanel m_pnlMain;
		private TableLayoutPanel m_tableMain;
		private Label m_lblCondition;
		private LantariaEnabledDisabledBox m_bxState;
		private Label m_lblState;
		private Label m_lblName;
		private LantariaTextBox m_txtName;
		private LantariaConditionBox m_bxCondition;
		private LantariaRichTextBox m_txtDescription;
		private Label m_lblDescription;
		private NSplitter m_splitter;
		private NUIPanel m_pnlDescription;
		private TableLayoutPanel m_tableDescription;
		private BindingWatcher m_stateWatcher;
		private Label m_lblColor;
		private MachineStateColorPickEdit m_colorPickEdit;

		public MachineStatePane() => this.InitializeComponent();

		/// <summary>
		/// The used-colors list is set before base.BindParameters runs. The condition-box lists are
		/// filled only when the bound object is an OldMachineState.
		/// </summary>
		protected override void BindParameters()
		{
			var machineState = this.GetObject<OldMachineState>();
			this.m_colorPickEdit.SetAlreadyUsedColors(machineState);
			base.BindParameters();
			if (machineState != null)
			{
				// If the root is not an LantariaConfiguration, the condition box keeps whatever entity
				// lists it already had.
				var xroot = ((IConfigurationNode)machineState).Root as LantariaConfiguration;
				if (xroot != null)
				{
					this.m_bxCondition.DataEntities = xroot.GetEntities<IStaticDataEntity>().Values.ToArray();
					// Only Machine-domain state entities are offered, minus the state being
					// edited, so a condition cannot point to its own state. Example: with Machine
					// states A and B and B being edited, plus a state C of another domain, the
					// list is [A].
					this.m_bxCondition.StateEntities = xroot.GetStateEntities().Where(e => e.DataDomain == DataDomain.Machine && (e != machineState)).ToArray();
				}
			}
		}

		/// <summary>
		/// This reverses BindParameters. The base unbind runs first, and then the entity lists and
		/// the used colors are reset.
		/// </summary>
		protected override void UnbindParameters()
		{
			base.UnbindParameters();
			if (this.GetObject<OldMachineState>() != null)
			{
				// Empty arrays are assigned here, not null, so the condition box is left holding
				// no entities.
				this.m_bxCondition.DataEntities = new IStaticDataEntity[0];
				this.m_bxCondition.StateEntities = new ILantariaStateEntity[0];
			}
			this.m_colorPickEdit.SetAlreadyUsedColors(null);
		}

		/// <summary>
		/// Each editor is bound read-write to the OldMachineState property of the same name, with
		/// LantariaRole.Service passed as the role.
		/// </summary>
		protected override void RegisterControls()
		{
			var type = typeof(OldMachineState);
			this.ControlsManager.RegisterControl(this.m_txtName, nameof(OldMachineState.Name), type, BindingType.ReadWrite,
			                                     LantariaRole.Service);
			this.ControlsManager.RegisterControl(this.m_txtDescription, nameof(OldMachineState.Description), type,
			                                     BindingType.ReadWrite, LantariaRole.Service);
			this.ControlsManager.RegisterControl(this.m_bxCondition, nameof(OldMachineState.Condition), type, BindingType.ReadWrite,
			                                     LantariaRole.Service);
			this.ControlsManager.RegisterControl(this.m_colorPickEdit, nameof(OldMachineState.Color), type, BindingType.ReadWrite,
			                                     LantariaRole.Service);
			this.ControlsManager.RegisterControl(this.m_bxState, nameof(OldMachineState.IsDisabled), type, BindingType.ReadWrite,
			                                     LantariaRole.Service, LantariaRole.Service);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This lays out the main editor table, a splitter and a description panel, in that order.
		/// Most sizes and texts come from the resource file, and the pane has a minimum size of 550
		/// by 250.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(MachineStatePane));
			this.m_pnlMain = new NUIPanel();
			this.m_tableMain = new TableLayoutPanel();
			this.m_lblColor = new Label();
			this.m_lblCondition = new Label();
			this.m_bxState = new LantariaEnabledDisabledBox();
			this.m_lblState = new Label();
			this.m_lblName = new Label();
			this.m_txtName = new LantariaTextBox();
			this.m_bxCondition = new LantariaConditionBox();
			this.m_colorPickEdit = new MachineStateColorPickEdit();
			this.m_txtDescription = new LantariaRichTextBox();
			this.m_lblDescription = new Label();
			this.m_splitter = new NSplitter();
			this.m_pnlDescription = new NUIPanel();
			this.m_tableDescription = new TableLayoutPanel();
			this.m_stateWatcher = new BindingWatcher();
			this.m_pnlMain.SuspendLayout();
			this.m_tableMain.SuspendLayout();
			((ISupportInitialize)this.m_colorPickEdit.Properties).BeginInit();
			this.m_pnlDescription.SuspendLayout();
			this.m_tableDescription.SuspendLayout();
			this.SuspendLayout();
			//
			// m_pnlMain
			//
			this.m_pnlMain.Border.Style = BorderStyle3D.Flat;
			this.m_pnlMain.Controls.Add(this.m_tableMain);
			resources.ApplyResources(this.m_pnlMain, "m_pnlMain");
			this.m_pnlMain.Name = "m_pnlMain";
			this.m_pnlMain.UseCustomScrollBars = true;
			//
			// m_tableMain
			//
			resources.ApplyResources(this.m_tableMain, "m_tableMain");
			this.m_tableMain.Controls.Add(this.m_lblColor, 0, 1);
			this.m_tableMain.Controls.Add(this.m_lblCondition, 0, 2);
			this.m_tableMain.Controls.Add(this.m_bxState, 4, 0);
			this.m_tableMain.Controls.Add(this.m_lblState, 3, 0);
			this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
			this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
			this.m_tableMain.Controls.Add(this.m_bxCondition, 0, 3);
			this.m_tableMain.Controls.Add(this.m_colorPickEdit, 1, 1);
			this.m_tableMain.Name = "m_tableMain";
			//
			// m_lblColor
			//
			resources.ApplyResources(this.m_lblColor, "m_lblColor");
			this.m_lblColor.Name = "m_lblColor";
			//
			// m_lblCondition
			//
			resources.ApplyResources(this.m_lblCondition, "m_lblCondition");
			this.m_lblCondition.Name = "m_lblCondition";
			//
			// m_bxState
			//
			resources.ApplyResources(this.m_bxState, "m_bxState");
			this.m_bxState.Name = "m_bxState";
			this.m_bxState.Value = false;
			//
			// m_lblState
			//
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
			//
			// m_lblName
			//
			resources.ApplyResources(this.m_lblName, "m_lblName");
			this.m_lblName.Name = "m_lblName";
			//
			// m_txtName
			//
			resources.ApplyResources(this.m_txtName, "m_txtName");
			this.m_txtName.FieldReadOnly = false;
			this.m_txtName.InformationMessage = "";
			this.m_txtName.IsForwardNavigation = false;
			this.m_txtName.Name = "m_txtName";
			this.m_txtName.NavigationName = null;
			this.m_txtName.ReadOnly = false;
			this.m_txtName.ShowNavigation = false;
			this.m_txtName.UseDefaultLookAndFeel = true;
			this.m_txtName.UseSystemPasswordChar = false;
			//
			// m_bxCondition
			//
			this.m_tableMain.SetColumnSpan(this.m_bxCondition, 5);
			this.m_bxCondition.DataEntities = null;
			resources.ApplyResources(this.m_bxCondition, "m_bxCondition");
			this.m_bxCondition.Name = "m_bxCondition";
			this.m_bxCondition.StateEntities = null;
			this.m_bxCondition.Value = null;
			//
			// m_colorPickEdit
			//
			resources.ApplyResources(this.m_colorPickEdit, "m_colorPickEdit");
			this.m_colorPickEdit.Name = "m_colorPickEdit";
			this.m_colorPickEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton((ButtonPredefines)resources.GetObject("m_colorPickEdit.Properties.Buttons"))
			});
			//
			// m_txtDescription
			//
			resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
			this.m_txtDescription.HiglightColor = RtfColor.White;
			this.m_txtDescription.IsCut = false;
			this.m_txtDescription.Name = "m_txtDescription";
			this.m_txtDescription.SelectionNumbered = false;
			this.m_txtDescription.TextColor = RtfColor.Black;
			this.m_txtDescription.Value = "";
			//
			// m_lblDescription
			//
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			//
			// m_splitter
			//
			resources.ApplyResources(this.m_splitter, "m_splitter");
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.TabStop = false;
			//
			// m_pnlDescription
			//
			this.m_pnlDescription.Border.Style = BorderStyle3D.Flat;
			this.m_pnlDescription.Controls.Add(this.m_tableDescription);
			resources.ApplyResources(this.m_pnlDescription, "m_pnlDescription");
			this.m_pnlDescription.Name = "m_pnlDescription";
			this.m_pnlDescription.UseCustomScrollBars = true;
			//
			// m_tableDescription
			//
			resources.ApplyResources(this.m_tableDescription, "m_tableDescription");
			this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
			this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
			this.m_tableDescription.Name = "m_tableDescription";
			//
			// MachineStatePane
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.m_pnlMain);
			this.Controls.Add(this.m_splitter);
			this.Controls.Add(this.m_pnlDescription);
			this.MinimumSize = new Size(550, 250);
			this.Name = "MachineStatePane";
			this.m_pnlMain.ResumeLayout(false);
			this.m_tableMain.ResumeLayout(false);
			((ISupportInitialize)this.m_colorPickEdit.Properties).EndInit();
			this.m_pnlDescription.ResumeLayout(false);
			this.m_tableDescription.ResumeLayout(false);
			this.m_tableDescription.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
