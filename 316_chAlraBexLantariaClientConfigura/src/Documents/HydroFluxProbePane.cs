/*
 * A WinForms pane edits a hydro flux probe's name, state, input channel and waveform, and
 * registers each control with a caption and the roles allowed to use it. The constructor builds
 * two single-select tree-list dialogs and attaches them to the two selection boxes. BindParameters
 * fills the input-channel list from the probe's configuration root, then sets up the waveform box.
 * The waveform box is enabled only while the probe has an input channel, and its list holds the
 * waveforms compatible with that channel. It is rebuilt each time the input-channel value changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents
{

    public class HydroFluxProbePane : ParameterBasePane
    {
        /// <summary>
        /// Dialog for the waveform box. Its model is a
        /// ConfigurationSelectionTreeListModel&lt;IWaveformDataEntity&gt;, and
        /// PopulateWaveformSelectionTreeListDialog casts back to that exact type, so the two must
        /// stay matched.
        /// </summary>
        private readonly SelectionTreeListDialog _waveformInputDialog;
        /// <summary>
        /// Dialog for the input-channel box. Its model is a
        /// ConfigurationSelectionTreeListModel&lt;IPoint&gt;, which
        /// PopulateInputChannelSelectionTreeListDialog casts back to.
        /// </summary>
        private readonly SelectionTreeListDialog _inputChannelInputDialog;

        #region Constructor(s)

        public HydroFluxProbePane()
        {
            // Must run first, because the lines below set properties on boxes that the designer
            // code creates.
            this.InitializeComponent();

            this._waveformInputDialog = BuildSelectionTreeListDialog<IWaveformDataEntity>();
            this._waveformInputDialog.Text = ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.WaveformSelection_Title;
            this.m_treeListBoxWaveformSelection.Properties.Dialog = this._waveformInputDialog;
            // A waveform is shown as its hierarchy string in the hardware view, and an empty
            // selection is shown as an empty string.
            this.m_treeListBoxWaveformSelection.Initialize<IWaveformDataEntity>(e => e == null ? String.Empty : e.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));

            this._inputChannelInputDialog = BuildSelectionTreeListDialog<IPoint>();
            this._inputChannelInputDialog.Text = ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.InputChannelSelection_Title;
            this.m_treeListBoxInputChannelSelection.Properties.Dialog = this._inputChannelInputDialog;
            this.m_treeListBoxInputChannelSelection.Initialize<IPoint>(p => p == null ? String.Empty : p.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
            // Keeps the waveform box's enabled state and list in step with the chosen input
            // channel.
            this.m_treeListBoxInputChannelSelection.ValueChanged += this.OnTreeListBoxInputChannelSelectionValueChanged;
            // Refills the channel list on each button press, so the dialog reflects the
            // configuration as it is at that moment.
            this.m_treeListBoxInputChannelSelection.ButtonPressed += this.OnTreeListBoxInputChannelButtonPressed;
        }

        #endregion

        #region Protected Methods (override ParameterBasePane)

        protected override void RegisterControls()
        {
            base.ControlsManager.RegisterControl(this.m_lantariaTextBoxName,
                ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.Parameters_Name,
                LantariaRole.Configurator);
            // Unlike the other controls, the state box is registered with LantariaRole.Any as well as
            // LantariaRole.Configurator.
            base.ControlsManager.RegisterControl(this.m_lantariaEnabledDisabledBoxState,
                ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.HydroFluxProbePane_State,
                LantariaRole.Any, LantariaRole.Configurator);
            base.ControlsManager.RegisterControl(this.m_treeListBoxInputChannelSelection,
                ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.HydroFluxProbePane_InputChannel,
                LantariaRole.Configurator);
            base.ControlsManager.RegisterControl(this.m_treeListBoxWaveformSelection,
                ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.HydroFluxProbePane_Waveform,
                LantariaRole.Configurator);
        }

        protected override void BindParameters()
        {
            // The probe's Root decides whether either list can be filled; a root that is not a
            // LantariaConfiguration is only logged.
            var hydroFluxProbe = this.GetObject<OldHydroFluxProbe>();

            if (hydroFluxProbe.Root is LantariaConfiguration configuration)
            {
                this.PopulateInputChannelSelectionTreeListDialog(configuration);
            }
            else
            {
                _logger.Error("Trying to update Hydro Pane with no LANTARIA configuration.");
            }
            // Runs even when the root is not an LantariaConfiguration; the waveform control is still
            // enabled or disabled by channel, but its list is not filled.
            this.UpdateWaveformControl(hydroFluxProbe);

            // Runs after both dialog lists are set up.
            base.BindParameters();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The box is enabled exactly when the probe has an input channel. Clearing the channel
        /// disables the box but leaves the earlier waveform list in its dialog, because the list is
        /// only rebuilt when a channel is set and the root is a LantariaConfiguration.
        /// </summary>
        private void UpdateWaveformControl(OldHydroFluxProbe hydroFluxProbe)
        {
            this.m_treeListBoxWaveformSelection.Enabled = hydroFluxProbe.InputChannel != null;
            if (hydroFluxProbe.InputChannel != null)
            {
                if (hydroFluxProbe.Root is LantariaConfiguration configuration)
                {
                    this.PopulateWaveformSelectionTreeListDialog(configuration, hydroFluxProbe.InputChannel);
                }
            }
        }

        private void PopulateInputChannelSelectionTreeListDialog(LantariaConfiguration configuration)
        {
            // Both callers pass a configuration taken from a successful type pattern, so the
            // empty-array branch is reached only on a direct null call. ToArray evaluates the
            // adapter's result once into a fixed array.
            var inputChannels = configuration != null ? HydroAdapter.GetCompatibleInputChannels(configuration).ToArray() : Array.Empty<IPoint>();
            // Throws InvalidCastException if the dialog's model was not built with IPoint.
            var dataModel = (ConfigurationSelectionTreeListModel<IPoint>) this._inputChannelInputDialog.Model;
            dataModel.Items = inputChannels;
        }

        private void PopulateWaveformSelectionTreeListDialog(LantariaConfiguration configuration, IPoint inputChannel)
        {
            // The waveform list is narrowed to those compatible with the given channel; with a
            // null configuration it becomes empty.
            var waveforms = configuration != null ? HydroAdapter.GetCompatibleWaveforms(configuration, inputChannel).ToArray() : Array.Empty<IWaveformDataEntity>();
            var dataModel = (ConfigurationSelectionTreeListModel<IWaveformDataEntity>) this._waveformInputDialog.Model;
            dataModel.Items = waveforms;
        }

        /// <summary>
        /// T sets the item type of the model. The model spans the Hardware and Machinery views and
        /// allows one selection without checkboxes.
        /// </summary>
        private static SelectionTreeListDialog BuildSelectionTreeListDialog<T>() 
            where T : IConfigurationNode
        {
            var selectionTreeListDialog = new SelectionTreeListDialog();
            // The dialog is passed to its own model's constructor, so each model belongs to
            // exactly one dialog.
            selectionTreeListDialog.Model = new ConfigurationSelectionTreeListModel<T>(selectionTreeListDialog, ConfigurationView.Hardware, ConfigurationView.Machinery)
            {
                MultiSelect = false,
                ShowCheckBoxes = false
            };
            return selectionTreeListDialog;
        }

        #region Event Handlers

        /// <summary>
        /// Reads the probe again instead of the box's value, so the waveform state follows what the
        /// probe currently holds.
        /// </summary>
        private void OnTreeListBoxInputChannelSelectionValueChanged(object sender, EventArgs eventArgs)
        {
            var hydroFluxProbe = this.GetObject<OldHydroFluxProbe>();
            this.UpdateWaveformControl(hydroFluxProbe);
        }

        /// <summary>
        /// Without a LantariaConfiguration root, the error is logged and the dialog keeps its
        /// earlier list.
        /// </summary>
        private void OnTreeListBoxInputChannelButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var hydroFluxProbe = this.GetObject<OldHydroFluxProbe>();
            if (hydroFluxProbe.Root is LantariaConfiguration configuration)
            {
                this.PopulateInputChannelSelectionTreeListDialog(configuration);
            }
            else
            {
                _logger.Error("Looking for an input channel in a Hydro probe but could not find an Lantaria Configuration root node.");
            }
        }

        #endregion

        #endregion
        
        #region Class auto-generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not from a finalizer.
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
            this.m_labelControlState = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaEnabledDisabledBoxState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.m_treeListBoxInputChannelSelection = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxWaveformSelection.Properties)).BeginInit();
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
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlState, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_lantariaEnabledDisabledBoxState, 3, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.labelControl1, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_treeListBoxInputChannelSelection, 1, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(15, 15);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 4;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(602, 318);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_lantariaTextBoxName
            // 
            this.m_lantariaTextBoxName.BindingPropertyName = null;
            this.m_lantariaTextBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaTextBoxName.Location = new System.Drawing.Point(89, 3);
            this.m_lantariaTextBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_lantariaTextBoxName.Name = "m_lantariaTextBoxName";
            this.m_lantariaTextBoxName.Size = new System.Drawing.Size(234, 20);
            this.m_lantariaTextBoxName.TabIndex = 33;
            // 
            // m_labelControlName
            // 
            this.m_labelControlName.Anchor = System.Windows.Forms.AnchorStyles.Left;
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
            this.m_treeListBoxWaveformSelection.Location = new System.Drawing.Point(90, 55);
            this.m_treeListBoxWaveformSelection.Name = "m_treeListBoxWaveformSelection";
            this.m_treeListBoxWaveformSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_treeListBoxWaveformSelection.Size = new System.Drawing.Size(509, 20);
            this.m_treeListBoxWaveformSelection.TabIndex = 31;
            // 
            // m_labelControlPoint
            // 
            this.m_labelControlPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlPoint.Location = new System.Drawing.Point(3, 58);
            this.m_labelControlPoint.Name = "m_labelControlPoint";
            this.m_labelControlPoint.Size = new System.Drawing.Size(81, 13);
            this.m_labelControlPoint.TabIndex = 0;
            this.m_labelControlPoint.Text = "Waveform object";
            // 
            // m_labelControlState
            // 
            this.m_labelControlState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlState.Location = new System.Drawing.Point(329, 6);
            this.m_labelControlState.Name = "m_labelControlState";
            this.m_labelControlState.Size = new System.Drawing.Size(30, 13);
            this.m_labelControlState.TabIndex = 36;
            this.m_labelControlState.Text = "State:";
            // 
            // m_lantariaEnabledDisabledBoxState
            // 
            this.m_lantariaEnabledDisabledBoxState.BindingPropertyName = null;
            this.m_lantariaEnabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaEnabledDisabledBoxState.Location = new System.Drawing.Point(365, 3);
            this.m_lantariaEnabledDisabledBoxState.Name = "m_lantariaEnabledDisabledBoxState";
            this.m_lantariaEnabledDisabledBoxState.Properties.AutoComplete = false;
            this.m_lantariaEnabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_lantariaEnabledDisabledBoxState.SelectedValue = null;
            this.m_lantariaEnabledDisabledBoxState.Size = new System.Drawing.Size(234, 20);
            this.m_lantariaEnabledDisabledBoxState.TabIndex = 37;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl1.Location = new System.Drawing.Point(3, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(70, 13);
            this.labelControl1.TabIndex = 38;
            this.labelControl1.Text = "Input channel:";
            // 
            // m_treeListBoxInputChannelSelection
            // 
            this.m_treeListBoxInputChannelSelection.BindingPropertyName = null;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_treeListBoxInputChannelSelection, 3);
            this.m_treeListBoxInputChannelSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeListBoxInputChannelSelection.EditValue = "";
            this.m_treeListBoxInputChannelSelection.Location = new System.Drawing.Point(90, 29);
            this.m_treeListBoxInputChannelSelection.Name = "lantariaSelectionTreeListBox1";
            this.m_treeListBoxInputChannelSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_treeListBoxInputChannelSelection.Size = new System.Drawing.Size(509, 20);
            this.m_treeListBoxInputChannelSelection.TabIndex = 39;
            // 
            // HydroFluxProbePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "HydroFluxProbePane";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(632, 348);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxWaveformSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaEnabledDisabledBoxState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeListBoxInputChannelSelection.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        /// <summary>
        /// Placed in row 2 and spanning three columns, below the input-channel box in row 1.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_treeListBoxWaveformSelection;
        private DevExpress.XtraEditors.LabelControl m_labelControlPoint;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_lantariaTextBoxName;
        private DevExpress.XtraEditors.LabelControl m_labelControlState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox
            m_lantariaEnabledDisabledBoxState;
        /// <summary>
        /// Caption of the input-channel box, in row 1, column 0.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_treeListBoxInputChannelSelection;

        /// <summary>
        /// One logger is shared by all panes and named after the full type name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HydroFluxProbePane).FullName);
    }
}
