/*
 * Edits one aggregated value entity, which must be both a CmStaticDataEntity and an
 * ICmAggregatedValueDataEntity. RegisterControls ties the name, description, state, custom-range
 * checkbox and min/max boxes to entity properties through ControlsManager, and adds two listeners
 * that react to property changes. BindParameters fills the read-only data type and physical
 * quantity boxes and hands the entity to the alarm control. UnbindParameters releases the alarms
 * from that same entity.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public partial class CmAggregatedValuePane<TEntity> : ParameterBasePane
        where TEntity : CmStaticDataEntity, ICmAggregatedValueDataEntity
    {
        #region Constructors

        public CmAggregatedValuePane()
        {
            InitializeComponent();
        }
        #endregion

        #region public methods

        /// <summary>
        /// The alarm setup control takes its access rights from its own call, made after the base
        /// pane's.
        /// </summary>
        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();

            m_alarmControl.ApplyAccessRights();
        }
        #endregion

        #region Protected Methods
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, "Name");
            ControlsManager.RegisterControl(m_txtDescription, "Description");


            // The role array holds Admin and the role enum's default value.
            ControlsManager.RegisterControl(m_edbState,
                "IsDisabled",
                new[]
                {
                    LantariaAccessRightsDefinitions.LantariaRole.Admin,
                    default(LantariaAccessRightsDefinitions.LantariaRole)
                }); //Do not allow user to enable or disable aggregated values.

            // When the entity's PhysicalQuantity changes, the minimum and maximum boxes are
            // switched to it.
            ControlsManager.RegisterBindingConsumer(
                new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged),
                ("PhysicalQuantity"));

            ControlsManager.RegisterControl(
                m_ckbUseCustomFullDisplayRange,
                "UseCustomFullDisplayValues");

            // The same property is registered twice: once above to bind the checkbox, and here so
            // that its value enables or disables the range boxes. For example, false disables both
            // boxes.
            ControlsManager.RegisterBindingConsumer(
                new BindingListener<bool>(OnUseCustomFullDisplayRangeCheckedChanged),
                "UseCustomFullDisplayValues");

            ControlsManager.RegisterControl(m_pvbMinimumValue, "MinFullDisplayValue");

            ControlsManager.RegisterControl(m_pvbMaximumValue, "MaxFullDisplayValue");
        }

        protected override void BindParameters()
        {
            base.BindParameters();

            var dataEntity = GetObject<TEntity>();

            // A null PhysicalQuantity shows as an empty box rather than throwing.
            m_tbSpectrumPhysicalQty.Text = dataEntity.PhysicalQuantity != null
                ? dataEntity.PhysicalQuantity.Name
                : string.Empty;
            m_tbDataType.Text = dataEntity.DataType.ToLocalizedString();
            // BindAlarms must be paired with UnbindAlarms on the same entity in UnbindParameters.
            m_alarmControl.BindAlarms(dataEntity);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            var dataEntity = GetObject<TEntity>();
            // GetObject is called again here, so the alarms are released from whatever entity the
            // pane currently holds.
            m_alarmControl.UnbindAlarms(dataEntity);
        }
        #endregion

        #region Private Methods

        private void OnUseCustomFullDisplayRangeCheckedChanged(bool enabled)
        {
            m_pvbMaximumValue.Enabled = enabled;
            m_pvbMinimumValue.Enabled = enabled;
        }
        /// <summary>
        /// Both boxes get the same quantity, so minimum and maximum are always read in one unit
        /// system.
        /// </summary>
        private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            m_pvbMaximumValue.Properties.PhysicalQuantity = physicalQuantity;
            m_pvbMinimumValue.Properties.PhysicalQuantity = physicalQuantity;
        }
        #endregion
    }
}
