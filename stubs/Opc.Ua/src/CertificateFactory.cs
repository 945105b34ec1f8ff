// Stands in for the OPC UA stack's certificate factory defaults (CertificateFactory).
namespace Opc.Ua
{
	public static class CertificateFactory
	{
		public static readonly ushort DefaultLifeTime = 12;
	}
}
