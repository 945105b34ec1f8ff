using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IAccessRightsAccess : IAccessRightsStore, IDisposable
	{
		void AddUser(string userName, string description, string password);

		void AddRole(string roleName, string description);

		void RestoreDefaultSettings();
	}
}
