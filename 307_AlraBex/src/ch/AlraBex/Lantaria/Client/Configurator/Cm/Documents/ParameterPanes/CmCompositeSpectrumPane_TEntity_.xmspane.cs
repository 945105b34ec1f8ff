/*
 * Edits a composite spectrum entity. The constructor builds the controls and fills the aggregation
 * combo with every CmSpectrumFunction, shown as localized text. RegisterControls links controls to
 * entity properties through ControlsManager and adds two listeners. BindParameters fills the
 * read-only fields and narrows the combo to the entity's own functions before base binding runs.
 * The listeners then enable the minimum and maximum boxes and keep their physical quantity in step
 * with the entity.
 */
using System.ComponentModel;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;


/// <summary>
/// Generic CombustionMonitoring <see cref="ParameterBasePane"/> with fields consisting of composite spectrum entity parameters, including functions data.
/// </summary>
/// <typeparam name="TEntity">Entity type managed by the configuration pane.</typeparam>
[ToolboxItem(false)]
public partial class CmCompositeSpectrumPane<TEntity> : ParameterBasePane
	where TEntity : CmSpectrumDataEntity, ICmCompositeSpectrumDataEntity
{
	/// <summary>
	/// Default ctor.
	/// </summary>
	public CmCompositeSpectrumPane()
	{
		InitializeComponent();
		// Must follow InitializeComponent, because the combo is null until then.
		m_cbxSpectrumAggregation.Initialize<CmSpectrumFunction>(spectrumFunction => spectrumFunction.ToLocalizedString());
	}

	#region Overrides of ParameterBasePane

	/// <inheritdoc/>
	protected override void RegisterControls()
	{
		ControlsManager.RegisterControl(m_txtName, "Name");
		ControlsManager.RegisterControl(m_txtDescription, "Description");
		ControlsManager.RegisterControl(m_edbState, "State", LantariaRole.Master, default(LantariaRole));
		// The listener gets the entity's PhysicalQuantity and hands it to both value boxes, which
		// have no unit of their own.
		ControlsManager.RegisterBindingConsumer(new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged), nameof(CmSpectrumDataEntity.PhysicalQuantity));
		ControlsManager.RegisterControl(m_ckbUseCustomFullDisplayRange, "UseCustomFullDisplayRange");
		ControlsManager.RegisterBindingConsumer(new BindingListener<bool>(OnUseCustomFullDisplayRangeCheckedChanged), nameof(CmSpectrumDataEntity.UseCustomFullDisplayValues));
		// The combo and both value boxes are all registered under the same property name,
		// "CompositeFunction".
		ControlsManager.RegisterControl(m_cbxSpectrumAggregation, "CompositeFunction");
		ControlsManager.RegisterControl(m_pvbMinimumValue, "CompositeFunction");
		ControlsManager.RegisterControl(m_pvbMaximumValue, "CompositeFunction");
	}

	/// <inheritdoc/>
	protected override void BindParameters()
	{
		var entity = GetObject<TEntity>();

		// Spectrum Size and PhysicalQty are read-only
		m_tbSpectrumPhysicalQty.Text = entity.PhysicalQuantity != null ? entity.PhysicalQuantity.Name : string.Empty;
		m_tbSpectrumSize.Text = entity.LineCount.ToString();
		// The item list is set before base.BindParameters, so the entity's functions are in place
		// when the base binding runs.
		m_cbxSpectrumAggregation.SetItems(entity.CompositeFunctions);

		base.BindParameters();
	}

	#endregion

	#region Private methods
	/// <summary>
	/// When the custom range is unchecked, both value boxes are disabled. Minimum and maximum can
	/// be edited only while the checkbox is set.
	/// </summary>
	private void OnUseCustomFullDisplayRangeCheckedChanged(bool enabled)
	{
		m_pvbMaximumValue.Enabled = enabled;
		m_pvbMinimumValue.Enabled = enabled;
	}

	/// <summary>
	/// Both boxes receive the same quantity, so minimum and maximum are always entered in one unit.
	/// </summary>
	private void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
	{
		m_pvbMaximumValue.Properties.PhysicalQuantity = physicalQuantity;
		m_pvbMinimumValue.Properties.PhysicalQuantity = physicalQuantity;
	}
	#endregion
}
