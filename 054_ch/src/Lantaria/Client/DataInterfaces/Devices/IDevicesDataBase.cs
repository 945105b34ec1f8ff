namespace Lantaria.Client.DataInterfaces.Devices
{
    public interface IDevicesDataBase
    {
    }
}
