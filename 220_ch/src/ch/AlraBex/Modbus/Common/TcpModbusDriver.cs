/*
 * Connects to a Modbus TCP host and wraps the connection in an IP Modbus master, then applies the
 * configured read/write timeout to the master's transport. The constructor accepts only a TCP
 * Modbus server configuration and throws NotSupportedException otherwise.
 * TryCreateServerAndInitializeCommunication reports failure by returning false with a null master.
 * Unlike the serial driver, this one declares support for parallel requests.
 */
using System;
using System.Net.Sockets;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using Modbus.Device;

namespace ch.AlraBex.Modbus.Common
{
    internal sealed class TcpModbusDriver : ch.AlraBex.Lantaria.Driver.Modbus.ModbusServer
    {
        private readonly ITcpModbusServer m_configuration;
        public override bool SupportsParallelsRequests => true;

        public override string Name => nameof(Modbus) + "Tcp";

        public override TimeSpan DefaultMinimumUpdateRate => TimeSpan.Zero;

        public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;

        private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("");

        public TcpModbusDriver(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(configuration, serverInstanceName, alarmEvaluatorFactoryService)
        {
            // The as-cast gives null for a non-TCP configuration, which the check below rejects
            // with the actual device type in the message.
            m_configuration = configuration as ITcpModbusServer;
            if (m_configuration == null)
            {
                throw new NotSupportedException(Name + " cannot be created because specified configuration is of type " + configuration.DeviceType.Name + ", not " + typeof(ITcpModbusServer).Name);
            }
        }

        protected override bool TryCreateServerAndInitializeCommunication(out IModbusMaster server)
        {
            try
            {
                // This TcpClient constructor connects at once, so an unreachable host or refused
                // port throws here and lands in the catch.
                var client = new TcpClient(m_configuration.HostNameOrAddress, m_configuration.Port);
                server = ModbusIpMaster.CreateIp(client);
                // The TimeSpan is cast to whole milliseconds, so a 1.5 s timeout becomes 1500 and
                // any fraction of a millisecond is dropped.
                server.Transport.ReadTimeout = (int)m_configuration.ReadWriteTimeout.TotalMilliseconds;
                server.Transport.WriteTimeout = (int)m_configuration.ReadWriteTimeout.TotalMilliseconds;
                _logger.Debug(string.Format("{0} created for device {1} connected to {2}:{3}",
                    Name, Device.Name, m_configuration.HostNameOrAddress, m_configuration.Port), Array.Empty<object>());
                return true;
            }
            catch (Exception ex)
            {
                // Connection failures are logged at debug level, not error level as in the serial
                // driver, and reported as false with a null master.
                _logger.Debug(ex);
                server = null;
                return false;
            }
        }
    }
}
