/*
 * Recognises frequency-line data entities and creates a builder that pairs amplitude and frequency
 * readings for them.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemFactories
{
    public class Mpc4g2FrequencyLineDataItemBuilderBuilderFactory : IMpc4g2DataItemBuilderFactory
    {
        public bool IsApplicable(IMpc4g2DataEntity dataEntity)
        {
            return dataEntity is IMpc4g2FrequencyLineDataEntity;
        }

        public Mpc4g2DataItemBuilder CreateBuilder(IMpc4g2DataEntity entity, uint[] references)
        {
            // Only an instance of the Mpc4g2FrequencyLineDomainDataEntity class gets a builder;
            // any other entity, including other implementations of the interface tested by
            // IsApplicable, leads to ArgumentException.
            if (entity is Mpc4g2FrequencyLineDomainDataEntity frequencyLine)
            {
                return new Mpc4g2FrequencyLineDataItemBuilder(frequencyLine, references);
            }
            throw new ArgumentException("Unsupported data entity type", nameof(entity));
        }

        public int Priority { get; } = 1;
    }
}
