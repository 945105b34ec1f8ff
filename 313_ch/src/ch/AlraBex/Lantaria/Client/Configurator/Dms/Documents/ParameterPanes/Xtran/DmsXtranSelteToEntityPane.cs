/*
 * Code-behind for the pane that edits a DmsXtranSElteToEntity. The constructor wires display
 * adapters and fills the combo boxes; RegisterControls then hands every editor and two value
 * listeners to the base ControlsManager, most of them limited to the Service role. BindParameters
 * shows either the exponential-average row or the response-time row, based on the entity's
 * HasSpeed flag, before the base class binds any values. When the bound physical quantity or the
 * custom-range flag changes, the listeners reconfigure the full-display minimum and maximum boxes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.XtraEditors.Repository;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

public partial class DmsXtranSelteToEntityPane : ParameterBasePane
{
	/// <summary>
	/// Looks up localized names for DataAndOutputType items, using the enum type name plus the
	/// value name as the key.
	/// </summary>
	private static readonly global::System.Resources.ResourceManager m_resourceManager;

	/// <summary>
	/// Receives the bound physical quantity and forwards it to OnPhysicalQuantityChanged.
	/// </summary>
	private readonly BindingListener<PhysicalQuantity> m_physicalQuantityListener;

	/// <summary>
	/// Receives the bound custom-range flag and forwards it to
	/// OnUseCustomFullDisplayRangeCheckedChanged.
	/// </summary>
	private readonly BindingListener<bool> m_useCustomFullDisplayRangeListener;

	/// <summary>
	/// Shared by the response-time box's unit list and its TimeSpanBindingAdapter, so both work
	/// with the same units.
	/// </summary>
	private static readonly DurationUnit[] m_durationUnits;

	public DmsXtranSelteToEntityPane()
    {
        // Must run first, because every following line configures a control that the designer
        // creates here. The readonly listeners can only be assigned in the constructor.
        InitializeComponent();
        m_useCustomFullDisplayRangeListener = new BindingListener<bool>(OnUseCustomFullDisplayRangeCheckedChanged);
        m_physicalQuantityListener = new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged);
        // Shows the processing block's Name, or an empty string when no block is assigned. Both
        // block boxes are disabled in the designer layout.
        m_lantariaTextBoxXProcessingBlock.BindingAdapter = new SimpleBindingAdapter<string, DmsXtranProcessingBlock>((DmsXtranProcessingBlock x) => x != null ? x.Name : string.Empty, null);
        m_lantariaTextBoxYProcessingBlock.BindingAdapter = new SimpleBindingAdapter<string, DmsXtranProcessingBlock>((DmsXtranProcessingBlock x) => x != null ? x.Name : string.Empty, null);
        m_txtPhysicalQuantity.BindingAdapter = new SimpleBindingAdapter<string, PhysicalQuantity>((PhysicalQuantity p) => p != null ? p.Name : string.Empty, null);
        m_dBResponseTime.Properties.AvailableUnits = m_durationUnits;
        // The cast through object compiles whatever the adapter's declared type is. It is checked
        // at runtime and throws InvalidCastException if the adapter does not implement
        // IBindingAdapter<Duration>.
        m_dBResponseTime.BindingAdapter = (global::ch.AlraBex.Lantaria.Client.Configurator.Common.Binding.IBindingAdapter<Duration>)(object)new TimeSpanBindingAdapter(m_durationUnits);
        m_cbxDataType.Initialize(delegate(DataAndOutputType t)
        {
            // For example, ScalarAmplitude is looked up under the key
            // "DataAndOutputTypeScalarAmplitude".
            return m_resourceManager.GetString($"{typeof(DataAndOutputType).Name}{t}");
        });
        // Only one data type is offered, and it is preselected. The designer disables this box, so
        // the user cannot change the value.
        m_cbxDataType.SetItems(new DataAndOutputType[1] { DataAndOutputType.ScalarAmplitude });
        m_cbxDataType.EditValue = DataAndOutputType.ScalarAmplitude;
        m_cbxMethod.Initialize((DmsXtranSMaxMethod t) => t.ToLocalizedString());
        // Lists every DmsXtranSMaxMethod value, in the ascending order of underlying values that
        // Enum.GetValues returns.
        m_cbxMethod.SetItems(Enum.GetValues(typeof(DmsXtranSMaxMethod)).Cast<DmsXtranSMaxMethod>());
        PopulatePreferedRectifierComboBox();
        m_cbExtractionType.Initialize((DmsXtranSMaxExtractionType t) => t.ToLocalizedString());
        m_cbExtractionType.SetItems(Enum.GetValues(typeof(DmsXtranSMaxExtractionType)).Cast<DmsXtranSMaxExtractionType>());
        m_cbPreferedQualifier.Initialize((Rectifier r) => r.ToString());
        // Supplies the same SupportedRectifiers array through the combo's own SetItems, after
        // PopulatePreferedRectifierComboBox has filled Properties.Items directly. The designer
        // enables Sorted on this box.
        m_cbPreferedQualifier.SetItems(DmsXtranSElteToEntity.SupportedRectifiers);
    }

    public override void ApplyAccessRights()
    {
        // The alarm editor is never registered with ControlsManager in RegisterControls, so it has
        // to apply its access rights itself after the base call.
        base.ApplyAccessRights();
        m_alarmControl.ApplyAccessRights();
    }

    protected override void RegisterControls()
    {
        // Name is registered with no role arguments. State also lists Configurator, and every
        // other control lists only Service.
        base.ControlsManager.RegisterControl(m_txtName, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsEntityPane_PropertyName_NAME);
        base.ControlsManager.RegisterControl(m_cbxState, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsEntityPane_PropertyName_STATE, LantariaRole.Service, LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(m_txtPhysicalQuantity, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_PhysicalQuantity_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_cbxMethod, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_Method_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_ckbUseCustomFullDisplayRange, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_CustomFullDisplayRange_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_pvxFullDisplayMin, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_FullDisplayMinimum_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_pvxFullDisplayMax, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_FullDisplayMaximum_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_txtDescription, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsEntityPane_PropertyName_DESCRIPTION, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_lantariaTextBoxXProcessingBlock, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPowerSupplyDataEntityPane_RegisterControls_Xtran_ProcessingBlockX_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_lantariaTextBoxYProcessingBlock, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsPowerSupplyDataEntityPane_RegisterControls_Xtran_ProcessingBlockY_DisplayName, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_cbPreferedQualifier, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_PreferedQualifier_Description, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_cbExtractionType, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_ExtractionType_Description, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_dBResponseTime, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_ResponseTime_Description, LantariaRole.Service);
        base.ControlsManager.RegisterControl(m_spinBoxExponentialAverage, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_ExponentialAverage_Description, LantariaRole.Service);
        // The listeners are registered under the same resource strings as the physical-quantity
        // text box and the custom-range check box.
        base.ControlsManager.RegisterBindingConsumer(m_physicalQuantityListener, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_PhysicalQuantity_DisplayName);
        base.ControlsManager.RegisterBindingConsumer(m_useCustomFullDisplayRangeListener, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSelteToEntityPane_RegisterControls_DmsXtranSelteToEntity_CustomFullDisplayRange_DisplayName);
    }

    protected override void BindParameters()
    {
        // A null entity makes SwitchFieldsVisibility throw NullReferenceException when it reads
        // HasSpeed. Visibility is set before base.BindParameters, so the hidden row is already
        // hidden when values are bound.
        DmsXtranSElteToEntity entity = GetObject<DmsXtranSElteToEntity>();
        SwitchFieldsVisibility(entity);
        base.BindParameters();
        // Alarms are bound after the base binding. UnbindParameters releases them in the reverse
        // order.
        m_alarmControl.BindAlarms(entity);
    }

    protected override void UnbindParameters()
    {
        DmsXtranSElteToEntity entity = GetObject<DmsXtranSElteToEntity>();
        m_alarmControl.UnbindAlarms(entity);
        base.UnbindParameters();
    }

    private void SwitchFieldsVisibility(DmsXtranSElteToEntity entity)
    {
        // Exactly one row is shown. HasSpeed true shows the exponential-average spin box, which
        // the designer limits to whole numbers from 1 to 100. HasSpeed false shows the
        // response-time duration box.
        m_lblExponentialAverage.Visible = entity.HasSpeed;
        m_spinBoxExponentialAverage.Visible = entity.HasSpeed;
        m_lblResponseTime.Visible = !entity.HasSpeed;
        m_dBResponseTime.Visible = !entity.HasSpeed;
    }

    private void PopulatePreferedRectifierComboBox()
    {
        m_cbPreferedQualifier.Initialize((Rectifier r) => r.ToString());
        RepositoryItemComboBox properties = m_cbPreferedQualifier.Properties;
        // Clearing first keeps a repeated call from adding the rectifiers twice.
        properties.Items.Clear();
        Rectifier[] supportedRectifiers = DmsXtranSElteToEntity.SupportedRectifiers;
        foreach (Rectifier value in supportedRectifiers)
        {
            properties.Items.Add(value);
        }
    }

    private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
    {
        // Both boxes get the same quantity, so the minimum and the maximum are edited as values of
        // one physical quantity.
        m_pvxFullDisplayMax.Properties.PhysicalQuantity = physicalQuantity;
        m_pvxFullDisplayMin.Properties.PhysicalQuantity = physicalQuantity;
    }

    private void OnUseCustomFullDisplayRangeCheckedChanged(bool useCustomFullDisplayRange)
    {
        // The designer creates both boxes disabled, so they stay disabled until the listener
        // reports true.
        m_pvxFullDisplayMin.Enabled = useCustomFullDisplayRange;
        m_pvxFullDisplayMax.Enabled = useCustomFullDisplayRange;
    }
}
