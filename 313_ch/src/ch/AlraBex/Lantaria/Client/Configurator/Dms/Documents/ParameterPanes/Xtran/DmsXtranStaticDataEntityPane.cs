/*
 * Edits a DmsXtranStaticDataEntity in a parameter pane. The constructor creates two binding
 * listeners, and RegisterControls ties each editor and listener to an entity property by name.
 * Bind and Unbind attach the alarm editor around the base binding. The listeners keep the
 * full-display minimum and maximum boxes in step with the entity: their physical quantity follows
 * the entity's, and they are enabled only while the custom-range checkbox is set.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Winform.Controls;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public partial class DmsXtranStaticDataEntityPane : ParameterBasePane
    {
        private readonly BindingListener<PhysicalQuantity> m_physicalQuantityListener;
        private readonly BindingListener<bool> m_useCustomFullDisplayRangeListener;

        public DmsXtranStaticDataEntityPane()
        {
            InitializeComponent();
            m_useCustomFullDisplayRangeListener = new BindingListener<bool>( OnUseCustomFullDisplayRangeCheckedChanged );
            m_physicalQuantityListener = new BindingListener<PhysicalQuantity>( OnPhysicalQuantityChanged );
            // Shows the physical quantity as its name, or as an empty string when there is none.
            m_txtPhysicalQuantity.BindingAdapter = new SimpleBindingAdapter<string, PhysicalQuantity>(
                                                                            p => p != null ? p.Name : string.Empty, null );

            // This compares exact runtime types, so any pane other than
            // DmsXtranScalarDataEntityPane loses the output label and combo box, including a type
            // derived from that pane.
            if (GetType() != typeof (DmsXtranScalarDataEntityPane))
            {
                m_tlpLeft.Controls.Remove(m_lblOutput);
                m_tlpLeft.Controls.Remove(m_cbxOutput);
            }
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            m_alarmControl.ApplyAccessRights();
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, "Name");
            // State is the only control registered with roles, here Installer and Admin.
            ControlsManager.RegisterControl(m_cbxState, "State",
                                            LantariaAccessRightsDefinitions.LantariaRole.Installer,
                                            LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtPhysicalQuantity, "PhysicalQuantity");
            // The listener is registered on the same property as the read-only text box, so
            // OnPhysicalQuantityChanged receives each value that binding delivers.
            ControlsManager.RegisterBindingConsumer(m_physicalQuantityListener, "PhysicalQuantity");
            ControlsManager.RegisterControl(m_ckbUseCustomFullDisplayRange, "UseCustomFullDisplayRange");
            ControlsManager.RegisterBindingConsumer(m_useCustomFullDisplayRangeListener, "UseCustomFullDisplayRange");
            ControlsManager.RegisterControl(m_pvxFullDisplayMin, "FullDisplayRangeMin");
            ControlsManager.RegisterControl(m_pvxFullDisplayMax, "FullDisplayRangeMax");
            ControlsManager.RegisterControl(m_txtDescription, "Description");
        }

        protected override void BindParameters()
        {
            var e = GetObject<DmsXtranStaticDataEntity>();
            base.BindParameters();

            // Alarms are bound after the base binding, and UnbindParameters releases them before
            // the base unbinding, in mirror order.
            m_alarmControl.BindAlarms(e);
        }

        protected override void UnbindParameters()
        {
            var c = GetObject<DmsXtranStaticDataEntity>();

            m_alarmControl.UnbindAlarms(c);

            base.UnbindParameters();
        }

        private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            m_pvxFullDisplayMax.Properties.PhysicalQuantity = physicalQuantity;
            m_pvxFullDisplayMin.Properties.PhysicalQuantity = physicalQuantity;
        }

        private void OnUseCustomFullDisplayRangeCheckedChanged(bool useCustomFullDisplayRange)
        {
            // The designer starts both boxes disabled, so they stay disabled until this callback
            // receives true.
            m_pvxFullDisplayMin.Enabled = useCustomFullDisplayRange;
            m_pvxFullDisplayMax.Enabled = useCustomFullDisplayRange;
        }
    }
}
