using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Server.Communication.Server
{
	public static class Role
	{
		public const string Master = nameof(LantariaAccessRightsDefinitions.LantariaRole.Master);
	}
}
