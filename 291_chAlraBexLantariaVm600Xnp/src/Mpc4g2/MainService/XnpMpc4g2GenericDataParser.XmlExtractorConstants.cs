namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	public partial class XnpMpc4g2GenericDataParser
	{
		private const string LANTARIA_XML_EXTRACTOR_DATA = "dbe:Data";

		private const string LANTARIA_XML_EXTRACTOR_TYPE = "/dbe:Value";
	}
}
