namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2
{
	public enum CommandId : ushort
	{
		SetProtectionConfiguration = 0x3002,
		GetProtectionConfiguration = 0x3008,
		SetAndActivateProtectionConfiguration = 0x3009,
		SignCard = 0x300A,
		ClearProtectionConfiguration = 0x300B,
		SetDeviceTime = 0x3010,
		SetSerialNumber = 0x3011,
		SetModbusSlaveConfiguration = 0x3012,
		SetXWebConfiguration = 0x3013,
		SetMonitoringConfiguration = 0x3101
	}
}
