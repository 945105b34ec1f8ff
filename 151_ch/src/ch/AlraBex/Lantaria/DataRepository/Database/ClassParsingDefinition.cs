using System.Data;
using System.Xml.Linq;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract class ClassParsingDefinition
	{
		public string TableName { get; }

		protected RelationManager RelationManager { get; }

		protected ClassParsingDefinition(string tableName, RelationManager relationManager)
		{
			if (relationManager == null)
			{
				throw new ArgumentNullException(nameof(relationManager));
			}
			TableName = tableName;
			RelationManager = relationManager;
		}

		protected abstract XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id);

		protected abstract string GetCommand();

		public int Parse(SAConnection connection, int revision)
		{
			if (connection == null)
			{
				throw new ArgumentNullException(nameof(connection));
			}
			int count = 0;
			using (SACommand command = connection.CreateCommand())
			{
				command.CommandText = GetCommand();
				command.CommandType = CommandType.Text;
				command.Parameters.Add(new SAParameter("Revision", revision));
				using (SADataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						IObjectIdentifier id;
						XElement element = GenerateXmlElement(reader, revision, out id);
						if (element != null && id != null)
						{
							RelationManager.RegisterElement(id, element);
							count++;
						}
					}
				}
			}
			return count;
		}
	}
}
