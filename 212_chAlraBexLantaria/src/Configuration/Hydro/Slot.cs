namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	using ch.AlraBex.Lantaria.Common.Configuration;

	public class Slot
	{
		public int Index { get; private set; }

		public IConfigurationNode Object { get; set; }

		public Slot(int index)
		{
			Index = index;
		}
	}
}
