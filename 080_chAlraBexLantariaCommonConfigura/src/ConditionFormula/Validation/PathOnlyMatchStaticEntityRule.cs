/*
 * Checks that, from every common node of the closest condition formula owner, the first node
 * matched by the settings' path is a static data entity. The path is resolved with the owner's
 * displayed node types and configuration view. The first failing node stops the check, and an
 * owner with no common nodes passes.
 */
using System;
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

public class PathOnlyMatchStaticEntityRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	public PathOnlyMatchStaticEntityRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.PathOnlyMatchStaticEntity, valueGetter, isApplicable, propertyChainGetterOverride)
	{
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string path = ValueGetter.Invoke(validable);
		IConditionFormulaOwner? parentOwner = validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>();

		var configurationNodeTypes = parentOwner.GetDisplayedNodeTypes();
		var configurationView = parentOwner.GetConfigurationView();

		foreach (IConfigurationNode node in parentOwner.GetCommonNodes())
		{
			// The "is not" pattern also rejects a null result, so a path that matches nothing
			// fails the same way as one matching a non-static node.
			if (HierachicalPathHelper.FindFirstTargetNodeFromPath(node, path, configurationNodeTypes, configurationView) is not IStaticDataEntity)
			{
				error = GenerateResult(validable);
				return false;
			}
		}

		error = null;
		return true;
	}
}
