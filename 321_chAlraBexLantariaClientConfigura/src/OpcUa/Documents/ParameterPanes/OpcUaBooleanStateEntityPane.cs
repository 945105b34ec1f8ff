/*
 * A WinForms pane edits an OPC UA boolean state entity: its name, enabled state, description and
 * node path. BindParameters reads the bound entity, prepares a nodes browser for the entity's
 * device before the base binding runs, and enables Browse only when a browser exists.
 * RegisterControls links each control to an entity property and its allowed roles. Browse opens a
 * node picker and writes the chosen path back to OpcUaNode. The pane owns the browser and disposes
 * it with itself.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.OpcUa.Utils;
using LantariaRole = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    public class OpcUaBooleanStateEntityPane : ParameterBasePane
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OpcUaBooleanStateEntityPane));
        /// <summary>
        /// Null while the device has no server URL; it is only replaced when the device settings
        /// differ from those it was built for.
        /// </summary>
        private OpcUaServerNodesBrowser _nodesBrowser = null;

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel _panelUp;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox _enabledDisabledBoxState;
        private System.Windows.Forms.Label _labelState;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox _textBoxName;
        private System.Windows.Forms.Label _labelOpcUaNode;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOpcTag;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox _textBoxOpcUaNode;
        private Nevron.UI.WinForm.Controls.NButton _buttonBrowse;
        private Nevron.UI.WinForm.Controls.NSplitter _splitter;
        private Nevron.UI.WinForm.Controls.NUIPanel _panelDown;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDescription;
        private System.Windows.Forms.Label _labelDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox _richTextBoxDescription;

        public OpcUaBooleanStateEntityPane()
        {
            InitializeComponent();
        }

        protected override void BindParameters()
        {
            OpcUaBooleanStateEntity opcUaMeasurementSetup = GetObject<OpcUaBooleanStateEntity>();

            InitializeNodesBrowser(opcUaMeasurementSetup.OpcUaStatesGroup.Device);
            // If the server URL is empty, InitializeNodesBrowser leaves the field null, so Browse
            // stays disabled.
            _buttonBrowse.Enabled = _nodesBrowser != null;

            base.BindParameters();
        }

        protected override void RegisterControls()
        {
            var configurationType = typeof(OpcUaBooleanStateEntity);
            ControlsManager.RegisterControl(
                _textBoxName,
                "Name", configurationType, BindingType.ReadWrite,
                LantariaRole.Service);
            ControlsManager.RegisterControl(
                _enabledDisabledBoxState,
                "State", configurationType, BindingType.ReadWrite,
                LantariaRole.Admin, LantariaRole.Service);
            ControlsManager.RegisterControl(
                _richTextBoxDescription,
                "Description", configurationType, BindingType.ReadWrite,
                LantariaRole.Service);

            ControlsManager.RegisterControl(
                _textBoxOpcUaNode,
                "OpcUaNode", configurationType, BindingType.ReadWrite,
                LantariaRole.Service);
            // The Browse button has no property of its own, so it registers against OpcUaNode as
            // read-only.
            ControlsManager.RegisterControl(
                _buttonBrowse,
                "OpcUaNode", configurationType, BindingType.ReadOnly,
                LantariaRole.Service);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Null-conditional because a device without a server URL never gets a browser.
                _nodesBrowser?.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeNodesBrowser(ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice opcUaDevice)
        {
            // Without a URL there is nothing to browse, so any browser for a previous server is
            // dropped.
            if (string.IsNullOrEmpty(opcUaDevice.OpcUaServerUrl))
            {
                if (_nodesBrowser != null)
                {
                    _nodesBrowser.Dispose();
                    _nodesBrowser = null;
                }

                return;
            }

            if (_nodesBrowser != null)
            {
                // Reuses the existing browser when the settings match, so rebinding the same
                // device does not reconnect.
                if (_nodesBrowser.OpcUaDevice.HasSameSettings(opcUaDevice))
                    return;
                _nodesBrowser.Dispose();
            }

            try
            {
                _nodesBrowser = new OpcUaServerNodesBrowser();
                // The returned task is not awaited. The continuation also runs when the task
                // faults, so the debug line appears either way. The catch below sees only
                // exceptions thrown synchronously.
                _nodesBrowser.Initialize(opcUaDevice).ContinueWith(_ => _logger.Debug("OPC UA nodes browser initialized."));
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to initialize OPC UA nodes browser for server \"{0}\".",
                    opcUaDevice.OpcUaServerUrl);
            }
        }

        private void OnButtonBrowseClick(object sender, EventArgs e)
        {
            var opcUaBooleanStateEntity = GetObject<OpcUaBooleanStateEntity>();
            var viewModel = new OpcUaNodesBrowserViewModel(_nodesBrowser);
            var dialog = new OpcUaNodesBrowserDialog(viewModel, OpcUaSelectionFilters.StateEntitiesSelectionFilter);
            // Modal: the method blocks here until the user closes the picker.
            var result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The path is written only on OK. Pulse then tells the binder that OpcUaNode
                // changed, so bound controls can pick up the value set directly on the entity.
                opcUaBooleanStateEntity.OpcUaNode = viewModel.SelectedNodeInfo.GetPath();
                Binder.Pulse(opcUaBooleanStateEntity, "OpcUaNode");
            }
        }

        /// <summary>
        /// Builds the control tree. Layout is suspended while sizes and texts load from the
        /// resource file, then resumed once every control has been added.
        /// </summary>
        private void InitializeComponent()
        {
            //Create the resource manager
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcUaBooleanStateEntityPane));
            _panelUp = new Nevron.UI.WinForm.Controls.NUIPanel();
            _tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            _enabledDisabledBoxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            _labelState = new System.Windows.Forms.Label();
            _textBoxName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            _labelOpcUaNode = new System.Windows.Forms.Label();
            _labelName = new System.Windows.Forms.Label();
            _tableLayoutPanelOpcTag = new System.Windows.Forms.TableLayoutPanel();
            _textBoxOpcUaNode = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            _buttonBrowse = new Nevron.UI.WinForm.Controls.NButton();
            _splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            _panelDown = new Nevron.UI.WinForm.Controls.NUIPanel();
            _tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            _labelDescription = new System.Windows.Forms.Label();
            _richTextBoxDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            _panelUp.SuspendLayout();
            _tableLayoutPanelMain.SuspendLayout();
            _tableLayoutPanelOpcTag.SuspendLayout();
            _panelDown.SuspendLayout();
            _tableLayoutPanelDescription.SuspendLayout();
            SuspendLayout();
            // 
            // _panelUp
            // 
            this._panelUp.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this._panelUp.Controls.Add(this._tableLayoutPanelMain);
            resources.ApplyResources(this._panelUp, "_panelUp");
            this._panelUp.Name = "_panelUp";
            this._panelUp.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelMain
            // 
            resources.ApplyResources(this._tableLayoutPanelMain, "_tableLayoutPanelMain");
            this._tableLayoutPanelMain.Controls.Add(this._enabledDisabledBoxState, 4, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelState, 3, 0);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelOpcUaNode, 0, 1);
            this._tableLayoutPanelMain.Controls.Add(this._labelName, 0, 0);
            this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelOpcTag, 1, 1);
            this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            // 
            // _enabledDisabledBoxState
            // 
            resources.ApplyResources(this._enabledDisabledBoxState, "_enabledDisabledBoxState");
            this._enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            this._enabledDisabledBoxState.Value = false;
            // 
            // _labelState
            // 
            resources.ApplyResources(this._labelState, "_labelState");
            this._labelState.Name = "_labelState";
            // 
            // _textBoxName
            // 
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._textBoxName.FieldReadOnly = false;
            this._textBoxName.InformationMessage = "";
            this._textBoxName.IsForwardNavigation = false;
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.NavigationName = null;
            this._textBoxName.ReadOnly = false;
            this._textBoxName.ShowNavigation = false;
            this._textBoxName.UseDefaultLookAndFeel = true;
            this._textBoxName.UseSystemPasswordChar = false;
            // 
            // _labelOpcUaNode
            // 
            resources.ApplyResources(this._labelOpcUaNode, "_labelOpcUaNode");
            this._labelOpcUaNode.Name = "_labelOpcUaNode";
            // 
            // _labelName
            // 
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Name = "_labelName";
            // 
            // _tableLayoutPanelOpcTag
            // 
            resources.ApplyResources(this._tableLayoutPanelOpcTag, "_tableLayoutPanelOpcTag");
            this._tableLayoutPanelOpcTag.Controls.Add(this._textBoxOpcUaNode, 0, 0);
            this._tableLayoutPanelOpcTag.Controls.Add(this._buttonBrowse, 1, 0);
            this._tableLayoutPanelOpcTag.Name = "_tableLayoutPanelOpcTag";
            // 
            // _textBoxOpcUaNode
            // 
            resources.ApplyResources(this._textBoxOpcUaNode, "_textBoxOpcUaNode");
            this._textBoxOpcUaNode.FieldReadOnly = false;
            this._textBoxOpcUaNode.InformationMessage = "";
            this._textBoxOpcUaNode.IsForwardNavigation = false;
            this._textBoxOpcUaNode.Name = "_textBoxOpcUaNode";
            this._textBoxOpcUaNode.NavigationName = null;
            this._textBoxOpcUaNode.ReadOnly = false;
            this._textBoxOpcUaNode.ShowNavigation = false;
            this._textBoxOpcUaNode.UseDefaultLookAndFeel = true;
            this._textBoxOpcUaNode.UseSystemPasswordChar = false;
            // 
            // _buttonBrowse
            // 
            resources.ApplyResources(this._buttonBrowse, "_buttonBrowse");
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.UseVisualStyleBackColor = false;
            this._buttonBrowse.Click += this.OnButtonBrowseClick;
            // 
            // _splitter
            // 
            resources.ApplyResources(this._splitter, "_splitter");
            this._splitter.Name = "_splitter";
            this._splitter.TabStop = false;
            // 
            // _panelDown
            // 
            this._panelDown.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this._panelDown.Controls.Add(this._tableLayoutPanelDescription);
            resources.ApplyResources(this._panelDown, "_panelDown");
            this._panelDown.Name = "_panelDown";
            this._panelDown.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelDescription
            // 
            resources.ApplyResources(this._tableLayoutPanelDescription, "_tableLayoutPanelDescription");
            this._tableLayoutPanelDescription.Controls.Add(this._labelDescription, 0, 0);
            this._tableLayoutPanelDescription.Controls.Add(this._richTextBoxDescription, 0, 1);
            this._tableLayoutPanelDescription.Name = "_tableLayoutPanelDescription";
            // 
            // _labelDescription
            // 
            resources.ApplyResources(this._labelDescription, "_labelDescription");
            this._labelDescription.Name = "_labelDescription";
            // 
            // _richTextBoxDescription
            // 
            resources.ApplyResources(this._richTextBoxDescription, "_richTextBoxDescription");
            this._richTextBoxDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this._richTextBoxDescription.IsCut = false;
            this._richTextBoxDescription.Name = "_richTextBoxDescription";
            this._richTextBoxDescription.SelectionNumbered = false;
            this._richTextBoxDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this._richTextBoxDescription.Value = "";
            // 
            // OpcUaBooleanStateEntityPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelUp);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._panelDown);
            this.Name = "OpcUaBooleanStateEntityPane";
            this._panelUp.ResumeLayout(false);
            this._tableLayoutPanelMain.ResumeLayout(false);
            this._tableLayoutPanelMain.PerformLayout();
            this._tableLayoutPanelOpcTag.ResumeLayout(false);
            this._panelDown.ResumeLayout(false);
            this._tableLayoutPanelDescription.ResumeLayout(false);
            this._tableLayoutPanelDescription.PerformLayout();
            ResumeLayout(false);
        }
    }
}
