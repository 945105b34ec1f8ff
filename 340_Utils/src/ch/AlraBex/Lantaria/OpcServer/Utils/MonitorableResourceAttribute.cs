namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class MonitorableResourceAttribute : Attribute
	{
	}
}
