using System.ServiceModel;
using ch.AlraBex.Lantaria.Communication.Declarations;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

[ServiceContract]
public interface IModbusServerMainService : IMainService
{
    [OperationContract]
    GetInterfaceVersionReply GetInterfaceVersion();

    [OperationContract]
    GetInstanceNameReply GetInstanceName();
}
