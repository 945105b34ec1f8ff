/*
 * Handles the XyMaxDiscriminator VMax method as an exported IVElteToEntityFactory. It creates a
 * scalar-shaped VMax entity rather than the vector one used for MeasurementOfVmax, and can seed it
 * from a source entity.
 */
using System.Composition;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [Export(typeof(IVElteToEntityFactory))]
    public class XyVmaxDiscriminatorDataEntityFactory : IVElteToEntityFactory
    {
        public bool IsApplicable(Mpc4g2VMaxMethod vMaxMethod)
        {
            // Must not overlap MeasurementOfVelteToEntityFactory's method.
            return vMaxMethod == Mpc4g2VMaxMethod.XyMaxDiscriminator;
        }

        public Mpc4g2VMaxStaticDataEntity CreateEntity(IMpc4g2DataEntity dataEntityToCopyParametersFrom = null)
        {
            var result = new Mpc4g2VMaxScalarDataEntity();

            // A null source leaves the entity as constructed. Otherwise only ID and the two
            // XY-discriminator VMax values are copied, with no ActiveZoneSelection.
            if (dataEntityToCopyParametersFrom != null)
            {
                result.CopyUsingDefinitions<IMpc4g2DataEntity>(
                    dataEntityToCopyParametersFrom,
                    new[]
                    {
                        "ID",
                        "XyDiscriminatorVmaxRelax",
                        "XyDiscriminatorVMaxPermissive"
                    }
                );
            }
            
            return result;
        }
    }
}
