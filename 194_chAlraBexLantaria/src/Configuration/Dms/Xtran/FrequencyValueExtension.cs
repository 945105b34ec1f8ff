namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	internal static class FrequencyValueExtension
	{
		public static PhysicalValue Hz(this float value)
		{
			return new PhysicalValue(value, SystemUnitsProvider.Units.Hertz);
		}
	}
}
