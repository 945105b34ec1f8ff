/*
 * Checks that the unit selected in formula input settings belongs to the physical quantity of
 * every static data entity the settings' path resolves to. The targets are found from each common
 * node of the closest condition formula owner, using its displayed node types and configuration
 * view. Targets that are unresolved or not static data entities are skipped, so they cannot make
 * the rule fail.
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

public class PathDataEntityAreCompatibleWithUnitRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	private readonly Func<T, Unit> _unitGetter;

	public PathDataEntityAreCompatibleWithUnitRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Expression<Func<T, Unit>> unitGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.PathOnlyHaveCompatibleUnits, valueGetter, isApplicable, propertyChainGetterOverride)
	{
		// Compiled once at construction; each validation only invokes the delegate.
		_unitGetter = unitGetter.Compile();
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string path = ValueGetter.Invoke(validable);
		IConditionFormulaOwner? parentOwner = validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>();

		IEnumerable<ConfigurationNodeType> configurationNodeTypes = parentOwner.GetDisplayedNodeTypes();
		ConfigurationView configurationView = parentOwner.GetConfigurationView();

		// One lookup per common node: the first target matching the path. OfType removes null and
		// non-static results.
		IEnumerable<IStaticDataEntity?> dataEntities = parentOwner.GetCommonNodes()
			.Select(n => HierachicalPathHelper.FindFirstTargetNodeFromPath(n, path, configurationNodeTypes, configurationView))
			.OfType<IStaticDataEntity>();

		var unit = _unitGetter.Invoke(validable);

		// Example: unit "bar" with targets whose quantities list {bar, Pa} and {°C} fails on the
		// second. With no targets, All is true and the rule passes.
		if (!dataEntities.All(e => e.PhysicalQuantity.Units.Contains(unit)))
		{
			error = GenerateResult(validable);
			return false;
		}

		error = null;
		return true;
	}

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
