using System.Collections.Generic;
using DevExpress.Data.Filtering;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer.ParameterPanes
{
	public interface IOpcTreeNodeAdapter
	{
		IEnumerable<IOpcTreeNodeAdapter> Children { get; }

		string FullTagName { get; }

		string Measurement { get; }

		Unit Unit { get; set; }

		IDataEntity DataEntity { get; }

		Rectifier Rectifier { get; set; }

		Rectifier PreferredRectifier { get; }

		ConfigurationNodeType Type { get; }

		bool IsMeasurement { get; }

		int ConflictsNumber { get; }

		PhysicalQuantity PhysicalQuantity { get; }

		string[] LocalConflictingPaths { get; }

		bool IsMappingException { get; }

		bool MatchFilter { get; }

		void GetAllPhysicalQuantities(HashSet<PhysicalQuantity> physicalQuantities);

		void GetAllDataEntityNames(HashSet<string> names);

		void UpdateFilter(string filterText, bool filterConflicts, bool filterDefault, CriteriaOperator activeCriteria);

		void GetAllMeasurements(HashSet<IOpcTreeNodeAdapter> adapters);
	}
}
