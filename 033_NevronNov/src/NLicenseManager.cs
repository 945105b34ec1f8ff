/*
 * Wraps an object obtained by reflection from a separately loaded assembly and forwards license
 * reads, writes and key checks to it through m_Host. The constructor must build m_Host first, then
 * the sixteen m_Rules entries, and only then the three rule sets, because CreateRuleSet reads
 * m_Rules through GetRule. Licenses set before Activate runs are queued in m_PendingLicenses and
 * replayed by Activate. After activation, SetLicense passes the comma-joined key string straight
 * to m_Host, and SetLicense and Refresh hold this instance's monitor while they run.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

using Nevron.Nov.Internal;

namespace Nevron.Nov
{
	/// <summary>
	/// License manager that allows setting, storing and verification the license is used to unlock all  
	/// the features for which the customer has purchased the license. Nevron providesdifferent license 
	/// keys for the different types of application - Server, Desktop etc., 
	/// </summary>
	public sealed class NLicenseManager
	{
		#region Fields

        /// <summary>
        /// Indexed by the integer value of a 頥 rule type and filled once in the constructor, one
        /// entry for each index from 0 through 15.
        /// </summary>
        private Nevron.Nov.Internal.呃[] m_Rules;
		private bool												    m_IsDesignTime;
		private bool													m_IsDesignTimeResolved;
		private bool													m_IsActivated;
		/// <summary>
		/// Holds licenses received before activation; it is null when nothing is queued, and
		/// Activate resets it to null.
		/// </summary>
		private Nevron.Nov.DataStructures.NList<NLicense>			    m_PendingLicenses;
		private Nevron.Nov.Internal.䓋								m_SecondaryRuleSet;
		private Nevron.Nov.Internal.䓋								m_PrimaryRuleSet;
        private Nevron.Nov.Internal.䓋								m_CombinedRuleSet;
        /// <summary>
        /// Every property read, property write and method call the manager makes goes through this
        /// object, keyed by members of 吞.
        /// </summary>
        private Nevron.Nov.Internal.郩									m_Host;
		#endregion

		#region Constructor

		/// <summary>
		/// Internal constructor.
		/// </summary>
		internal NLicenseManager()
		{
			// Create the used rule sets
			//
			Assembly assembly = Assembly.Load(Nevron.Nov.Internal.艣.켷);
			Type type = assembly.GetType(Nevron.Nov.Internal.吞.씜);
			PropertyInfo prop = type.GetProperty(Nevron.Nov.Internal.吞.ὑ, BindingFlags.Static | BindingFlags.NonPublic);
			// Passing null as the target works here because the property is looked up with
			// BindingFlags.Static.
			object instance = prop.GetValue(null, null);
			this.m_Host = new Nevron.Nov.Internal.郩(instance);

            // The constructor creates entries only for indexes 0 to 15, so GetRule throws
            // IndexOutOfRangeException for any rule type whose integer value lies outside that
            // range.
            int maxRule = 16;
            this.m_Rules = new Nevron.Nov.Internal.呃[maxRule];
			for (int i = 0; i < maxRule; i++)
            {
                this.m_Rules[i] = new Nevron.Nov.Internal.呃(this.m_Host.啣(Nevron.Nov.Internal.吞.턨, new object[] { i }));
            }

			// default(頥) is the enum's zero value, so this set also takes m_Rules[0]; the combined
			// set below lists the primary types followed by the secondary ones.
			this.m_PrimaryRuleSet = this.CreateRuleSet(new Nevron.Nov.Internal.頥[] {Nevron.Nov.Internal.頥.碄, Nevron.Nov.Internal.頥.뒋, default(Nevron.Nov.Internal.頥)});
			this.m_SecondaryRuleSet = this.CreateRuleSet(new Nevron.Nov.Internal.頥[] {Nevron.Nov.Internal.頥.급, Nevron.Nov.Internal.頥.歛});
			this.m_CombinedRuleSet = this.CreateRuleSet(new Nevron.Nov.Internal.頥[] {Nevron.Nov.Internal.頥.碄, Nevron.Nov.Internal.頥.뒋, default(Nevron.Nov.Internal.頥), Nevron.Nov.Internal.頥.급, Nevron.Nov.Internal.頥.歛});
		}
		#endregion

		#region Public Properties

		/// <summary> 
		/// Gets the license (A combination of purchased license keys)
		/// </summary>
		public NLicense License
		{
			get
			{
                // Parses a fresh NLicense on every read, so changes to the returned object never
                // reach m_Host; the NLicense string constructor skips empty entries between
                // commas.
                return new NLicense((string)m_Host.襳(Nevron.Nov.Internal.吞.遐));
			}
		}

		/// <summary>
		/// Gets/Sets whether the license should be locked - i.e. no new keys can be added.
		/// </summary>
        public bool LockLicense
        {
            get
            {
                return (bool)m_Host.襳(Nevron.Nov.Internal.吞.뙓);
            }
            set
            {
                m_Host.뼶(Nevron.Nov.Internal.吞.뙓, value);
            }
        }

        /// <summary>
        /// Gets the instance of the global license manager.
        /// </summary>
		public static NLicenseManager Instance
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region Internal Properties

		internal Nevron.Nov.Internal.䓋 CombinedRuleSet
		{
			get
			{
				return this.m_CombinedRuleSet;
			}
		}
		internal Nevron.Nov.Internal.䓋 PrimaryRuleSet
		{
			get
			{
				return this.m_PrimaryRuleSet;
			}
		}

		internal uint StateFlags
		{
			get
			{
				// The unboxing cast throws InvalidCastException unless m_Host returns a boxed
				// uint.
				return (uint)m_Host.襳(Nevron.Nov.Internal.吞.崃);
			}
		}

		internal bool IsDesignTime
		{
			get
			{
				// The result is resolved once and cached; if the process lookup throws, the value
				// stays false and is not retried.
				if (!this.m_IsDesignTimeResolved)
				{
					try
					{
						// True when a debugger is attached; otherwise true only when the current
						// process is named devenv.
						this.m_IsDesignTime = Debugger.IsAttached;
						if (!this.m_IsDesignTime)
						{
							this.m_IsDesignTime = Process.GetCurrentProcess().ProcessName == "devenv";
						}
					}
					catch (Exception)
					{
					}
					this.m_IsDesignTimeResolved = true;
				}
				return this.m_IsDesignTime;
			}
		}

		#endregion

		#region Internal Methods

		internal void SetEditionType(ENEditionType editionType)
		{
			// The edition is passed as its int value, for example 2 for Enterprise and 0 for Lite.
			m_Host.啣(Nevron.Nov.Internal.吞.긧, new object[] { (int)editionType });
		}
		
		internal void SetRequiredEditionType(ENEditionType editionType)
		{
			m_Host.啣(Nevron.Nov.Internal.吞.睳, new object[] { (int)editionType });
		}
		#endregion

		#region Public Methods

        /// <summary>
        /// Set the license.
        /// </summary>
        /// <param name="license">License.</param>
		public void SetLicense(string license)
		{
			// A null string throws NullReferenceException from Split inside the NLicense
			// constructor, whereas the overload below ignores a null NLicense.
			this.SetLicense(new NLicense(license));
		}
		
		/// <summary>
		/// Set the license.
		/// </summary>
		/// <param name="license">License.</param>
		public void SetLicense(NLicense license)
		{

			if (license == null)
			{
				return;
			}
			Monitor.Enter(this);
			try
			{
				// After activation, the keys go to m_Host at once as one comma-joined string, and
				// LockLicense is not checked on this path.
				if (this.m_IsActivated)
				{
					this.m_Host.啣(Nevron.Nov.Internal.吞.똄, new object[] { license.LicenseKey });
				}
				else
				{
					// Before activation, a license set while LockLicense is true is dropped rather
					// than queued.
					if (!this.LockLicense)
					{
						if (this.m_PendingLicenses == null)
						{
							this.m_PendingLicenses = new Nevron.Nov.DataStructures.NList<NLicense>(1);
						}
						this.m_PendingLicenses.Add(license);
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		#endregion

		#region Internal Methods

		internal string Query(string request)
		{
			return (string)this.m_Host.啣(Nevron.Nov.Internal.吞.雰, new object[] { request });
		}
		internal void SetMachineInfoService(NMachineInfoService service)
		{
			this.m_Host.啣(Nevron.Nov.Internal.吞.앇, new object[] { service });
		}
		internal void SetBuildDate(System.DateTime date)
		{
			this.m_Host.啣(Nevron.Nov.Internal.吞.嬎, new object[] { date });
		}
		internal void Activate()
		{
			// Set before the queue is replayed so the SetLicense calls below forward to m_Host
			// instead of adding to m_PendingLicenses again.
			this.m_IsActivated = true;
			if (this.m_PendingLicenses != null)
			{
				// Saves the current lock value, clears it for the replay loop and restores it once
				// the queue has been discarded.
				bool flag = this.LockLicense;
				this.LockLicense = false;
				for (int i = 0; i < this.m_PendingLicenses.Count; i++)
				{
					this.SetLicense(this.m_PendingLicenses[i]);
				}
				this.m_PendingLicenses = null;
				this.LockLicense = flag;
			}
		}
        
        /// <summary>
        /// Returns the rule with specified type.
        /// </summary>
        /// <param name="ruleType">the rule type for which to return the operation rule.</param>
        /// <returns>an operation rule with specified type.</returns>
        internal Nevron.Nov.Internal.呃 GetRule(Nevron.Nov.Internal.頥 ruleType)
        {
            return this.m_Rules[(int)ruleType];
        }
        
        /// <summary>
        /// Refresh any license state.
        /// </summary>
        internal void Refresh()
        {
            Monitor.Enter(this);
            try
            {
				this.m_Host.啣(Nevron.Nov.Internal.吞.斩, null);
            }
            finally
            {
				Monitor.Exit(this);
            }
        }

        internal string GetKeyInfo(Nevron.Nov.NLicenseKey licenseKey)
        {
            // Passes the key's raw byte array, which both NLicenseKey constructors size to 24
            // bytes.
            return (string)this.m_Host.啣(Nevron.Nov.Internal.吞.肀, new object[] { licenseKey.m_Bytes });
        }

		internal bool IsKeyValid(Nevron.Nov.NLicenseKey licenseKey)
		{
			return (bool)this.m_Host.啣(Nevron.Nov.Internal.吞.뗚, new object[] { licenseKey.m_Bytes });
		}
		
		internal System.Collections.Generic.Dictionary<int, object> GetKeyProperties(Nevron.Nov.NLicenseKey licenseKey)
		{
			return (System.Collections.Generic.Dictionary<int, object>)this.m_Host.啣(Nevron.Nov.Internal.吞.魾, new object[] { licenseKey.m_Bytes });
        }

		#endregion

		#region Implementation

		/// <summary>
		/// Looks up each requested type in m_Rules in order, so m_Rules must already be filled; a
		/// type listed twice yields a repeated entry.
		/// </summary>
		private Nevron.Nov.Internal.䓋 CreateRuleSet(Nevron.Nov.Internal.頥[] ruleTypes)     
		{
			int num = ruleTypes.Length;
			Nevron.Nov.Internal.呃[] array = new Nevron.Nov.Internal.呃[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = this.GetRule(ruleTypes[i]);
			}
			return new Nevron.Nov.Internal.䓋(array);
		}
		#endregion
    }
}
