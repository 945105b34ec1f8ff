/*
 * Matches frequency-line entities and builds a FrequencyLineDataItemBuilder for them.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public class FrequencyLineDataItemBuilderFactory : IDataItemBuilderFactory
    {
        public bool IsApplicable(IDmsStaticDataEntity dataEntity)
        {
            return dataEntity is DmsXtranFrequencyLineDataEntity;
        }

        public DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, uint[] references)
        {
            // The cast throws for any other entity type, so call this only after IsApplicable has
            // returned true.
            return new FrequencyLineDataItemBuilder((DmsXtranFrequencyLineDataEntity) dataEntity, references);
        }
    }
}
