using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client
{
	[Serializable]
	public class DataSourceEntry : IEquatable<DataSourceEntry>, IDefinedObject
	{
		/// <summary>
		/// These element names are the keys in saved files; renaming one stops existing history
		/// from loading that value.
		/// </summary>
		public static readonly PersistedElementDefinition<DataSourceEntry> PersistanceDefinition = new(
			"history_data_source_entry", new IPropertyDefinition<DataSourceEntry>[]
			{
				new ObjectDefinition<DataSourceEntry, string>(
					"name",
					n => n.Name,
					(n, v) => n.Name = v),
				new ObjectDefinition<DataSourceEntry, string>(
					"type",
					n => n.Type,
					(n, v) => n.Type = v),
				new ObjectDefinition<DataSourceEntry, DateTime>(
					"last_used",
					n => n.LastUsed,
					(n, v) => n.LastUsed = v),
				new ObjectDefinition<DataSourceEntry, string>(
					"location",
					n => n.Location,
					(n, v) => n.Location = v),
				new ObjectDefinition<DataSourceEntry, IDataInterfaceIdentifier>(
					"interface",
					n => n.DataInterfaceIdentifier,
					(n, v) => n.DataInterfaceIdentifier = v)
			},
			() => new DataSourceEntry());

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public string Name { get; set; }

		public string Type { get; set; }

		public DateTime LastUsed { get; set; }

		public IDataInterfaceIdentifier DataInterfaceIdentifier { get; set; }

		public string Location { get; set; }

		/// <summary>
		/// DataInterfaceIdentifier must be non-null here, because it is cloned rather than shared.
		/// </summary>
		public DataSourceEntry Clone()
		{
			return new DataSourceEntry
			{
				DataInterfaceIdentifier = DataInterfaceIdentifier.Clone(),
				Location = Location,
				Name = Name,
				Type = Type,
				LastUsed = LastUsed
			};
		}

		#region IEquatable<DataSourceEntry> Members

		/// <summary>
		///     Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>
		///     true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// Any subclass passes this check, unlike FileEntry, which requires the exact type.
			if (!(obj is DataSourceEntry))
			{
				return false;
			}

			return Equals((DataSourceEntry)obj);
		}

		public bool Equals(DataSourceEntry other)
		{
			if (other is null)
			{
				return false;
			}

			//if same referece
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Identity is the name alone, ignoring case, so "Sales" matches "SALES" whatever the
			// type or location.
			return string.Equals(Name.ToLower(), other.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion IEquatable<DataSourceEntry> Members

		/// <summary>
		///     Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		///     A hash code for the current <see cref="T:System.Object" />.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Hashes the name ignoring case, matching Equals; a null name hashes to 0.
			return Name is null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Name);
		}

		public static bool operator ==(DataSourceEntry left, DataSourceEntry right)
		{
			// The static object.Equals handles nulls on either side before calling the override.
			return Equals(left, right);
		}

		public static bool operator !=(DataSourceEntry left, DataSourceEntry right)
		{
			return !Equals(left, right);
		}
	}
}
