namespace ch.AlraBex.Lantaria.Configurators.Controls.DeviceView
{
    public class DeviceViewStatus
    {
    }
}
