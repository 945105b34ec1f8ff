/*
 * Handles the MeasurementOfSmax method as an exported ISElteToEntityFactory. It builds a
 * vector-shaped SMax entity and, when given a source entity, has a fixed set of that source's
 * parameters carried over. A Mpc4g2SElteToEntityFactoryFactory holding it selects it through
 * IsApplicable.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(ISElteToEntityFactory))]
    public class MeasurementOfSelteToEntityFactory : ISElteToEntityFactory
    {
        public bool IsApplicable(Mpc4g2SMaxMethod sMaxMethod)
        {
            return sMaxMethod == Mpc4g2SMaxMethod.MeasurementOfSmax;
        }

        public Mpc4g2SMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            // The concrete type is the vector entity, returned through its
            // Mpc4g2SMaxStaticDataEntity base.
            var result = new Mpc4g2SMaxVectorDataEntity();

            // A null source leaves the entity as constructed. Otherwise only ID,
            // ActiveZoneSelection and the two MeasurementOfSmax values are named to
            // CopyUsingDefinitions.
            if (dataEntityToCopyParametersFrom != null)
            {
                result.CopyUsingDefinitions<IMpc4g2DataEntity>(
                    dataEntityToCopyParametersFrom,
                    new[]
                    {
                        "ID",
                        "ActiveZoneSelection",
                        "MeasurementOfSmaxRelax",
                        "MeasurementOfSmaxPermissive"
                    }
                );
            }
            
            return result;
        }
    }
}
