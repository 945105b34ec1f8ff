namespace ch.AlraBex.Lantaria.Resources
{
	public static class LantariaResourceProvider
	{
		public const string AccessRights = "ch.AlraBex.Lantaria.AccessRights";

		public const string AccessRightsChangeRejectedReason = "ch.AlraBex.Lantaria.AccessRights.ChangeRejectedReason";
	}
}
