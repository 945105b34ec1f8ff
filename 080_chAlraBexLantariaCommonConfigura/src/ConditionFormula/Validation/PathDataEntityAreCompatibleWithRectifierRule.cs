/*
 * Checks that the rectifier chosen in formula input settings fits every static data entity the
 * settings' path points to. The path is resolved from each common node of the closest condition
 * formula owner, using that owner's displayed node types and configuration view. Only resolved
 * targets that are static data entities are compared; unresolved paths and other node kinds are
 * ignored. With no rectifier chosen, no target may carry a measured-data rectifier. With one
 * chosen, every target must carry one whose compatible list contains it.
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

public class PathDataEntityAreCompatibleWithRectifierRule<T> : ValidationRule<T, string> where T : FormulaInputSettings
{
	private readonly Func<T, Rectifier?> _rectifierGetter;

	/// <summary>
	/// The error text is always the localized PathOnlyHaveCompatibleRectifiers message.
	/// </summary>
	public PathDataEntityAreCompatibleWithRectifierRule(ValidationResultLevel level, Expression<Func<T, string>> valueGetter, Expression<Func<T, Rectifier?>> rectifierGetter, Func<T, bool>? isApplicable = null, Expression<Func<T, object>>? propertyChainGetterOverride = null) : base(level, (_) => DiagnosticRule.PathOnlyHaveCompatibleRectifiers, valueGetter, isApplicable, propertyChainGetterOverride)
	{
		// Compiled once at construction so that each validation only invokes a delegate.
		_rectifierGetter = rectifierGetter.Compile();
	}

	public override bool Validate(T validable, ValidationContext validationContext, out ValidationResult? error)
	{
		string path = ValueGetter.Invoke(validable);
		IConditionFormulaOwner? parentOwner = validable.FindClosestParentOwnerOfType<IConditionFormulaOwner>();

		IEnumerable<ConfigurationNodeType> configurationNodeTypes = parentOwner.GetDisplayedNodeTypes();
		ConfigurationView configurationView = parentOwner.GetConfigurationView();

		// OfType drops nulls and non-static nodes, so a path that resolves to nothing on some node
		// adds no entry to check.
		IEnumerable<IStaticDataEntity?> dataEntities = parentOwner.GetCommonNodes()
			.Select(n => HierachicalPathHelper.FindFirstTargetNodeFromPath(n, path, configurationNodeTypes, configurationView))
			.OfType<IStaticDataEntity>();

		var rectifier = _rectifierGetter.Invoke(validable);

		// Example: entities E1 with a rectifier and E2 without. With no rectifier chosen, Any
		// finds E1 and the rule fails. With rectifier R chosen, E2 fails the All check. With no
		// entities at all, both checks pass.
		if (rectifier == null)
		{
			if (dataEntities.Any(e => e.MeasuredDataRectifier != null))
			{
				error = GenerateResult(validable);
				return false;
			}
		}
		else if (!dataEntities.All(e => e.MeasuredDataRectifier != null && e.MeasuredDataRectifier.CompatibleRectifiers.Contains(rectifier)))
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
