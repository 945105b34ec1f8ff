using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Rlc16;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Sil.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Rlc16
{
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.Base), "LogicalFunction_Name")]
	public class Rlc16SilLogicalFunction : Rlc16LogicalFunction
	{
		public static readonly PersistedElementDefinition<Rlc16SilLogicalFunction> PersistanceDefinition = new PersistedElementDefinition<Rlc16SilLogicalFunction>(nameof(Rlc16SilLogicalFunction), new IPropertyDefinition<Rlc16SilLogicalFunction>[0], id => new Rlc16SilLogicalFunction(id), Rlc16LogicalFunction.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Rlc16ConfigurationNodeTypeProvider.Rlc16SilLogicalFunction;

		public Rlc16SilDevice Device => (Slot as IConfigurationNodeChild)?.Parent as Rlc16SilDevice;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public Rlc16SilLogicalFunction()
		{
		}

		public Rlc16SilLogicalFunction(Guid id)
			: base(id)
		{
		}
	}
}
