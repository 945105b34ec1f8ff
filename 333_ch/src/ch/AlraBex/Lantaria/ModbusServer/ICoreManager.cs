namespace ch.AlraBex.Lantaria.ModbusServer
{
	public interface ICoreManager
	{
		string InstanceName { get; }

		Version Version { get; }

		T GetManager<T>();
	}
}
