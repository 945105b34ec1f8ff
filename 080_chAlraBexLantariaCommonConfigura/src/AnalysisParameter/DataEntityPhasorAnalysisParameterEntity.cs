/*
 * Phasor analysis parameter entity backed by a phasor data entity with three quantities. The main
 * value and the phase each take a physical quantity and, when the data entity has the matching
 * measured data rectifier, that rectifier's compatible rectifiers. The frequency takes only a
 * physical quantity and offers no rectifiers.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class DataEntityPhasorAnalysisParameterEntity : PhasorAnalysisParameterEntity
	{
		private readonly IPhasorDataEntity m_dataEntity;

		public override PhysicalQuantity PhysicalQuantity => m_dataEntity.PhysicalQuantity;

		public override IEnumerable<Rectifier> CompatibleRectifiers
		{
			get
			{
				// The main value has no rectifiers without a measured data rectifier, so an empty
				// array is returned.
				if (!(m_dataEntity.MeasuredDataRectifier != null))
				{
					return new Rectifier[0];
				}
				return m_dataEntity.MeasuredDataRectifier.CompatibleRectifiers;
			}
		}

		public override PhysicalQuantity PhasePhysicalQuantity => m_dataEntity.PhasePhysicalQuantity;

		public override IEnumerable<Rectifier> PhaseCompatibleRectifiers
		{
			get
			{
				// The phase checks its own rectifier, PhaseMeasuredDataRectifier. It is
				// independent of the main value's rectifier, so either side can be empty while the
				// other is not.
				if (!(m_dataEntity.PhaseMeasuredDataRectifier != null))
				{
					IEnumerable<Rectifier> result = new Rectifier[0];
					return result;
				}
				return m_dataEntity.PhaseMeasuredDataRectifier.CompatibleRectifiers;
			}
		}

		public override PhysicalQuantity FrequencyPhysicalQuantity => m_dataEntity.FrequencyPhysicalQuantity;

		/// <summary>
		/// Always empty: the frequency value offers no rectifiers.
		/// </summary>
		public override IEnumerable<Rectifier> FrequencyCompatibleRectifiers => new Rectifier[0];

		public DataEntityPhasorAnalysisParameterEntity(IPhasorDataEntity dataEntity, AnalysisParameterDefinition definition)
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
