/*
 * Pane that edits a hydro waveform data entity's name, state, output id and description, built on
 * ParameterBasePane. The constructor builds the layout, and RegisterControls ties each editor to
 * the base class's ControlsManager with a property name and access roles.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents.DataEntities
{
	public class HydroWaveformDataEntityPane : ParameterBasePane
	{
		public HydroWaveformDataEntityPane()
		{
			InitializeComponent();
		}

		protected override void RegisterControls()
		{
			ControlsManager.RegisterControl(m_lantariaTextBoxName, "Name", LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			ControlsManager.RegisterControl(m_lantariaMemoBoxDescription, "Description", LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			// State gets two roles, None and LantariaConfigurator, unlike the other fields, which are
			// registered with the configurator role alone.
			ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState, "IsDisabled", LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			// The output id box has no property name; the three binding consumers below drive it
			// instead, toggling whether it is editable and supplying its automatic text when
			// disabled or its custom text when enabled.
			ControlsManager.RegisterControl(m_txtOutputId, LantariaAccessRightsDefinitions.LantariaRole.Configurator);
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledBindableObj, Nodes.Hardware.GraphNodes.DataEntities.HydroWaveformDataEntityGraphNode.OUTPUT_AUTOID_ENABLED);
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.DisabledTextBindableObj, Nodes.Hardware.GraphNodes.DataEntities.HydroWaveformDataEntityGraphNode.AUTO_OUTPUT_ID);
			ControlsManager.RegisterBindingConsumer(m_txtOutputId.EnabledTextBindableObj, Nodes.Hardware.GraphNodes.DataEntities.HydroWaveformDataEntityGraphNode.CUSTOM_OUTPUT_ID);
		}

		#region Dispose

		/// <summary>
		/// The designer container is released only on an explicit dispose, while the base dispose
		/// runs on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Component Designer generated code

		/// <summary>
		/// Four columns hold label and editor pairs, and the two editor columns split the spare
		/// width 50/50. The description memo spans all four columns in a fixed 70-pixel row, and
		/// the last row absorbs the remaining height. SuspendLayout and BeginInit are paired with
		/// EndInit and ResumeLayout at the end, so settings are applied as one batch.
		/// </summary>
		private void InitializeComponent()
		{
			m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
			m_labelControlState = new DevExpress.XtraEditors.LabelControl();
			m_labelControlName = new DevExpress.XtraEditors.LabelControl();
			m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
			m_labelControlOutputId = new DevExpress.XtraEditors.LabelControl();
			m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
			m_lantariaMemoBoxDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
			m_txtOutputId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaEnablableTextBox();
			this.m_tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).BeginInit();
			this.SuspendLayout();
			//
			// m_tableLayoutPanelMain
			//
			this.m_tableLayoutPanelMain.ColumnCount = 4;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaTextBoxName, 1, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlState, 2, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlName, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 3, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlOutputId, 2, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlDescription, 0, 2);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaMemoBoxDescription, 0, 3);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_txtOutputId, 3, 1);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(5);
			this.m_tableLayoutPanelMain.RowCount = 6;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(682, 463);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			//
			// m_lantariaTextBoxName
			//
			this.m_lantariaTextBoxName.BindingPropertyName = null;
			this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lantariaTextBoxName.Location = new System.Drawing.Point(70, 8);
			this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
			this.m_lantariaTextBoxName.Size = new System.Drawing.Size(271, 20);
			this.m_lantariaTextBoxName.TabIndex = 15;
			//
			// m_labelControlState
			//
			this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlState.Location = new System.Drawing.Point(347, 11);
			this.m_labelControlState.Name = "m_labelControlState";
			this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
			this.m_labelControlState.TabIndex = 2;
			this.m_labelControlState.Text = "State :";
			//
			// m_labelControlName
			//
			this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlName.Location = new System.Drawing.Point(8, 11);
			this.m_labelControlName.Name = "m_labelControlName";
			this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
			this.m_labelControlName.TabIndex = 0;
			this.m_labelControlName.Text = "Name :";
			//
			// m_lantariaEnabledDisabledBoxState
			//
			this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
			this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(404, 8);
			this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
			this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
			this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
			this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(270, 20);
			this.m_lantariaEnabledDisabledBoxState.TabIndex = 5;
			//
			// m_labelControlOutputId
			//
			this.m_labelControlOutputId.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlOutputId.Location = new System.Drawing.Point(347, 36);
			this.m_labelControlOutputId.Name = "m_labelControlOutputId";
			this.m_labelControlOutputId.Size = new System.Drawing.Size(51, 13);
			this.m_labelControlOutputId.TabIndex = 7;
			this.m_labelControlOutputId.Text = "OutputId :";
			//
			// m_labelControlDescription
			//
			this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlDescription.Location = new System.Drawing.Point(8, 58);
			this.m_labelControlDescription.Name = "m_labelControlDescription";
			this.m_labelControlDescription.Size = new System.Drawing.Size(57, 13);
			this.m_labelControlDescription.TabIndex = 10;
			this.m_labelControlDescription.Text = "Description :";
			//
			// m_lantariaMemoBoxDescription
			//
			this.m_lantariaMemoBoxDescription.BindingPropertyName = null;
			this.m_tableLayoutPanelMain.SetColumnSpan(this.m_lantariaMemoBoxDescription, 4);
			this.m_lantariaMemoBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lantariaMemoBoxDescription.Location = new System.Drawing.Point(7, 77);
			this.m_lantariaMemoBoxDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
			this.m_lantariaMemoBoxDescription.Name = "m_lantariaMemoBoxDescription";
			this.m_lantariaMemoBoxDescription.Size = new System.Drawing.Size(667, 66);
			this.m_lantariaMemoBoxDescription.TabIndex = 12;
			this.m_lantariaMemoBoxDescription.UseOptimizedRendering = true;
			//
			// m_txtOutputId
			//
			this.m_txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtOutputId.EnabledToolTip = string.Empty;
			this.m_txtOutputId.Location = new System.Drawing.Point(401, 31);
			this.m_txtOutputId.Margin = new System.Windows.Forms.Padding(0);
			this.m_txtOutputId.Name = "m_txtOutputId";
			this.m_txtOutputId.Size = new System.Drawing.Size(276, 24);
			this.m_txtOutputId.TabIndex = 16;
			//
			// HydroWaveformDataEntityPane
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "HydroWaveformDataEntityPane";
			this.Size = new System.Drawing.Size(682, 463);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaMemoBoxDescription.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Component Designer generated code

		#region Private members

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		private DevExpress.XtraEditors.LabelControl m_labelControlName;
		private DevExpress.XtraEditors.LabelControl m_labelControlState;
		private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
		private DevExpress.XtraEditors.LabelControl m_labelControlOutputId;
		private DevExpress.XtraEditors.LabelControl m_labelControlDescription;
		private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_lantariaMemoBoxDescription;
		private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
		private LantariaEnablableTextBox m_txtOutputId;

		#endregion Private members
	}
}
