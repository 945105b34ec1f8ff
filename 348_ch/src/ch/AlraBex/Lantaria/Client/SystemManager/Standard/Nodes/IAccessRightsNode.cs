namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes
{
	public interface IAccessRightsNode : ISystemManagerNode
	{
		string Prefix { get; }

		bool TryLogin(string username, string password);

		void Logout();

		void ChangePassword(string username, string newPassword);
	}
}
