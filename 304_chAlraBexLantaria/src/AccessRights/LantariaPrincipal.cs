/*
 * Role-based principal, ProtoBuf-serializable, that can serve as the process-wide current user.
 * Roles are strings, optionally namespaced as prefix plus DOT plus role, and the prefix methods
 * rewrite that list in place. Current prefers a static shared principal over the thread's own and
 * reinstalls it on the thread at each read; its setter updates both and raises CurrentChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.AccessRights;

[Serializable]
[ProtoContract]
public class LantariaPrincipal : IPrincipal, ICloneable
{
	[ProtoMember(1)]
	private readonly List<string> _roles;

	[ProtoMember(2)]
	private readonly LantariaIdentity _userIdentity;

	[ProtoMember(3)]
	private readonly DateTime _expirationTime;

	/// <summary>
	/// Set only by the Current setter; once non-null it overrides every thread's principal.
	/// </summary>
	private static LantariaPrincipal _sharedPrincipal;

	public IIdentity Identity => _userIdentity;

	public IEnumerable<string> Roles => _roles;

	public DateTime ExpirationTime => _expirationTime;

	public static event EventHandler CurrentChanged;

	private LantariaPrincipal()
	{
		_roles = new List<string>();
	}

	private LantariaPrincipal(IEnumerable<string> roles, LantariaIdentity userIdentity, DateTime expirationTime)
	{
		_roles = roles.ToList();
		_userIdentity = userIdentity;
		_expirationTime = expirationTime;
	}

	/// <summary>
	/// Each role becomes prefix, DOT, role; re-adding through AddRoles drops duplicates the rewrite
	/// creates.
	/// </summary>
	public void PrefixRoles(string preFix)
	{
		List<string> list = new List<string>();
		foreach (string role in _roles)
		{
			list.Add(preFix + AccessRightsUtility.DOT + role);
		}
		_roles.Clear();
		AddRoles(list);
	}

	public void AddRoles(IEnumerable<string> roles)
	{
		foreach (string role in roles)
		{
			if (!_roles.Contains(role))
			{
				_roles.Add(role);
			}
		}
	}

	/// <summary>
	/// Keeps roles whose text before the first DOT is non-empty and not prefix, so unprefixed roles
	/// stay but empty or DOT-leading ones go.
	/// </summary>
	public void RemoveRoles(string prefix)
	{
		if (string.IsNullOrEmpty(prefix))
		{
			return;
		}
		List<string> list = new List<string>();
		foreach (string role in _roles)
		{
			string text = role.Split(new string[1] { AccessRightsUtility.DOT }, StringSplitOptions.None).FirstOrDefault();
			if (!string.IsNullOrEmpty(text) && text != prefix)
			{
				list.Add(role);
			}
		}
		_roles.Clear();
		AddRoles(list);
	}

	/// <summary>
	/// Roles starting with prefix lose every occurrence of prefix plus DOT; no deduplication
	/// follows, and an empty prefix changes nothing.
	/// </summary>
	public void TrimRolesContainingPrefix(string prefix)
	{
		for (int i = 0; i < _roles.Count; i++)
		{
			if (!string.IsNullOrEmpty(prefix) && _roles[i].StartsWith(prefix))
			{
				_roles[i] = _roles[i].Replace(prefix + AccessRightsUtility.DOT, "");
			}
		}
	}

	public bool IsInRole(string role)
	{
		return _roles.Contains(role);
	}

	/// <summary>
	/// Copies the role list, since the constructor calls ToList, but shares the identity instance.
	/// </summary>
	public LantariaPrincipal Clone()
	{
		return CreatePrincipal(_roles, _userIdentity, _expirationTime);
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	public static LantariaPrincipal Current
	{
		get
		{
			if (_sharedPrincipal != null)
			{
				Thread.CurrentPrincipal = _sharedPrincipal;
				return _sharedPrincipal;
			}
			return Thread.CurrentPrincipal as LantariaPrincipal;
		}
		set
		{
			// Assigning the principal already on the thread is a no-op: no field update, no event.
			if (!Equals(Thread.CurrentPrincipal, value))
			{
				Thread.CurrentPrincipal = value;
				_sharedPrincipal = value;
				LantariaPrincipal.CurrentChanged?.Invoke(null, EventArgs.Empty);
			}
		}
	}

	public static LantariaPrincipal Default
	{
		get
		{
			// Built anew on every read, so each call yields an authenticated principal with a
			// fresh two-hour expiry.
			LantariaIdentity userIdentity = LantariaIdentity.CreateUserIdentity(AccessRightsUtility.GetDefaultUser(), string.Empty);
			userIdentity.IsAuthenticated = true;
			return CreatePrincipal(GetDefaultRoles(), userIdentity, DateTime.UtcNow.Add(LantariaAccessRightsDefinitions.LOGIN_VALIDITY));
		}
	}

	public static LantariaPrincipal CurrentOrDefault => Current ?? Default;

	public static LantariaPrincipal CreatePrincipal(IEnumerable<string> roles, LantariaIdentity userIdentity, DateTime expirationTime)
	{
		return new LantariaPrincipal(roles, userIdentity, expirationTime);
	}

	public static bool IsCurrentInRole(string role)
	{
		LantariaPrincipal current = Current;
		return current != null && current.IsInRole(role);
	}

	public static bool IsCurrentInRole(string prefix, LantariaAccessRightsDefinitions.LantariaRole role)
	{
		return IsCurrentInRole(AccessRightsUtility.ConstructRoleName(prefix, role.ToString()));
	}

	private static IEnumerable<string> GetDefaultRoles()
	{
		return Enumerable.Empty<string>();
	}
}
