using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public class DataDecimationQuery : Query
	{
		public ILantariaDataEntityIdentifier DataEntityIdentifier { get; }

		public DataDecimationQuery(string commandText, IEnumerable<ParameterInformation> parameters, IRowParser rowParser, ILantariaDataEntityIdentifier dataEntityIdentifier)
			: base(commandText, parameters, rowParser, CommandType.Text, false)
		{
			DataEntityIdentifier = dataEntityIdentifier;
		}
	}
}
