/*
 * Matches scalar entities and builds a ScalarDataItemBuilder, which needs exactly one reference.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
   public class ScalarDataItemBuilderFactory: IDataItemBuilderFactory
    {
        public bool IsApplicable(IDmsStaticDataEntity dataEntity)
        {
            return dataEntity is DmsXtranScalarDataEntity;
        }

        public DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, uint[] references)
        {
            // The cast throws for other entity types, so IsApplicable must be checked first.
            return new ScalarDataItemBuilder((DmsXtranScalarDataEntity) dataEntity, references);
        }
    }
}
