namespace ch.AlraBex.Lantaria.Controls
{
	internal static class ExceptionMsg
	{
		public static string Exception_InvalidArgument => Properties.Resources.ResourceManager.GetString(nameof(Exception_InvalidArgument));
	}
}
