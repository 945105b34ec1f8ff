/*
 * Shared access-rights constants: user and role enumerations, built-in account names and
 * passwords, and the two-hour login validity.
 */
using System;

namespace ch.AlraBex.Lantaria.AccessRights;

public static class LantariaAccessRightsDefinitions
{
	public enum LantariaDefaultUser
	{
		Read,
		Master,
		Admin,
		OemService,
		TrustedService
	}

	public enum LantariaRole
	{
		Master,
		Admin,
		/// <summary>
		/// Master and Admin are implicitly 0 and 1, giving contiguous values 0 to 6.
		/// </summary>
		Service = 2,
		SystemOperator = 3,
		Installer = 4,
		Any = 5,
		Configurator = 6
	}

	public const string MASTER_PASSWORD = "master";

	public const string ADMIN_PASSWORD = "admin";

	public const string ADMIN = "Admin";

	public const string MASTER = "Master";

	public static readonly TimeSpan LOGIN_VALIDITY = TimeSpan.FromHours(2.0);
}
