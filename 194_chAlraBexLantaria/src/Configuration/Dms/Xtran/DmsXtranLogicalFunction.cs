/*
 * Abstract base for the basic and advanced Xtran logical functions, providing the persistence
 * definition both chain to and the module accessors typed for Xtran modules. Its validation
 * requires FunctionId to be unique among the active logical functions of the same Xtran module.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranLogicalFunction : DmsLogicalFunction
	{
		public static readonly PersistedElementDefinition<DmsXtranLogicalFunction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranLogicalFunction>(
			"DmsXtranLogicalFunction",
			new IPropertyDefinition<DmsXtranLogicalFunction>[0],
			DmsLogicalFunction.PersistanceDefinition,
			null);

		[DependsOnProperty(nameof(Parent))]
		public DmsXtranModule ConcreteModule => GetValue<DmsXtranModule>();

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected DmsXtranLogicalFunction()
		{
		}

		protected DmsXtranLogicalFunction(Guid id) : base(id)
		{
		}

		/// <summary>
		/// The cast uses as, so a module of a type other than T yields null instead of throwing.
		/// </summary>
		protected override T GetModule<T>()
		{
			return Module as T;
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);

			// Candidates come from ConcreteModule.LogicalFunctions filtered to active ones, so two
			// inactive functions may share an id without an error.
			this.ValidateProperty(f => f.FunctionId, ValidationResultLevel.ActivationError,
				      DmsValidationResultMessageProvider.NotUniqueOnModuleActiveOnes,
				      "NotUniqueOnModuleActiveOnes",
				      new UniqueValidator<DmsXtranLogicalFunction, int>(f => f.ConcreteModule.LogicalFunctions, f => f.IsActive), results);
		}
	}
}
