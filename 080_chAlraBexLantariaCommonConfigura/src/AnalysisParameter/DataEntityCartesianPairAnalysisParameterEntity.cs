/*
 * Analysis parameter entity for a cartesian pair backed by a vector data entity. It takes its
 * physical quantity and compatible rectifiers from that entity.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class DataEntityCartesianPairAnalysisParameterEntity : CartesianPairAnalysisParameterEntity
	{
		private readonly IVectorDataEntity m_dataEntity;

		public override PhysicalQuantity PhysicalQuantity => m_dataEntity.PhysicalQuantity;

		public override IEnumerable<Rectifier> CompatibleRectifiers
		{
			get
			{
				// With no measured data rectifier, an empty array is returned rather than null, so
				// callers can always enumerate the result.
				if (!(m_dataEntity.MeasuredDataRectifier != null))
				{
					IEnumerable<Rectifier> result = new Rectifier[0];
					return result;
				}
				return m_dataEntity.MeasuredDataRectifier.CompatibleRectifiers;
			}
		}

		public DataEntityCartesianPairAnalysisParameterEntity(IVectorDataEntity dataEntity, AnalysisParameterDefinition definition)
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
