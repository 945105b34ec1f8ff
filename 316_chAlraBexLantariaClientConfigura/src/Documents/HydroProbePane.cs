/*
 * Lets a user edit a hydro probe's name, disabled state, sensor thickness, input channel and
 * waveform, each editor registered with the controls manager under the roles allowed to change it.
 * The constructor builds two selection dialogs once and attaches them to the channel and waveform
 * tree list boxes. The dialogs' item lists come from the probe's root LantariaConfiguration.
 * Binding fills the channel list first and then the waveform control, whose enabled state and
 * choices depend on the probe's current input channel. A new channel refreshes the waveform
 * choices, and a new waveform sets the physical quantity the thickness box uses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents
{
   /// <summary>
   /// Represents the old hydro probe pane.
   /// </summary>
   public class HydroProbePane : ParameterBasePane
   {
      /// <summary>
      /// Shared by every pane instance and used to record when the probe's root is not a
      /// LantariaConfiguration.
      /// </summary>
      private static readonly Logger _logger = LoggerProvider.GetLogger();

      /// <summary>
      /// Created once per pane; later calls swap only its model's Items, so the same dialog stays
      /// attached to the waveform box.
      /// </summary>
      private readonly SelectionTreeListDialog _waveformInputDialog;
      /// <summary>
      /// Created once per pane; its model's Items are replaced on binding and on each button press
      /// of the channel box.
      /// </summary>
      private readonly SelectionTreeListDialog _inputChannelInputDialog;

      #region Constructor

      public HydroProbePane()
      {
         InitializeComponent();

         _waveformInputDialog = BuildSelectionTreeListDialog<IWaveformDataEntity>();
         _waveformInputDialog.Text = Properties.Resources.WaveformSelection_Title;

         m_treeListBoxWaveformSelection.Properties.Dialog = _waveformInputDialog;

         // A selected waveform is shown as its hardware-view hierarchy string, and a null value
         // shows as an empty string, so a cleared selection leaves the box blank.
         m_treeListBoxWaveformSelection.Initialize<IWaveformDataEntity>(
            e => e == null ? string.Empty : e.GetStringHierarchy(ConfigurationView.Hardware));

         m_treeListBoxWaveformSelection.ValueChanged += OnTreeListBoxWaveformSelectionValueChanged;

         _inputChannelInputDialog = BuildSelectionTreeListDialog<IPoint>();
         _inputChannelInputDialog.Text = Properties.Resources.InputChannelSelection_Title;

         m_treeListBoxInputChannelSelection.Properties.Dialog = _inputChannelInputDialog;

         m_treeListBoxInputChannelSelection.Initialize<IPoint>(
            p => p == null ? string.Empty : p.GetStringHierarchy(ConfigurationView.Hardware));

         m_treeListBoxInputChannelSelection.ValueChanged += OnTreeListBoxInputChannelSelectionValueChanged;

         // The button handler reloads the channel list from the current configuration, so the
         // dialog reflects the configuration at the moment of the press rather than only at bind
         // time.
         m_treeListBoxInputChannelSelection.ButtonPressed +=
            OnTreeListBoxInputChannelButtonPressed;
      }

      #endregion

      #region Overrides

      /// <summary>
      /// Of the five editors, only the state box is open to SystemOperator as well as Service; the
      /// rest need Service.
      /// </summary>
      protected override void RegisterControls()
      {
         ControlsManager.RegisterControl(m_lantariaTextBoxName,
                                         "Name",
                                         LantariaAccessRightsDefinitions.LantariaRole.Service);

         ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState,
                                         Nodes.Hardware.GraphNodes.HydroProbeGraphNode.IS_DISABLED,
                                         LantariaAccessRightsDefinitions.LantariaRole.SystemOperator,
                                         LantariaAccessRightsDefinitions.LantariaRole.Service);

         ControlsManager.RegisterControl(m_lantariaPhysicalValueSensorThickness,
                                         Nodes.Hardware.GraphNodes.HydroProbeGraphNode.SENSOR_THICKNESS,
                                         LantariaAccessRightsDefinitions.LantariaRole.Service);

         ControlsManager.RegisterControl(m_treeListBoxInputChannelSelection,
                                         Nodes.Hardware.GraphNodes.HydroProbeGraphNode.INPUT_CHANNEL,
                                         LantariaAccessRightsDefinitions.LantariaRole.Service);

         ControlsManager.RegisterControl(m_treeListBoxWaveformSelection,
                                         Nodes.Hardware.GraphNodes.HydroProbeGraphNode.WAVEFORM,
                                         LantariaAccessRightsDefinitions.LantariaRole.Service);
      }

      protected override void BindParameters()
      {
         var hydroProbe = GetObject<OldHydroProbe>();

         // The channel list can only be built when the probe's root is an LantariaConfiguration.
         // Otherwise the error is logged and the dialog keeps its previous items.
         var configuration = hydroProbe.Root as LantariaConfiguration;
         if (configuration != null)
         {
            PopulateInputChannelSelectionTreeListDialog(configuration);
         }
         else
         {
            _logger.Error("The configuration is null");
         }
         // Runs after the input channel list is filled. It sets the waveform box's enabled state
         // and its choices from the probe's current channel. It must also run when no
         // LantariaConfiguration is found, so the box is still disabled when there is no channel.
         UpdateWaveformControl(hydroProbe);

         // The base binding runs only after both dialog lists have been prepared.
         base.BindParameters();
      }

      #endregion

      #region Event Handlers

      /// <summary>
      /// With no input channel the waveform box is disabled. With a channel but a root that is not
      /// a LantariaConfiguration, the box is enabled, but its choices and the thickness quantity
      /// keep their earlier values.
      /// </summary>
      private void UpdateWaveformControl(OldHydroProbe hydroProbe)
      {
         m_treeListBoxWaveformSelection.Enabled = hydroProbe.InputChannel != null;

         if (hydroProbe.InputChannel != null)
         {
            var configuration = hydroProbe.Root as LantariaConfiguration;
            if (configuration != null)
            {
               PopulateWaveformSelectionTreeListDialog(configuration, hydroProbe.InputChannel);
            }
         }
      }

      /// <summary>
      /// A null configuration empties the dialog's items. The cast depends on the model being the
      /// ConfigurationSelectionTreeListModel&lt;IPoint&gt; built in the constructor.
      /// </summary>
      private void PopulateInputChannelSelectionTreeListDialog(LantariaConfiguration configuration)
      {
         var inputChannels = configuration != null
                                ? HydroAdapter.GetCompatibleInputChannels(configuration).ToArray()
                                : new IPoint[] { };

         ((ConfigurationSelectionTreeListModel<IPoint>)_inputChannelInputDialog.Model).Items = inputChannels;
      }

      /// <summary>
      /// Replaces the waveform choices with those compatible with the given channel, then syncs the
      /// thickness box's quantity with the probe's stored waveform.
      /// </summary>
      private void PopulateWaveformSelectionTreeListDialog(
         LantariaConfiguration configuration,
         IPoint inputChannel)
      {
         var waveforms = configuration != null
                            ? HydroAdapter.GetCompatibleWaveforms(configuration, inputChannel).ToArray()
                            : new IWaveformDataEntity[] { };

         ((ConfigurationSelectionTreeListModel<IWaveformDataEntity>)_waveformInputDialog.Model).Items = waveforms;

         // This reads the waveform stored on the probe, not the refreshed list. A waveform that
         // the new list no longer offers therefore still sets the quantity.
         SetSensorThicknessPhysicalQuantity();
      }

      /// <summary>
      /// Every dialog built here allows one selection without checkboxes, and its model shows T
      /// nodes in both the hardware and the machinery view.
      /// </summary>
      private SelectionTreeListDialog BuildSelectionTreeListDialog<T>()
         where T : IConfigurationNode
      {
         var dialog = new SelectionTreeListDialog();

         dialog.Model = new ConfigurationSelectionTreeListModel<T>(
            dialog,
            new[] { ConfigurationView.Hardware, ConfigurationView.Machinery })
         {
            MultiSelect = false,
            ShowCheckBoxes = false
         };
         return dialog;
      }

      /// <summary>
      /// The probe is fetched again on each call, so the quantity follows its current waveform.
      /// With no waveform, the quantity is set to null.
      /// </summary>
      private void SetSensorThicknessPhysicalQuantity()
      {
         var hydroProbe = GetObject<OldHydroProbe>();

         m_lantariaPhysicalValueSensorThickness.Properties.PhysicalQuantity = hydroProbe.Waveform != null
                                                             ? hydroProbe.Waveform.PhysicalQuantity
                                                             : null;
      }

      /// <summary>
      /// Recomputes the thickness quantity from the probe object after the waveform box reports a
      /// change.
      /// </summary>
      private void OnTreeListBoxWaveformSelectionValueChanged(
         object sender,
         EventArgs eventArgs)
      {
         SetSensorThicknessPhysicalQuantity();
      }

      /// <summary>
      /// A different channel can change which waveforms fit, so the waveform box is enabled or
      /// disabled again and its list rebuilt.
      /// </summary>
      private void OnTreeListBoxInputChannelSelectionValueChanged(
         object sender,
         EventArgs eventArgs)
      {
         var hydroProbe = GetObject<OldHydroProbe>();
         UpdateWaveformControl(hydroProbe);
      }

      /// <summary>
      /// Uses the same configuration check as BindParameters. When the root is not a
      /// LantariaConfiguration, the error is logged and the dialog keeps its previous channel list.
      /// </summary>
      private void OnTreeListBoxInputChannelButtonPressed(object sender,
         DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
      {
         var hydroProbe = GetObject<OldHydroProbe>();
         var configuration = hydroProbe.Root as LantariaConfiguration;
         if (configuration != null)
         {
            PopulateInputChannelSelectionTreeListDialog(configuration);
         }
         else
         {
            _logger.Error("The configuration is null");
         }
      }

      #endregion

      #region Component Designer generated code

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // The designer container is released only when managed resources are being disposed, and
         // the base class always finishes the cleanup.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
         this.m_lantariaTextBoxName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
         this.m_labelControlName = new DevExpress.XtraEditors.LabelControl();
         this.m_treeListBoxWaveformSelection = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
         this.m_labelControlPoint = new DevExpress.XtraEditors.LabelControl();
         this.m_lantariaPhysicalValueSensorThickness = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
         this.m_labelControlSensorThickness = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
         this.m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
         this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
         this.m_treeListBoxInputChannelSelection = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
         this.m_tableLayoutPanelMain.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxWaveformSelection.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueSensorThickness.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxInputChannelSelection.Properties)).BeginInit();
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
         this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlName, 0, 0);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_treeListBoxWaveformSelection, 1, 2);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlPoint, 0, 2);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaPhysicalValueSensorThickness, 1, 3);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlSensorThickness, 0, 3);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlState, 2, 0);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 3, 0);
         this.m_tableLayoutPanelMain.Controls.Add(this.labelControl1, 0, 1);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_treeListBoxInputChannelSelection, 1, 1);
         this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(15, 15);
         this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
         this.m_tableLayoutPanelMain.RowCount = 5;
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(602, 318);
         this.m_tableLayoutPanelMain.TabIndex = 0;
         // 
         // m_lantariaTextBoxName
         // 
         this.m_lantariaTextBoxName.BindingPropertyName = null;
         this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lantariaTextBoxName.Enabled = true;
         this.m_lantariaTextBoxName.Location = new System.Drawing.Point(92, 3);
         this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
         this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
         this.m_lantariaTextBoxName.Size = new System.Drawing.Size(233, 20);
         this.m_lantariaTextBoxName.TabIndex = 33;
         // 
         // m_labelControlName
         // 
         this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.m_labelControlName.Location = new System.Drawing.Point(3, 6);
         this.m_labelControlName.Name = "m_labelControlName";
         this.m_labelControlName.Size = new System.Drawing.Size(31, 13);
         this.m_labelControlName.TabIndex = 32;
         this.m_labelControlName.Text = "Name";
         // 
         // m_treeListBoxWaveformSelection
         // 
         this.m_treeListBoxWaveformSelection.BindingPropertyName = null;
         this.m_tableLayoutPanelMain.SetColumnSpan(this.m_treeListBoxWaveformSelection, 3);
         this.m_treeListBoxWaveformSelection.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_treeListBoxWaveformSelection.EditValue = "";
         this.m_treeListBoxWaveformSelection.Location = new System.Drawing.Point(93, 55);
         this.m_treeListBoxWaveformSelection.Name = "m_treeListBoxWaveformSelection";
         this.m_treeListBoxWaveformSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.m_treeListBoxWaveformSelection.Size = new System.Drawing.Size(506, 20);
         this.m_treeListBoxWaveformSelection.TabIndex = 31;
         // 
         // m_labelControlPoint
         // 
         this.m_labelControlPoint.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.m_labelControlPoint.Location = new System.Drawing.Point(3, 58);
         this.m_labelControlPoint.Name = "m_labelControlPoint";
         this.m_labelControlPoint.Size = new System.Drawing.Size(81, 13);
         this.m_labelControlPoint.TabIndex = 0;
         this.m_labelControlPoint.Text = "Waveform name";
         // 
         // m_lantariaPhysicalValueSensorThickness
         // 
         this.m_lantariaPhysicalValueSensorThickness.BindingPropertyName = null;
         this.m_lantariaPhysicalValueSensorThickness.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lantariaPhysicalValueSensorThickness.HideAngleConventionPart = false;
         this.m_lantariaPhysicalValueSensorThickness.Location = new System.Drawing.Point(92, 81);
         this.m_lantariaPhysicalValueSensorThickness.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
         this.m_lantariaPhysicalValueSensorThickness.Name = "m_lantariaPhysicalValueSensorThickness";
         this.m_lantariaPhysicalValueSensorThickness.ReadOnly = false;
         this.m_lantariaPhysicalValueSensorThickness.Size = new System.Drawing.Size(233, 20);
         this.m_lantariaPhysicalValueSensorThickness.TabIndex = 34;
         this.m_lantariaPhysicalValueSensorThickness.TabStop = false;
         // 
         // m_labelControlSensorThickness
         // 
         this.m_labelControlSensorThickness.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.m_labelControlSensorThickness.Location = new System.Drawing.Point(3, 83);
         this.m_labelControlSensorThickness.Name = "m_labelControlSensorThickness";
         this.m_labelControlSensorThickness.Size = new System.Drawing.Size(84, 13);
         this.m_labelControlSensorThickness.TabIndex = 35;
         this.m_labelControlSensorThickness.Text = "Sensor thickness";
         // 
         // m_labelControlState
         // 
         this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.m_labelControlState.Location = new System.Drawing.Point(331, 6);
         this.m_labelControlState.Name = "m_labelControlState";
         this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
         this.m_labelControlState.TabIndex = 36;
         this.m_labelControlState.Text = "State:";
         // 
         // m_lantariaEnabledDisabledBoxState
         // 
         this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
         this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(367, 3);
         this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
         this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
         this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
         this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(232, 20);
         this.m_lantariaEnabledDisabledBoxState.TabIndex = 37;
         // 
         // labelControl1
         // 
         this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
         this.labelControl1.Location = new System.Drawing.Point(3, 32);
         this.labelControl1.Name = "labelControl1";
         this.labelControl1.Size = new System.Drawing.Size(70, 13);
         this.labelControl1.TabIndex = 38;
         this.labelControl1.Text = "Input channel";
         // 
         // m_treeListBoxInputChannelSelection
         // 
         this.m_treeListBoxInputChannelSelection.BindingPropertyName = null;
         this.m_tableLayoutPanelMain.SetColumnSpan(this.m_treeListBoxInputChannelSelection, 3);
         this.m_treeListBoxInputChannelSelection.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_treeListBoxInputChannelSelection.EditValue = "";
         this.m_treeListBoxInputChannelSelection.Location = new System.Drawing.Point(93, 29);
         this.m_treeListBoxInputChannelSelection.Name = "m_treeListBoxInputChannelSelection";
         this.m_treeListBoxInputChannelSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.m_treeListBoxInputChannelSelection.Size = new System.Drawing.Size(506, 20);
         this.m_treeListBoxInputChannelSelection.TabIndex = 39;
         // 
         // HydroProbePane
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_tableLayoutPanelMain);
         this.Name = "HydroProbePane";
         this.Padding = new System.Windows.Forms.Padding(15);
         this.Size = new System.Drawing.Size(632, 348);
         this.m_tableLayoutPanelMain.ResumeLayout(false);
         this.m_tableLayoutPanelMain.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxWaveformSelection.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaPhysicalValueSensorThickness.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxInputChannelSelection.Properties)).EndInit();
         this.ResumeLayout(false);

      }


      /// <summary>
      /// Designer container, which stays null unless the designer adds components; Dispose checks
      /// for null before using it.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
      private Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_treeListBoxWaveformSelection;
      private DevExpress.XtraEditors.LabelControl m_labelControlPoint;
      private DevExpress.XtraEditors.LabelControl m_labelControlName;
      private Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
      private Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_lantariaPhysicalValueSensorThickness;
      private DevExpress.XtraEditors.LabelControl m_labelControlSensorThickness;
      private DevExpress.XtraEditors.LabelControl m_labelControlState;
      private Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_lantariaEnabledDisabledBoxState;
      /// <summary>
      /// Caption for the input channel row, placed in column 0 of row 1.
      /// </summary>
      private DevExpress.XtraEditors.LabelControl labelControl1;
      private Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_treeListBoxInputChannelSelection;

      #endregion

   }
}
