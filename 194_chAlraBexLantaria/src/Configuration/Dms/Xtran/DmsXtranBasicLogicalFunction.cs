/*
 * Defines the basic kind of Xtran logical function, which accepts function ids 0 through 3 and
 * decides which boolean entities may feed it. Alarm entities and most validity flag entities
 * qualify when their scalar component's data entity is processed on this function's module, and
 * sensor-ok check entities qualify when their input channel is on the module. Validation adds an
 * id check and a cap of 64 active inputs on top of the inherited checks.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public class DmsXtranBasicLogicalFunction : DmsXtranLogicalFunction
	{
		public static readonly int[] FunctionIds = [0, 1, 2, 3];

		public static readonly PersistedElementDefinition<DmsXtranBasicLogicalFunction> PersistanceDefinition = new("DmsXtranBasicLogicalFunction", [], (id) => new DmsXtranBasicLogicalFunction(id),
			DmsXtranLogicalFunction.PersistanceDefinition, null);

		protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranBasicLogicalFunction;

		public override LogicalFunctionType LogicalFunctionType => LogicalFunctionType.BasicLogicalFunctions;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string TypeName => Properties.Resources.DmsBasicLogicalFunction_TypeName;
		public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
		{
			IDmsScalarComponent input;

			// The alarm and general validity-flag branches only pick the scalar component; the
			// module comparison after the chain decides their result.
			if (booleanEntity is DmsAlarmBooleanEntity alarmBooleanEntity)
			{
				input = alarmBooleanEntity.ScalarComponent;
			}
			else if (booleanEntity is ValidityFlagBooleanEntity validityFlagBooleanEntity
				&& (validityFlagBooleanEntity.Flag == DmsDataFlags.Reserved
				|| validityFlagBooleanEntity.Flag == DmsDataFlags.AnalogHpFilterPhaseCompensated))
			{
				// Reserved and AnalogHpFilterPhaseCompensated are refused here, before the general
				// flag branch below could accept them.
				return false;
			}
			else if (booleanEntity is ValidityFlagBooleanEntity validityFlagBooleanEntity2
				&& validityFlagBooleanEntity2.Flag != DmsDataFlags.SensorNotOk
				&& validityFlagBooleanEntity2.Flag != DmsDataFlags.SensorNotOkAux
				&& validityFlagBooleanEntity2.Flag != DmsDataFlags.Stabilization)
			{
				// Reached for every other flag except SensorNotOk, SensorNotOkAux and
				// Stabilization, which this branch does not accept.
				input = ((ValidityFlagBooleanEntity)booleanEntity).ScalarComponent;
			}
			else if (booleanEntity is DmsXtranSensorOkCheckBooleanEntity dmsXtranSensorOkCheckBooleanEntity
				&& dmsXtranSensorOkCheckBooleanEntity.InputChannel.Module == Module)
			{
				// This compares modules with == rather than Equals, so it is reference equality
				// unless the module type overloads the operator.
				return true;
			}
			else
			{
				// Any other entity type, including the three excluded flags, ends up here.
				return false;
			}

			return Equals(input.DataEntity.ProcessingBlock.Module, Module);
		}

		public DmsXtranBasicLogicalFunction()
		{
		}

		public DmsXtranBasicLogicalFunction(Guid id) : base(id)
		{
		}
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			this.ValidateProperty(f => f.FunctionId, ValidationResultLevel.ActivationError, "IllegalLogicalFunctionFunctionId", new EnumerationValidator<DmsXtranBasicLogicalFunction, int>(FunctionIds), results);
			// The predicate skips null entries, so only non-null active inputs count toward the
			// limit of 64.
			this.ValidateProperty(f => f.Inputs.Select(i => i.BooleanEntity), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.XtranLogicalFunctionActiveMaxInputsCount, "XtranLogicalFunctionActiveMaxInputsCount", new CountValidator<DmsLogicalFunction, IBooleanEntity>(ComparisonOperator.LessOrEqual, 64, booleanEntity => booleanEntity != null && booleanEntity.IsActive), results);
		}
	}
}
