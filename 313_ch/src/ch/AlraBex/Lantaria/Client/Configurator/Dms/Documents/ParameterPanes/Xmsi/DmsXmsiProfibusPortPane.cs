/*
 * Edits a Profibus port's settings. BindParameters wraps the bound port object in a
 * ProfibusServerAdapter, shows its interface text, passes the adapter to the
 * published-measurements control and fills the phase qualifier list. The UI handlers then write
 * straight into that adapter and set Helper.HasChanges only when a value really differs. Editing
 * controls are enabled only for the admin role under the configuration source prefix.
 * BindParameters must run before any handler fires, because every handler reads _adapter.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using static ch.AlraBex.Lantaria.Client.Configurator.Common.OutputUnitsConfigurationDialog;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    public partial class DmsXmsiProfibusPortPane : ParameterBasePane
    {
        /// <summary>
        /// Stays null until BindParameters runs.
        /// </summary>
        private ProfibusServerAdapter _adapter;

        public DmsXmsiProfibusPortPane()
        {
            InitializeComponent();
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            ApplyAccessRightsOnUserControls();
        }

        /// <summary>
        /// Left empty because the methods below fill and read the controls directly.
        /// </summary>
        protected override void RegisterControls() { }

        protected override void BindParameters()
        {
            // The adapter is built before anything else in this method, because every line below
            // reads from it.
            _adapter = new ProfibusServerAdapter(GetObject<Lantaria.Configuration.Dms.Xmsi.DmsXmsiProfibusPort>());

            base.BindParameters();

            m_lantariaLinkLabelOutputInterface.Text = _adapter.Interface.ToString();
            m_profibusPublishedMeasurementsControl.SetAdapter(_adapter, null);
            PopulatePhaseQualifierComboBox();
        }

        private void PopulatePhaseQualifierComboBox()
        {
            // Clearing first means a repeated bind does not add the items a second time.
            m_imageComboBoxEditPhaseQualifier.Properties.Items.Clear();

            foreach (var rectifier in SystemRectifierProvider.Phase.AllRectifiers())
            {
                m_imageComboBoxEditPhaseQualifier.Properties.Items.Add(new ImageComboBoxItem(rectifier.Name, rectifier));
            }

            var itemCount = 0;
            // Looks for the item whose value matches the adapter's rectifier and selects it by
            // position. For example, a match on the third item stops the loop with itemCount 2. If
            // nothing matches, the selection is left as it was.
            foreach (var item in m_imageComboBoxEditPhaseQualifier.Properties.Items)
            {
                if ((Rectifier)((ImageComboBoxItem)item).Value == _adapter.PhaseRectifier)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged. The handler then sees the
                    // same rectifier, so HasChanges stays unset.
                    m_imageComboBoxEditPhaseQualifier.SelectedIndex = itemCount;
                    break;
                }
                itemCount++;
            }
        }

        private void ApplyAccessRightsOnUserControls()
        {
            bool isControllable = LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Admin.ToString()));
            m_lantariaLinkLabelOutputInterface.Enabled = isControllable;
            m_simpleButtonDefaultUnits.Enabled = isControllable;
            m_imageComboBoxEditPhaseQualifier.Enabled = isControllable;
            m_profibusPublishedMeasurementsControl.ApplyAccessRights();
        }

        #region UiEvents

        private void OnLantariaLinkLabelOutputInterfaceClick(object sender, EventArgs e)
        {
            // After OK the label is read again from _adapter.Interface, so the dialog's edits land
            // on that object. On Cancel both the label and HasChanges stay unchanged.
            if (new DmsXmsiProfibusInterfaceDialog(_adapter.Interface).ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_lantariaLinkLabelOutputInterface.Text = _adapter.Interface.ToString();
                Helper.HasChanges = true;
            }
        }

        private void OnImageComboBoxEditPhaseQualifierSelectedIndexChanged(object sender, EventArgs e)
        {
            Rectifier rectifier = ((ImageComboBoxItem)m_imageComboBoxEditPhaseQualifier.SelectedItem).Value as Rectifier;
            // Skips a write when the selection is set in code to the current value.
            if (_adapter.PhaseRectifier != rectifier)
            {
                _adapter.PhaseRectifier = rectifier;
                Helper.HasChanges = true;
            }
        }

        private void OnSimpleButtonDefaultUnitsClick(object sender, EventArgs e)
        {
            // Builds one record per default unit. A record is enabled when its quantity appears in
            // any slot's memory map. For example, if the maps hold only Frequency and Voltage, a
            // Current unit is shown disabled.
            var records = new BindingList<OutputUnitRecord>();
            var fieldbusMappingAdapters = _adapter.Slots.SelectMany(s => s.MemoryMap);
            var mappableQuantities = fieldbusMappingAdapters.Select(x => x.PhysicalQuantity).Distinct().ToList();
            var containsPhaseUnit = fieldbusMappingAdapters.Any(x => x.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase));
            var containsFrequencyUnit = fieldbusMappingAdapters.Any(x => x.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency));
            foreach (var unit in _adapter.DefaultUnits)
            {
                var isEnabled = containsPhaseUnit && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) ||
                                containsFrequencyUnit && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency) ||
                                mappableQuantities.Any(x => x.Equals(unit.PhysicalQuantity));

                records.Add(new OutputUnitRecord(unit.PhysicalQuantity, unit.Unit, isEnabled));
            }

            OutputUnitsConfigurationDialog dialog = new OutputUnitsConfigurationDialog(records);

            if (LantariaMessageBox.ShowDialogCentered(this, dialog) == System.Windows.Forms.DialogResult.OK)
            {
                // The dialog edits the records in place. Each record is matched back to its
                // default unit by quantity. Every record came from DefaultUnits, so First finds a
                // match.
                foreach (var record in records)
                {
                    var unit = _adapter.DefaultUnits.First(u => u.PhysicalQuantity.Equals(record.Quantity));
                    if (!unit.Unit.Equals(record.Unit))
                    {
                        unit.Unit = record.Unit;
                        Helper.HasChanges = true;
                    }
                }
            }

            // The refresh also runs when the dialog is cancelled.
            m_profibusPublishedMeasurementsControl.RefreshData();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
