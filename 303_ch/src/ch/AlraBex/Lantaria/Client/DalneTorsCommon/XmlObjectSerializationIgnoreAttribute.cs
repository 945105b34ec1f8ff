namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public sealed class XmlObjectSerializationIgnoreAttribute : Attribute
	{
	}
}
