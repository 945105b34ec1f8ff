/*
 * Holds one process-wide list of validator factories, seeded with eight built-in ones, and uses it
 * to decide whether an analysis parameter item fits an entity. A caller asks the singleton; it
 * keeps the factories that claim the item-entity pair, takes the one with the highest priority and
 * returns that factory's verdict. Registering or unregistering changes the list for every later
 * caller.
 */
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory
{
    public class AnalysisParameterValidatorFactoryManager
    {
        /// <summary>
        /// Registration order matters: among factories of equal priority, the stable descending
        /// sort keeps the earliest registered one first.
        /// </summary>
        private readonly List<IAnalysisParameterValidatorFactory> _factories =
            new List<IAnalysisParameterValidatorFactory>();

        public static AnalysisParameterValidatorFactoryManager Instance { get; } =
            new AnalysisParameterValidatorFactoryManager();

        private AnalysisParameterValidatorFactoryManager()
        {
            _factories.Add(new CartesianPairAnalysisParameterValidatorFactory());
            _factories.Add(new FrequencyLineAnalysisParameterValidatorFactory());
            _factories.Add(new OrbitAnalysisParameterValidatorFactory());
            _factories.Add(new PhasorAnalysisParameterValidatorFactory());
            _factories.Add(new ScalarAnalysisParameterValidatorFactory());
            _factories.Add(new SpectrumAnalysisParameterValidatorFactory());
            _factories.Add(new VectorAnalysisParameterValidatorFactory());
            _factories.Add(new WaveformAnalysisParameterValidatorFactory());
        }

        /// <summary>
        /// Duplicates are accepted, so the same factory can sit in the list twice.
        /// </summary>
        public void RegisterFactory(IAnalysisParameterValidatorFactory factory)
        {
            _factories.Add(factory);
        }

        /// <summary>
        /// Removes one occurrence; a factory that is not in the list leaves it unchanged.
        /// </summary>
        public void UnregisterFactory(IAnalysisParameterValidatorFactory factory)
        {
            if (_factories.Contains(factory))
            {
                _factories.Remove(factory);
            }
        }

        public bool IsAnalysisParameterValid(IAnalysisParameterItem analysisParameterItem, IAnalysisParameterEntity analysisParameterEntity)
        {
            var matchingFactory = _factories
                .Where(f => f.IsApplicable(analysisParameterItem, analysisParameterEntity))
                .OrderByDescending(f => f.GetFactoryPriority())
                .FirstOrDefault();

            // With no applicable factory, matchingFactory is null, so the answer is false rather
            // than an exception.
            return matchingFactory?.IsAnalysisParameterValid(analysisParameterItem, analysisParameterEntity) == true;
        }
    }
}
