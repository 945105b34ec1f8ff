using System.Drawing;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	[ProtoContract]
	public class DatabaseDataRepositoryIdentifier : DataRepositoryIdentifierBase, IEquatable<IDataRepositoryIdentifier>, IEquatable<DatabaseDataRepositoryIdentifier>
	{
		public static readonly DataRepositoryType DataRepositoryType = new DataRepositoryType(new Guid("4df03ad5-8475-402c-8f74-12a4e84bca97"), "Lantaria Data Repository Database");

		[ProtoMember(1)]
		private readonly bool m_isDsn;

		[ProtoMember(2)]
		private readonly string m_name;

		public override DataRepositoryType Type => DataRepositoryType;

		public bool IsDsn => m_isDsn;

		public string Name => m_name;

		public string DatabaseFile => StartFilePath;

		public override string DataRepositoryName => m_name;

		public override string DataSourceName => m_name;

		public override Image Icon => null;

		public DatabaseDataRepositoryIdentifier()
		{
		}

		public DatabaseDataRepositoryIdentifier(bool isDsn, string name, string databaseFile)
			: base(databaseFile)
		{
			m_isDsn = isDsn;
			m_name = name;
		}

		public bool Equals(DatabaseDataRepositoryIdentifier other)
		{
			if (other != null && other.m_isDsn == m_isDsn && other.m_name == m_name)
			{
				return other.StartFilePath == StartFilePath;
			}
			return false;
		}

		public bool Equals(IDataRepositoryIdentifier other)
		{
			return Equals(other as DatabaseDataRepositoryIdentifier);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DatabaseDataRepositoryIdentifier);
		}

		public override int GetHashCode()
		{
			return (m_name?.GetHashCode() ?? 0) ^ (StartFilePath?.GetHashCode() ?? 0);
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
