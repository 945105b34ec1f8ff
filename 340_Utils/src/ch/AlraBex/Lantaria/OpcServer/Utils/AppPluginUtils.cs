/*
 * Reads the server's application GUID from the process command line, logging any registration or
 * unregistration switch it passes. Any failure is logged together with the full command line and
 * then rethrown.
 */
using System;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public static class AppPluginUtils
	{
		#region Fields

		private const string REGISTER_SERVER_PARAMETER = "regserver";
		private const string UNREGISTER_SERVER_PARAMETER = "unregserver";
		private const string GUID_SERVER_PARAMETER = "guid:";

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AppPluginUtils));

		#endregion
		#region Methods

		public static Guid GetServerApplicationId()
		{
			try
			{
				var args = Environment.GetCommandLineArgs();

				Guid? guid = null;

				// Index 0 is the executable path, so the scan starts at the first real argument.
				for (int i = 1; i < args.Length; i++)
				{
					var arg = args[i];

					// A match at index 1 expects a one-character prefix such as '/'.
					// "/unregserver" does not hit this branch, because "regserver" sits at index 2
					// there.
					if (arg.ToLower().IndexOf(REGISTER_SERVER_PARAMETER, StringComparison.Ordinal) == 1)
					{
						_logger.Debug("Registration Mode");
					}
					else if (arg.ToLower().IndexOf(UNREGISTER_SERVER_PARAMETER, StringComparison.Ordinal) == 1)
					{
						_logger.Debug("Unregistration Mode");
					}
					else if (arg.ToLower().IndexOf(GUID_SERVER_PARAMETER, StringComparison.Ordinal) == 1)
					{
						// For "/guid:X" the substring skips the prefix plus "guid:", which is 6
						// characters. A malformed value throws and is logged below, and a later
						// guid argument overwrites an earlier one.
						guid = new Guid(arg.Substring(GUID_SERVER_PARAMETER.Length + 1));

						_logger.Debug("serverGuidArg:{server}", guid);
					}
				}

				if (guid is null)
				{
					throw new ArgumentException(
						"Server GUID must be specified as part of the executable command line arguments");
				}

				return guid.Value;
			}
			catch (Exception e)
			{
				_logger.Error(e, "Exception thrown when getting server application ID from EXE command line: " +
				              Environment.CommandLine);
				throw;
			}
		}

		#endregion Methods
	}
}
