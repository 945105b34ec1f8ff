using System;
using System.Drawing;
using System.Text.RegularExpressions;

using ch.AlraBex.Lantaria.Persistance.Definitions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server
{
	[ProtoContract(AsReferenceDefault = true)]
	public abstract class ServerIdentifier : IEquatable<ServerIdentifier>, IDataInterfaceIdentifier
	{
		public static readonly PersistedElementDefinition<ServerIdentifier> PersistanceDefinition;

		#region Properties

		public virtual IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}

		public static DataInterfaceType DataInterfaceType { get; }

		public abstract string DisplayedName { get; }

		#region IDataInterfaceIdentifier Members

		public Image Icon
		{
			get
			{
				return Properties.Resources.LantariaServer;
			}
		}

		public abstract string UniqueName { get; }

		#endregion

		protected abstract string StringPrefix { get; }

		protected abstract string StringValue { get; }

		#endregion

		#region

		public static ServerIdentifier FromString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}

			var match = Regex.Match(value, @"^(?inx:(?'Type'Specified|Discovered)://(?'Value'.*))$", RegexOptions.ExplicitCapture);
			if (!match.Success)
			{
				// Text without a recognized type prefix is still accepted. It goes to the
				// Discovered parser only when it begins with that class's prefix followed by
				// "://"; otherwise the Specified parser handles it.
				return value.StartsWith(DiscoveredServerIdentifier.PREFIX + "://") ? DiscoveredServerIdentifier.FromString(value) : SpecifiedServerIdentifier.FromString(value);
			}
			if (match.Success && match.Groups["Type"].Success && match.Groups["Value"].Success)
			{
				switch (match.Groups["Type"].Value)
				{
					case "Discovered":
						// Discovered is given only the text after "://", and Specified below
						// the same text under its own short prefix.
						return DiscoveredServerIdentifier.FromStringValue(match.Groups["Value"].Value);
					case "Specified":
						return SpecifiedServerIdentifier.FromString(SpecifiedServerIdentifier.PREFIX + "://" + match.Groups["Value"].Value);
				}
			}

			throw new ArgumentException("Value was provided incorrectly formatted.");
		}

		public bool Equals(IDataInterfaceIdentifier other)
		{
			return Equals(other as ServerIdentifier);
		}

		#endregion

		#region Other

		public override bool Equals(object obj)
		{
			return Equals(obj as ServerIdentifier);
		}

		/// <summary>
		/// The hash comes from DisplayedName alone, so a subclass's Equals must treat two
		/// identifiers as equal only when their DisplayedName values are also equal.
		/// </summary>
		public override int GetHashCode()
		{
			return DisplayedName?.GetHashCode() ?? 0;
		}

		public override string ToString()
		{
			return StringPrefix + "://" + StringValue;
		}

		#endregion

		#region IsValid Members

		/// <summary>
		/// An identifier with a null or empty DisplayedName is invalid, and subclasses can override
		/// this to add further checks.
		/// </summary>
		public virtual bool IsValid()
		{
			return !string.IsNullOrEmpty(DisplayedName);
		}

		#endregion

		#region IEquatable<ServerIdentifier> Members

		public abstract bool Equals(ServerIdentifier other);

		#endregion

		#region cStatics

		static ServerIdentifier()
		{
			// The persistence definition is built with no persisted properties and no factory from
			// Guid.
			PersistanceDefinition = new PersistedElementDefinition<ServerIdentifier>("de9f6074", Array.Empty<ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<ServerIdentifier>>(), (Func<Guid, ServerIdentifier>)null);
			DataInterfaceType = new DataInterfaceType(new Guid("32431c55-be48-401d-b64c-733e63673d06"), "Lantaria Server", true);
		}

		#endregion

		public abstract IDataInterfaceIdentifier Clone();
	}
}
