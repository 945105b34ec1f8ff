namespace ch.AlraBex.Lantaria.ModbusServer.DataAccess
{
  public interface IModbusServerConfigurationAccess
  {
    ModbusServerConfigurationReader GetReader();

    ModbusServerConfigurationWriter GetWriter();
  }
}
