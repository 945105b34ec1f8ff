/*
 * Tracks how one device's jumpers are occupied by connections: the public constructor creates one
 * JumperUsage per jumper of the descriptor, and BookConnection and ReleaseConnection pass each
 * connection's jumper configurations to the matching JumperUsage. Instances are read and written
 * through a static persistence definition. Its factory uses the private constructor, and its
 * dictionary setter restores each JumperUsage's back-reference to its owner. Change tracking is
 * delegated upward to the owning SystemUsage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;

/// <summary>
	/// Represents the usage of a device.
	/// </summary>
	public class DeviceUsage : UndoableBase, IDefinedObject, IEquatable<DeviceUsage>
	{
		#region Persistance
		public static readonly PersistedElementDefinition<DeviceUsage> PersistanceDefinition;

		public IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}
		#endregion Persistance

		public override bool MustBeTracked
		{
			// Not tracked while detached: with no SystemUsage this yields false.
			get { return SystemUsage?.MustBeTracked ?? false; }
		}

		public DeviceDescriptor Descriptor { get; private set; }

		public IDevice Device { get; private set; }

		public SystemUsage SystemUsage { get; set; }

		public Dictionary<Jumper, JumperUsage> JumperUsages { get; private set; } = new Dictionary<Jumper, JumperUsage>();

		#region Inits

		static DeviceUsage()
		{
			const string elementName = "DeviceUsage";

			IPropertyDefinition<DeviceUsage>[] propertyDefinitions =
			{
				new ObjectDefinition<DeviceUsage, DeviceDescriptor>("Descriptor", n => n.Descriptor, (n, v) => n.Descriptor = v, mandatory: true),
				new ObjectDefinition<DeviceUsage, IDevice>("Device", n => n.Device, (n, v) => n.Device = v, mandatory: false),
				new DictionaryDefinition<DeviceUsage, Jumper, JumperUsage>("JumperUsages", n => n.JumperUsages,
				                                                           (n, k, v) =>
				                                                           {
					                                                           // Setting DeviceUsage here keeps loaded jumper
					                                                           // usages linked back to this owner, which their own
					                                                           // MustBeTracked relies on.
					                                                           n.JumperUsages[k] = v;
					                                                           v.DeviceUsage     = n;
				                                                           },
				                                                           (n, k) => n.JumperUsages.Remove(k))
			};

			PersistanceDefinition = new PersistedElementDefinition<DeviceUsage>(elementName, propertyDefinitions, () => new DeviceUsage());
		}

		/// <summary>
		/// Builds the jumper map from descriptor.Jumpers, so the descriptor must be non-null; the
		/// device is stored as given.
		/// </summary>
		public DeviceUsage(IDevice device, DeviceDescriptor descriptor)
		{
			Device     = device;
			Descriptor = descriptor;

			InitializeJumperConfiguration();
		}

		/// <summary>
		/// Used by the persistence factory, leaving all properties to be filled by the property
		/// definitions.
		/// </summary>
		private DeviceUsage()
		{
		}
		#endregion Inits

		#region Overrides of Object

		public bool Equals(DeviceUsage other)
		{
			if (ReferenceEquals(null, other))
			{
				return false;
			}
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// The device is compared by its Id rather than by instance, and JumperUsages through
			// object.Equals on the two dictionaries.
			return Equals(Descriptor,    other.Descriptor)
			    && Equals(JumperUsages,  other.JumperUsages)
			    && Equals(Device?.Id, other.Device?.Id);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((DeviceUsage)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = Descriptor?.GetHashCode() ?? 0;
				hashCode = (hashCode * 397) ^ (JumperUsages != null ? JumperUsages.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ (Device != null ? Device.GetHashCode() : 0);
				return hashCode;
			}
		}

		#endregion Overrides of Object

		/// <summary>
		/// Each jumper named in the connection must be a key of JumperUsages, otherwise the indexer
		/// throws KeyNotFoundException; if an assignment throws partway, jumpers handled earlier in
		/// the loop stay assigned.
		/// </summary>
		public void BookConnection(Connection connection)
		{
			foreach (JumperConfiguration jumperConfiguration in connection.JumperConfigurations)
			{
				JumperUsages[jumperConfiguration.Jumper].AssignConnection(jumperConfiguration);
			}
		}

		/// <summary>
		/// Counterpart of BookConnection: decrements each affected jumper's usage, which resets
		/// that jumper to its empty configuration when its count reaches zero.
		/// </summary>
		public void ReleaseConnection(Connection connection)
		{
			foreach (JumperConfiguration jumperConfiguration in connection.JumperConfigurations)
			{
				JumperUsages[jumperConfiguration.Jumper].ReleaseConnection();
			}
		}

		private void InitializeJumperConfiguration()
		{
			foreach (Jumper jumper in Descriptor.Jumpers)
			{
				JumperUsages[jumper] = new JumperUsage(jumper)
				                       {
					                       DeviceUsage = this
				                       };
			}
		}
	}
