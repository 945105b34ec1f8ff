namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	internal enum PhasorInsertParameter
	{
		TimeStamp = 0,

		Id = 1,

		ConfigurationRevision = 2,

		Amplitude = 3,

		Phase = 4,

		Frequency = 5,

		Severitylevel = 6,

		Flags = 7,

		SpeedValue = 8
	}
}
