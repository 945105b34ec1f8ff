namespace ch.AlraBex.Lantaria.Controls
{
	internal static class KnownString
	{
		public static string Exception_NotSupportedValueType => Properties.Resources.ResourceManager.GetString(nameof(Exception_NotSupportedValueType));
	}
}
