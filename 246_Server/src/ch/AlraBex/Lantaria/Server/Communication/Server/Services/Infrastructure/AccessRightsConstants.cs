namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.Infrastructure
{
	internal static class AccessRightsConstants
	{
		public const string AccessTokenName = "authorization";
	}
}
