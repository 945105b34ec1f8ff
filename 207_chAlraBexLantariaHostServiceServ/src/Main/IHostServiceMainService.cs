using System.ServiceModel;

using ch.AlraBex.Lantaria.Communication.Declarations;

namespace ch.AlraBex.Lantaria.HostService.Services.Main;

/// <summary>
///     Defines operations which can be served by the HostService main service.
/// </summary>
[ServiceContract]
public interface IHostServiceMainService:
    IMainService
{
    /// <summary>
    ///     Gets the informal version.
    /// </summary>
    /// <returns>An instance of <see cref="GetInformalVersionReply" /> containing the informal version of the module.</returns>
    [OperationContract]
    GetInformalVersionReply GetInformalVersion();

    /// <summary>
    ///     Gets the interface version.
    /// </summary>
    /// <returns>An instance of <see cref="GetInterfaceVersionReply" /> containing the interface version of the module.</returns>
    [OperationContract]
    GetInterfaceVersionReply GetInterfaceVersion();
}
