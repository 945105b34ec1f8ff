/*
 * Frequency-line analysis parameter entity backed by a frequency-line data entity. The main value
 * takes its physical quantity and rectifiers from the data entity. The frequency value takes its
 * physical quantity from the entity but offers no rectifiers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class DataEntityFrequencyLineAnalysisParameterEntity : FrequencyLineAnalysisParameterEntity
	{
		private readonly IFrequencyLineDataEntity m_dataEntity;

		public override PhysicalQuantity PhysicalQuantity => m_dataEntity.PhysicalQuantity;

		public override IEnumerable<Rectifier> CompatibleRectifiers
		{
			get
			{
				// With no measured data rectifier there is nothing compatible, so an empty array
				// is returned instead of null.
				if (!(m_dataEntity.MeasuredDataRectifier != null))
				{
					IEnumerable<Rectifier> result = new Rectifier[0];
					return result;
				}
				return m_dataEntity.MeasuredDataRectifier.CompatibleRectifiers;
			}
		}

		public override PhysicalQuantity FrequencyPhysicalQuantity => m_dataEntity.FrequencyPhysicalQuantity;

		/// <summary>
		/// Always empty: no rectifier is offered for the frequency value.
		/// </summary>
		public override IEnumerable<Rectifier> FrequencyCompatibleRectifiers => new Rectifier[0];

		public DataEntityFrequencyLineAnalysisParameterEntity(IFrequencyLineDataEntity dataEntity, AnalysisParameterDefinition definition)
			: base(dataEntity, definition)
		{
			if (dataEntity == null)
			{
				throw new ArgumentNullException("dataEntity");
			}
			m_dataEntity = dataEntity;
		}
	}
}
