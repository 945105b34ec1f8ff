namespace XmxHardwareScanner
{
	public static class HardwareScanner
	{
		public const string DEVICE_MAIN_TYPE = "_xnp-main._tcp";

		public const string DEVICE_SYSCONFIG_TCP_TYPE = "_xnp-sysconfig._tcp";

		public const string DEVICE_SYSCONFIG_UDP_TYPE = "_xnp-sysconfig._udp";
	}
}
