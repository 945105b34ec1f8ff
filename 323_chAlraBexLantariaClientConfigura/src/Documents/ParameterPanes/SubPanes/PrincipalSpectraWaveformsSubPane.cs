/*
 * Shows the principal dynamic processing settings as three nested setup group boxes (waveform,
 * dynamic averaging, spectrum) above an integration group with two combos: integration count and
 * integrated physical quantity. BindParameters stores the processing object, passes it to the
 * three child setups, fills the integration count combo and binds both combos and a watcher.
 * UnbindParameters undoes these steps in reverse order and drops the stored object. When the bound
 * integration count changes, the watcher runs OnIntegrationCountValuedChanged, which refreshes the
 * quantity combo and turns it on or off. RegisterControls hands the children and both combos to a
 * controls manager under a shared prefix.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.Utils;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes.SubPanes
{
    [ToolboxItem(false)]
    public class PrincipalSpectraWaveformsSubPane : UserControl
    {
        #region Private fields
        /// <summary>
        /// Set by BindParameters and cleared by UnbindParameters; the watcher handler reads it and
        /// does nothing while it is null.
        /// </summary>
        private XmcPrincipalDynamicProcessing _principalProcessing;
        private IContainer components;
        private TableLayoutPanel m_tableMain;
        private NGroupBox m_grpIntegration;
        private TableLayoutPanel m_tableIntegration;
        private XmcWaveformDataEntitySetup m_grbWaveformDataEntitySetup;
        private XmcSpectrumDataEntitySetup m_grbSpectrumDataEntitySetup;
        private XmcDynamicAveragingSetup m_grbDynamicAveragingSetup;
        private TableLayoutPanel tableLayoutPanel1;
        private LantariaComboBox m_cbxIntegrationCount;
        private Label m_lblIntegrationCount;
        private TableLayoutPanel tableLayoutPanel2;
        private Label m_lblPhysicalQuantity;
        private LantariaComboBox m_cbxPhysicalQuantity;
        /// <summary>
        /// Bound to IntegrationCount next to the combo, so that changes to the count reach
        /// OnIntegrationCountValuedChanged through the ValueChanged subscription made in
        /// InitializeComponent.
        /// </summary>
        private BindingWatcher m_integrationCountWatcher;
        #endregion

        #region Constructors
        public PrincipalSpectraWaveformsSubPane()
        {
            InitializeComponent();
        }
        #endregion

        #region Interface
        /// <summary>
        /// A null argument clears the stored object and returns before any binding, so the controls
        /// keep whatever they showed before.
        /// </summary>
        public void BindParameters(XmcPrincipalDynamicProcessing principalProcessing)
        {
            _principalProcessing = principalProcessing;
            if (_principalProcessing == null)
                return;

            m_grbWaveformDataEntitySetup.BindParameters(principalProcessing);
            m_grbDynamicAveragingSetup.BindParameters(principalProcessing);
            m_grbSpectrumDataEntitySetup.BindParameters(principalProcessing);
            // The items are filled before the combo is bound, so they already exist when the
            // binding sets the selection.
            PopulateCbxIntegrationCount();
            Binder.Bind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_cbxIntegrationCount);
            Binder.Bind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_integrationCountWatcher, true);

            // Uses the units group of the current integrated quantity, or null when no quantity is
            // set.
            m_cbxPhysicalQuantity.PopulatePhysicalQuantities(principalProcessing.IntegratedPhysicalQuantity?.UnitsGroup);
            Binder.Bind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity), m_cbxPhysicalQuantity);
        }

        /// <summary>
        /// Takes the object as an argument rather than using the stored field, and works in the
        /// reverse order of BindParameters. Both combo lists are emptied so that a later bind fills
        /// them again from scratch.
        /// </summary>
        public void UnbindParameters(XmcPrincipalDynamicProcessing principalProcessing)
        {
            Binder.Unbind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity), m_cbxPhysicalQuantity);
            m_cbxPhysicalQuantity.ListBoxItems.Clear();

            Binder.Unbind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_integrationCountWatcher);
            Binder.Unbind(principalProcessing, nameof(XmcPrincipalDynamicProcessing.IntegrationCount), m_cbxIntegrationCount);
            m_cbxIntegrationCount.ListBoxItems.Clear();

            m_grbSpectrumDataEntitySetup.UnbindParameters(principalProcessing);
            m_grbDynamicAveragingSetup.UnbindParameters(principalProcessing);
            m_grbWaveformDataEntitySetup.UnbindParameters(principalProcessing);

            _principalProcessing = null;
        }

        /// <summary>
        /// Each combo's key is the prefix plus the property name; for example, the prefix "Main."
        /// gives "Main.IntegrationCount". Both combos are read-write and tied to the Admin role.
        /// </summary>
        public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
        {
            m_grbWaveformDataEntitySetup.RegisterControls(controlsManager, type, prefix);
            m_grbDynamicAveragingSetup.RegisterControls(controlsManager, type, prefix);
            m_grbSpectrumDataEntitySetup.RegisterControls(controlsManager, type, prefix);

            controlsManager.RegisterControl(m_cbxIntegrationCount, prefix + nameof(XmcPrincipalDynamicProcessing.IntegrationCount), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_cbxPhysicalQuantity, prefix + nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Adds one item per XmcIntegrationCount member, in the order Enum.GetValues returns them.
        /// The localized name becomes the text and the integer value goes in Tag. Clearing the list
        /// first stops items from doubling when the pane is bound again.
        /// </summary>
        private void PopulateCbxIntegrationCount()
        {
            m_cbxIntegrationCount.ListBoxItems.Clear();
            foreach (XmcIntegrationCount value in Enum.GetValues(typeof(XmcIntegrationCount)))
            {
                var item = new NListBoxItem
                {
                    Text = value.ToLocalizedString(),
                    Tag = (int)value
                };
                m_cbxIntegrationCount.ListBoxItems.Add(item);
            }
        }

        /// <summary>
        /// Fills the quantity combo again for the current units group and selects the bound
        /// quantity. The combo is enabled only when the spectrum has a physical quantity and the
        /// count is above None. For example, a count equal to None disables it even if a spectrum
        /// quantity is set.
        /// </summary>
        private void OnIntegrationCountValuedChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if (_principalProcessing != null)
            {
                m_cbxPhysicalQuantity.PopulatePhysicalQuantities(_principalProcessing.IntegratedPhysicalQuantity?.UnitsGroup);
                m_cbxPhysicalQuantity.SelectedValue = _principalProcessing.IntegratedPhysicalQuantity;
                m_cbxPhysicalQuantity.Enabled = _principalProcessing.Spectrum.PhysicalQuantity != null &&
                                                _principalProcessing.IntegrationCount > (int)XmcIntegrationCount.None;
            }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table puts the waveform, averaging and spectrum setups in rows 0 to 2 and the
        /// integration group in row 3. The watcher's ValueChanged handler is also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PrincipalSpectraWaveformsSubPane));
            this.m_tableMain = new TableLayoutPanel();
            this.m_grpIntegration = new NGroupBox();
            this.m_tableIntegration = new TableLayoutPanel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.m_cbxIntegrationCount = new LantariaComboBox();
            this.m_lblIntegrationCount = new Label();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.m_lblPhysicalQuantity = new Label();
            this.m_cbxPhysicalQuantity = new LantariaComboBox();
            this.m_grbWaveformDataEntitySetup = new XmcWaveformDataEntitySetup();
            this.m_grbDynamicAveragingSetup = new XmcDynamicAveragingSetup();
            this.m_grbSpectrumDataEntitySetup = new XmcSpectrumDataEntitySetup();
            this.m_integrationCountWatcher = new BindingWatcher();
            this.m_tableMain.SuspendLayout();
            this.m_grpIntegration.SuspendLayout();
            this.m_tableIntegration.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableMain
            // 
            resources.ApplyResources(this.m_tableMain, "m_tableMain");
            this.m_tableMain.Controls.Add(this.m_grpIntegration, 0, 3);
            this.m_tableMain.Controls.Add(this.m_grbWaveformDataEntitySetup, 0, 0);
            this.m_tableMain.Controls.Add(this.m_grbDynamicAveragingSetup, 0, 1);
            this.m_tableMain.Controls.Add(this.m_grbSpectrumDataEntitySetup, 0, 2);
            this.m_tableMain.Name = "m_tableMain";
            // 
            // m_grpIntegration
            // 
            resources.ApplyResources(this.m_grpIntegration, "m_grpIntegration");
            this.m_grpIntegration.Controls.Add(this.m_tableIntegration);
            this.m_grpIntegration.Name = "m_grpIntegration";
            this.m_grpIntegration.TabStop = false;
            // 
            // m_tableIntegration
            // 
            resources.ApplyResources(this.m_tableIntegration, "m_tableIntegration");
            this.m_tableIntegration.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.m_tableIntegration.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.m_tableIntegration.Name = "m_tableIntegration";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_cbxIntegrationCount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblIntegrationCount, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_cbxIntegrationCount
            // 
            resources.ApplyResources(this.m_cbxIntegrationCount, "m_cbxIntegrationCount");
            this.m_cbxIntegrationCount.DropDownWidth = 0;
            this.m_cbxIntegrationCount.Editable = false;
            this.m_cbxIntegrationCount.FieldReadOnly = false;
            this.m_cbxIntegrationCount.ImageList = null;
            this.m_cbxIntegrationCount.Name = "m_cbxIntegrationCount";
            this.m_cbxIntegrationCount.SelectedIndex = -1;
            this.m_cbxIntegrationCount.SelectedItem = null;
            this.m_cbxIntegrationCount.SelectedValue = null;
            this.m_cbxIntegrationCount.Sorted = false;
            this.m_cbxIntegrationCount.UseAutoDropDownWidth = true;
            this.m_cbxIntegrationCount.UseAutoFill = true;
            // 
            // m_lblIntegrationCount
            // 
            resources.ApplyResources(this.m_lblIntegrationCount, "m_lblIntegrationCount");
            this.m_lblIntegrationCount.Name = "m_lblIntegrationCount";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_lblPhysicalQuantity, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_cbxPhysicalQuantity, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // m_lblPhysicalQuantity
            // 
            resources.ApplyResources(this.m_lblPhysicalQuantity, "m_lblPhysicalQuantity");
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            // 
            // m_cbxPhysicalQuantity
            // 
            resources.ApplyResources(this.m_cbxPhysicalQuantity, "m_cbxPhysicalQuantity");
            this.m_cbxPhysicalQuantity.DropDownWidth = 0;
            this.m_cbxPhysicalQuantity.Editable = false;
            this.m_cbxPhysicalQuantity.FieldReadOnly = false;
            this.m_cbxPhysicalQuantity.ImageList = null;
            this.m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
            this.m_cbxPhysicalQuantity.SelectedIndex = -1;
            this.m_cbxPhysicalQuantity.SelectedItem = null;
            this.m_cbxPhysicalQuantity.SelectedValue = null;
            this.m_cbxPhysicalQuantity.Sorted = true;
            this.m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
            this.m_cbxPhysicalQuantity.UseAutoFill = false;
            // 
            // m_grbWaveformDataEntitySetup
            // 
            resources.ApplyResources(this.m_grbWaveformDataEntitySetup, "m_grbWaveformDataEntitySetup");
            this.m_grbWaveformDataEntitySetup.Name = "m_grbWaveformDataEntitySetup";
            // 
            // m_grbDynamicAveragingSetup
            // 
            resources.ApplyResources(this.m_grbDynamicAveragingSetup, "m_grbDynamicAveragingSetup");
            this.m_grbDynamicAveragingSetup.Name = "m_grbDynamicAveragingSetup";
            // 
            // m_grbSpectrumDataEntitySetup
            // 
            resources.ApplyResources(this.m_grbSpectrumDataEntitySetup, "m_grbSpectrumDataEntitySetup");
            this.m_grbSpectrumDataEntitySetup.Name = "m_grbSpectrumDataEntitySetup";
            this.m_grbSpectrumDataEntitySetup.ShowComputedAtMinSpeedField = true;
            // 
            // m_integrationCountWatcher
            // 
            this.m_integrationCountWatcher.ValueChanged += new BindableValueChangedHandler(this.OnIntegrationCountValuedChanged);
            // 
            // PrincipalSpectraWaveformsSubPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableMain);
            this.MinimumSize = new Size(679, 436);
            this.Name = "PrincipalSpectraWaveformsSubPane";
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_grpIntegration.ResumeLayout(false);
            this.m_tableIntegration.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
