/*
 * Lets the user edit one DmsXmsiGooseInterface through a GooseInterfaceAdapter. The constructor
 * prepares the controls: it sets physical quantities for the dead-band boxes, attaches converters
 * that turn the text fields into numbers, and fills the VLAN priority list. BindParameters later
 * wraps the bound object in the adapter, runs the base binding, and gives the adapter to the
 * published-measurements control. It then syncs the VLAN fields and fills the phase qualifier
 * list. The event handlers write edits back into the adapter, set Helper.HasChanges, and refresh
 * the measurements grid, while access rights decide whether the units button and the phase combo
 * can be used.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using static ch.AlraBex.Lantaria.Client.Configurator.Common.OutputUnitsConfigurationDialog;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi
{
    /// <summary>
    /// Pane used to configure the published measurements of an XMSi interface.
    /// </summary>
    public partial class DmsXmsiGooseInterfacePane : ParameterBasePane
    {
        #region Constants

        /// <summary>
        /// The highest VLAN priority. PopulateVLanPriority offers every value from 0 up to this one
        /// inclusive.
        /// </summary>
        private const int MAX_VLAN_PRIORITY = 7;
        /// <summary>
        /// TryParseVlanId returns this value when the text is not an integer; integers that parse
        /// are returned unchanged.
        /// </summary>
        private const int MAX_VLAN_ID = 4095;
        /// <summary>
        /// Upper bound of the range TryParseMillisecond clamps to. It is also what that parser
        /// returns for text that is not an integer.
        /// </summary>
        private const int MAX_MILLISECONDS = 60000;
        /// <summary>
        /// Lower bound of the clamp range. It is also the value TryParseMillisecond returns for
        /// empty text.
        /// </summary>
        private const int MIN_MILLISECONDS = 100;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Null until BindParameters runs. The phase combo population and every handler that reads
        /// the adapter dereference it, so they depend on binding having happened first.
        /// </summary>
        private GooseInterfaceAdapter _adapter;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DmsXmsiGooseInterfacePane class.
        /// </summary>
        public DmsXmsiGooseInterfacePane()
        {
            // Creates the controls and hooks their handlers. Everything below uses these fields,
            // so it must run first.
            InitializeComponent();
            InitializeComponentEvents();
            // The designer leaves PhysicalQuantity null. These lines give the two dead-band boxes
            // frequency and ratio quantities.
            _PVBDeltaFrequency.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
            _PVBDeltaPercentFDR.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Ratio;

            // Values are shown as invariant-culture text, and text is parsed back by
            // TryParseUshort. For example, "" becomes 0 and "70000" fails ushort parsing and
            // becomes 65535.
            m_txtAppId.BindingAdapter = new SimpleBindingAdapter<string, ushort>(x => x.ToString(CultureInfo.InvariantCulture), TryParseUshort);
            // All three time fields share TryParseMillisecond. For example, "50" becomes 100,
            // "abc" becomes 60000 and "250" stays 250.
            m_txtTransmissionPeriod.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(CultureInfo.InvariantCulture), TryParseMillisecond);
            m_txtTimeAllowedToLive.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(CultureInfo.InvariantCulture), TryParseMillisecond);
            m_txtMinTimeBetweenGooseTransmission.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(CultureInfo.InvariantCulture), TryParseMillisecond);
            m_txtVLanId.BindingAdapter = new SimpleBindingAdapter<string, int>(x => x.ToString(CultureInfo.InvariantCulture), TryParseVlanId);
            // The priority list is filled once here. The phase list, by contrast, is rebuilt on
            // every bind.
            PopulateVLanPriority();
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Applies specific access rights.
        /// </summary>
        public override void ApplyAccessRights()
        {
            // Base rules are applied first, then the rules for controls this pane handles itself.
            base.ApplyAccessRights();
            ApplyAccessRightsOnUserControls();
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// Registers the controls managed by the controls manager.
        /// </summary>
        protected override void RegisterControls()
        {
            // Register the controls to be read only or disabled if they're not editable
            ControlsManager.RegisterControl(m_checkEditEnable, nameof(m_checkEditEnable), LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Configurator);

            // These controls are registered without role arguments, unlike m_checkEditEnable
            // above.
            ControlsManager.RegisterControl(m_txtAppId, nameof(m_txtAppId));
            ControlsManager.RegisterControl(m_txtGocbRef, nameof(m_txtGocbRef));
            ControlsManager.RegisterControl(m_txtDataSet, nameof(m_txtDataSet));
            ControlsManager.RegisterControl(m_txtTransmissionPeriod, nameof(m_txtTransmissionPeriod));
            ControlsManager.RegisterControl(m_txtTimeAllowedToLive, nameof(m_txtTimeAllowedToLive));
            ControlsManager.RegisterControl(m_txtMinTimeBetweenGooseTransmission, nameof(m_txtMinTimeBetweenGooseTransmission));
            ControlsManager.RegisterControl(m_txtGoId, nameof(m_txtGoId));
            ControlsManager.RegisterControl(m_txtDestAddress, nameof(m_txtDestAddress));
            ControlsManager.RegisterControl(m_checkEditConfigureVlan, nameof(m_checkEditConfigureVlan));
            ControlsManager.RegisterControl(m_txtVLanId, nameof(m_txtVLanId));
            ControlsManager.RegisterControl(m_cbxVlanPriority, nameof(m_cbxVlanPriority));
            ControlsManager.RegisterControl(_PVBDeltaPercentFDR, nameof(_PVBDeltaPercentFDR));
            ControlsManager.RegisterControl(_PVBDeltaFrequency, nameof(_PVBDeltaFrequency));
        }

        /// <summary>
        /// Binds the adapter to the form.
        /// </summary>
        protected override void BindParameters()
        {
            // The adapter has to exist before the phase combo is filled, because
            // PopulatePhaseQualifierComboBox reads _adapter.PhaseRectifier.
            _adapter = new GooseInterfaceAdapter(GetObject<DmsXmsiGooseInterface>());
            base.BindParameters();
            m_goosePublishedMeasurementsControl.SetAdapter(_adapter, _adapter.ConfigurationTree());
            // Makes the VLAN ID and priority enabled state match the checkbox value after binding.
            // The handler only covers later changes.
            UpdateVlanState(m_checkEditConfigureVlan.Checked);
            PopulatePhaseQualifierComboBox();
        }

        #endregion Protected methods

        #region Private methods

        private void PopulateVLanPriority()
        {
            // Eight slots hold the priorities 0 to MAX_VLAN_PRIORITY.
            var items = new int[8];
            for (var i = 0; i <= MAX_VLAN_PRIORITY; i++)
            {
                items[i] = i;
            }

            // Each priority is shown as its plain decimal text.
            m_cbxVlanPriority.Initialize<int>(p => p.ToString());
            m_cbxVlanPriority.SetItems(items);
        }

        private void PopulatePhaseQualifierComboBox()
        {
            // Cleared first so that binding again does not add duplicate entries.
            m_imageComboBoxEditPhaseQualifier.Properties.Items.Clear();
            // Each item shows the rectifier's name and carries the rectifier itself as its value.
            foreach (var r in SystemRectifierProvider.Phase.AllRectifiers())
            {
                m_imageComboBoxEditPhaseQualifier.Properties.Items.Add
                  (
                    new ImageComboBoxItem(r.Name, r)
                  );
            }

            // Selects the first item whose rectifier equals the adapter's current one. If none
            // matches, the selection is left as it is. Setting SelectedIndex raises
            // SelectedIndexChanged, but the handler finds an equal value and does not mark
            // changes.
            var i = 0;
            foreach (var it in m_imageComboBoxEditPhaseQualifier.Properties.Items)
            {
                if ((Rectifier)((ImageComboBoxItem)it).Value == _adapter.PhaseRectifier)
                {
                    m_imageComboBoxEditPhaseQualifier.SelectedIndex = i;
                    return;
                }

                i++;
            }
        }

        /// <summary>
        /// Applies the access rights on the user controls.
        /// </summary>
        private void ApplyAccessRightsOnUserControls()
        {
            // Only the Service role, with its name prefixed by the configuration source, enables
            // the units button and the phase combo.
            var settableRoleFound = LantariaPrincipal.IsCurrentInRole(AccessRightsUtility.ConstructRoleName(ConfigurationSourceHelper.SourcePrefix, LantariaAccessRightsDefinitions.LantariaRole.Service.ToString()));
            m_simpleButtonDefaultUnits.Enabled = settableRoleFound;
            m_imageComboBoxEditPhaseQualifier.Enabled = settableRoleFound;
            // The nested measurements control applies its own access rights.
            m_goosePublishedMeasurementsControl.ApplyAccessRights();
        }

        #endregion Private methods

        #region Component event handlers

        /// <summary>
        /// Initializes the component event handlers..
        /// </summary>
        private void InitializeComponentEvents()
        {
        }

        /// <summary>
        /// Handles the selected index changed event of the image combobox edit phase qualifier.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the data.</param>
        private void OnImageComboBoxEditPhaseQualifierSelectedIndexChanged(object sender, EventArgs e)
        {
            // The `as` cast gives null if an item's value is not a Rectifier.
            var selectedRectifier = ((ImageComboBoxItem)m_imageComboBoxEditPhaseQualifier.SelectedItem).Value as Rectifier;
            if (_adapter.PhaseRectifier != selectedRectifier)
            {
                _adapter.PhaseRectifier = selectedRectifier;
                // The change flag is only touched when the selection really differs from the
                // adapter's value.
                Helper.HasChanges |= true;
            }
        }

        /// <summary>
        /// Handles the click event of the simple button default units.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the data.</param>
        private void OnSimpleButtonDefaultUnitsClick(object sender, EventArgs e)
        {
            // Get the physical quantities to be displayed on the output units configuration dialog
            var outputUnitRecords = new BindingList<OutputUnitRecord>();

            // Consider all Xmsi units
            var allQuantities = _adapter.DataMappings.Where(x => x.PhysicalQuantity != null).Select(x => x.PhysicalQuantity).Distinct().ToList();
            // Phase and frequency mappings are detected with Equals against the system quantities.
            var hasPhaseMapping = _adapter.DataMappings.Count(x => SystemUnitsProvider.PhysicalQuantities.Phase.Equals(x.PhysicalQuantity)) > 0;
            var hasFrequencyMapping = _adapter.DataMappings.Count(x => SystemUnitsProvider.PhysicalQuantities.Frequency.Equals(x.PhysicalQuantity)) > 0;

            foreach (var unit in _adapter.DefaultUnits)
            {
                // A unit is enabled when a mapping uses its quantity. Phase and frequency are
                // checked with Equals, other quantities by name. For example, if a mapping uses
                // Frequency, the Frequency default unit is enabled even though no other check
                // matches it.
                var isEnabled = (hasPhaseMapping && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                    || (hasFrequencyMapping && unit.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Frequency))
                    || allQuantities.Count(x => x.Name == unit.PhysicalQuantity.Name) != 0;
                outputUnitRecords.Add(new OutputUnitRecord(unit.PhysicalQuantity, unit.Unit, isEnabled));
            }

            // The dialog edits the records in this BindingList, and they are read back after OK.
            var outputUnitsConfigurationDialog = new OutputUnitsConfigurationDialog(outputUnitRecords);

            if (LantariaMessageBox.ShowDialogCentered(this, outputUnitsConfigurationDialog) ==
                DialogResult.OK)
            {
                foreach (var record in outputUnitRecords)
                {
                    // Maps each record back to its default unit by quantity. Only units that
                    // actually changed set the change flag.
                    var ml = _adapter.DefaultUnits.First(u => u.PhysicalQuantity == record.Quantity);
                    if (ml.Unit != record.Unit)
                    {
                        ml.Unit = record.Unit;
                        Helper.HasChanges = true;
                    }
                }
            }

            // Runs after both OK and cancel, so the grid always shows the current units.
            m_goosePublishedMeasurementsControl.RefreshData();
        }

        #endregion Component event handlers

        /// <summary>
        /// Empty text gives 0. Text that does not parse, including anything above 65535, gives
        /// ushort.MaxValue.
        /// </summary>
        private static ushort TryParseUshort(string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                return 0;
            }
            return !ushort.TryParse(arg, out var value) ? ushort.MaxValue : value;
        }

        /// <summary>
        /// Empty text gives 0, and non-integer text gives 4095. For example, "5000" is returned as
        /// 5000 because no range check is done.
        /// </summary>
        private static int TryParseVlanId(string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                return 0;
            }
            return !int.TryParse(arg, out var value) ? MAX_VLAN_ID : value;
        }

        /// <summary>
        /// Clamps to [100, 60000]. For example, "" gives 100, "99" gives 100, "60001" gives 60000,
        /// and "x" gives 60000.
        /// </summary>
        private static int TryParseMillisecond(string arg)
        {
            if (string.IsNullOrEmpty(arg))
            {
                return MIN_MILLISECONDS;
            }
            if (!int.TryParse(arg, out var value))
            {
                return MAX_MILLISECONDS;
            }
            if (value < MIN_MILLISECONDS)
            {
                return MIN_MILLISECONDS;
            }
            if (value > MAX_MILLISECONDS)
            {
                return MAX_MILLISECONDS;
            }
            return value;
        }

        /// <summary>
        /// The VLAN ID and the VLAN priority are always enabled or disabled together.
        /// </summary>
        private void UpdateVlanState(bool enabled)
        {
            m_txtVLanId.Enabled = enabled;
            m_cbxVlanPriority.Enabled = enabled;
        }

        /// <summary>
        /// Keeps the VLAN fields in step whenever the checkbox changes after binding.
        /// </summary>
        private void OnConfigureVlanCheckBoxChanged(object sender, EventArgs e)
        {
            UpdateVlanState(m_checkEditConfigureVlan.Checked);
        }

        /// <summary>
        /// A changed dead band triggers a grid refresh so the grid is redisplayed.
        /// </summary>
        private void _OnPVBDeltaFrequencyEditValueChanged(object sender, EventArgs e)
        {
            UpdateRegistersGrid();
        }

        private void _OnPVBDeltaPercentFDREditValueChanged(object sender, EventArgs e)
        {
            UpdateRegistersGrid();
        }

        /// <summary>
        /// Both dead-band handlers refresh the measurements grid through this one method.
        /// </summary>
        private void UpdateRegistersGrid()
        {
            m_goosePublishedMeasurementsControl.RefreshData();
        }
    }
}
