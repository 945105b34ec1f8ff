namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class PersistedTypeAttribute : Attribute
	{
		public string TypeKey { get; }

		public PersistedTypeAttribute(string typeKey)
		{
			TypeKey = typeKey;
		}
	}
}
