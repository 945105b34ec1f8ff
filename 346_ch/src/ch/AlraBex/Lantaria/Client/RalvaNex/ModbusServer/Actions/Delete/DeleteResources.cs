namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Actions.Delete
{
}
