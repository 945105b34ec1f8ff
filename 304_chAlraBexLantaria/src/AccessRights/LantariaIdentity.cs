using System;
using System.Security.Principal;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.AccessRights;

[Serializable]
[ProtoContract]
public class LantariaIdentity : IIdentity
{
	[ProtoMember(1)]
	private string _name;

	[ProtoMember(2)]
	private string _password;

	[ProtoMember(3)]
	private bool _isAuthenticated;

	public string Name => _name;

	public string Password => _password;

	public string AuthenticationType => nameof(LantariaIdentity);

	public bool IsAuthenticated
	{
		get
		{
			return _isAuthenticated;
		}
		set
		{
			_isAuthenticated = value;
		}
	}

	private LantariaIdentity()
	{
	}

	private LantariaIdentity(string name, string password)
	{
		_name = name;
		_password = password;
	}

	public static LantariaIdentity CreateUserIdentity(string userName, string password)
	{
		return new LantariaIdentity(userName, password);
	}
}
