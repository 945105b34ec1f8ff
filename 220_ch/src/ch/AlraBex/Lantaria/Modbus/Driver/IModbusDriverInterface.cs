using System;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

public interface IModbusDriverInterface : IDisposable
{
    void Start();

    void Stop();
}
