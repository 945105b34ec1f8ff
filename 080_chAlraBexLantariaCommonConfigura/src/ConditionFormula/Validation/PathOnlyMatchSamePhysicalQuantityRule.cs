/*
 * Checks that the path in formula input settings points to data entities of one and the same
 * physical quantity across all common nodes of the closest condition formula owner. The first
 * common node supplies the reference quantity, and each remaining node must resolve to an equal
 * quantity. The private helper turns a path lookup into a quantity, giving null when the first
 * target is missing or is not a data entity. Any null result fails the rule.
 */
using System;
using System.Collections.Generic;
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

public class PathOnlyMatchSamePhysicalQuantityRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	public PathOnlyMatchSamePhysicalQuantityRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.PathOnlyMatchSamePhysicalQuantity, valueGetter, isApplicable, propertyChainGetterOverride)
	{
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string path = ValueGetter.Invoke(validable);
		IConditionFormulaOwner? ownerFormulaOwner = validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>();

		IEnumerable<ConfigurationNodeType> configurationNodeTypes = ownerFormulaOwner.GetDisplayedNodeTypes();
		ConfigurationView configurationView = ownerFormulaOwner.GetConfigurationView();

		IEnumerable<IConfigurationNode> ownerNodes = ownerFormulaOwner.GetCommonNodes();
		// With zero or one common node there is nothing to compare, so the rule passes without
		// resolving the path at all.
		if (ownerNodes.Count() <= 1)
		{
			error = null;
			return true;
		}

		IConfigurationNode firstNode = ownerNodes.First();

		// A first node whose path does not lead to a data entity fails at once, since there is no
		// reference to compare against.
		PhysicalQuantity? referencePhysicalQuantity = GetMeasurementPhysicalQuantity(firstNode, path, configurationNodeTypes, configurationView);
		if (referencePhysicalQuantity == null)
		{
			error = GenerateResult(validable);
			return false;
		}

		// Example: targets with quantities Temperature, Temperature, Pressure fail on the third
		// node. Temperature, Temperature passes.
		foreach (IConfigurationNode node in ownerNodes.Skip(1))
		{
			PhysicalQuantity? currentPhysicalQuantity = GetMeasurementPhysicalQuantity(node, path, configurationNodeTypes, configurationView);
			// Compared with Equals, so the outcome depends on PhysicalQuantity's equality.
			if (currentPhysicalQuantity == null || !referencePhysicalQuantity.Equals(currentPhysicalQuantity))
			{
				error = GenerateResult(validable);
				return false;
			}
		}

		error = null;
		return true;
	}

	/// <summary>
	/// Uses only the first matching target. A non-data-entity match counts as missing, just like no
	/// match.
	/// </summary>
	private PhysicalQuantity? GetMeasurementPhysicalQuantity(IConfigurationNode node, string path, IEnumerable<ConfigurationNodeType> configurationNodeTypes, ConfigurationView configurationView)
	{
		IDataEntity? dataEntity = HierachicalPathHelper.FindFirstTargetNodeFromPath(node, path, configurationNodeTypes, configurationView) as IDataEntity;

		if (dataEntity == null)
		{
			return null;
		}

		return dataEntity.PhysicalQuantity;
	}
}
