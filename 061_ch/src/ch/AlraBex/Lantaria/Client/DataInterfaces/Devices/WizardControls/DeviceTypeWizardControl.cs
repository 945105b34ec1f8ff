/*
 * Shows the wizard step in which each manually specified device must be given a device type before
 * the wizard may move on. Whenever activation changes, the grid's list is refilled from the shared
 * selection context, and the type lookup offers every type the provider reported at construction.
 * A pick in the lookup is posted straight to the grid, which raises a cell change and runs
 * validation again. Next and Finish are enabled only when no row lacks a type.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;
using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.WizardControls
{
    using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources;
    public partial class DeviceTypeWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// A BindingList is used so the grid is notified as rows are cleared and added.
        /// </summary>
        private readonly BindingList<ManualDeviceIdentifier> _foundDevices = new BindingList<ManualDeviceIdentifier>();

        private readonly DeviceSelectionContext _deviceSelectionContext;


        public DeviceTypeWizardControl(DeviceTypeInformationProvider deviceTypeInformationProvider,
                                       DeviceSelectionContext deviceSelectionContext)
            : base(Resources.DeviceTypeSelection_Short, Resources.DeviceTypeSelection_Long)
        {
            _deviceSelectionContext = deviceSelectionContext;
            InitializeComponent();

            m_deviceTypeRepository.ValueMember = "";
            m_gridDevices.DataSource = _foundDevices;
            // The type list is a snapshot taken once in the constructor, so types the provider
            // reports later do not appear in the lookup.
            m_deviceTypeRepository.DataSource = new BindingList<DeviceTypeInformation>(deviceTypeInformationProvider.GetAllDeviceTypesInformation().ToList());
        }

        public override void OnActivatedChanged(Lantaria.Forms.Wizard.WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // Clearing first means rows are not duplicated each time this runs.
            _foundDevices.Clear();
            foreach (var d in _deviceSelectionContext.ManuallySpecifiedDevices)
            {
                _foundDevices.Add(d);
            }
        }

        public override bool OnValidated()
        {
            // All returns true on an empty list, so with no manual devices both buttons are
            // enabled. Example: three rows with one type still null gives false, which disables
            // Next and Finish.
            AllowFinish = _foundDevices.All(d => d.DeviceTypeInformation != null);
            AllowNext = AllowFinish;
            return AllowFinish;
        }


        protected override void UpdateControlState(object sender)
        {
            OnValidated();
            base.UpdateControlState(sender);
        }


        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            UpdateControlState(this);
        }

        /// <summary>
        /// Without PostEditor, the picked value would stay in the editor instead of reaching the
        /// row, so CellValueChanged and validation would lag behind the user's choice.
        /// </summary>
        private void OnRepositoryEditValueChanged(object sender, System.EventArgs e)
        {
            //Force commit of the value.
            m_mainGridView.PostEditor();
        }
    }
}
