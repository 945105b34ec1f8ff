/*
 * Produces generated phasor values for a phasor data entity. Amplitude and phase come from a
 * VectorGenerator sawtooth, and frequency follows a zigzag sawtooth between the entity's minimum
 * and maximum full display frequencies converted to reference units. Each instance keeps its own
 * sawtooth state, so successive calls on one instance continue the same wave.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    /// <summary>
    /// Phasor value generator for fake items
    /// </summary>
    public class PhasorGenerator
    {
        private readonly IStaticDataEntity _currentDataEntity;
        private readonly VectorGenerator _vectorGenerator;
        /// <summary>
        /// Last frequency produced; it starts at the minimum so the first call steps up from it.
        /// </summary>
        private float _sawToothlastValue;
        private bool _sawToothUp;
        private readonly float _min;
        private readonly float _max;

        /// <summary>
        /// Provides access to the identifier of the data entity this generator works on.
        /// </summary>
        public ILantariaDataEntityIdentifier DataEntityIdentifier => _currentDataEntity.Identifier;

        /// <summary>
        /// Constructor for PhasorGenerator
        /// </summary>
        /// <param name="phasorDataEntity"></param>
        public PhasorGenerator(IPhasorDataEntity phasorDataEntity)
        {
            _currentDataEntity      = phasorDataEntity;
            _vectorGenerator        = new VectorGenerator(phasorDataEntity);
            _sawToothlastValue      = phasorDataEntity.FrequencyMinFullDisplayValue.ConvertToReference().Value;
            _sawToothUp             = true;
            _min                    = phasorDataEntity.FrequencyMinFullDisplayValue.ConvertToReference().Value;
            _max                    = phasorDataEntity.FrequencyMaxFullDisplayValue.ConvertToReference().Value;
        }
        
        /// <summary>
        /// Generate sawtooth on the vector part and on the frequency
        /// </summary>
        public LantariaPhasorValue GenerateIncreasingSawtooth()
        {
            var generateIncreasingSawtooth = _vectorGenerator.GenerateIncreasingSawtooth();

            // Steps alternate between up by 1.5 % and down by 1 % of the range, a net rise of 0.5
            // % per pair. For minimum 49 and maximum 51 the step is 0.02, and frequencies run
            // 49.03, 49.01, 49.04, 49.02 and so on.
            var step = (_max - _min) * 0.01f;
            float frequency;
            if (_sawToothUp == false)
            {
                frequency = _sawToothlastValue - step;
            }
            else
            {
                frequency = _sawToothlastValue + (step * 1.5f);
                // Only an upward step that would exceed the maximum wraps to the minimum, and the
                // following downward step then goes one step below it. Values therefore lie
                // between the minimum minus one step and the maximum.
                frequency = frequency > _max ? _min : frequency;
            }

            _sawToothlastValue = frequency;
            _sawToothUp = !_sawToothUp;

            return new LantariaPhasorValue(generateIncreasingSawtooth.Amplitude, generateIncreasingSawtooth.Phase, frequency);
        }
    }
}
