/*
 * Handles the MeasurementOfVmax method as an exported IVElteToEntityFactory. It builds a
 * vector-shaped VMax entity and, given a source entity, has four named parameters taken over from
 * it. A Mpc4g2VElteToEntityFactoryFactory holding it picks it by IsApplicable.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(IVElteToEntityFactory))]
    public class MeasurementOfVelteToEntityFactory : IVElteToEntityFactory
    {
        public bool IsApplicable(Mpc4g2VMaxMethod vMaxMethod)
        {
            return vMaxMethod == Mpc4g2VMaxMethod.MeasurementOfVmax;
        }

        public Mpc4g2VMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            // The concrete type is the vector entity, returned as its Mpc4g2VMaxStaticDataEntity
            // base.
            var result = new Mpc4g2VMaxVectorDataEntity();

            // A null source leaves the new entity as constructed, and nothing is copied.
            if (dataEntityToCopyParametersFrom != null)
            {
                result.CopyUsingDefinitions<IMpc4g2DataEntity>(
                    dataEntityToCopyParametersFrom,
                    new[]
                    {
                        "ID",
                        "ActiveZoneSelection",
                        "MeasurementOfVmaxRelax",
                        "MeasurementOfVmaxPermissive"
                    }
                );
            }
            
            return result;
        }
    }
}
