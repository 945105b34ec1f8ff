namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V2
{
	public enum TelvodexCommandId : ushort
	{
		GetDebugInfo = 0x3004,
		GetLogs = 0x3005
	}
}
