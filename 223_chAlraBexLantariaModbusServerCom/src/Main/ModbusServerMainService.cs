using System;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ProtoBuf.Grpc;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Main
    #region -> Using <-

    #endregion
{
    /// <summary>
    /// The main service is a centralized single point of access for the communication server.
    /// It provides the interface version and the instance name of the server.
    /// </summary>
    public class ModbusServerMainService : global::ch.AlraBex.Lantaria.Communication.Service, IModbusServerMainService
    {
        private readonly ICoreManager _coreManager;

        /// <summary>
        /// The core manager is required because the instance name is read from it on every call, so
        /// a null is rejected here rather than on the first request.
        /// </summary>
        public ModbusServerMainService(
            ICoreManager coreManager)
        {
            _coreManager = coreManager ?? throw new ArgumentNullException(nameof(coreManager));
        }

        /// <summary>
        /// Does nothing and returns nothing, so a client can call it only to check that the service
        /// answers.
        /// </summary>
        public void Hello()
        {
        }

        /// <inheritdoc />
        public GetInterfaceVersionReply GetInterfaceVersion()
        {
            // The version is a shared constant, so every instance of this server reports the same
            // value.
            return ExecuteServerMethodSafely(
                nameof(GetInterfaceVersion),
                () => new GetInterfaceVersionReply(CommunicationConstants.CurrentModbusServerVersion));
        }

        /// <inheritdoc />
        public GetInstanceNameReply GetInstanceName()
        {
            return ExecuteServerMethodSafely(
                nameof(GetInstanceName),
                () => new GetInstanceNameReply(_coreManager.InstanceName));
        }
    }
}
