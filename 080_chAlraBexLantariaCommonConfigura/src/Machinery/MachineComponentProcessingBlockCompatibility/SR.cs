namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility
{
	using System.Globalization;
	using System.Resources;

	internal static class SR
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Common.Configuration.Machinery.MachineComponentProcessingBlockCompatibility.SR", typeof(SR).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string XMSCOMMONCONFIGURATION_InvalidPointLocationPoint => ResourceManager.GetString("XMSCOMMONCONFIGURATION_InvalidPointLocationPoint", Culture);
	}
}
