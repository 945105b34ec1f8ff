namespace ch.AlraBex.Lantaria.Dms.SensorConfiguration
{
	internal enum DmDataTransducerCategory
	{
		MachinerySpeed,
		Receiver,
		Oscillatory,
		Concentric
	}
}
