using System;
using System.IO;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Client
{
	[Serializable]
	public class FileEntry : IEquatable<FileEntry>, IDefinedObject
	{
		/// <summary>
		/// Only last_used and file_path are stored; Name and FileDirectory are derived from the
		/// path.
		/// </summary>
		public static readonly PersistedElementDefinition<FileEntry> PersistanceDefinition = new(
			"history_file_entry", new IPropertyDefinition<FileEntry>[]
			{
				new ObjectDefinition<FileEntry, DateTime>(
					"last_used",
					n => n.LastUsed,
					(n, v) => n.LastUsed = v),
				new ObjectDefinition<FileEntry, string>(
					"file_path",
					n => n.FilePath,
					(n, v) => n.FilePath = v)
			},
			() => new FileEntry());

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		[XmlIgnore]
		public string Name => Path.GetFileName(FilePath);

		public DateTime LastUsed { get; set; }

		[XmlIgnore]
		public string FileDirectory => Path.GetDirectoryName(FilePath);

		/// <summary>
		/// The private setter is still reachable from the persistence definition above, because its
		/// lambdas are inside this class.
		/// </summary>
		public string FilePath { get; private set; }

		public FileEntry(string fileName)
		{
			FilePath = fileName;
		}

		/// <summary>
		/// The persistence factory uses this constructor when loading.
		/// </summary>
		public FileEntry()
		{
		}

		#region IEquatable<FileEntry> Members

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

			if (obj.GetType() != GetType())
			{
				return false;
			}

			return Equals((FileEntry)obj);
		}

		public bool Equals(FileEntry other)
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

			// Comparison is ordinal and case-sensitive: "C:\p\a.lantaria" and "C:\P\a.lantaria" are
			// different entries.
			return string.Equals(Name, other.Name) && string.Equals(FileDirectory, other.FileDirectory);
		}

		#endregion IEquatable<FileEntry> Members

		/// <summary>
		///     Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		///     A hash code for the current <see cref="T:System.Object" />.
		/// </returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Uses the same two parts as Equals, so equal entries hash alike; 397 spreads the name
			// bits before the XOR.
			return (
				(Name != null ? Name.GetHashCode() : 0) * 397) ^
			       (FileDirectory != null ? FileDirectory.GetHashCode() : 0);
		}

		public static bool operator ==(FileEntry left, FileEntry right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(FileEntry left, FileEntry right)
		{
			return !Equals(left, right);
		}
	}
}
