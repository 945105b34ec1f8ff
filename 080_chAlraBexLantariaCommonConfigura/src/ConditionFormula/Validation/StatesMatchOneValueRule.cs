/*
 * Checks that the state name in formula input settings exists as an active state in every common
 * node that owns a machine states container. The common nodes come from the closest condition
 * formula owner.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;

public class StatesMatchOneValueRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	public StatesMatchOneValueRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.StateMatchOneAndOnlyOneEntity, valueGetter, isApplicable, propertyChainGetterOverride)
	{
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string state = ValueGetter.Invoke(validable);

		// Common nodes that do not implement IMachineStatesContainerOwner are skipped. If none do,
		// the loop does not run and the rule passes.
		foreach (IMachineStatesContainerOwner parentOwner in validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>().GetCommonNodes().OfType<IMachineStatesContainerOwner>())
		{
			// Passes a node when at least one active state has exactly this name. Inactive states
			// with the name do not count.
			if (!parentOwner.MachineStatesContainer.GetStateEntities().Where(e => e.IsActive).Any(ew => ew.Name.Equals(state)))
			{
				error = GenerateResult(validable);
				return false;
			}
		}

		error = null;
		return true;
	}
}
