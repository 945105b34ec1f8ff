using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public partial interface IHdAnalysisParametersWriter : IDisposable
	{
		bool TryGetFileMapping(Guid configurationNodeId, out IHdFileMapping fileMapping);

		LantariaItemNotificationType Write(IAnalysisParameterItem item);

		void Delete(IAnalysisParameterItem item);

		void SetMappingInformation(IHdFileMapping fileMapping, Guid configurationNodeId, DateTime timeStamp);

		HdAnalysisParametersFileWriter CreateAnalysisParametersFile(Guid configurationNodeId, AnalysisParameterType analysisParameterType);
	}
}
