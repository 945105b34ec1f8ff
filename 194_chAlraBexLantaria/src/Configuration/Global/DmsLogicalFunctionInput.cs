using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Global
{
	public class DmsLogicalFunctionInput : ConfigurationNodeChild, IDefinedObject
	{
		public static readonly PersistedElementDefinition<DmsLogicalFunctionInput> PersistanceDefinition = new PersistedElementDefinition<DmsLogicalFunctionInput>("DmsLogicalFunctionInput", new IPropertyDefinition<DmsLogicalFunctionInput>[]
		{
			new ObjectDefinition<DmsLogicalFunctionInput, IBooleanEntity>("BooleanEntity", i => i.BooleanEntity, (i, v) => i.BooleanEntity = v, true),
			new ObjectDefinition<DmsLogicalFunctionInput, bool>("Inverted", i => i.Inverted, (i, v) => i.Inverted = v, true)
		}, () => new DmsLogicalFunctionInput());

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public IBooleanEntity BooleanEntity
		{
			get => GetValue<IBooleanEntity>(nameof(BooleanEntity));
			set => SetValue(value, nameof(BooleanEntity));
		}

		public bool Inverted
		{
			get => GetValue<bool>(nameof(Inverted));
			set => SetValue(value, nameof(Inverted));
		}

		public DmsLogicalFunctionInput Clone()
		{
			return new DmsLogicalFunctionInput
			{
				BooleanEntity = BooleanEntity,
				Inverted = Inverted
			};
		}
	}
}
