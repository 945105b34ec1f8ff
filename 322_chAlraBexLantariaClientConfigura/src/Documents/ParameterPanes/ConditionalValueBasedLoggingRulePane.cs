/*
 * Edits a conditional value-based logging rule in a pane built from the designer controls. The
 * constructor sets up the scope radio group, the rate list and the physical quantities.
 * BindParameters fills the condition editor's entity lists from the rule's root configuration and
 * binds the state, rate and scope, while RegisterControls maps every other control to a rule
 * property by name. UpdateEnabledStates greys controls out from the rule's ActivationState bits
 * and the condition and time checkboxes, and it runs again whenever one of those checkboxes or the
 * state watcher changes.
 */
using ch.AlraBex.Lantaria.Controls;
using System;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Winform.Controls;
using Nevron.UI;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	public partial class ConditionalValueBasedLoggingRulePane : ParameterBasePane
	{
		#region Fields

		/// <summary>
		/// Pairs each scope radio button with a LoggingRuleScope value by array position, so the
		/// two arrays in the constructor must keep the same order and length.
		/// </summary>
		private readonly LantariaRadioButtonBindableGroup<Nevron.UI.WinForm.Controls.NRadioButton, LoggingRuleScope> _loggingScopeBindableGroup;

		#endregion

		#region Constructors

		public ConditionalValueBasedLoggingRulePane()
		{
			// Must run first, because every control used below is created here.
			InitializeComponent();

			_loggingScopeBindableGroup = new LantariaRadioButtonBindableGroup<Nevron.UI.WinForm.Controls.NRadioButton, LoggingRuleScope>(
				new[] { m_rdoLoggingScopeDataEntity, m_rdoLoggingScopeProcessingBlock, m_rdoLoggingScopeLoggingGroup },
				new[] { LoggingRuleScope.DataEntity, LoggingRuleScope.ProcessingBlock, LoggingRuleScope.LoggingGroup });

			// The combo lists only the rule's supported update rates, each shown by its localized
			// text.
			m_cbxLoggingRate.Populate(ConditionalValueBasedLoggingRule.SupportedUpdateRates, z => z.ToLocalizedString());

			// The designer leaves both quantities null, so these decide which units the delta
			// boxes take: frequency for one, ratio for the other.
			m_pvbDeltaValueFrequency.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
			m_pvbDeltaValueFDR.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Ratio;
		}

		#endregion

		#region Overriden Methods

		protected override void BindParameters()
		{
			// With no rule object, nothing is bound, but the base binding and the enabled-state
			// update still run.
			var storageRule = this.GetObject<ConditionalValueBasedLoggingRule>();
			if (storageRule != null)
			{
				var lantariaConfiguration = storageRule.Root as LantariaConfiguration;
				if (lantariaConfiguration != null)
				{
					// Only entities of the Configuration data domain can be chosen in a condition.
					// Without a root LantariaConfiguration, the entity lists keep their previous
					// contents.
					var staticDataEntityEnumerable = lantariaConfiguration.GetEntities<IStaticDataEntity>().Values
						.ToArray().Where(e => e.DataDomain == DataDomain.Configuration);
					m_bxCondition.DataEntities = staticDataEntityEnumerable.ToArray();

					m_bxCondition.StateEntities = lantariaConfiguration.GetStateEntities()
						.Where(e => e.DataDomain == DataDomain.Configuration).ToArray();
				}

				// The state and rate watchers take the values through bindings, while the named
				// controls are handled via RegisterControls. Changes reaching m_stateWatcher
				// re-run the enabled-state logic.
				Binder.Bind(storageRule, nameof(ConditionalValueBasedLoggingRule.IsDisabled), m_stateWatcher);
				Binder.Bind(storageRule, nameof(ConditionalValueBasedLoggingRule.UpdateRate), m_rateWatcher);
				Binder.Bind(storageRule, nameof(ConditionalValueBasedLoggingRule.LoggingScope), _loggingScopeBindableGroup);
			}

			// UpdateEnabledStates comes after the base binding, so it reads the checkboxes as they
			// stand once that binding has run.
			base.BindParameters();
			UpdateEnabledStates();
		}

		protected override void UnbindParameters()
		{
			// Unbinds the same three targets bound in BindParameters, which keeps binding and
			// unbinding symmetric.
			base.UnbindParameters();

			var storageRule = this.GetObject<ConditionalValueBasedLoggingRule>();
			if (storageRule != null)
			{
				Binder.Unbind(storageRule, nameof(ConditionalValueBasedLoggingRule.IsDisabled), m_stateWatcher);
				Binder.Unbind(storageRule, nameof(ConditionalValueBasedLoggingRule.UpdateRate), m_rateWatcher);
				Binder.Unbind(storageRule, nameof(ConditionalValueBasedLoggingRule.LoggingScope), _loggingScopeBindableGroup);
			}

			// Empty arrays, not null, so the condition box shows no choices until the next bind
			// fills it again.
			m_bxCondition.DataEntities = new IStaticDataEntity[0];
			m_bxCondition.StateEntities = new ILantariaStateEntity[0];
		}

		protected override void RegisterControls()
		{
			Type type = typeof(ConditionalValueBasedLoggingRule);

			// Every property is editable only by the Admin role, except ActivationState, which
			// Installer may also change.
			ControlsManager.RegisterControl(m_txtName, nameof(ConditionalValueBasedLoggingRule.Name), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_txtDescription, nameof(ConditionalValueBasedLoggingRule.Description), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_pvbDeltaValueFrequency, nameof(ConditionalValueBasedLoggingRule.DeltaValueFrequency), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_cbxLoggingRate, nameof(ConditionalValueBasedLoggingRule.UpdateRate), type, BindingType.ReadWrite, LantariaRole.Admin);
			// The scope group is registered read-only, although its radio group is still bound to
			// LoggingScope.
			ControlsManager.RegisterControl(m_grpLoggingScope, nameof(ConditionalValueBasedLoggingRule.LoggingScope), type, BindingType.ReadOnly, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_pvbDeltaValueFDR, nameof(ConditionalValueBasedLoggingRule.DeltaValueFdr), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_ckbCondition, nameof(ConditionalValueBasedLoggingRule.ConditionEnabled), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_bxCondition, nameof(ConditionalValueBasedLoggingRule.Condition), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_ckbTimeDelay, nameof(ConditionalValueBasedLoggingRule.TimeDelayEnabled), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_tsbTimeDelay, nameof(ConditionalValueBasedLoggingRule.TimeDelay), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_ckbTimeout, nameof(ConditionalValueBasedLoggingRule.TimeoutEnabled), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_tsbTimeout, nameof(ConditionalValueBasedLoggingRule.Timeout), type, BindingType.ReadWrite, LantariaRole.Admin);
			ControlsManager.RegisterControl(m_bxState, nameof(ConditionalValueBasedLoggingRule.ActivationState), type, BindingType.ReadWrite, LantariaRole.Admin, LantariaRole.Installer);
		}

		#endregion

		#region Other Methods

		/// <summary>
		/// Updates the enabled states of the controls as in respect to the state of the logging rule.
		/// </summary>
		private void UpdateEnabledStates()
		{
			// Read through the DataStorageRule type, and nothing changes when the object is
			// missing.
			DataStorageRule storageRule = this.GetObject<DataStorageRule>();
			if (storageRule != null)
			{
				// False only when bits 1 and 4 are both set. For example, 5 or 133 give false,
				// while 1 or 128 give true.
				bool isFileEnabled = ((int)storageRule.ActivationState & 5) != 5;
				UpdateEnabledState(m_lblState, isFileEnabled);
				UpdateEnabledState(m_bxState, isFileEnabled);

				// Requires bit 128. For example, 133 gives true and 5 gives false.
				var isRuleEnabled = ((int)storageRule.ActivationState & 128) == 128;
				UpdateEnabledState(m_txtName, isRuleEnabled);
				UpdateEnabledState(m_lblName, isRuleEnabled);
				UpdateEnabledState(m_pvbDeltaValueFrequency, isRuleEnabled);
				UpdateEnabledState(m_lblDeltaValueFrequency, isRuleEnabled);
				UpdateEnabledState(m_lblLoggingRate, isRuleEnabled);
				UpdateEnabledState(m_cbxLoggingRate, isRuleEnabled);
				UpdateEnabledState(m_pvbDeltaValueFDR, isRuleEnabled);
				UpdateEnabledState(m_lblDeltaValueFDR, isRuleEnabled);
				UpdateEnabledState(m_txtDescription, isRuleEnabled);
				UpdateEnabledState(m_lblDescription, isRuleEnabled);

				UpdateEnabledState(m_ckbCondition, isRuleEnabled);
				// The condition check cascades: the condition box and both time checkboxes need
				// the rule enabled and the condition checked. Each time span box also needs its
				// own checkbox, so an unchecked timeout disables only m_tsbTimeout.
				var isConditionEnabled = isRuleEnabled && m_ckbCondition.Checked;
				UpdateEnabledState(m_bxCondition, isConditionEnabled);
				UpdateEnabledState(m_ckbTimeDelay, isConditionEnabled);
				UpdateEnabledState(m_ckbTimeout, isConditionEnabled);
				UpdateEnabledState(m_tsbTimeDelay, isConditionEnabled && m_ckbTimeDelay.Checked);
				UpdateEnabledState(m_tsbTimeout, isConditionEnabled && m_ckbTimeout.Checked);
			}
		}

		/// <summary>
		/// Wired to all three checkboxes in the designer, so toggling any of them re-evaluates the
		/// whole cascade.
		/// </summary>
		private void OnEnabledCheckedChanged(object sender, EventArgs e)
		{
			UpdateEnabledStates();
		}

		/// <summary>
		/// Fired by the state watcher when the bound IsDisabled value changes.
		/// </summary>
		private void OnEnabledValueChanged(IBindable sender, BindableValueChangedArgs args)
		{
			UpdateEnabledStates();
		}

		#endregion
	}
}
