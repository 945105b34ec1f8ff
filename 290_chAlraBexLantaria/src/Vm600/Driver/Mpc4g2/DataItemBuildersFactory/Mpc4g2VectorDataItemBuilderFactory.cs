/*
 * Recognises vector data entities and creates a two-reference vector builder for them, throwing
 * ArgumentException for any other entity type.
 */
using System;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuilders;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.DataItemBuildersFactory
{
    public class Mpc4g2VectorDataItemBuilderFactory : IMpc4g2DataItemBuilderFactory
    {
        public bool IsApplicable(IMpc4g2DataEntity dataEntity)
        {
            return dataEntity is IMpc4g2VectorDataEntity;
        }

        public Mpc4g2DataItemBuilder CreateBuilder(IMpc4g2DataEntity entity, uint[] references)
        {
            if (entity is IMpc4g2VectorDataEntity vector)
            {
                // The builder constructor rejects a null references array or one whose length is
                // not two.
                return new Mpc4g2VectorDataItemBuilder(vector, references);
            }
            throw new ArgumentException("Unsupported data entity type", nameof(entity));
        }

        public int Priority { get; } = 1;
    }
}
