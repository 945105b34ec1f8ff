/*
 * Scalar analysis parameter entity backed by a scalar data entity. It takes its physical quantity
 * and compatible rectifiers from that entity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class DataEntityScalarAnalysisParameterEntity : ScalarAnalysisParameterEntity
	{
		private readonly IScalarDataEntity m_dataEntity;

		public override PhysicalQuantity PhysicalQuantity => m_dataEntity.PhysicalQuantity;

		public override IEnumerable<Rectifier> CompatibleRectifiers
		{
			get
			{
				// With no measured data rectifier, an empty array is returned instead of null, so
				// the result can always be enumerated.
				if (!(m_dataEntity.MeasuredDataRectifier != null))
				{
					IEnumerable<Rectifier> result = new Rectifier[0];
					return result;
				}
				return m_dataEntity.MeasuredDataRectifier.CompatibleRectifiers;
			}
		}

		public DataEntityScalarAnalysisParameterEntity(IScalarDataEntity dataEntity, AnalysisParameterDefinition definition)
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
