namespace ch.AlraBex.Lantaria
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class UndisplayableOnExportAttribute : Attribute
	{
	}
}
