namespace ch.AlraBex.Lantaria.DataRepository.Database.Xmc
{
	internal enum ScalarInsertParameter
	{
		TimeStamp = 0,

		Id = 1,

		ConfigurationRevision = 2,

		Value = 3,

		Severitylevel = 4,

		Flags = 5,

		Priority = 6,

		SpeedValue = 7
	}
}
