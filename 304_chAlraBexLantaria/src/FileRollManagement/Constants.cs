namespace ch.AlraBex.Lantaria.FileRollManagement
{
	internal static class Constants
	{
		public const string ANY_FILE = "*";

		public const string CREATION_INDICATOR = "~";

		public const string INIT_EXTENSION = ".init";

		public const string MAIN_EXTENSION = ".main";

		public const string FORMAT_EXTENSION = ".format";
	}
}
