namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	internal enum VectorInsertParameter
	{
		TimeStamp = 0,

		Id = 1,

		ConfigurationRevision = 2,

		Amplitude = 3,

		Phase = 4,

		Severitylevel = 5,

		Flags = 6,

		SpeedValue = 7
	}
}
