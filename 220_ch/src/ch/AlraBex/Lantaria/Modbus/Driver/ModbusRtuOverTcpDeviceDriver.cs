/*
 * Modbus master driver that reaches a device over TCP, with failover between a primary and a
 * fallback connection. The override of TryCreateServerAndInitializeCommunication first retries the
 * connection that last succeeded, then tries the other active connections in order. The private
 * overload opens the socket, wraps it in a Modbus IP master, applies the timeouts and records
 * which connection worked. _currentConnectionInfo is the state shared by these steps and by the
 * disconnection log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Modbus.Device;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    internal sealed class ModbusRtuOverTcpDeviceDriver : ch.AlraBex.Lantaria.Driver.Modbus.ModbusServer
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Driver.ModbusSerialRTUConfigurationDeviceDriver");

        private readonly ITcpModbusDevice _configuration;
        private NetworkModbusConnectionInfo _currentConnectionInfo;

        public override bool SupportsParallelsRequests
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return "Modbus RTU Over TCP";
            }
        }

        public override TimeSpan DefaultMinimumUpdateRate
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;
        
        public ModbusRtuOverTcpDeviceDriver(
            IDevice configuration,
            string serverInstanceName,
            IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
        {
            // Only configurations implementing ITcpModbusDevice are accepted; any other kind fails
            // construction with NotSupportedException.
            _configuration = configuration as ITcpModbusDevice;
            if (_configuration == null)
            {
                throw new NotSupportedException(this.Name + " can only be used with " +
                                                configuration.DeviceType.Name +
                                                " instances.");
            }
        }

        protected override bool TryCreateServerAndInitializeCommunication(out IModbusMaster server)
        {
            // A local copy of the field is used for the null and IsActive checks.
            var currentConnectionInfo = _currentConnectionInfo;

            if (currentConnectionInfo != null &&
                currentConnectionInfo.IsActive &&
                TryCreateServerAndInitializeCommunication(
                    _currentConnectionInfo,
                    out server))
            {
                return true;
            }

            // The primary connection is listed first, so it is tried before the fallback.
            var possibleConnectionInfos = new List<NetworkModbusConnectionInfo>
            {
                _configuration.MasterNetworkConnection.PrimaryConnectionInfo,
                _configuration.MasterNetworkConnection.FallbackConnectionInfo
            };
            foreach (var connnectionInfo in possibleConnectionInfos
                .Where(ci => ci.IsActive)
                .Except(new[] { _currentConnectionInfo }))
            {
                if (TryCreateServerAndInitializeCommunication(
                    connnectionInfo,
                    out server))
                {
                    return true;
                }
            }
            
            // When every attempt fails, the remembered connection is cleared, so the next call
            // goes straight to the primary/fallback list.
            _currentConnectionInfo = null;

            server = null;
            return false;
        }

        protected override void HandleDeviceDisconnection()
        {
            base.HandleDeviceDisconnection();

            _logger.Information($"{Name} for device '{this.Device.Name}': disconnected from {_currentConnectionInfo.HostNameOrAddress}:{_currentConnectionInfo.Port}");
        }

        private bool TryCreateServerAndInitializeCommunication(
            NetworkModbusConnectionInfo connectionInfo,
            out IModbusMaster server)
        {
            TcpClient tcpClient = null;
            server = null; 
            try
            {
                _logger.Trace($"{Name} for device '{this.Device.Name}': trying to connect to {connectionInfo.HostNameOrAddress}:{connectionInfo.Port}...");

                // The TcpClient constructor that takes a host and port connects synchronously. An
                // unreachable host therefore throws here and lands in the catch.
                tcpClient = new TcpClient(connectionInfo.HostNameOrAddress, connectionInfo.Port);
                server = ModbusIpMaster.CreateIp(tcpClient);
                // The int cast truncates TotalMilliseconds; e.g. 2.5 s becomes 2500 ms and 1.0004
                // s becomes 1000 ms.
                server.Transport.ReadTimeout = (int)_configuration.MasterNetworkConnection.ReadWriteTimeout.TotalMilliseconds;
                server.Transport.WriteTimeout = (int)_configuration.MasterNetworkConnection.ReadWriteTimeout.TotalMilliseconds;

                // The connection is recorded only once the master is fully set up, so a failed
                // attempt leaves the previous value in place.
                _currentConnectionInfo = connectionInfo;

                _logger.Information($"{Name} for device '{this.Device.Name}': connected to {connectionInfo.HostNameOrAddress}:{connectionInfo.Port}");

                return true;
            }
            catch (Exception e)
            {
                _logger.Warning($"{Name} for device '{this.Device.Name}': unable to connect to {connectionInfo.HostNameOrAddress}:{connectionInfo.Port}");
                _logger.Debug(e);

                // Releases whatever was created before the failure and then returns a null server,
                // so a partly set-up master is never handed back.
                if (tcpClient != null)
                {
                    tcpClient.Dispose();
                }
                if (server != null)
                {
                    server.Dispose();
                }

                server = null;
                return false;
            }
        }
    }
}
