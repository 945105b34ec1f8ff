/*
 * Recognises phasor data entities and creates a three-reference phasor builder for them.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuildersFactory
{
    public class Mpc4g2PhasorDataItemBuilderBuilderFactory : IMpc4g2DataItemBuilderFactory
    {
        public bool IsApplicable(IMpc4g2DataEntity dataEntity)
        {
            return dataEntity is IMpc4g2PhasorDataEntity;
        }

        public Mpc4g2DataItemBuilder CreateBuilder(IMpc4g2DataEntity entity, uint[] references)
        {
            if (entity is IMpc4g2PhasorDataEntity phasor)
            {
                // The builder constructor checks the references array and throws unless it has
                // exactly three elements.
                return new Mpc4g2PhasorDataItemBuilder(phasor, references);
            }
            throw new ArgumentException("Unsupported data entity type", nameof(entity));
        }

        /// <summary>
        /// Set to 100, above the value 1 used by the other builder factories here.
        /// </summary>
        public int Priority { get; } = 100;
    }
}
