/*
 * Produces generated scalar values for a static data entity: either random whole numbers, or a
 * zigzag sawtooth between the entity's minimum and maximum full display values converted to
 * reference units. The sawtooth state lives in each instance, while the random source is one
 * static Random shared by all instances.
 */
using System;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    /// <summary>
    /// Scalar value generator for fake items
    /// </summary>
    public class ScalarGenerator
    {
        private static readonly Random m_random = new Random();
        private readonly IStaticDataEntity m_staticDataEntity;
        
        private float m_sawToothlastValue;
        private bool m_sawToothUp;
        private readonly float m_min;
        private readonly float m_max;

        /// <summary>
        /// Provides access to the identifier of the data entity this generator works on.
        /// </summary>
        public ILantariaDataEntityIdentifier DataEntityIdentifier => m_staticDataEntity.Identifier;

        /// <summary>
        /// Constructor for ScalarGenerator
        /// </summary>
        /// <param name="staticDataEntity"></param>
        public ScalarGenerator(IStaticDataEntity staticDataEntity)
        {
            if (staticDataEntity == null) throw new ArgumentNullException($"{nameof(staticDataEntity)}");

            m_staticDataEntity = staticDataEntity;
            m_sawToothlastValue   = staticDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            m_sawToothUp      = true;
            m_min               = m_staticDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            m_max               = m_staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
        }

        /// <summary>
        /// Both bounds are truncated to int and the upper one is exclusive, so minimum 0.7 and
        /// maximum 10.9 yield a whole number from 0 to 9. Equal truncated bounds return the
        /// minimum, and a maximum below the minimum makes Random.Next throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public float GenerateRandom()
        {
            return m_random.Next((int)m_min, (int)m_max);
        }

        /// <summary>
        /// Generate sawtooth
        /// </summary>
        public float GenerateIncreasingSawtooth()
        {
            // Same zigzag as the phasor frequency: up 1.5 % of the range, then down 1 %. For 0 to
            // 100 the values run 1.5, 0.5, 2, 1 and so on, and after a wrap to the minimum the
            // next value is one step below it.
            var step = (m_max - m_min) * .01f;

            float value;
            if (m_sawToothUp == false)
            {
                value = m_sawToothlastValue - step;
            }
            else
            {
                value = m_sawToothlastValue + (step * 1.5f);
                value = value > m_max ? m_min : value;
            }

            m_sawToothlastValue = value;
            m_sawToothUp = !m_sawToothUp;
            return value;
        }
    }
}
