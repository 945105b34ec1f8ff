/*
 * Defines the advanced kind of Xtran logical function, which accepts function ids 4 and 5 and
 * takes its inputs only from basic logical functions on its own module. Validation runs the
 * inherited checks first, then adds activation errors for an id outside that set or for more than
 * four active inputs.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public class DmsXtranAdvancedLogicalFunction : DmsXtranLogicalFunction
	{
		/// <summary>
		/// Allowed FunctionId values, checked by the EnumerationValidator in ValidateNode; any
		/// other id, such as 2, yields an activation error.
		/// </summary>
		public static readonly int[] FunctionIds = [4, 5];

		public static readonly PersistedElementDefinition<DmsXtranAdvancedLogicalFunction> PersistanceDefinition = new("DmsXtranAdvancedLogicalFunction", [], (id) => new DmsXtranAdvancedLogicalFunction(id),
			DmsXtranLogicalFunction.PersistanceDefinition, null);

		protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranAdvancedLogicalFunction;

		public override LogicalFunctionType LogicalFunctionType => LogicalFunctionType.AdvancedLogicalFunctions;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override string TypeName => Properties.Resources.DmsAdvancedLogicalFunction_TypeName;

		public DmsXtranAdvancedLogicalFunction()
		{
		}

		public DmsXtranAdvancedLogicalFunction(Guid id) : base(id)
		{
		}

		public override bool IsSupportedForInput(IBooleanEntity booleanEntity)
		{
			var logicalFunctionBooleanEntity = booleanEntity as DmsLogicalFunctionBooleanEntity;

			// The null-conditional makes any entity that is not a DmsLogicalFunctionBooleanEntity
			// return false; an entity wrapping another advanced function is refused too, and a
			// basic one counts only when its function sits on this module.
			return logicalFunctionBooleanEntity?.ConfigurationNode is DmsXtranBasicLogicalFunction &&
				   Equals(Module, logicalFunctionBooleanEntity.LogicalFunction.Module);
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			this.ValidateProperty(f => f.FunctionId, ValidationResultLevel.ActivationError, "IllegalLogicalFunctionFunctionId", new EnumerationValidator<DmsXtranAdvancedLogicalFunction, int>(FunctionIds), results);
			// Only active inputs are counted: six inputs with four active pass, while a fifth
			// active input raises the error.
			this.ValidateProperty(f => f.Inputs.Select(i => i.BooleanEntity), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.XtranAdvancedLogicalFunctionActiveMaxInputsCount, "XtranAdvancedLogicalFunctionActiveMaxInputsCount", new CountValidator<DmsLogicalFunction, IBooleanEntity>(ComparisonOperator.LessOrEqual, 4, (i) => i.IsActive), results);
		}
	}
}
