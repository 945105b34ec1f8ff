using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper;

internal static class DataEntityConfigurationNodesHelper
{
    public const string STATE_ENTITY_TYPE = "StateEntity";

    public static XmlCollection CreateStateEntitiesCollection(string collectionName, string dataEntityName)
        => CreateEntitiesCollectionWithOneItem(collectionName, dataEntityName, STATE_ENTITY_TYPE);

    public static XmlCollection CreateEntitiesCollectionWithOneItem(string collectionName, string dataEntityName, string entityType)
        => new XmlCollection(collectionName,
            [
                new XmlObject(true, "entity",
                    [
                        new XmlProperty("type", "m_strType", entityType),
                        new XmlProperty("dynamicObjectName", "m_strType", dataEntityName)
                    ], entityType)
            ]);

    public static XmlObject CreateDomainParameters(string physicalQuantity, string responseTimeValue, string decayTimeValue, string rectifier)
        => new XmlObject(true, "domainParameters",
            [
                new XmlProperty("physicalQuantity", "m_strType", physicalQuantity),
                new XmlProperty("responseTime", "fValueInWritableUnit", responseTimeValue),
                new XmlProperty("decayTime", "fValueInWritableUnit", decayTimeValue),
                new XmlProperty("rectifier", "m_strType", rectifier)
            ], "domainParameters");

    public static IXmlItem[] BuildAlarmLimit(string alarmLimitType, string alarmLimitName, string limitValue, string hysteresisValue)
        =>
        [
            new XmlProperty("type", "m_strType", alarmLimitType),
            new XmlProperty("dynamicObjectName", "m_strType", alarmLimitName),
            new XmlProperty("limit", "fValueInWritableUnit", limitValue),
            new XmlProperty("hysteresis", "fValueInWritableUnit", hysteresisValue)
        ];

    public static IXmlItem[] BuildBooleanEntity(string booleanEntityName, string alarmLimitName)
        =>
        [
            new XmlProperty("type", "m_strType", "BooleanEntity"),
            new XmlProperty("dynamicObjectName", "m_strType", booleanEntityName),
            new XmlProperty("alarmLimit", "m_strType", alarmLimitName)
        ];
}
