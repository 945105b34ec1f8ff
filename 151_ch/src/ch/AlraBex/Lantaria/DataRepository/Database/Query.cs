using System.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class Query
	{
		private readonly ParameterInformation[] _parameters;

		public string CommandText { get; }

		public CommandType CommandType { get; }

		public IRowParser RowParser { get; }

		public bool IsNonQuery { get; }

		public IEnumerable<ParameterInformation> Parameters => _parameters;

		public Query(string commandText, IEnumerable<ParameterInformation> parameters, IRowParser rowParser, CommandType commandType, bool isNonQuery)
		{
			if (commandText == null)
			{
				throw new ArgumentNullException(nameof(commandText));
			}
			CommandText = commandText;
			_parameters = parameters?.ToArray() ?? new ParameterInformation[0];
			RowParser = rowParser;
			CommandType = commandType;
			IsNonQuery = isNonQuery;
		}

		public IEnumerable<IDbDataParameter> CreateParameters(IDbCommand command)
		{
			if (command == null)
			{
				throw new ArgumentNullException(nameof(command));
			}
			List<IDbDataParameter> result = new List<IDbDataParameter>(_parameters.Length);
			foreach (ParameterInformation parameter in _parameters)
			{
				IDbDataParameter dataParameter = command.CreateParameter();
				dataParameter.ParameterName = parameter.Name;
				dataParameter.Value = parameter.Value ?? DBNull.Value;
				result.Add(dataParameter);
			}
			return result;
		}

		public override string ToString()
		{
			return CommandText;
		}
	}
}
