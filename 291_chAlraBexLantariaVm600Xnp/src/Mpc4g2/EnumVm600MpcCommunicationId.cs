namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
	public enum EnumVm600MpcCommunicationId : ushort
	{
		GetDataAvailability = 0x4002,
		GetData = 0x4003,
		GetDirectDataAvailability = 0x4006,
		UpdateModuleFirmware = 0x5006
	}
}
