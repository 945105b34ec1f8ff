/*
 * Produces polar values for one vector data entity. The amplitude comes from a ScalarGenerator's
 * increasing sawtooth, and the angle advances by a fixed step on each call. Each call changes
 * state, so results depend on call order.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public class VectorGenerator
	{
		private const float TWO_PI = 2 * (float)System.Math.PI;
		/// <summary>
		/// At this step, about 100 calls take the angle once around 2π.
		/// </summary>
		private const float ANGLE_STEP = 0.06283186f;

		private readonly IStaticDataEntity m_currentDataEntity;

		private float m_lastAngle;
		private readonly ScalarGenerator m_scalarGenerator;

		public ILantariaDataEntityIdentifier DataEntityIdentifier => m_currentDataEntity.Identifier;

		public VectorGenerator(IStaticDataEntity vectorDataEntity)
		{
			m_currentDataEntity = vectorDataEntity;
			m_scalarGenerator = new ScalarGenerator(vectorDataEntity);
			m_lastAngle = 0;
		}

		public LantariaPolarValue GenerateIncreasingSawtooth()
		{
			float amplitude = m_scalarGenerator.GenerateIncreasingSawtooth();
			// The modulo keeps the angle in [0, 2π); for example, 6.26 + 0.0628 = 6.3228 wraps to
			// about 0.04.
			float newAngle = (m_lastAngle + ANGLE_STEP) % TWO_PI;

			m_lastAngle = newAngle;

			return new LantariaPolarValue(amplitude, newAngle);
		}
	}
}
