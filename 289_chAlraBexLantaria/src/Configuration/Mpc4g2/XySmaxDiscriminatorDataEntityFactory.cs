/*
 * Handles the XyMaxDiscriminator SMax method as an exported ISElteToEntityFactory. It creates a
 * scalar-shaped SMax entity instead of the vector one built for MeasurementOfSmax, and can seed it
 * from another entity.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(ISElteToEntityFactory))]
    public class XySmaxDiscriminatorDataEntityFactory : ISElteToEntityFactory
    {
        public bool IsApplicable(Mpc4g2SMaxMethod sMaxMethod)
        {
            // Must not overlap MeasurementOfSelteToEntityFactory's method, or dispatch fails.
            return sMaxMethod == Mpc4g2SMaxMethod.XyMaxDiscriminator;
        }

        public Mpc4g2SMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            var result = new Mpc4g2SMaxScalarDataEntity();
            
            // A null source leaves the entity as constructed. Otherwise only ID and the two
            // XY-discriminator SMax values are named for copying, and ActiveZoneSelection is not
            // among them.
            if (dataEntityToCopyParametersFrom != null)
            {
                result.CopyUsingDefinitions<IMpc4g2DataEntity>(
                    dataEntityToCopyParametersFrom,
                    new[]
                    {
                        "ID",
                        "XyDiscriminatorSmaxRelax",
                        "XyDiscriminatorSMaxPermissive"
                    }
                );
            }
            
            return result;
        }
    }
}
