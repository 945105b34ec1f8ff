/*
 * Identifies the device data interface in the configuration. Each instance holds a private Guid
 * and a list of sub-interface identifiers, which protobuf writes as members 1 and 2. The name,
 * unique id and icon are the same for every instance, so equality and hashing depend on the Guid
 * alone. The nested Accessors class reads and sets the private Id, edits the list, and builds
 * empty instances through the private constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using ch.AlraBex.Lantaria.DeviceInterface;
using ch.AlraBex.Lantaria.Persistance.Definitions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices
{
	/// <summary>
	/// AsReferenceDefault makes protobuf-net keep object identity, so one instance referenced twice
	/// in a graph comes back as a single instance.
	/// </summary>
	[ProtoContract(AsReferenceDefault = true)]
	public class DevicesDataInterfaceIdentifier : IDataInterfaceIdentifier
	{
		public static readonly PersistedElementDefinition<DevicesDataInterfaceIdentifier> PersistanceDefinition;
		[ProtoMember(1)]
		private Guid Id { get; set; }

		public IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public static DataInterfaceType DataInterfaceType { get; } = new DataInterfaceType(new Guid("69A77F16-B9EF-465F-8E63-70DD1E0E6E85"), "ComponentInterface", false);

		public string UniqueName
		{
			get
			{
				return "Devices";
			}
		}

		public Guid UniqueId
		{
			get
			{
				return Guid.Parse(ComponentDataInterfaceProtocole.InterfaceUniqueID);
			}
		}

		[ProtoMember(2)]
		public List<IDeviceSubDataInterfaceIdentifier> SubDataInterfacesIdentifiers { get; set; }

		public Image Icon
		{
			get
			{
				return Properties.Resources.LantariaServer;
			}
		}

		/// <summary>
		/// The serializer and Accessors.CreateIdentifier use this constructor. It starts with an
		/// empty list so that members can be added afterwards, and leaves Id at its default until
		/// SetId or deserialization assigns it.
		/// </summary>
		private DevicesDataInterfaceIdentifier()
		{
			SubDataInterfacesIdentifiers = new List<IDeviceSubDataInterfaceIdentifier>();
		}

		/// <summary>
		/// Each call draws a new Guid, so two identifiers built from the same list are still
		/// unequal.
		/// </summary>
		public DevicesDataInterfaceIdentifier(IEnumerable<IDeviceSubDataInterfaceIdentifier> subDataInterfaceIdentifier) : this(Guid.NewGuid(), subDataInterfaceIdentifier)
		{
		}

		public DevicesDataInterfaceIdentifier(Guid id, IEnumerable<IDeviceSubDataInterfaceIdentifier> subDataInterfaceIdentifier)
		{
			if (subDataInterfaceIdentifier == null)
			{
				throw new ArgumentNullException(nameof(subDataInterfaceIdentifier));
			}

			Id                           = id;
			// The sequence is copied into a new list, so later changes to the caller's collection
			// do not reach this identifier, although the elements themselves are shared.
			SubDataInterfacesIdentifiers = new List<IDeviceSubDataInterfaceIdentifier>(subDataInterfaceIdentifier);
		}

		public IDataInterfaceIdentifier Clone()
		{
			// The clone keeps the same Id, so it Equals the original, and the constructor gives it
			// its own copy of the list.
			return new DevicesDataInterfaceIdentifier(Id, SubDataInterfacesIdentifiers);
		}

		#region IsValid Members

		public bool IsValid()
		{
			return true;
		}

		#endregion

		#region IEquatable<DevicesDataInterfaceIdentifier> Members

		/// <summary>
		/// Only the Id is compared, so two instances with different sub-interface lists but the
		/// same Id are equal.
		/// </summary>
		public bool Equals(DevicesDataInterfaceIdentifier other)
		{
			return other != null && Id.Equals(other.Id);
		}

		public bool Equals(IDataInterfaceIdentifier other)
		{
			return Equals(other as DevicesDataInterfaceIdentifier);
		}

		#endregion

		public override bool Equals(object obj)
		{
			return Equals(obj as DevicesDataInterfaceIdentifier);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// Static helpers that read and set the private Id, change the sub-interface list in place
		/// and create an empty instance through the private constructor.
		/// </summary>
		[Serializable]
		private sealed class Accessors
		{
			public static readonly Accessors Instance = new Accessors();

			internal Guid GetId(DevicesDataInterfaceIdentifier identifier)
			{
				return identifier.Id;
			}

			internal void SetId(DevicesDataInterfaceIdentifier identifier, Guid value)
			{
				identifier.Id = value;
			}

			internal IEnumerable<IDeviceSubDataInterfaceIdentifier> GetSubDataInterfacesIdentifiers(DevicesDataInterfaceIdentifier identifier)
			{
				return identifier.SubDataInterfacesIdentifiers;
			}

			internal void AddSubDataInterfaceIdentifier(DevicesDataInterfaceIdentifier identifier, IDeviceSubDataInterfaceIdentifier value)
			{
				// Adding or removing entries never touches Id, so the equality and hash code of
				// the identifier stay the same.
				identifier.SubDataInterfacesIdentifiers.Add(value);
			}

			internal void RemoveSubDataInterfaceIdentifier(DevicesDataInterfaceIdentifier identifier, IDeviceSubDataInterfaceIdentifier value)
			{
				identifier.SubDataInterfacesIdentifiers.Remove(value);
			}

			internal DevicesDataInterfaceIdentifier CreateIdentifier()
			{
				return new DevicesDataInterfaceIdentifier();
			}
		}
	}
}
