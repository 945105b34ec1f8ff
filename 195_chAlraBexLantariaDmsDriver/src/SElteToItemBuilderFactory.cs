/*
 * Matches SElteTo entities and builds an SElteToItemBuilder from an amplitude reference and an
 * angle reference.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
   public class SElteToItemBuilderFactory: IDataItemBuilderFactory
    {
        public bool IsApplicable(IDmsStaticDataEntity dataEntity)
        {
            return dataEntity is DmsXtranSElteToEntity;
        }

        public DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, uint[] references)
        {
            // The cast throws for other entity types, so IsApplicable must be checked first.
            return new SElteToItemBuilder((DmsXtranSElteToEntity) dataEntity, references);
        }
    }
}
