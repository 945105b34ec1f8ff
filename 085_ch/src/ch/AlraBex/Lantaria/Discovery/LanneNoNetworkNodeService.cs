/*
 * Tracks the software version and interface version advertised by the Bonjour services added to
 * it. Each added service is read once for both values and then watched for parameter changes, and
 * removing the service drops that subscription. Each version is set only while it is still null,
 * so the first value found is kept.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Discovery
{
	public class LanneNoNetworkNodeService : NetworkNodeService
	{
		#region Fields

		private static readonly TimeSpan m_defaultResolvingTime = TimeSpan.FromSeconds(5.0);
		public const int TXT_VERSION = 1;
		/// <summary>
		/// Parameter key read for SoftwareVersion and matched against change notifications;
		/// INTERFACE_VERSION_KEY plays the same role for InterfaceVersion.
		/// </summary>
		public const string SW_VERSION_KEY = "swvers";
		public const string INTERFACE_VERSION_KEY = "interfacevers";
		#endregion

		#region Properties
		
		/// <summary>
		/// Five seconds, taken from m_defaultResolvingTime.
		/// </summary>
		public static TimeSpan DefaultResolvingTime
		{
			get
			{ 
				return m_defaultResolvingTime; 
			}
		}

		public virtual string SoftwareVersion
		{
			get;
			private set;
		}

		/// <summary>
		/// Null until a service supplies a parameter that Version.TryParse accepts.
		/// </summary>
		public virtual Version InterfaceVersion
		{
			get;
			private set;
		}
		#endregion

		#region Constructors

		#endregion

		#region Methods

		#region Overrides

		protected override void OnAddingService(INetworkService service)
		{
			// Versions are read before subscribing, so values already present when the service is
			// added are picked up.
			SetVersion(service);

			SetInterfaceVersion(service);

			// The handler is removed in OnRemovingService; a service that is never removed stays
			// subscribed.
			service.ParametersChanges += OnParametersChanges;
		}

		protected override void OnRemovingService(INetworkService service)
		{
			service.ParametersChanges -= OnParametersChanges;
		}

		private void OnParametersChanges(INetworkService sender, EventArgs<string, string, string> args)
		{
			// Data is used as the name of the changed parameter; any key other than the two
			// version keys is ignored.
			string key = args.Data;

			if (key == SW_VERSION_KEY)
			{
				SetVersion(sender);
			}
			else if (key == INTERFACE_VERSION_KEY)
			{
				SetInterfaceVersion(sender);
			}
		}

		private void SetVersion(INetworkService service)
		{
			global::Lantaria.Discovery.Bonjour.Discover.BonjourService bonjourService = service as global::Lantaria.Discovery.Bonjour.Discover.BonjourService;
			
			// Non-Bonjour services are skipped, and once a version is set it stays, so a later
			// change of "swvers" does not replace the first value.
			if (bonjourService != null && SoftwareVersion == null)
			{
				string version; 
				if ( bonjourService.Parameters.TryGetValue(SW_VERSION_KEY,  out version))
				{
					SoftwareVersion = version;
				}
			}
		}

		private void SetInterfaceVersion(INetworkService service)
		{
			global::Lantaria.Discovery.Bonjour.Discover.BonjourService bonjourService = service as global::Lantaria.Discovery.Bonjour.Discover.BonjourService;
			
			if (bonjourService != null && InterfaceVersion == null)
			{
				string version;
				
				Version interfaceVersion;

				// For example, "2.1" becomes version 2.1, while "abc" fails to parse and leaves
				// the property null.
				if (bonjourService.Parameters.TryGetValue(INTERFACE_VERSION_KEY, out version) &&
					Version.TryParse(version, out interfaceVersion))
				{
					InterfaceVersion = interfaceVersion;
				}
			}
		}
		#endregion
		#endregion
	}
}
