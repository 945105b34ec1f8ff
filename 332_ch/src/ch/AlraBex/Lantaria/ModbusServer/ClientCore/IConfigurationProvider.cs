using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    public interface IConfigurationProvider : IModbusServerProvider
    {
        event EventHandler<IConfigurationProvider, EventArgs> LantariaActiveConfigurationChanged;

        ModbusServer GetActiveConfiguration();

        LantariaConfiguration GetLantariaActiveConfiguration();
    }
}
