namespace Ch.VmRest.Utility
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
					resourceMan = new ResourceManager("Ch.VmRest.Utility.SR", typeof(SR).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string UnknownDimension => ResourceManager.GetString("UnknownDimension", Culture);
	}
}
