namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class CustomObjectTypeAttribute : Attribute
	{
		public string CustomObjectType { get; }

		public CustomObjectTypeAttribute(string customObjectType)
		{
			CustomObjectType = customObjectType;
		}
	}
}
