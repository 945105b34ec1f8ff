/*
 * Adds eight scalar data entities to each Mpc4g2 standard device configuration when a document
 * moves from 1.27 to 1.28: four lookup-table translation curve points and four point limits.
 * Mpc4g2DataEntityConfigurationNodesHelper creates each entity with the same default values. Each
 * one is queued as a new-object modification on its configuration, and all are applied together at
 * the end.
 */
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

public class Convert01V27To01V28 : GenericXmlUpgrade
{
    /// <summary>
    /// Values are stored as a number and a unit separated by a semicolon, and the FDR bounds span 4
    /// to 20 milliamperes.
    /// </summary>
    private const string HYSTERESIS_VALUE = "0;Volt";
    private const string LIMIT_VALUE = "0;Volt";
    private const string CUSTOM_MIN_FDR_VALUE = "4;Milliampere";
    private const string CUSTOM_MAX_FDR_VALUE = "20;Milliampere";

    public Convert01V27To01V28()
        : base(GlobalProvider.PackageId, new Version(1, 27), new Version(1, 28), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        var modifications = new List<XmlObjectModification>();

        foreach (var mpc4G2DeviceConfiguration in SerializationConversionHelper
                     .GetObjects(document, "Lantaria.Mpc4g2.Mpc4g2StandardDeviceConfiguration"))
        {
            // Add scalars
            for (int i = 1; i <= 4; i++)
            {
                var hysteresisKey = $"/Lantaria.Mpc4g2.Mpc4g2LookupTableOutputDeviceConfiguration/LUT_Configuration_TranslationCurve_Point{i}";
                var hysteresisName = $"LUT_Configuration_TranslationCurve_Point{i}";
                var hysteresisDataEntity = Mpc4g2DataEntityConfigurationNodesHelper.CreateMpc4g2DeviceScalarDataEntity(hysteresisKey, hysteresisName,
                    LIMIT_VALUE, HYSTERESIS_VALUE, CUSTOM_MIN_FDR_VALUE, CUSTOM_MAX_FDR_VALUE);

                // The target is identified by the configuration's node type and identifier, so
                // each entity lands in the configuration it was created for. Two configurations
                // yield sixteen queued modifications.
                modifications.Add(new XmlObjectNewObjectModification(mpc4G2DeviceConfiguration.NodeType, hysteresisDataEntity, mpc4G2DeviceConfiguration.NodeIdentifier));
            }

            for (int i = 1; i <= 4; i++)
            {
                // The limit keys follow the same pattern, so i = 2 gives
                // LUT_Configuration_PointLimit2 under the same path.
                var limitKey = $"/Lantaria.Mpc4g2.Mpc4g2LookupTableOutputDeviceConfiguration/LUT_Configuration_PointLimit{i}";
                var limitName = $"LUT_Configuration_PointLimit{i}";
                var limitDataEntity = Mpc4g2DataEntityConfigurationNodesHelper.CreateMpc4g2DeviceScalarDataEntity(limitKey, limitName,
                    LIMIT_VALUE, HYSTERESIS_VALUE, CUSTOM_MIN_FDR_VALUE, CUSTOM_MAX_FDR_VALUE);

                modifications.Add(new XmlObjectNewObjectModification(mpc4G2DeviceConfiguration.NodeType, limitDataEntity, mpc4G2DeviceConfiguration.NodeIdentifier));
            }
        }

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);

        return document;
    }
}
