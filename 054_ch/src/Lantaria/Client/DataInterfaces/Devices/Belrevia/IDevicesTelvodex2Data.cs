using Lantaria.Client.DataInterfaces.Devices;

namespace Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// BELREVIA 业务数据接口
    /// </summary>
    public interface IDevicesTelvodex2Data : IDevicesDataBase
    {
    }
}
