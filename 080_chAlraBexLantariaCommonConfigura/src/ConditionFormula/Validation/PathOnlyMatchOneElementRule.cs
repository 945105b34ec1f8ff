/*
 * Checks that the path in formula input settings resolves to exactly one node from each common
 * node of the closest condition formula owner. The owner's displayed node types and configuration
 * view decide how the path is resolved. The first node whose match count differs from one stops
 * the check with an error. An owner with no common nodes passes.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Validation;

public class PathOnlyMatchOneElementRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	public PathOnlyMatchOneElementRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.PathMatchExactlyOneElement, valueGetter, isApplicable, propertyChainGetterOverride)
	{
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string path = ValueGetter.Invoke(validable);
		IConditionFormulaOwner? parentOwner = validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>();

		var configurationNodeTypes = parentOwner.GetDisplayedNodeTypes();
		var configurationView = parentOwner.GetConfigurationView();

		// Each common node is checked on its own. A path matching one element under node A but two
		// under node B fails because of B.
		foreach (IConfigurationNode node in parentOwner.GetCommonNodes())
		{
			var nodes = HierachicalPathHelper.FindTargetNodesFromPath(node, path, configurationNodeTypes, configurationView);
			// Zero matches fail just as several matches do.
			if (nodes.Count() != 1)
			{
				error = GenerateResult(validable);
				return false;
			}
		}

		error = null;
		return true;
	}
}
