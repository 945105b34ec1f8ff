using System;

namespace ch.AlraBex.Lantaria.Common.Security.Attributes
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Enum, AllowMultiple = true, Inherited = false)]
	public sealed class ModifiedLantariaClassAttribute : Attribute
	{
		public LantariaVersion Version { get; }

		public LantariaModifierType ModifierType { get; }

		public string Description { get; }

		public ModifiedLantariaClassAttribute(LantariaVersion version, LantariaModifierType modifierType, string description)
		{
			Version = version;
			ModifierType = modifierType;
			Description = description;
		}
	}
}
