namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SetModbusConfiguration
{
	internal interface ISetModbusConfigurationCallback : IActionCallback
	{
	}
}
