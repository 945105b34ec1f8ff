namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string DMS_HARDWARE_USER_ID = "DMS_TEMPERATURE";
	}
}
