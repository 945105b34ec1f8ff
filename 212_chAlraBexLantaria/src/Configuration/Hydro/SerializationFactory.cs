namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	using System;

	public static class SerializationFactory
	{
		public static readonly Version CurrentSerializationVersion = new Version(3, 32);
	}
}
