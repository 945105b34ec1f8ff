/*
 * Edits one demodulation crest-factor data entity in a form pane. RegisterControls maps the name,
 * state, custom-range checkbox, full-display min/max and description controls to entity properties
 * through the base ControlsManager. Two binding listeners react to bound values instead of showing
 * them: one hands the entity's PhysicalQuantity to the min/max boxes, the other switches those
 * boxes on or off. The alarm setup control sits outside that registry, so it is bound, unbound and
 * given access rights alongside the base calls.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Winform;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public partial class DmsXtranCrestFactorDataEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Receives the bound UseCustomFullDisplayRange value and forwards it to
        /// OnUseCustomFullDisplayRangeCheckedChanged once registered in RegisterControls.
        /// </summary>
        private readonly BindingListener<bool> _useCustomFullDisplayRangeListener;
        /// <summary>
        /// Receives the bound PhysicalQuantity value, which no visible control displays, and
        /// forwards it to OnPhysicalQuantityChanged.
        /// </summary>
        private readonly BindingListener<PhysicalQuantity> _physicalQuantityListener;

        public DmsXtranCrestFactorDataEntityPane()
        {
            this._useCustomFullDisplayRangeListener = new BindingListener<bool>(new Action<bool>(this.OnUseCustomFullDisplayRangeCheckedChanged));
            this._physicalQuantityListener = new BindingListener<PhysicalQuantity>(new Action<PhysicalQuantity>(this.OnPhysicalQuantityChanged));
            this.InitializeComponent();
        }

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            // The alarm control is not registered with ControlsManager, so it needs its own
            // access-rights call.
            this._alarmControl.ApplyAccessRights();
        }

        protected override void BindParameters()
        {
            DemodulationCrestFactorDataEntity dataEntity = base.GetObject<DemodulationCrestFactorDataEntity>();
            base.BindParameters();
            // Alarms are bound to the same entity instance only after the base has bound the
            // registered controls.
            this._alarmControl.BindAlarms(dataEntity);
        }

        protected override void UnbindParameters()
        {
            DemodulationCrestFactorDataEntity dataEntity = base.GetObject<DemodulationCrestFactorDataEntity>();
            // Unbinding runs in the reverse order of BindParameters: alarms first, then the base
            // controls.
            this._alarmControl.UnbindAlarms(dataEntity);
            base.UnbindParameters();
        }

        protected override void RegisterControls()
        {
            base.ControlsManager.RegisterBindingConsumer(this._physicalQuantityListener, "PhysicalQuantity");
            base.ControlsManager.RegisterBindingConsumer(this._useCustomFullDisplayRangeListener, "UseCustomFullDisplayRange");
            base.ControlsManager.RegisterControl(this._txtName, "Name");
            base.ControlsManager.RegisterControl(this._edbState, "State", new LantariaAccessRightsDefinitions.LantariaRole[]
            {
                LantariaAccessRightsDefinitions.LantariaRole.Service,
                LantariaAccessRightsDefinitions.LantariaRole.Service
            });
            base.ControlsManager.RegisterControl(this._ckbUseCustomFullDisplayRange, "UseCustomFullDisplayRange", new LantariaAccessRightsDefinitions.LantariaRole[]
            {
                LantariaAccessRightsDefinitions.LantariaRole.Service
            });
            base.ControlsManager.RegisterControl(this._pvxFullDisplayMin, "FullDisplayMin", new LantariaAccessRightsDefinitions.LantariaRole[]
            {
                LantariaAccessRightsDefinitions.LantariaRole.Service
            });
            base.ControlsManager.RegisterControl(this._pvxFullDisplayMax, "FullDisplayMax", new LantariaAccessRightsDefinitions.LantariaRole[]
            {
                LantariaAccessRightsDefinitions.LantariaRole.Service
            });
            base.ControlsManager.RegisterControl(this._txtDescription, "Description", new LantariaAccessRightsDefinitions.LantariaRole[]
            {
                LantariaAccessRightsDefinitions.LantariaRole.Service
            });
        }

        /// <summary>
        /// Both boxes start with a null PhysicalQuantity in the designer, so they show no quantity
        /// until the first bound value arrives here.
        /// </summary>
        private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            this._pvxFullDisplayMin.Properties.PhysicalQuantity = physicalQuantity;
            this._pvxFullDisplayMax.Properties.PhysicalQuantity = physicalQuantity;
        }

        /// <summary>
        /// The designer creates both boxes disabled; they become editable only while the custom
        /// range flag is true.
        /// </summary>
        private void OnUseCustomFullDisplayRangeCheckedChanged(bool useCustomFullDisplayRange)
        {
            this._pvxFullDisplayMin.Enabled = useCustomFullDisplayRange;
            this._pvxFullDisplayMax.Enabled = useCustomFullDisplayRange;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // The container holds the custom-range checkbox, which the designer creates with
                // this.components.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
