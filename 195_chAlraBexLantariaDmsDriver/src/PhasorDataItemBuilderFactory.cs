/*
 * Matches phasor entities and builds a PhasorDataItemBuilder, which needs three references.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public class PhasorDataItemBuilderFactory : IDataItemBuilderFactory
    {
        public bool IsApplicable(IDmsStaticDataEntity dataEntity)
        {
            return dataEntity is DmsXtranPhasorDataEntity;
        }

        public DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, uint[] references)
        {
            // The cast throws for other entity types, so IsApplicable must be checked first.
            return new PhasorDataItemBuilder((DmsXtranPhasorDataEntity) dataEntity,references);
        }
    }
}
