namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public sealed class XmcXmx : Xmc16, IXmcXmx
	{
		public static readonly XmcXmx Instance = new XmcXmx();

		private XmcXmx()
		{
		}
	}
}
