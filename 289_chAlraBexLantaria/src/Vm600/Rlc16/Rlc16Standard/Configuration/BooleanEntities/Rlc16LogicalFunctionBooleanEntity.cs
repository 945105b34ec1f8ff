using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Rlc16;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.BooleanEntities;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.BooleanEntities
{
	public class Rlc16LogicalFunctionBooleanEntity : Rlc16BooleanEntity
	{
		public static readonly PersistedElementDefinition<Rlc16LogicalFunctionBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Rlc16LogicalFunctionBooleanEntity>(nameof(Rlc16LogicalFunctionBooleanEntity), Array.Empty<IPropertyDefinition<Rlc16LogicalFunctionBooleanEntity>>(), (Guid id) => new Rlc16LogicalFunctionBooleanEntity(id), Rlc16BooleanEntity.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16LogicalFunctionBooleanEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Rlc16LogicalFunction LogicalFunction => Parent as Rlc16LogicalFunction;

		public override string TypeName => Localization.Packages.Vm600.LogicalFunction.LogicalFunctionOutput;

		public override string Name
		{
			get
			{
				if (LogicalFunction == null)
				{
					return null;
				}
				return LogicalFunction.Name + " " + Localization.Packages.Vm600.LogicalFunction.Output;
			}
		}

		public override IDevice Device => LogicalFunction?.Device;

		public Rlc16LogicalFunctionBooleanEntity()
		{
		}

		public Rlc16LogicalFunctionBooleanEntity(Guid id)
			: base(id)
		{
		}
	}
}
