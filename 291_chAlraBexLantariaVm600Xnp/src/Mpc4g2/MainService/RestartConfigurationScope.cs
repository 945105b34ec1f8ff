namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public enum RestartConfigurationScope : byte
    {
        GroupId = 1,
        SensorConfiguration = 2,
        DeviceConfiguration = 3,
        AlarmLogOnly = 4
    }
}
