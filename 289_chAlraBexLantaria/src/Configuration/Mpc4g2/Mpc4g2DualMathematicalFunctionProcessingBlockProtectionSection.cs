/*
 * Models the protection section of a dual-channel processing block that combines two measurements,
 * A and B, with a selectable mathematical function into one result data entity. A and B are
 * resolved through the X and Y slots of the owning dual channel. Property values are read and
 * written through string keys, which the static constructor registers for persistence and
 * HandleAfterNewValueSet uses to react to changes. The display-range methods derive the result's
 * min and max from the A and B ranges according to Function. Validation requires both measurements
 * on the same module with matching unit groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using MathematicalFunctionTexts = ch.AlraBex.Lantaria.Localization.Packages.Common.MathematicalFunction;
using Vm600BaseTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection, IMpc4g2SpeedReferenceOwner, ISpeedReferenceOwner
{
	public static readonly PersistedElementDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection> PersistanceDefinition;

	protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// The activation state is derived from this section's disabled flag together with measurement
	/// A, measurement B and the parent node.
	/// </summary>
	public override ActivationState ActivationState => DetermineActivationState(base.IsDisabled, [DataEntityA, DataEntityB, Parent]);

	/// <summary>
	/// Always returns the localized protection text; assignments are ignored.
	/// </summary>
	public override string Name
	{
		get
		{
			return Lantaria.Vm600.Properties.Resources.Protection;
		}
		set
		{
		}
	}

	public Mpc4g2MathFunctionDataEntity ResultDataEntity
	{
		get
		{
			return GetValue<Mpc4g2MathFunctionDataEntity>("2C92E57F-B6D3-4220-B1C2-0F32DCC55065");
		}
		set
		{
			SetValue(value, "EA42C6A1-381F-486c-8CFD-9FD4DE9BE9BE");
		}
	}

	[LocalizedDisplayName(typeof(MathematicalFunctionTexts), "Function")]
	public MathematicalFunction Function
	{
		get
		{
			return GetValue<MathematicalFunction>("1C48130F-FC66-4202-9C1F-ABE7BA7C5562");
		}
		set
		{
			SetValue(value, "660F64B9-D83F-4e73-87B3-35193BCB31E2");
		}
	}

	/// <summary>
	/// Resolves to the processing block in the X slot of the owning dual channel; null when the
	/// owning channel is not a Mpc4g2DualChannel or the slot or its object is empty.
	/// </summary>
	public Mpc4g2SingleProcessingBlock? ProcessingBlockA => (Mpc4g2SingleProcessingBlock?)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock;

	/// <summary>
	/// Same as ProcessingBlockA, but reads the Y slot of the dual channel.
	/// </summary>
	public Mpc4g2SingleProcessingBlock? ProcessingBlockB => (Mpc4g2SingleProcessingBlock?)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock;

	[LocalizedDisplayName(typeof(MathematicalFunctionTexts), "MeasurementA")]
	public IMpc4g2StaticDataEntity DataEntityA
	{
		get
		{
			return GetValue<IMpc4g2ScalarDataEntity>("0724104B-9ACA-4bf0-BA8A-D6086F915DF1");
		}
		set
		{
			SetValue(value, "5c6ee07e-d3ab-40f7-960a-176f32676897");
		}
	}

	[LocalizedDisplayName(typeof(MathematicalFunctionTexts), "MeasurementB")]
	public IMpc4g2StaticDataEntity DataEntityB
	{
		get
		{
			return GetValue<IMpc4g2ScalarDataEntity>("adfc1240-e579-4640-83db-7509fb62a0b7");
		}
		set
		{
			SetValue(value, "0EB8981A-9F0F-4a61-8C3C-ACF0B7F21941");
		}
	}

	/// <summary>
	/// Only the result data entity is exposed; the getter builds a new collection on each call.
	/// </summary>
	public override LantariaObservableCollection<IDataEntity> StaticDataEntities
	{
		get
		{
			return GetStaticDataEntities();
		}
		set
		{
			// Keeps only the first Mpc4g2MathFunctionDataEntity in the assigned collection, so a
			// null collection, or one without such an entity, sets the result to null.
			ResultDataEntity = (value?.OfType<Mpc4g2MathFunctionDataEntity>().FirstOrDefault());
		}
	}

	public Mpc4g2DualSensorNokCheckBooleanEntity SensorNotOkCheckBooleanEntity
	{
		get
		{
			return GetValue<Mpc4g2DualSensorNokCheckBooleanEntity>("cb278cf1-6c8b-440a-9f2e-83b48c76aadc");
		}
		set
		{
			SetValue(value, "6621f4d7-d573-46ad-ab69-1a66e0b9fea8");
		}
	}

	/// <summary>
	/// Takes the speed reference from block A's protection section when it is a speed reference
	/// owner and has one, otherwise from block B's section.
	/// </summary>
	public IMpc4g2ScalarDataEntity? SpeedReference => ((ProcessingBlockA?.GetProtectionSection() as IMpc4g2SpeedReferenceOwner)?.SpeedReference ?? (ProcessingBlockB?.GetProtectionSection() as IMpc4g2SpeedReferenceOwner)?.SpeedReference) ?? null;

	/// <summary>
	/// Sets up a new section with an auto-named result on output number 0, the Sum function and a
	/// fresh sensor-not-OK check entity.
	/// </summary>
	protected Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection()
	{
		ResultDataEntity = new Mpc4g2MathFunctionDataEntity
		{
			IsAutoNaming = true,
			MeasurementOutputNumber = 0
		};
		Function = MathematicalFunction.Sum;
		SensorNotOkCheckBooleanEntity = new Mpc4g2DualSensorNokCheckBooleanEntity();
	}

	/// <summary>
	/// Creates none of the defaults of the parameterless constructor; the properties keep the base
	/// class state until they are set.
	/// </summary>
	protected Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection(Guid id)
		: base(id)
	{
	}

	/// <summary>
	/// Ignores the dataEntity argument: for the Main dimension it takes measurement A's quantity,
	/// falling back to B's (which may be null) only when A is null; every other dimension yields
	/// null.
	/// </summary>
	public override PhysicalQuantity? GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
	{
		PhysicalQuantity result;
		if (dimension == ScalarComponentDimension.Main)
		{
			PhysicalQuantity physicalQuantity;
			if (DataEntityA != null)
			{
				physicalQuantity = DataEntityA!.PhysicalQuantity;
			}
			else
			{
				IAlarmsOwner? dataEntityB = DataEntityB;
				physicalQuantity = dataEntityB?.PhysicalQuantity;
			}
			result = physicalQuantity;
		}
		else
		{
			result = null;
		}
		return result;
	}

	public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
	{
		Mpc4g2ConfigurationSection.AddEntityToDictionary(entities, ResultDataEntity);
	}

	public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
	{
	}

	/// <summary>
	/// Adds four activation-error rules on top of the base rules. Blocks A and B must sit on the
	/// same device, checked only when both exist. A and B must each be set. Their physical
	/// quantities must share a unit group, checked only when both are set.
	/// </summary>
	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet validationRules = base.GetValidationRules();
		List<IValidationRule> list;
		// list and list2 refer to the same list.
		List<IValidationRule> list2 = (list = new List<IValidationRule>());
		list.AddRange(new IValidationRule[4]
		{
			new EqualsValidationRule<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, Guid>(ValidationResultLevel.ActivationError, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.ProcessingBlockA.Device.Id, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.ProcessingBlockB.Device.Id, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection _) => Vm600BaseTexts.ProcessingBlocksMustResideOnSameModuleValidation, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.ProcessingBlockA != null && s.ProcessingBlockB != null),
			new IsNotNullValidationRule<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, IMpc4g2StaticDataEntity>(ValidationResultLevel.ActivationError, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.DataEntityA),
			new IsNotNullValidationRule<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, IMpc4g2StaticDataEntity>(ValidationResultLevel.ActivationError, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.DataEntityB),
			new EqualsValidationRule<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, UnitsGroup>(ValidationResultLevel.ActivationError, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.DataEntityA.PhysicalQuantity.UnitsGroup, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.DataEntityB.PhysicalQuantity.UnitsGroup, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection _) => Vm600BaseTexts.MeasurementMustHaveSameUnitGroupValidation, (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection s) => s.DataEntityA != null && s.DataEntityB != null)
		});
		return new ValidationRuleSet(GetType(), list2, validationRules);
	}

	/// <summary>
	/// Computes the result's upper display bound from A's maximum and B's maximum and minimum,
	/// expressed in A's unit after converting B's values. Subtraction pairs A's maximum with B's
	/// minimum, because that gives the largest difference. Example: A max 10, B max 5, B min 2
	/// yields Sum 15, Substraction 8, Min 5, Max 10. The parameters are not used.
	/// </summary>
	public override PhysicalValue? GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		PhysicalValue? physicalValue = DataEntityA?.MaxFullDisplayValue;
		PhysicalValue? physicalValue2 = DataEntityB?.MaxFullDisplayValue;
		PhysicalValue? physicalValue3 = DataEntityB?.MinFullDisplayValue;
		// Any missing value or unit, or any unit group that differs from A's, makes the bound
		// unknown.
		if ((physicalValue?.Unit) == null || (physicalValue2?.Unit) == null || (physicalValue3?.Unit) == null || !physicalValue.Unit.UnitsGroup.Equals(physicalValue2.Unit.UnitsGroup) || !physicalValue.Unit.UnitsGroup.Equals(physicalValue3.Unit.UnitsGroup))
		{
			return null;
		}
		Unit unit = physicalValue.Unit;
		switch (Function)
		{
		// An undefined function has no range, and an unlisted enum value throws.
		case MathematicalFunction.Undefined:
			return null;
		case MathematicalFunction.Sum:
		// The RMS variants share the plain sum and difference bounds.
		case MathematicalFunction.RmsSum:
			return new PhysicalValue(physicalValue.Value + physicalValue2.ConvertValueTo(unit), unit, true);
		case MathematicalFunction.Substraction:
		case MathematicalFunction.RmsSubstraction:
			return new PhysicalValue(physicalValue.Value - physicalValue3.ConvertValueTo(unit), unit, true);
		case MathematicalFunction.Min:
			return new PhysicalValue(Math.Min(physicalValue.Value, physicalValue2.ConvertValueTo(unit)), unit, true);
		case MathematicalFunction.Max:
			return new PhysicalValue(Math.Max(physicalValue.Value, physicalValue2.ConvertValueTo(unit)), unit, true);
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Mirror of GetMaxFullDisplayValue for the lower bound. Subtraction pairs A's minimum with B's
	/// maximum. Example: A min 0, B min 1, B max 5 yields Sum 1, Substraction -5, Min 0, Max 1. The
	/// parameters are not used.
	/// </summary>
	public override PhysicalValue? GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
	{
		PhysicalValue? physicalValue = DataEntityA?.MinFullDisplayValue;
		PhysicalValue? physicalValue2 = DataEntityB?.MinFullDisplayValue;
		PhysicalValue? physicalValue3 = DataEntityB?.MaxFullDisplayValue;
		// The same null and unit-group checks as for the maximum apply, here to A's minimum and
		// B's minimum and maximum.
		if ((physicalValue?.Unit) == null || (physicalValue2?.Unit) == null || (physicalValue3?.Unit) == null || !physicalValue.Unit.UnitsGroup.Equals(physicalValue2.Unit.UnitsGroup) || !physicalValue.Unit.UnitsGroup.Equals(physicalValue3.Unit.UnitsGroup))
		{
			return null;
		}
		Unit unit = physicalValue.Unit;
		switch (Function)
		{
		case MathematicalFunction.Undefined:
			return null;
		case MathematicalFunction.Sum:
		case MathematicalFunction.RmsSum:
			return new PhysicalValue(physicalValue.Value + physicalValue2.ConvertValueTo(unit), unit, true);
		case MathematicalFunction.Substraction:
		case MathematicalFunction.RmsSubstraction:
			return new PhysicalValue(physicalValue.Value - physicalValue3.ConvertValueTo(unit), unit, true);
		case MathematicalFunction.Min:
			return new PhysicalValue(Math.Min(physicalValue.Value, physicalValue2.ConvertValueTo(unit)), unit, true);
		case MathematicalFunction.Max:
			return new PhysicalValue(Math.Max(physicalValue.Value, physicalValue2.ConvertValueTo(unit)), unit, true);
		default:
			throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// The result entity is added only when present; the sensor-not-OK check entity is added
	/// unconditionally.
	/// </summary>
	protected override void GetChildren(List<IConfigurationNode> children)
	{
		if (ResultDataEntity != null)
		{
			children.Add(ResultDataEntity);
		}
		children.Add(SensorNotOkCheckBooleanEntity);
	}

	/// <summary>
	/// Runs the base handling first, then reacts by property key. A change to measurement A,
	/// measurement B or the function refreshes the default name of an auto-named result. A change
	/// to the result entity moves it within the inherited DataEntities collection. Any other key
	/// returns after the base handling.
	/// </summary>
	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		if (!(propertyName == "0724104B-9ACA-4bf0-BA8A-D6086F915DF1") && !(propertyName == "adfc1240-e579-4640-83db-7509fb62a0b7") && !(propertyName == "1C48130F-FC66-4202-9C1F-ABE7BA7C5562"))
		{
			if (!(propertyName == "2C92E57F-B6D3-4220-B1C2-0F32DCC55065"))
			{
				return;
			}
			// The replaced result is removed before the new one is added, so the collection holds
			// the current result rather than both.
			if (previousValue is Mpc4g2MathFunctionDataEntity dataEntity)
			{
				base.DataEntities.RemoveItem(dataEntity);
			}
			if (newValue is Mpc4g2MathFunctionDataEntity dataEntity2)
			{
				base.DataEntities.AddItem(dataEntity2);
			}
		}
		else
		{
			// Only auto-named results are renamed; a manually named result keeps its name.
			if (ResultDataEntity?.IsAutoNaming ?? false)
			{
				ResultDataEntity!.HandleDefaultNameChanged();
			}
		}
	}

	/// <summary>
	/// Returns a collection with just the result entity, or an empty one when there is no result.
	/// </summary>
	private LantariaObservableCollection<IDataEntity> GetStaticDataEntities()
	{
		if (ResultDataEntity == null)
		{
			return new LantariaObservableCollection<IDataEntity>();
		}
		LantariaObservableCollection<IDataEntity> lantariaObservableCollection = new LantariaObservableCollection<IDataEntity>();
		lantariaObservableCollection.Add(ResultDataEntity);
		return lantariaObservableCollection;
	}

	/// <summary>
	/// Builds the persistence definition for the five keyed properties, chained to the base
	/// section's definition. The same key strings are compared in HandleAfterNewValueSet, so the
	/// two must stay in step.
	/// </summary>
	static Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection()
	{
		string name = "Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection";
		IPropertyDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection>[] properties = new IPropertyDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection>[5]
		{
			new ObjectDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, MathematicalFunction>("1C48130F-FC66-4202-9C1F-ABE7BA7C5562", (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section) => section.Function, delegate(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section, MathematicalFunction function)
			{
				section.Function = function;
			}, true),
			new ObjectDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, IMpc4g2StaticDataEntity>("0724104B-9ACA-4bf0-BA8A-D6086F915DF1", (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section) => section.DataEntityA, delegate(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section, IMpc4g2StaticDataEntity dataEntityA)
			{
				section.DataEntityA = dataEntityA;
			}, false),
			new ObjectDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, IMpc4g2StaticDataEntity>("adfc1240-e579-4640-83db-7509fb62a0b7", (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section) => section.DataEntityB, delegate(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section, IMpc4g2StaticDataEntity dataEntityB)
			{
				section.DataEntityB = dataEntityB;
			}, false),
			new ObjectDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, Mpc4g2MathFunctionDataEntity>("2C92E57F-B6D3-4220-B1C2-0F32DCC55065", (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section) => section.ResultDataEntity, delegate(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section, Mpc4g2MathFunctionDataEntity resultDataEntity)
			{
				section.ResultDataEntity = resultDataEntity;
			}, true),
			new ObjectDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection, Mpc4g2DualSensorNokCheckBooleanEntity>("cb278cf1-6c8b-440a-9f2e-83b48c76aadc", (Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section) => section.SensorNotOkCheckBooleanEntity, delegate(Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection section, Mpc4g2DualSensorNokCheckBooleanEntity dualSensorNotOkCheckBooleanEntity)
			{
				section.SensorNotOkCheckBooleanEntity = dualSensorNotOkCheckBooleanEntity;
			}, true)
		};
		// The base definition passed here lets inherited properties persist along with the ones
		// listed above.
		PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection>(name, properties, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);
	}
}
