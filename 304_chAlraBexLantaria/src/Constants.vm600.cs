namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string BadNodeServiceType = "The network service type is not supported by this node.";
	}
}
