// Stands in for the OPC UA server's identity of a system configuration user (SystemConfigurationIdentity).
namespace Opc.Ua.Server
{
	public class SystemConfigurationIdentity : IUserIdentity
	{
		private readonly IUserIdentity _identity;

		public string DisplayName => _identity.DisplayName;

		public UserTokenType TokenType => _identity.TokenType;

		public NodeIdCollection GrantedRoleIds
		{
			get
			{
				return _identity.GrantedRoleIds;
			}
			set
			{
				_identity.GrantedRoleIds = value;
			}
		}

		public SystemConfigurationIdentity(IUserIdentity identity)
		{
			_identity = identity;
			if (_identity.GrantedRoleIds == null)
			{
				_identity.GrantedRoleIds = new NodeIdCollection();
			}
			if (!_identity.GrantedRoleIds.Contains(ObjectIds.WellKnownRole_SecurityAdmin))
			{
				_identity.GrantedRoleIds.Add(ObjectIds.WellKnownRole_SecurityAdmin);
			}
			if (!_identity.GrantedRoleIds.Contains(ObjectIds.WellKnownRole_ConfigureAdmin))
			{
				_identity.GrantedRoleIds.Add(ObjectIds.WellKnownRole_ConfigureAdmin);
			}
		}

		public UserIdentityToken GetIdentityToken()
		{
			return _identity.GetIdentityToken();
		}
	}
}
