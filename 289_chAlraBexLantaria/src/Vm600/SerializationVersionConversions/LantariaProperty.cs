namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
	internal static class LantariaProperty
	{
		public const string EnableMaximumValueAlert = nameof(EnableMaximumValueAlert);
	}
}
