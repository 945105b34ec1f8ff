using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
	public class DeviceType : IEquatable<DeviceType>
	{
		public const string GLOBAL_RESOURCES_KEY = "deviceType";

		public static readonly DeviceType Unknown;
		public static readonly DeviceType Server;

		static DeviceType()
		{
			Unknown = new DeviceType(Guid.Empty);
			Server = new DeviceType(new Guid("E73D2E70-E9D2-480A-8E47-74ED10370CB7"));
		}

		public DeviceType(Guid identifier)
		{
			Identifier = identifier;
		}

		public Guid Identifier { get; }

		public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, Identifier, GlobalResourcesKeys.NAME)) ?? Identifier.ToString();

		internal static void Register()
		{
		}

		public bool Equals(DeviceType other)
		{
			if (other is null)
			{
				return false;
			}
			return Identifier.Equals(other.Identifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DeviceType);
		}

		public override int GetHashCode()
		{
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
